/*
 * The same adjacency-matrix graph as GraphInt, but with float costs: 0 on the diagonal, -1 for a
 * missing edge, and any positive value meaning connected.
 */
using System.Collections;

namespace Geometry
{
	public class GraphReal
	{
		public int order;	//行列サイズ
		public float[,] mat;	//要素は実数型

		public GraphReal(int n)
		{
			order=n;
			mat=new float[order,order];
			for(int i=0;i<order;i++)
			{
				for(int j=0;j<order;j++)
				{
					if(i==j)
						mat[i,j]=0.0f;
					else
						mat[i,j]=-1f;
				}
			}
		}

		/// <summary>
		/// Stores the cost in both directions. An index outside 0..order-1 returns -1 without
		/// writing anything.
		/// </summary>
		public int SetCost(int inode, int jnode, float cost)
		{
			if(inode<0) return -1;
			if(inode>=order) return -1;
			if(jnode<0) return -1;
			if(jnode>=order) return -1;

			mat[inode,jnode]=cost;
			mat[jnode,inode]=cost;
			return 0;
		}

		public float GetCost(int inode, int jnode)
		{
			if(inode<0) return -1;
			if(inode>=order) return -1;
			if(jnode<0) return -1;
			if(jnode>=order) return -1;

			return mat[inode,jnode];
		}

		/// <summary>
		/// A zero-cost edge is stored but not listed, because only costs above 0 count. p is
		/// recreated even when the index is rejected.
		/// </summary>
		public int FindConnect(int inode, ref ArrayList p)
		{
			p=new ArrayList();
			if(inode<0) return -1;
			if(inode>=order) return -1;

			for(int j=0;j<this.order;j++)
			{
				if((0<mat[inode,j]) && inode!=j)
					p.Add(j);
			}
			return p.Count;
		}

		public bool IsConnect(int inode, int jnode)
		{
			if(inode<0) return false;
			if(inode>=order) return false;
			if(jnode<0) return false;
			if(jnode>=order) return false;

			return (0.0f<mat[inode,jnode])? true:false;
		}
	}
}

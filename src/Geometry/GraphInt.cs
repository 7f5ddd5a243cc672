/*
 * Undirected weighted graph stored as a square integer cost matrix. The diagonal is 0, -1 marks a
 * missing edge, and only positive costs count as connections.
 */
using System.Collections;

namespace Geometry
{
	public class GraphInt
	{
		public int order;	//行列サイズ
		public int[,] mat;	//要素は整数型

		public GraphInt(int n)
		{
			order=n;
			mat=new int[order,order];
			for(int i=0;i<order;i++)
			{
				for(int j=0;j<order;j++)
				{
					if(i==j)
						mat[i,j]=0;
					else
						mat[i,j]=-1;
				}
			}
		}

		/// <summary>
		/// Writes both directions so the matrix stays symmetric. An index outside 0..order-1
		/// returns -1 and writes nothing.
		/// </summary>
		public int SetCost(int inode, int jnode, int cost)
		{
			if(inode<0) return -1;
			if(inode>=order) return -1;
			if(jnode<0) return -1;
			if(jnode>=order) return -1;

			mat[inode,jnode]=cost;
			mat[jnode,inode]=cost;
			return 0;
		}

		/// <summary>
		/// An out-of-range index also returns -1, the same value an unset pair holds.
		/// </summary>
		public int GetCost(int inode, int jnode)
		{
			if(inode<0) return -1;
			if(inode>=order) return -1;
			if(jnode<0) return -1;
			if(jnode>=order) return -1;

			return mat[inode,jnode];
		}

		/// <summary>
		/// Replaces p with the nodes whose cost from inode is positive and returns their count. A
		/// bad index returns -1 and leaves p empty.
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

			return (0<mat[inode,jnode])? true:false;
		}
	}
}

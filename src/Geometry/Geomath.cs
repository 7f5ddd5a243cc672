/*
 * Bounding-box, centroid, plane-normal and 2D line-intersection helpers for VECTOR2 and VECTOR3
 * arrays. Each returns a status or count and delivers its result through out or ref parameters.
 */
using System;

namespace Geometry
{
	public class Geomath
	{
		/// <summary>
		/// Returns how many times a bound moved, not how many points there were. For an empty array
		/// the bounds stay at the float extremes and the result is 0.
		/// </summary>
		static public int GetMinmax(VECTOR2[] pp, out VECTOR2 pmin, out VECTOR2 pmax)
		{
			int cnt=0;

			pmin = new VECTOR2(System.Single.MaxValue, System.Single.MaxValue);
			pmax = new VECTOR2(System.Single.MinValue, System.Single.MinValue);
			foreach(VECTOR2 pt in pp) 
			{
				if(pt.x<pmin.x)
				{
					pmin.x=pt.x;
					cnt++;
				}
				if(pt.y<pmin.y)
				{
					pmin.y=pt.y;
					cnt++;
				}
				if(pmax.x<pt.x)
				{
					pmax.x=pt.x;
					cnt++;
				}
				if(pmax.y<pt.y)
				{
					pmax.y=pt.y;
					cnt++;
				}
			}
			return cnt;
		}

		/// <summary>
		/// Returns 0 with the mean point, or -1 with (0,0) when the array is empty.
		/// </summary>
		static public int GetCenter(VECTOR2[] pp, out VECTOR2 p)
		{
			int cnt=0;
			p=new VECTOR2(0, 0);

			foreach(VECTOR2 pt in pp) 
			{
				p+=pt;
				cnt++;
			}
			if(cnt>0)
			{
				p/=cnt;
				return 0;
			}
			else
				return -1;
		}

		static public int GetMinmax(VECTOR3[] pp, out VECTOR3 pmin, out VECTOR3 pmax)
		{
			int cnt=0;

			pmin=new VECTOR3(System.Single.MaxValue, System.Single.MaxValue, System.Single.MaxValue);
			pmax=new VECTOR3(System.Single.MinValue, System.Single.MinValue, System.Single.MinValue);
			foreach(VECTOR3 pt in pp) 
			{
				if(pt.x<pmin.x)
				{
					pmin.x=pt.x;
					cnt++;
				}
				if(pt.y<pmin.y)
				{
					pmin.y=pt.y;
					cnt++;
				}
				if(pt.z<pmin.z)
				{
					pmin.z=pt.z;
					cnt++;
				}
				if(pmax.x<pt.x)
				{
					pmax.x=pt.x;
					cnt++;
				}
				if(pmax.y<pt.y)
				{
					pmax.y=pt.y;
					cnt++;
				}
				if(pmax.z<pt.z)
				{
					pmax.z=pt.z;
					cnt++;
				}
			}
			return cnt;
		}

		static public int GetCenter(VECTOR3[] pp, out VECTOR3 p)
		{
			int cnt=0;
			p=new VECTOR3(0, 0, 0);

			foreach(VECTOR3 pt in pp) 
			{
				p+=pt;
				cnt++;
			}
			if(cnt>0)
			{
				p/=cnt;
				return 0;
			}
			else
				return -1;
		}

		/// <summary>
		/// Reads only the first three points and normalizes the cross product of (p2 - p1) and (p0
		/// - p1). Fewer than three points returns -1 with (0,0,1).
		/// </summary>
		static public int GetNormal(VECTOR3[] pp, out VECTOR3 p)
		{
			VECTOR3 v,u;

			p=new VECTOR3(0, 0, 1);
			if(pp.Length<3)
				return -1;

			v=pp[2]-pp[1];
			u=pp[0]-pp[1];
			p=VECTOR3.Vec3Cross(v,u);
			p=VECTOR3.NormalizeVector(p);
			return 0;
		}
		
		/// <summary>
		/// Solves p1 + s(p2 - p1) = p3 + s2(p4 - p3). Returns 0 when the lines are parallel (pp
		/// stays at the origin), 1 when both parameters lie in [0,1], and otherwise -1, with pp
		/// still set to where the infinite lines cross. For example, (0,0)-(2,0) with (1,-1)-(1,1)
		/// gives f = -4, s = s2 = 0.5 and pp = (1,0).
		/// </summary>
		static public int Intersection(VECTOR2 p1, VECTOR2 p2, VECTOR2 p3, VECTOR2 p4, ref VECTOR2 pp)
		{
            pp = new VECTOR2(0.0, 0.0);
			int r=0;
            double f = 0.0;
			VECTOR2 v1,v2;

			v1=p2-p1;
			v2=p4-p3;
			f = v1.y*v2.x-v1.x*v2.y;

			double s = 0;
			if(System.Math.Abs(f)<=System.Single.Epsilon) //平行なケース
				return 0;
			else //平行でないケース
			{
				VECTOR2 v;
				double s2;

				v=p3-p1;
				s=(v.y*v2.x-v.x*v2.y)/f;
				s2=(v.y*v1.x-v.x*v1.y)/f;

				if(0<=s && s<=1 && 0<=s2 && s2<=1)
					r=1;
				else
					r=-1;
				pp=p1+s*v1;
			}
			return r;
		}
	}
}

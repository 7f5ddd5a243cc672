/*
 * Maps 3D world points onto a 2D view plane, and that plane onto pixels inside a screen rectangle,
 * and back. TransCoord either swaps axes for a plan or elevation view or applies a rotation matrix
 * that SetPersParam builds from angles SetViewParameter derives from ep and tp. The AXON and PERS
 * modes need SetViewParameter called after setting the screen, ep and tp, because their
 * coefficients start at zero. Every zoom, pan and fit method ends in SetWindow, which recomputes
 * the pixel scale shared by VSConv and SVConv.
 */
using System;
using System.Drawing;

using Geometry;

namespace Viewing
{
	public class Viewing
	{
		public enum ViewProjection
		{
			VIEW3D_PLAN,		//	/* 平行投影、平面図		*/
			VIEW3D_ELEV_E,		//	/* 平行投影、立面図(東側面)	*/
			VIEW3D_ELEV_S,		//	/* 平行投影、立面図(南側面)	*/
			VIEW3D_ELEV_W,		//	/* 平行投影、立面図(西側面)	*/
			VIEW3D_ELEV_N,		//	/* 平行投影、立面図(北側面)	*/
			VIEW3D_AXON,		//	/* 平行投射、形状パース		*/
			VIEW3D_PERS		//	/* 透視投影、人の目・カメラからの視野*/
		}

		/// <summary>
		/// Pixel rectangle the window is fitted to. SetWindow and SetPersParam both read its size,
		/// so set it before calling either.
		/// </summary>
		public Rectangle screen;
		public VECTOR2 vcenter;
		/// <summary>
		/// Window corners in view units. SetWindow keeps their width-to-height ratio equal to the
		/// screen's.
		/// </summary>
		public VECTOR2 vmin, vmax;
		private Rectangle screenBak;
		private VECTOR2 vcenterBak, vminBak, vmaxBak;
		/// <summary>
		/// vsp is pixels per view unit and svp is its inverse. Both start at 1 and are recomputed
		/// from the window width by SetWindow.
		/// </summary>
		private double vsp, svp;	//viewing & screen space
		public double scp;	//レイヤーの間隔
		public ViewProjection projection;
		/// <summary>
		/// SetViewParameter turns the direction tp - ep into angles, and the perspective case
		/// subtracts ep before rotating.
		/// </summary>
		public VECTOR3 ep,tp;
		/// <summary>
		/// Multiplies dh in SetPersParam, which scales the perspective factors ab and ac; it
		/// defaults to 35.
		/// </summary>
		public double fv;
		/// <summary>
		/// Angles in radians, written by SetViewParameter and read by SetPersParam.
		/// SetViewParameter always sets ba to 0.
		/// </summary>
		private double he,pi,ba;
		/// <summary>
		/// The a, b and d rows form the matrix TransCoord applies in the AXON and PERS cases. The
		/// e, f and g rows hold the same nine values transposed, for RevTrans. All of them stay 0
		/// until SetPersParam runs.
		/// </summary>
		private double a1,a2,a3,b1,b2,b3,d1,d2,d3;
		private double e1,e2,e3,f1,f2,f3,g1,g2,g3;
		/// <summary>
		/// Perspective scale factors for x and y. ac is ab times the screen width-to-height ratio.
		/// </summary>
		private double ab,ac;
		private double wratio;
		private double zratio;

		/// <summary>
		/// Leaves the window at zero size with vsp and svp at 1, and leaves every projection
		/// coefficient at 0 until SetWindow and SetViewParameter run.
		/// </summary>
		public Viewing()
		{
			screen=new Rectangle(0,0, 1,1);
			screenBak=new Rectangle(0,0, 1,1);
			vcenter=new VECTOR2(0,0);
			vcenterBak=new VECTOR2(0,0);
			vmin=new VECTOR2(0,0);
			vminBak=new VECTOR2(0,0);
            vmax = new VECTOR2(0, 0);
            vmaxBak = new VECTOR2(0, 0);
            vsp = svp = 1;
            scp = 1;
            ep = new VECTOR3(0, 0, 0);
            tp = new VECTOR3(0, 0, 0);
			fv=35;
			projection=ViewProjection.VIEW3D_AXON;
			zratio=1;
		}

		public void SetScreen(Rectangle r)
		{
			screen=r;
		}

		/// <summary>
		/// Fits the window to the screen's aspect ratio by growing the shorter span around the
		/// box's midpoint. For an 800x600 screen and a box of 0..100 by 0..50, v grows from 50 to
		/// 75, giving vmin (0,-12.5), vmax (100,37.5) and vsp 8.
		/// </summary>
		public void SetWindow(double x1, double y1, double x2, double y2, bool extflag)
		{
			double v, h, sr;

			sr=(screen.Width)/(double)(screen.Height);

			h=Math.Abs(x1-x2);
			v=Math.Abs(y1-y2);
			// If both spans are zero the window is left unchanged, which keeps the vsp division
			// below from using a zero width.
			if(0<h || 0<v)
			{
				vcenter.x=(x2+x1)/2.0;
				vcenter.y=(y2+y1)/2.0;
				if(v*sr<h)
					v=h/sr;
				else
					h=v*sr;
				
				// Adds a 5% margin to both spans.
				if(extflag)
				{
					h=h*1.05;
					v=v*1.05;
				}
				vmin.x=vcenter.x-h/2.0;
				vmax.x=vcenter.x+h/2.0;
				vmin.y=vcenter.y-v/2.0;
				vmax.y=vcenter.y+v/2.0;

				// Only the width sets the scale, and both axes share it; this works because the
				// spans were matched to the screen ratio above.
				vsp=screen.Width/h;
				svp=h/screen.Width;
				
				System.Console.WriteLine("vmin:"+vmin.x+"\t"+vmin.y+"\t");
				System.Console.WriteLine("vmax:"+vmax.x+"\t"+vmax.y+"\t");
			}
		}

		/// <summary>
		/// Pixel rows grow downward, so y is measured down from vmin.y and added to screen.Bottom.
		/// With the 800x600 example, (50,25) maps to Left + 400, Bottom - 300. The casts truncate
		/// toward zero.
		/// </summary>
		public void VSConv(double x, double y, out int ix, out int iy)
		{
			ix=(int)(vsp*(x-vmin.x))+screen.Left;
			iy=(int)(vsp*(vmin.y-y))+screen.Bottom;
		}

		public Point VSConv(double x, double y)
		{
			int ix,iy;

			VSConv(x,y,out ix,out iy);
			return new Point(ix,iy);
		}

		public Point VSConv(VECTOR2 mpt)
		{
			int ix,iy;

			VSConv(mpt.x,mpt.y,out ix,out iy);
			return new Point(ix,iy);
		}

		/// <summary>
		/// Inverse of VSConv, using svp, with the same y flip.
		/// </summary>
		public void SVConv(int ix, int iy, out double x, out double y)
		{
			x=svp*(ix-screen.Left)+vmin.x;
			y=svp*(screen.Bottom-iy)+vmin.y;
		}

		public VECTOR2 SVConv(Point pt)
		{
			VECTOR2 v2=new VECTOR2(0,0);

			SVConv(pt.X, pt.Y, out v2.x, out v2.y);
			return v2;
		}

		/// <summary>
		/// Holds one saved window only, as copies; a second push overwrites the first.
		/// </summary>
		public void PushWindow()
		{
			screenBak=screen;
			vminBak=new VECTOR2(vmin.x,vmin.y);
			vmaxBak=new VECTOR2(vmax.x,vmax.y);
			vcenterBak=new VECTOR2(vcenter.x,vcenter.y);
		}

		/// <summary>
		/// Calling SetWindow after restoring recomputes vsp and svp for the restored screen and
		/// window.
		/// </summary>
		public void PopWindow()
		{
			screen=screenBak;
			vmin=new VECTOR2(vminBak.x,vminBak.y);
			vmax=new VECTOR2(vmaxBak.x,vmaxBak.y);
			vcenter=new VECTOR2(vcenterBak.x,vcenterBak.y);
			SetWindow(vmin.x,vmin.y,vmax.x,vmax.y,false);
		}

		/// <summary>
		/// Derives he = atan2(x, y) and pi, the elevation of tp - ep above the xy plane. For
		/// example, ep (0,-10,0) and tp at the origin give he = 0 and pi = 0. Also rebuilds the
		/// matrix through SetPersParam.
		/// </summary>
		public int SetViewParameter()
		{
			VECTOR3 p=tp - ep;
			if (p.x == 0 && p.y == 0)
			{
				he = 0;
				// Straight up or down: atan2(z, 0) gives +π/2 or -π/2, and he is fixed at 0.
				if (p.z != 0)
					pi = Math.Atan2(p.z, 0);
				else
					pi = 0;
			}
			else
			{
				he = Math.Atan2(p.x, p.y);
				pi = Math.Atan2(p.z, Math.Sqrt(p.x * p.x + p.y * p.y));
			}

			ba = 0;
			SetPersParam();
			return 0;
		}

		/// <summary>
		/// Builds the rotation coefficients from he, pi and ba, plus the perspective scales from
		/// the screen diagonal and fv. Needs a nonzero screen height.
		/// </summary>
		public int SetPersParam()
		{
			double v;
			double wnow, hnow;
			double sx, cx, sy, cy, cz, sz;
			double r, dh;

			wnow = screen.Width;
			hnow = screen.Height;
			wratio = wnow / hnow;

			sx = Math.Sin(he); cx = Math.Cos(he);
			sy = Math.Sin(pi); cy = Math.Cos(pi);
			sz = Math.Sin(ba); cz = Math.Cos(ba);

			// With ba at 0 the a, b, d matrix is orthonormal: its rows are unit length and
			// mutually perpendicular.
			a1 = cx * cz - sx * sy * sz;
			a2 = sx * cz + cx * sy * sz;
			a3 = cy * sz;

			b1 = cx * sz + sx * sy * cz;
			b2 = sx * sz - cx * sy * cz;
			b3 = cy * cz;

			d1 = sx * cy;
			d2 = cx * cy;
			d3 = sy;

			e1 = cx * cz - sx * sy * sz;
			e2 = cx * sz + sx * sy * cz;
			e3 = sx * cy;

			f1 = sx * cz + cx * sy * sz;
			f2 = sx * sz - cx * sy * cz;
			f3 = cx * cy;

			g1 = cy * sz;
			g2 = cy * cz;
			g3 = sy;

			// v is about 21.63. For an 800x600 screen, r = 500, dh ≈ 500 × 35 / 21.63 ≈ 809, ab ≈
			// 2.02 and ac ≈ 2.70.
			v = Math.Sqrt(18 * 18 + 12 * 12);
			r = Math.Sqrt(wnow * wnow + hnow * hnow)*0.5;
			dh = r * fv / v;
			ab = dh/ (wnow * 0.5);
			ac = ab * wratio;
			return 0;
		}

		/// <summary>
		/// Target 0 moves ep around tp, and target 1 swings tp around ep; any other value changes
		/// nothing. The offset is turned into degrees of heading (atan2(y, x)) and pitch, shifted,
		/// then rebuilt at the same distance. For example, ep (10,0,0) around the origin with
		/// longitude 90 lands near (0,10,0). The projection coefficients are not refreshed here.
		/// </summary>
		public int RotateViewPoint(int target, double longitude, double latitude)
		{
			double pitch, heading, dist, v0;
			VECTOR3 po;
			// Equals 180/π, so multiplying converts radians to degrees.
			double RadToDeg = 360.0 / (2.0 * System.Math.PI);

            if (target == 0)
            {
                po = ep - tp;
                dist = po.Length();

                po = po.Normalize();
                double d = Math.Sqrt(po.x * po.x + po.y * po.y);
                // A nearly vertical offset has no usable heading, so fixed values are used
                // instead.
                if (d < 0.000001)
                {
                    if (po.z < 0)
                    {
                        pitch = -90;
                        heading = 90;
                    }
                    else
                    {
                        pitch = 90;
                        heading = 270;
                    }
                }
                else
                {
                    pitch = Math.Atan(po.z / d) * RadToDeg;
                    heading = Math.Atan2(po.y, po.x) * RadToDeg;
                }

                pitch = pitch + latitude;
                heading = heading + longitude;
                // Pitch is clamped to ±90. Heading is adjusted by at most one turn.
                if (90 < pitch) pitch = 90;
                if (pitch < -90) pitch = -90;
                if (360 < heading) heading -= 360;
                if (heading < -360) heading += 360;
                pitch = pitch / RadToDeg;
                heading = heading / RadToDeg;

                v0 = dist * Math.Cos(pitch);
                ep.z = tp.z + dist * Math.Sin(pitch);
                ep.x = tp.x + v0 * Math.Cos(heading);
                ep.y = tp.y + v0 * Math.Sin(heading);
            }
            else if (target == 1)
            {
                po = tp - ep;
                dist = po.Length();

                po = po.Normalize();
                double d = Math.Sqrt(po.x * po.x + po.y * po.y);
                if (d < 0.000001)
                {
                    if (po.z < 0)
                    {
                        pitch = -90;
                        heading = 90;
                    }
                    else
                    {
                        pitch = 90;
                        heading = 270;
                    }
                }
                else
                {
                    pitch = Math.Atan(po.z / d) * RadToDeg;
                    heading = Math.Atan2(po.y, po.x) * RadToDeg;
                }

                pitch = pitch + latitude;
                heading = heading + longitude;
                if (90 < pitch) pitch = 90;
                if (pitch < -90) pitch = -90;
                if (360 < heading) heading -= 360;
                if (heading < -360) heading += 360;
                pitch = pitch / RadToDeg;
                heading = heading / RadToDeg;

                v0 = dist * Math.Cos(pitch);
                tp.z = ep.z + dist * Math.Sin(pitch);
                tp.x = ep.x + v0 * Math.Cos(heading);
                tp.y = ep.y + v0 * Math.Sin(heading);
            }
			return 0;
		}

		/// <summary>
		/// Projects a 3D point and re-centres the window on its x and y, keeping the current width
		/// and height.
		/// </summary>
		public int KeepCenterWindow(VECTOR3 dcenter)
		{
			VECTOR3 pw;
			double w2, h2;
			double x1,x2,y1,y2;

			TransCoord(dcenter,out pw);
			w2=Math.Abs(vmax.x - vmin.x)*0.5;
			h2=Math.Abs(vmax.y - vmin.y)*0.5;
			x1=pw.x-w2;
			x2=pw.x+w2;
			y1=pw.y-h2;
			y2=pw.y+h2;
			SetWindow(x1,y1,x2,y2,false);
			return 0;
		}

		/// <summary>
		/// Allocates an output array the same length as the input and projects each element in
		/// order.
		/// </summary>
		public int TransCoord(VECTOR3[] p, out VECTOR3[] pp)
		{
			pp = new VECTOR3[p.Length];

			for(int i=0;i<p.Length;i++)
				TransCoord(p[i],out pp[i]);
			return pp.Length;
		}

		public int TransCoord(VECTOR3 p, out VECTOR3 pp)
		{
			pp = new VECTOR3(0,0,0);
			TransCoord(p.x,p.y,p.z,out pp.x,out pp.y,out pp.z);
			return 0;
		}

		public int TransCoord(double x, double y, double z, out double xx, out double yy, out double zz)
		{
			double xxs, yys;
			double x_e, y_e, z_e;

			xx=x;
			yy=y;
			zz=z;
			// PLAN and the four ELEV cases only swap and negate axes, so they need no view setup.
			// Any projection value outside the listed ones falls through to perspective.
			switch(projection)
			{
				case ViewProjection.VIEW3D_PLAN:
					/*	上空から南向きで地上を見下ろす位置が視点 */
					xx = x;
					yy = y;
					zz = -z;
					break;
				case ViewProjection.VIEW3D_ELEV_E:
					/*	東からの位置が視点 */
					xx = y;
					yy = z;
					zz = -x;
					break;
				case ViewProjection.VIEW3D_ELEV_S:
					/*	南からの位置が視点 */
					xx = x;
					yy = z;
					zz = y;
					break;
				case ViewProjection.VIEW3D_ELEV_W:
					/*	西からの位置が視点 */
					xx = -y;
					yy = z;
					zz = x;
					break;
				case ViewProjection.VIEW3D_ELEV_N:
					/*	北からの位置が視点 */
					xx = -x;
					yy = z;
					zz = -y;
					break;
				// Rotation only, ignoring ep. zz is depth along the tp - ep direction.
				case ViewProjection.VIEW3D_AXON:
					xx = a1 * x - a2 * y + a3 * z;
					yy = -b1 * x + b2 * y + b3 * z;
					zz = d1 * x + d2 * y + d3 * z;
					break;
				// Shifts by ep, rotates, then scales x by ab and y by ac. x and y are not divided
				// by depth; zz is returned as depth.
				case ViewProjection.VIEW3D_PERS:
				default:
					xxs=x-ep.x;
					yys=y-ep.y;
					z_e=z-ep.z;
				
					zz = d1 * xxs + d2 * yys + d3 * z_e;
					x_e = a1 * xxs - a2 * yys + a3 * z_e;
					y_e = -b1 * xxs + b2 * yys + b3 * z_e;
					xx = x_e * ab * zratio;
					yy = y_e * ac * zratio;
					zz = zz * zratio;
					break;
			}

			return 0;
		}

		public int RevTrans(VECTOR3 p, out VECTOR3 pp)
		{
			pp = new VECTOR3(0,0,0);
			RevTrans(p.x,p.y,p.z,out pp.x,out pp.y,out pp.z);
			return 0;
		}

		/// <summary>
		/// Maps view coordinates back to world using the e, f, g coefficients. Perspective undoes
		/// the ab, ac and zratio scaling first, then adds ep back.
		/// </summary>
		public int RevTrans(double x, double y, double z, out double xx, out double yy, out double zz)
		{
			xx=x;
			yy=y;
			zz=z;
			switch(projection)
			{
				case ViewProjection.VIEW3D_PLAN:
					/*	上空から南向きで地上を見下ろす位置が視点 */
					xx = x;
					yy = y;
					zz = -z;
					break;
				case ViewProjection.VIEW3D_ELEV_E:
					/*	東からの位置が視点 */
					xx = -z;
					yy = x;
					zz = y;
					break;
				case ViewProjection.VIEW3D_ELEV_S:
					/*	南からの位置が視点 */
					xx = x;
					yy = z;
					zz = y;
					break;
				case ViewProjection.VIEW3D_ELEV_W:
					/*	西からの位置が視点 */
					xx = z;
					yy = -x;
					zz = y;
					break;
				case ViewProjection.VIEW3D_ELEV_N:
					/*	北からの位置が視点 */
					xx = -x;
					yy = -z;
					zz = y;
					break;
				case ViewProjection.VIEW3D_AXON:
					// e, f and g are the transpose of the a, b, d matrix. With ba at 0 that matrix
					// is orthonormal, so this undoes the AXON case of TransCoord.
					xx = e1 * x - e2 * y + e3 * z;
					yy = -f1 * x + f2 * y + f3 * z;
					zz = g1 * x + g2 * y + g3 * z;
					break;
				case ViewProjection.VIEW3D_PERS:
				default:
					x = x / (ab * zratio);
					y = y / (ac * zratio);
					z = z / zratio;
					xx = e1 * x - e2 * y + e3 * z + ep.x;
					yy = -f1 * x + f2 * y + f3 * z + ep.y;
					zz = g1 * x + g2 * y + g3 * z + ep.z;
					break;
			}
			return 0;
		}

		/// <summary>
		/// Projects the eight corners of the box and fits the window to their 2D extent around the
		/// projected box centre. Every projection case is linear plus an offset, so the projected
		/// box is symmetric about that centre.
		/// </summary>
		public void ViewAll(VECTOR3 dmin, VECTOR3 dmax)
		{
			VECTOR3 pmin,pmax,center,p0,p1;
			double wx1,wx2,wy1,wy2,wx,wy;
			double x1,x2,y1,y2,z;

			x1=dmin.x;
			y1=dmin.y;
			z=dmin.z;
			x2=dmax.x;
			y2=dmax.y;
			center=(dmin+dmax)*0.5;
			pmin=new VECTOR3(System.Single.MaxValue,System.Single.MaxValue,System.Single.MaxValue);
			pmax=new VECTOR3(System.Single.MinValue,System.Single.MinValue,System.Single.MinValue);
			
			p0=new VECTOR3(x1,y1,z);
			TransCoord(p0, out p1);
			pmin.x=Math.Min(pmin.x, p1.x);
			pmin.y=Math.Min(pmin.y, p1.y);
			pmax.x=Math.Max(pmax.x, p1.x);
			pmax.y=Math.Max(pmax.y, p1.y);

			p0=new VECTOR3(x1,y1,dmax.z);
			TransCoord(p0, out p1);
			pmin.x=Math.Min(pmin.x, p1.x);
			pmin.y=Math.Min(pmin.y, p1.y);
			pmax.x=Math.Max(pmax.x, p1.x);
			pmax.y=Math.Max(pmax.y, p1.y);

			p0=new VECTOR3(dmax.x,y1,z);
			TransCoord(p0, out p1);
			pmin.x=Math.Min(pmin.x, p1.x);
			pmin.y=Math.Min(pmin.y, p1.y);
			pmax.x=Math.Max(pmax.x, p1.x);
			pmax.y=Math.Max(pmax.y, p1.y);

			p0=new VECTOR3(dmax.x,y1,dmax.z);
			TransCoord(p0, out p1);
			pmin.x=Math.Min(pmin.x, p1.x);
			pmin.y=Math.Min(pmin.y, p1.y);
			pmax.x=Math.Max(pmax.x, p1.x);
			pmax.y=Math.Max(pmax.y, p1.y);

			p0=new VECTOR3(dmax.x,dmax.y,z);
			TransCoord(p0, out p1);
			pmin.x=Math.Min(pmin.x, p1.x);
			pmin.y=Math.Min(pmin.y, p1.y);
			pmax.x=Math.Max(pmax.x, p1.x);
			pmax.y=Math.Max(pmax.y, p1.y);

			p0=new VECTOR3(dmax.x,dmax.y,dmax.z);
			TransCoord(p0, out p1);
			pmin.x=Math.Min(pmin.x, p1.x);
			pmin.y=Math.Min(pmin.y, p1.y);
			pmax.x=Math.Max(pmax.x, p1.x);
			pmax.y=Math.Max(pmax.y, p1.y);

			p0=new VECTOR3(x1,dmax.y,z);
			TransCoord(p0, out p1);
			pmin.x=Math.Min(pmin.x, p1.x);
			pmin.y=Math.Min(pmin.y, p1.y);
			pmax.x=Math.Max(pmax.x, p1.x);
			pmax.y=Math.Max(pmax.y, p1.y);

			p0=new VECTOR3(x1,dmax.y,dmax.z);
			TransCoord(p0, out p1);
			pmin.x=Math.Min(pmin.x, p1.x);
			pmin.y=Math.Min(pmin.y, p1.y);
			pmax.x=Math.Max(pmax.x, p1.x);
			pmax.y=Math.Max(pmax.y, p1.y);

			TransCoord(center, out p0);
			this.vcenter=new VECTOR2(p0.x,p0.y);
			wx=0.5*Math.Abs(pmin.x-pmax.x);
			wy=0.5*Math.Abs(pmin.y - pmax.y);
			wx1=vcenter.x-wx;
			wx2=vcenter.x+wx;
			wy1=vcenter.y-wy;
			wy2=vcenter.y+wy;
			SetWindow(wx1, wy1, wx2, wy2, false);
		}

		public void ViewZoom(VECTOR2 v0, VECTOR2 v1)
		{
			SetWindow(v0.x, v0.y, v1.x, v1.y, false);
		}

		/// <summary>
		/// mag below 1 zooms in; for example, 0.5 halves both spans about vcenter.
		/// </summary>
		public void ViewZoomMag(double mag)
		{
			double w2, h2;
			double x1,x2,y1,y2;

			w2=Math.Abs(vmax.x - vmin.x)*mag*0.5;
			h2=Math.Abs(vmax.y - vmin.y)*mag*0.5;
			x1=vcenter.x-w2;
			x2=vcenter.x+w2;
			y1=vcenter.y-h2;
			y2=vcenter.y+h2;
			SetWindow(x1,y1,x2,y2,false);
		}
		
		/// <summary>
		/// Shifts the window so that its centre lands on v0.
		/// </summary>
		public void ViewPanCenter(VECTOR2 v0)
		{
			double x0, y0;

			x0 = v0.x - vcenter.x;
			y0 = v0.y - vcenter.y;
			vmin.x += x0;
			vmin.y += y0;
			vmax.x += x0;
			vmax.y += y0;
			SetWindow(vmin.x,vmin.y,vmax.x,vmax.y,false);
		}

		/// <summary>
		/// Shifts the window by v0 in view units.
		/// </summary>
		public void ViewPan(VECTOR2 v0)
		{
			vmin.x += v0.x;
			vmin.y += v0.y;
			vmax.x += v0.x;
			vmax.y += v0.y;
			SetWindow(vmin.x,vmin.y,vmax.x,vmax.y,false);
		}

		/// <summary>
		/// Shrinks both spans to 80% about the centre. ViewZoomdown grows them to 120%.
		/// </summary>
		public void ViewZoomup()
		{
			double w2, h2;
			double x1,x2,y1,y2;

			w2=Math.Abs(vmax.x - vmin.x)*0.8*0.5;
			h2=Math.Abs(vmax.y - vmin.y)*0.8*0.5;
			x1=vcenter.x-w2;
			x2=vcenter.x+w2;
			y1=vcenter.y-h2;
			y2=vcenter.y+h2;
			SetWindow(x1,y1,x2,y2,false);
		}

		public void ViewZoomdown()
		{
			double w2, h2;
			double x1,x2,y1,y2;

			w2=Math.Abs(vmax.x - vmin.x)*1.2*0.5;
			h2=Math.Abs(vmax.y - vmin.y)*1.2*0.5;
			x1=vcenter.x-w2;
			x2=vcenter.x+w2;
			y1=vcenter.y-h2;
			y2=vcenter.y+h2;
			SetWindow(x1,y1,x2,y2,false);
		}

		/// <summary>
		/// Keeps the width and moves the centre left by an eighth of it. With width 100 and centre
		/// c, the window becomes c-62.5 to c+37.5. ViewPanRight mirrors this.
		/// </summary>
		public void ViewPanleft()
		{
			double w2, h2;
			double x1,x2,y1,y2;

			w2=Math.Abs(vmax.x - vmin.x)*0.5;
			h2=Math.Abs(vmax.y - vmin.y)*0.5;
			x1=vcenter.x-w2*1.25;
			x2=vcenter.x+w2*0.75;
			y1=vcenter.y-h2;
			y2=vcenter.y+h2;
			SetWindow(x1,y1,x2,y2,false);
		}

		public void ViewPanRight()
		{
			double w2, h2;
			double x1,x2,y1,y2;

			w2=Math.Abs(vmax.x - vmin.x)*0.5;
			h2=Math.Abs(vmax.y - vmin.y)*0.5;
			x1=vcenter.x-w2*0.75;
			x2=vcenter.x+w2*1.25;
			y1=vcenter.y-h2;
			y2=vcenter.y+h2;
			SetWindow(x1,y1,x2,y2,false);
		}

		/// <summary>
		/// Moves the centre up by an eighth of the height. ViewPandown mirrors this.
		/// </summary>
		public void ViewPanup()
		{
			double w2, h2;
			double x1,x2,y1,y2;

			w2=Math.Abs(vmax.x - vmin.x)*0.5;
			h2=Math.Abs(vmax.y - vmin.y)*0.5;
			x1=vcenter.x-w2;
			x2=vcenter.x+w2;
			y1=vcenter.y-h2*0.75;
			y2=vcenter.y+h2*1.25;
			SetWindow(x1,y1,x2,y2,false);
		}

		public void ViewPandown()
		{
			double w2, h2;
			double x1,x2,y1,y2;

			w2=Math.Abs(vmax.x - vmin.x)*0.5;
			h2=Math.Abs(vmax.y - vmin.y)*0.5;
			x1=vcenter.x-w2;
			x2=vcenter.x+w2;
			y1=vcenter.y-h2*1.25;
			y2=vcenter.y+h2*0.75;
			SetWindow(x1,y1,x2,y2,false);
		}
	}
}

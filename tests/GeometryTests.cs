/*
 * Checks the Geometry value types and helpers with hand-worked numbers: vector operators, cross
 * and dot products, what zero-length and zero-divisor cases return, the General angle and swap
 * helpers, Geomath bounds, centres, normals and segment intersection, and the symmetric cost
 * tables GraphInt and GraphReal.
 */
using System.Collections;
using Xunit;
using Geometry;

namespace Tests
{
	public class GeometryTests
	{
		static void Near( double expected, double actual )
		{
			Assert.Equal( expected, actual, 9 );
		}

		[Fact]
		public void VectorArithmetic()
		{
			VECTOR2 a = new VECTOR2( 3, 4 ) + new VECTOR2( 1, 2 ) - new VECTOR2( 2, 1 );
			Assert.Equal( new[] { 2.0, 5.0 }, new[] { a.x, a.y } );
			// Scalars multiply on either side: 2 * ((2,5) * 3) / 4 = (3, 7.5).
			VECTOR2 b = 2 * (a * 3) / 4;
			Assert.Equal( new[] { 3.0, 7.5 }, new[] { b.x, b.y } );
			Near( 5, new VECTOR2( 3, 4 ).Length() );
			Near( 0.6, VECTOR2.NormalizeVector( new VECTOR2( 3, 4 ) ).x );

			VECTOR3 c = (new VECTOR3( 1, 2, 3 ) + new VECTOR3( 1, 1, 1 ) - new VECTOR3( 0, 1, 2 )) * 2 / 4;
			Assert.Equal( new[] { 1.0, 1.0, 1.0 }, new[] { c.x, c.y, c.z } );
			Near( 1, new VECTOR3( 0, 3, 4 ).Normalize().Length() );
			Near( 13, new LINE3( new VECTOR3( 1, 1, 1 ), new VECTOR3( 4, 5, 13 ) ).Length() );
			// A VECTOR3 can be assigned to a VECTOR2, keeping x and y.
			VECTOR2 d = new VECTOR3( 7, 8, 9 );
			Assert.Equal( new[] { 7.0, 8.0 }, new[] { d.x, d.y } );
		}

		[Fact]
		public void CrossProductsAreRightHanded()
		{
			// Positive when the second vector is counter-clockwise from the first.
			Near( 1, VECTOR2.Vec2Cross( new VECTOR2( 1, 0 ), new VECTOR2( 0, 1 ) ) );
			Near( -1, VECTOR2.Vec2Cross( new VECTOR2( 0, 1 ), new VECTOR2( 1, 0 ) ) );
			Near( 11, VECTOR2.Vec2Dot( new VECTOR2( 1, 2 ), new VECTOR2( 3, 4 ) ) );
			VECTOR3 z = VECTOR3.Vec3Cross( new VECTOR3( 1, 0, 0 ), new VECTOR3( 0, 1, 0 ) );
			Assert.Equal( new[] { 0.0, 0.0, 1.0 }, new[] { z.x, z.y, z.z } );
			VECTOR3 x = VECTOR3.Vec3Cross( new VECTOR3( 0, 1, 0 ), new VECTOR3( 0, 0, 1 ) );
			Assert.Equal( new[] { 1.0, 0.0, 0.0 }, new[] { x.x, x.y, x.z } );
			VECTOR3 y = VECTOR3.Vec3Cross( new VECTOR3( 1, 0, 0 ), new VECTOR3( 0, 0, 1 ) );
			// x cross z is -y, as the right-hand rule gives.
			Assert.Equal( new[] { 0.0, -1.0, 0.0 }, new[] { y.x, y.y, y.z } );
		}

		[Fact]
		public void ZeroCasesReturnTheOperand()
		{
			VECTOR2 v2 = new VECTOR2( 0, 0 );
			// Zero vectors and zero divisors return the operand itself, not a new vector.
			Assert.Same( v2, v2.Normalize() );
			VECTOR2 w2 = new VECTOR2( 1, 2 );
			Assert.Same( w2, w2 / 0 );
			VECTOR3 v3 = new VECTOR3( 0, 0, 0 );
			Assert.Same( v3, VECTOR3.NormalizeVector( v3 ) );
			VECTOR3 w3 = new VECTOR3( 1, 2, 3 );
			Assert.Same( w3, w3 / 0 );
		}

		[Fact]
		public void GeneralAngles()
		{
			Near( System.Math.PI, General.ToRad( 180 ) );
			Near( 90, General.ToDeg( System.Math.PI / 2 ) );
			// 12° 30' 36" = 12 + 30/60 + 36/3600 = 12.51.
			Near( 12.51, General.Deg2f( 12, 30, 36 ) );
			double angle;
			// The return is 8 here, the string's length, and 0 for an empty string, which also
			// sets angle to 0.
			Assert.Equal( 8, General.StringToAngle( "12:30:36", out angle ) );
			Near( 12.51, angle );
			General.StringToAngle( "-12:30:36", out angle );
			Near( -12.51, angle );
			// The sign covers the whole angle even when degrees are 0: "-0:30" gives -0.5.
			General.StringToAngle( "-0:30", out angle );
			Near( -0.5, angle );
			Assert.Equal( 0, General.StringToAngle( "", out angle ) );
			Assert.Equal( 0, angle );
		}

		[Fact]
		public void GeneralSwap()
		{
			int i = 1, j = 2;
			General.Swap( ref i, ref j );
			Assert.Equal( new[] { 2, 1 }, new[] { i, j } );
			object a = "a", b = 3;
			General.Swap( ref a, ref b );
			Assert.Equal( new object[] { 3, "a" }, new object[] { a, b } );
		}

		[Fact]
		public void MinmaxAndCenter()
		{
			VECTOR2 pmin, pmax;
			// The return is not a point count: two points give 6 in 2D, 9 in 3D, and none give 0.
			Assert.Equal( 6, Geomath.GetMinmax( new[] { new VECTOR2( 1, 5 ), new VECTOR2( 3, 2 ) }, out pmin, out pmax ) );
			Assert.Equal( new[] { 1.0, 2.0, 3.0, 5.0 }, new[] { pmin.x, pmin.y, pmax.x, pmax.y } );
			Assert.Equal( 0, Geomath.GetMinmax( new VECTOR2[0], out pmin, out pmax ) );

			VECTOR3 qmin, qmax;
			Assert.Equal( 9, Geomath.GetMinmax( new[] { new VECTOR3( 1, 5, 0 ), new VECTOR3( 3, 2, 7 ) }, out qmin, out qmax ) );
			Assert.Equal( new[] { 1.0, 2.0, 0.0, 3.0, 5.0, 7.0 }, new[] { qmin.x, qmin.y, qmin.z, qmax.x, qmax.y, qmax.z } );

			VECTOR2 c;
			Assert.Equal( 0, Geomath.GetCenter( new[] { new VECTOR2( 0, 0 ), new VECTOR2( 4, 2 ) }, out c ) );
			Assert.Equal( new[] { 2.0, 1.0 }, new[] { c.x, c.y } );
			// An empty array has no centre and returns -1.
			Assert.Equal( -1, Geomath.GetCenter( new VECTOR2[0], out c ) );
			VECTOR3 c3;
			Assert.Equal( 0, Geomath.GetCenter( new[] { new VECTOR3( 0, 0, 0 ), new VECTOR3( 4, 2, 6 ) }, out c3 ) );
			Assert.Equal( new[] { 2.0, 1.0, 3.0 }, new[] { c3.x, c3.y, c3.z } );
			Assert.Equal( -1, Geomath.GetCenter( new VECTOR3[0], out c3 ) );
		}

		[Fact]
		public void NormalFacesByPointOrder()
		{
			VECTOR3 p0 = new VECTOR3( 0, 0, 0 ), p1 = new VECTOR3( 2, 0, 0 ), p2 = new VECTOR3( 0, 2, 0 );
			VECTOR3 n;
			Assert.Equal( 0, Geomath.GetNormal( new[] { p0, p1, p2 }, out n ) );
			Assert.Equal( new[] { 0.0, 0.0, 1.0 }, new[] { n.x, n.y, n.z } );
			// Reversing the point order flips the normal to -z.
			Geomath.GetNormal( new[] { p0, p2, p1 }, out n );
			Assert.Equal( new[] { 0.0, 0.0, -1.0 }, new[] { n.x, n.y, n.z } );
			// Two points are refused with -1, and n comes back as (0,0,1).
			Assert.Equal( -1, Geomath.GetNormal( new[] { p2, p1 }, out n ) );
			Assert.Equal( new[] { 0.0, 0.0, 1.0 }, new[] { n.x, n.y, n.z } );
		}

		[Fact]
		public void SegmentIntersection()
		{
			VECTOR2 pp = null;
			// Crossing segments give 1 and pp at the crossing.
			Assert.Equal( 1, Geomath.Intersection( new VECTOR2( 0, 0 ), new VECTOR2( 4, 0 ), new VECTOR2( 1, -1 ), new VECTOR2( 1, 3 ), ref pp ) );
			Assert.Equal( new[] { 1.0, 0.0 }, new[] { pp.x, pp.y } );
			// Segments that miss give -1 but pp still gets where their lines meet, (6,0); parallel
			// lines give 0 and pp (0,0).
			Assert.Equal( -1, Geomath.Intersection( new VECTOR2( 0, 0 ), new VECTOR2( 4, 0 ), new VECTOR2( 6, 1 ), new VECTOR2( 6, 3 ), ref pp ) );
			Assert.Equal( new[] { 6.0, 0.0 }, new[] { pp.x, pp.y } );
			Assert.Equal( 0, Geomath.Intersection( new VECTOR2( 0, 0 ), new VECTOR2( 4, 0 ), new VECTOR2( 0, 1 ), new VECTOR2( 4, 1 ), ref pp ) );
			Assert.Equal( new[] { 0.0, 0.0 }, new[] { pp.x, pp.y } );
		}

		[Fact]
		public void GraphsKeepSymmetryAndSkipZeroCost()
		{
			GraphInt gi = new GraphInt( 3 );
			// Costs are symmetric: setting (0,2) makes (2,0) read 5.
			Assert.Equal( 0, gi.SetCost( 0, 2, 5 ) );
			Assert.Equal( 5, gi.GetCost( 2, 0 ) );
			Assert.Equal( -1, gi.SetCost( 0, 3, 1 ) );
			Assert.Equal( -1, gi.GetCost( -1, 0 ) );
			// Out-of-range nodes and pairs never set read -1.
			Assert.Equal( -1, gi.GetCost( 0, 1 ) );
			// A cost of 0 leaves the pair unlinked, so FindConnect from 0 finds only node 2.
			gi.SetCost( 0, 1, 0 );
			ArrayList p = null;
			Assert.Equal( 1, gi.FindConnect( 0, ref p ) );
			Assert.Equal( 2, p[0] );
			Assert.True( gi.IsConnect( 2, 0 ) );
			Assert.False( gi.IsConnect( 0, 1 ) );
			Assert.False( gi.IsConnect( 0, 3 ) );
			// A bad node returns -1 and p comes back empty.
			Assert.Equal( -1, gi.FindConnect( 3, ref p ) );
			Assert.Empty( p );

			// GraphReal keeps the same rules with float costs.
			GraphReal gr = new GraphReal( 3 );
			Assert.Equal( 0, gr.SetCost( 1, 2, 2.5f ) );
			Assert.Equal( 2.5f, gr.GetCost( 2, 1 ) );
			Assert.Equal( -1, gr.SetCost( -1, 2, 1f ) );
			Assert.Equal( -1f, gr.GetCost( 1, 3 ) );
			gr.SetCost( 0, 1, 0f );
			Assert.Equal( 1, gr.FindConnect( 1, ref p ) );
			Assert.Equal( 2, p[0] );
			Assert.False( gr.IsConnect( 1, 0 ) );
			Assert.True( gr.IsConnect( 1, 2 ) );
			Assert.Equal( -1, gr.FindConnect( -1, ref p ) );
		}
	}
}

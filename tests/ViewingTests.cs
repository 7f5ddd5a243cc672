/*
 * Checks Viewing against an 800x600 screen: SetWindow widens the requested box to the screen's 4:3
 * shape, VSConv and SVConv map world to pixels and back, every projection's RevTrans undoes
 * TransCoord, and zooms, pans and the window stack move vmin and vmax by fixed factors.
 */
using System.Drawing;
using Xunit;
using Geometry;
using View = Viewing.Viewing;
using Projection = Viewing.Viewing.ViewProjection;

namespace Tests
{
	public class ViewingTests
	{
		// An 800x600 screen over the world square (0,0)-(100,100), widened to (-16.67,0)-(116.67,100).
		static View Screen()
		{
			View view = new View();
			view.SetScreen( new Rectangle( 0, 0, 800, 600 ) );
			view.SetWindow( 0, 0, 100, 100, false );
			return view;
		}

		static void Window( View view, double x1, double y1, double x2, double y2 )
		{
			Assert.Equal( new[] { x1, y1, x2, y2 }, new[] { view.vmin.x, view.vmin.y, view.vmax.x, view.vmax.y }, new Close() );
		}

		class Close : System.Collections.Generic.IEqualityComparer<double>
		{
			/// <summary>
			/// Equal within 0.01; the constant hash leaves every comparison to Equals.
			/// </summary>
			public bool Equals( double a, double b ) { return System.Math.Abs( a - b ) < 0.01; }
			public int GetHashCode( double a ) { return 0; }
		}

		[Fact]
		public void SetWindowWidensToTheScreenAndConvertsBothWays()
		{
			View view = Screen();
			Window( view, -16.67, 0, 116.67, 100 );
			// World y grows upward: the window's bottom, y 0, lands on pixel row 600.
			Assert.Equal( new Point( 400, 600 ), view.VSConv( 50, 0 ) );
			Assert.Equal( new Point( 400, 300 ), view.VSConv( new VECTOR2( 50, 50 ) ) );
			VECTOR2 back = view.SVConv( new Point( 400, 300 ) );
			Assert.Equal( new[] { 50.0, 50.0 }, new[] { back.x, back.y }, new Close() );
			view.SetWindow( 0, 0, 100, 0, true );
			// With true the 100-wide, zero-height box gets 2.5 on each side, 105 wide, and height
			// 105 × 600/800 = 78.75 about y 0.
			Window( view, -2.5, -39.38, 102.5, 39.38 );
			view.SetWindow( 5, 5, 5, 5, false );
			Window( view, -2.5, -39.38, 102.5, 39.38 );
		}

		[Fact]
		public void TransCoordAndRevTransAreInverses()
		{
			View view = Screen();
			view.ep = new VECTOR3( 30, -40, 25 );
			view.tp = new VECTOR3( 0, 0, 0 );
			view.SetViewParameter();
			VECTOR3 p = new VECTOR3( 3, 5, 7 );
			foreach( Projection proj in new[] { Projection.VIEW3D_PLAN, Projection.VIEW3D_ELEV_E, Projection.VIEW3D_ELEV_S,
				Projection.VIEW3D_ELEV_W, Projection.VIEW3D_ELEV_N, Projection.VIEW3D_AXON, Projection.VIEW3D_PERS } ) {
				view.projection = proj;
				VECTOR3 v, w;
				view.TransCoord( p, out v );
				view.RevTrans( v, out w );
				Assert.Equal( new[] { 3.0, 5.0, 7.0 }, new[] { w.x, w.y, w.z }, new Close() );
			}
			view.projection = Projection.VIEW3D_ELEV_E;
			VECTOR3[] pp;
			view.TransCoord( new[] { p }, out pp );
			// VIEW3D_ELEV_E maps (x,y,z) to (y,z,-x).
			Assert.Equal( new[] { 5.0, 7.0, -3.0 }, new[] { pp[0].x, pp[0].y, pp[0].z } );
		}

		[Fact]
		public void PerspectivePutsThePointAheadOnTheCentre()
		{
			View view = Screen();
			view.projection = Projection.VIEW3D_PERS;
			view.ep = new VECTOR3( 1, 2, 3 );
			view.tp = new VECTOR3( 11, 12, 8 );
			view.SetViewParameter();
			VECTOR3 v;
			view.TransCoord( new VECTOR3( 21, 22, 13 ), out v );
			// Eye (1,2,3) to point (21,22,13) is (20,20,10), 30 long along the line of sight, so x
			// and y are 0 and z is that distance.
			Assert.Equal( new[] { 0.0, 0.0, 30.0 }, new[] { v.x, v.y, v.z }, new Close() );
			view.tp = new VECTOR3( 1, 12, 3 );
			view.SetViewParameter();
			view.TransCoord( new VECTOR3( 6, 12, 6 ), out v );
			// Looking along +y, a point right of and above the line of sight gets positive x and
			// y.
			Assert.True( v.x > 0 && v.y > 0 );
		}

		[Fact]
		public void RotateViewPointKeepsTheDistance()
		{
			View view = Screen();
			view.ep = new VECTOR3( 100, 0, 0 );
			view.tp = new VECTOR3( 0, 0, 0 );
			// Mode 0 turns ep about tp: 90 takes (100,0,0) to (0,100,0).
			view.RotateViewPoint( 0, 90, 0 );
			Assert.Equal( new[] { 0.0, 100.0, 0.0 }, new[] { view.ep.x, view.ep.y, view.ep.z }, new Close() );
			view.RotateViewPoint( 1, 0, 30 );
			Assert.Equal( 100, (view.tp - view.ep).Length(), 6 );
			// Mode 1 turns tp about ep, keeping the distance 100; 30 raises it to 100 · sin 30° =
			// 50.
			Assert.Equal( 50, view.tp.z, 6 );
			view.RotateViewPoint( 2, 45, 45 );
			Assert.Equal( 50, view.tp.z, 6 );
			Assert.Equal( new[] { 0.0, 100.0, 0.0 }, new[] { view.ep.x, view.ep.y, view.ep.z }, new Close() );
			view.ep = new VECTOR3( 0, 0, 10 );
			view.tp = new VECTOR3( 0, 0, 0 );
			view.RotateViewPoint( 1, 0, 10 );
			// 10 · sin 10° ≈ 1.74 and 10 − 10 · cos 10° ≈ 0.15.
			Assert.Equal( new[] { 0.0, 1.74, 0.15 }, new[] { view.tp.x, view.tp.y, view.tp.z }, new Close() );
		}

		[Fact]
		public void ViewAllFitsTheProjectedBox()
		{
			View view = Screen();
			view.projection = Projection.VIEW3D_PLAN;
			view.ViewAll( new VECTOR3( 0, 0, 0 ), new VECTOR3( 100, 50, 7 ) );
			// Plan view fits x and y: 100 × 50 widened to 4:3 gives y -12.5 to 62.5, and z is
			// ignored.
			Window( view, 0, -12.5, 100, 62.5 );
			view.projection = Projection.VIEW3D_ELEV_S;
			view.ViewAll( new VECTOR3( 0, 1000, 0 ), new VECTOR3( 10, 1010, 5 ) );
			Window( view, 0, -1.25, 10, 6.25 );
		}

		[Fact]
		public void KeepCenterWindowRecentres()
		{
			View view = Screen();
			view.projection = Projection.VIEW3D_PLAN;
			view.KeepCenterWindow( new VECTOR3( 10, 20, 30 ) );
			// The size is kept and the centre moves to (10,20).
			Window( view, -56.67, -30, 76.67, 70 );
		}

		[Fact]
		public void Zooms()
		{
			View view = Screen();
			view.ViewZoomMag( 2 );
			Window( view, -83.33, -50, 183.33, 150 );
			view = Screen();
			// ViewZoomup scales the window by 0.8 about its centre, 133.33 to 106.67 wide;
			// ViewZoomdown scales by 1.2.
			view.ViewZoomup();
			Window( view, -3.33, 10, 103.33, 90 );
			view = Screen();
			view.ViewZoomdown();
			Window( view, -30, -10, 130, 110 );
		}

		[Fact]
		public void Pans()
		{
			View view = Screen();
			view.ViewPan( new VECTOR2( 10, 5 ) );
			Window( view, -6.67, 5, 126.67, 105 );
			view.ViewPanCenter( new VECTOR2( 0, 0 ) );
			Window( view, -66.67, -50, 66.67, 50 );
			view.ViewPanRight();
			// ViewPanRight moves by an eighth of the width, 133.33/8 = 16.67.
			Window( view, -50, -50, 83.33, 50 );
		}

		[Fact]
		public void PopWindowRestoresThePushedWindow()
		{
			View view = Screen();
			view.PushWindow();
			view.ViewZoomup();
			view.PopWindow();
			Window( view, -16.67, 0, 116.67, 100 );
			Assert.Equal( new Point( 400, 300 ), view.VSConv( 50, 50 ) );
			view.ViewZoomup();
			// Popping again with nothing new pushed still returns to the same window.
			view.PopWindow();
			Window( view, -16.67, 0, 116.67, 100 );
		}
	}
}

/*
 * Tests OnDemand on an 80x80 bitmap: Started loads the defaults and turns the bitmap into a 40x40
 * grid of cell flags, InitialPlacement puts each object on a free cell beside road or water,
 * Moving lowers evalue, and WriteXmlFile and ReadXmlFile round-trip regions, matrix and index
 * table.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using fentania;

namespace Tests
{
	public class OnDemandTests
	{
		// An 80x80 grey map: white road columns every 16 pixels, a yellow-green strip and a blue
		// water strip. With grid count 40 each cell is a 2x2 pixel block.
		static Bitmap Map()
		{
			Bitmap map = new Bitmap( 80, 80 );
			for( int y=0; y<80; y++ ) {
				for( int x=0; x<80; x++ ) {
					Color col = Color.FromArgb( 128, 128, 128 );
					if ( x % 16 < 2 ) col = Color.White;
					else if ( y >= 40 && y < 42 ) col = Color.FromArgb( 200, 200, 0 );
					else if ( y >= 70 && y < 72 ) col = Color.FromArgb( 30, 90, 220 );
					map.SetPixel( x, y, col );
				}
			}
			return map;
		}

		// The program's start: the settings file is absent, so the defaults are used.
		static OnDemand Started()
		{
			File.Delete( Application.UserAppDataPath + @"\neoondemandcity.xml" );
			OnDemand demand = new OnDemand();
			demand.ReadOnDemandSetting();
			using( Bitmap map = Map() ) {
				demand.MakeFuncCity( map, 40 );
			}
			return demand;
		}

		[Fact]
		public void DefaultsGiveRegionsMatrixAndIndex()
		{
			OnDemand demand = Started();
			Assert.Equal( 10, demand.fregion.Count );
			// unique holds ten ids in ascending order, and uindex maps an id back to its position
			// there: 21 is at 8.
			Assert.Equal( new object[] { 1, 2, 3, 4, 5, 6, 9, 11, 21, 24 }, demand.unique.ToArray() );
			for( int i=0; i<10; i++ ) {
				// fmatrix is symmetric with a zero diagonal and values 1 to 10 elsewhere.
				Assert.Equal( 0, demand.fmatrix[i,i] );
				for( int j=0; j<10; j++ ) {
					Assert.Equal( demand.fmatrix[i,j], demand.fmatrix[j,i] );
					if ( i != j ) Assert.InRange( demand.fmatrix[i,j], 1, 10 );
				}
			}
			Assert.Equal( 8, demand.uindex[21] );
			Assert.Equal( 630, demand.DemandCellsCount() );
			// An OnDemand with no settings read returns -1.
			Assert.Equal( -1, new OnDemand().DemandCellsCount() );
		}

		[Fact]
		public void MakeFuncCityClassifiesCells()
		{
			OnDemand demand = Started();
			Assert.Equal( 40, demand.fcity.GetLength( 0 ) );
			Assert.Equal( 40, demand.fcity.GetLength( 1 ) );
			// White columns become FLAG_ROADSUB and the yellow-green row FLAG_ROAD: pixel x 16 is
			// cell 8, pixel y 40 cell 20, pixel y 70 cell 35.
			Assert.Equal( OnDemand.FLAG_ROADSUB, demand.fcity[8,5] );
			Assert.Equal( OnDemand.FLAG_ROAD, demand.fcity[3,20] );
			Assert.Equal( OnDemand.FLAG_WATER, demand.fcity[3,35] );
			// Plain grey is a free lot, 0.
			Assert.Equal( 0, demand.fcity[3,5] );
		}

		[Fact]
		public void IsAvailableNeedsAFreeLotBesideRoadOrWater()
		{
			// With no grid yet nothing is available.
			Assert.False( new OnDemand().IsAvailable( 0, 0 ) );
			OnDemand demand = Started();
			Assert.True( demand.IsAvailable( 1, 5 ) );		// beside a road column
			Assert.True( demand.IsAvailable( 3, 19 ) );		// above the yellow-green strip
			Assert.True( demand.IsAvailable( 3, 34 ) );		// above water
			// A free lot qualifies only with road or water in a neighbouring cell; (3,5) has free
			// lots all round.
			Assert.False( demand.IsAvailable( 3, 5 ) );		// free lot among free lots
			Assert.False( demand.IsAvailable( 8, 5 ) );		// road itself
			demand.fcity[1,5] = 2;
			Assert.False( demand.IsAvailable( 1, 5 ) );		// taken
			// (0,0) and (2,0) qualify through the water at (1,0) alone, and (2,0) loses it once
			// that cell is cleared.
			demand.fcity = new int[3,1];
			demand.fcity[1,0] = OnDemand.FLAG_WATER;
			Assert.True( demand.IsAvailable( 0, 0 ) );		// edges read as free lots
			Assert.True( demand.IsAvailable( 2, 0 ) );
			demand.fcity[1,0] = 0;
			Assert.False( demand.IsAvailable( 2, 0 ) );
		}

		[Fact]
		public void InitialPlacementPutsObjectsBesideRoadOrWater()
		{
			OnDemand demand = Started();
			// Nothing is placed yet, so evaluation returns -1.
			Assert.Equal( -1, demand.EvaluateDistance() );
			Assert.Equal( 0, demand.InitialPlacement( 1 ) );
			Assert.Equal( 155, demand.fobjects.Count );
			foreach( FuncObject func in demand.fobjects ) {
				Assert.Equal( func.icol, demand.fcity[func.x,func.y] );
				demand.fcity[func.x,func.y] = 0;
				// Cleared again, each object's cell would itself be available, so every object
				// sits beside road or water.
				Assert.True( demand.IsAvailable( func.x, func.y ) );
				demand.fcity[func.x,func.y] = func.icol;
			}
			Assert.True( demand.evalue > 0 && !double.IsInfinity( demand.evalue ) );
			demand.InitialPlacement( 2 );
			int taken = 0;
			// After placing a second time the marked cells still match fobjects one to one.
			foreach( int c in demand.fcity ) {
				if ( c > 0 ) taken++;
			}
			Assert.Equal( demand.fobjects.Count, taken );
		}

		[Fact]
		public void MovingLowersEvalue()
		{
			OnDemand demand = Started();
			demand.InitialPlacement( 2 );
			double start = demand.evalue;
			using( Control wnd = new Control() ) {
				for( int i=0; i<3; i++ ) {
					// Moving takes a Control; a bare one serves.
					Assert.Equal( 0, demand.Moving( wnd ) );
				}
			}
			// Three passes lower evalue without adding or losing objects.
			Assert.True( demand.evalue < start );
			Assert.Equal( 155, demand.fobjects.Count );
		}

		[Fact]
		public void XmlFileRoundTrip()
		{
			OnDemand demand = Started();
			string file = Path.GetTempFileName();
			demand.WriteXmlFile( file );
			OnDemand read = new OnDemand();
			read.ReadXmlFile( file );
			File.Delete( file );
			Assert.Equal( demand.fregion.Count, read.fregion.Count );
			for( int i=0; i<demand.fregion.Count; i++ ) {
				FuncRegion a = (FuncRegion)demand.fregion[i];
				FuncRegion b = (FuncRegion)read.fregion[i];
				Assert.Equal( new object[] { a.name, a.icol, a.size, a.count }, new object[] { b.name, b.icol, b.size, b.count } );
			}
			Assert.Equal( demand.unique.ToArray(), read.unique.ToArray() );
			Assert.Equal( demand.fmatrix, read.fmatrix );
			Assert.Equal( demand.uindex, read.uindex );
		}
	}
}

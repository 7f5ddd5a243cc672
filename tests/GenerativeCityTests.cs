/*
 * Exercises GenerativeCity's junction and road lists: nearby junctions merge when added, roads
 * name two junctions by index and carry their length as cost, removing a junction drops its roads
 * and renumbers the rest, and Generate, WriteDatabase and ReadDatabase build and round-trip a
 * layout. Most tests start from Row, whose junctions 0 to 3 sit at x = 0, 100, 200, 300.
 */
using System.IO;
using Xunit;
using Geometry;
using zenrero;

namespace Tests
{
    public class GenerativeCityTests
    {
        static void Point( double x, double y, VECTOR2 p )
        {
            Assert.Equal( x, p.x, 3 );
            Assert.Equal( y, p.y, 3 );
        }

        // Three roads in a row: (0,0)-(100,0)-(200,0)-(300,0).
        static GenerativeCity Row()
        {
            GenerativeCity city = new GenerativeCity( 1 );
            city.RoadAdd( new VECTOR2( 0, 0 ), new VECTOR2( 100, 0 ) );
            city.RoadAdd( new VECTOR2( 100, 0 ), new VECTOR2( 200, 0 ) );
            city.RoadAdd( new VECTOR2( 200, 0 ), new VECTOR2( 300, 0 ) );
            return city;
        }

        [Fact]
        public void ConnectionAddSnapsWithinDeltaDistance()
        {
            GenerativeCity city = new GenerativeCity( 1 );
            Assert.Equal( 0, city.ConnectionAdd( new VECTOR2( 0, 0 ) ) );
            // (10,20) lies about 22.4 from (0,0) and merges into junction 0, while (25,0) at 25
            // becomes junction 1, so the snap radius falls between the two.
            Assert.Equal( 0, city.ConnectionAdd( new VECTOR2( 10, 20 ) ) );
            Assert.Equal( 1, city.ConnectionAdd( new VECTOR2( 25, 0 ) ) );
            Assert.Equal( 2, city.connections.Count );
        }

        [Fact]
        public void ConnectionMoveAddsTheOffset()
        {
            GenerativeCity city = Row();
            // The moved index is returned and the offset added: (100,0) + (5,-5) = (105,-5).
            Assert.Equal( 1, city.ConnectionMove( 1, new VECTOR2( 5, -5 ) ) );
            Point( 105, -5, city.connections[ 1 ] );
            Assert.Equal( -1, city.ConnectionMove( 4, new VECTOR2( 5, 5 ) ) );
            Assert.Equal( -1, city.ConnectionMove( -1, new VECTOR2( 5, 5 ) ) );
        }

        [Fact]
        public void RoadAddAndGetRoad()
        {
            GenerativeCity city = Row();
            // (10,10) is in snap reach of (0,0), so both ends resolve to junction 0 and the road
            // is refused.
            Assert.Equal( -1, city.RoadAdd( new VECTOR2( 0, 0 ), new VECTOR2( 10, 10 ) ) );
            Assert.Equal( 3, city.roads.Count );
            // Success returns 0, not the new index; the road given from (300,0) to (0,0) is stored
            // with inode 0 and jnode 3, and its cost is the 300 length.
            Assert.Equal( 0, city.RoadAdd( new VECTOR2( 300, 0 ), new VECTOR2( 0, 0 ) ) );
            Assert.Equal( new[] { 0, 3 }, new[] { city.roads[ 3 ].inode, city.roads[ 3 ].jnode } );
            Assert.Equal( 300f, city.roads[ 3 ].cost );

            VECTOR2 p1, p2;
            Assert.Equal( 0, city.GetRoad( 1, out p1, out p2 ) );
            Point( 100, 0, p1 );
            Point( 200, 0, p2 );
            Assert.Equal( 0, city.GetRoad( city.roads[ 2 ], out p1, out p2 ) );
            Point( 300, 0, p2 );
            // An index past the end returns -1 and still sets p1 to (0,0).
            Assert.Equal( -1, city.GetRoad( 4, out p1, out p2 ) );
            Point( 0, 0, p1 );
            Assert.Equal( -1, city.GetRoad( new EDGE(), out p1, out p2 ) );
        }

        [Fact]
        public void SearchRoadFindsTheNearestLine()
        {
            GenerativeCity city = Row();
            city.RoadAdd( new VECTOR2( 100, 0 ), new VECTOR2( 100, 100 ) );
            // Collinear roads tie, and the earliest wins even past its end.
            Assert.Equal( 0, city.SearchRoad( new VECTOR2( 150, 10 ) ) );
            // (95,50) is 5 from the vertical road 3, nearer than its 50 from the row's line.
            Assert.Equal( 3, city.SearchRoad( new VECTOR2( 95, 50 ) ) );
            // A point 50 from every road finds nothing, so the search reaches at least 10 but less
            // than 50.
            Assert.Equal( -1, city.SearchRoad( new VECTOR2( 150, 50 ) ) );
        }

        [Fact]
        public void ConnectionRemoveDropsItsRoadsAndRenumbers()
        {
            GenerativeCity city = Row();
            // No junction lies near (50,50), so nothing is removed.
            Assert.Equal( -1, city.ConnectionRemove( new VECTOR2( 50, 50 ) ) );
            Assert.Equal( 0, city.ConnectionRemove( new VECTOR2( 0, 0 ) ) );
            Assert.Equal( 2, city.roads.Count );
            VECTOR2 p1, p2;
            // Old road 1 is now road 0 and still resolves to (100,0)-(200,0), so the junction
            // indices held in roads were renumbered with the list.
            city.GetRoad( 0, out p1, out p2 );
            Point( 100, 0, p1 );
            Point( 200, 0, p2 );
            Assert.Equal( 0, city.GetRoad( 1, out p1, out p2 ) );
            Point( 300, 0, p2 );
        }

        [Fact]
        public void GetMiniMaxBoundsTheJunctions()
        {
            GenerativeCity city = new GenerativeCity( 1 );
            VECTOR2 pmin = null, pmax = null;
            city.GetMiniMax( ref pmin, ref pmax );
            // With no junctions the bounds come back inverted, min above max.
            Assert.True( pmin.x > pmax.x && pmin.y > pmax.y );
            city.RoadAdd( new VECTOR2( 10, -20 ), new VECTOR2( -30, 40 ) );
            city.GetMiniMax( ref pmin, ref pmax );
            Point( -30, -20, pmin );
            Point( 10, 40, pmax );
        }

        [Fact]
        public void GenerateGridOrSeededLayout()
        {
            GenerativeCity grid = new GenerativeCity( -1 );
            // -1 in both the constructor and Generate yields the regular layout: 20 junctions, 40
            // roads, junction 5 at (1000,1000).
            grid.Generate( -1 );
            Assert.Equal( 20, grid.connections.Count );
            Assert.Equal( 40, grid.roads.Count );
            Point( 1000, 1000, grid.connections[ 5 ] );
            foreach( EDGE e in grid.roads ) {
                Assert.Equal( (grid.connections[ e.jnode ] - grid.connections[ e.inode ]).Length(), e.cost, 3 );
            }

            GenerativeCity a = new GenerativeCity( -1 );
            a.Generate( 7 );
            GenerativeCity b = new GenerativeCity( 7 );
            // Generate(0) keeps the constructor's seed 7, so b matches a, which got seed 7 from
            // Generate's argument.
            b.Generate( 0 );
            Assert.Equal( 7, a.seed );
            Assert.NotEqual( 1000.0, a.connections[ 5 ].x );
            for( int i=0; i<20; i++ ) {
                Point( a.connections[ i ].x, a.connections[ i ].y, b.connections[ i ] );
            }
        }

        [Fact]
        public void DatabaseRoundTrip()
        {
            GenerativeCity city = new GenerativeCity( 3 );
            city.Generate( 3 );
            city.ascale = 2.5;
            city.roads[ 0 ].status = EDGE.StatusSelect;
            string image = Path.Combine( Path.GetTempPath(), "zenrero-test.png" );
            // The data goes to image + ".gce", the file deleted after reading.
            Assert.Equal( 0, city.WriteDatabase( image ) );
            GenerativeCity read = new GenerativeCity( 1 );
            Assert.Equal( 0, read.ReadDatabase( image ) );
            File.Delete( image + ".gce" );

            Assert.Equal( 2.5, read.ascale );
            Assert.Equal( city.connections.Count, read.connections.Count );
            for( int i=0; i<city.connections.Count; i++ ) {
                Point( city.connections[ i ].x, city.connections[ i ].y, read.connections[ i ] );
            }
            Assert.Equal( city.roads.Count, read.roads.Count );
            for( int i=0; i<city.roads.Count; i++ ) {
                Assert.Equal( new[] { city.roads[ i ].inode, city.roads[ i ].jnode, city.roads[ i ].status },
                    new[] { read.roads[ i ].inode, read.roads[ i ].jnode, read.roads[ i ].status } );
                // Costs come back only within 0.01.
                Assert.Equal( city.roads[ i ].cost, read.roads[ i ].cost, 0.01 );
            }
            Assert.Equal( EDGE.StatusSelect, read.roads[ 0 ].status );
            Assert.Equal( -1, read.ReadXml( image + ".missing" ) );
            // A missing directory, and below a truncated file, give -1 instead of an exception.
            Assert.Equal( -1, city.WriteDatabase( Path.Combine( image + ".missing", "city.png" ) ) );
            File.WriteAllText( image + ".gce", "<GenerativeCity><ConnectionCount>2</Conn" );
            Assert.Equal( -1, read.ReadDatabase( image ) );
            File.Delete( image + ".gce" );
        }
    }
}

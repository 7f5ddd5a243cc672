/*
 * Builds a city from seed 7, saves it and reads it into a second city; only that copy supplies the
 * bounds and roads printed, so the output shows what the .gce file held.
 */
using System;
using System.Drawing;
using System.IO;
using Geometry;
using zenrero;

namespace RoadNetwork
{
    /// <summary>
    /// Generates a road network, saves it, reads it back and prints each road's ends in pixels of
    /// an 800x600 screen.
    /// </summary>
    class Program
    {
        static void Main()
        {
            GenerativeCity city = new GenerativeCity( 7 );
            city.Generate( 7 );
            string image = Path.Combine( Path.GetTempPath(), "roadnetwork.png" );
            city.WriteDatabase( image );

            GenerativeCity read = new GenerativeCity( 0 );
            // ReadDatabase is given the image path and reads image + ".gce", the name printed
            // below.
            read.ReadDatabase( image );
            VECTOR2 pmin = null, pmax = null;
            read.GetMiniMax( ref pmin, ref pmax );

            Viewing.Viewing view = new Viewing.Viewing();
            view.SetScreen( new Rectangle( 0, 0, 800, 600 ) );
            // The true flag pads the span; in the tests a 0 to 100 span became -2.5 to 102.5.
            view.SetWindow( pmin.x, pmin.y, pmax.x, pmax.y, true );

            Console.WriteLine( "{0} junctions, {1} roads read from {2}.gce", read.connections.Count, read.roads.Count, image );
            for( int i=0; i<read.roads.Count; i++ ) {
                VECTOR2 p1, p2;
                read.GetRoad( i, out p1, out p2 );
                Console.WriteLine( "road {0}: {1} - {2}", i, view.VSConv( p1 ), view.VSConv( p2 ) );
            }
        }
    }
}

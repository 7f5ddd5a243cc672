/*
 * Keeps a road network as a list of junction points and a list of EDGE records, where each EDGE
 * joins two junctions by their list index and carries a length cost. Points passed to the editing
 * methods snap to an existing junction within deltaDistance, so roads added with nearby ends share
 * one junction. Removing a junction also drops its roads and renumbers the rest. Generate replaces
 * both lists with a fixed 20-junction, 40-road layout, jittered when the seed is not negative.
 * WriteXml and ReadXml save and load both lists in document order, which keeps the stored indices
 * valid.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Geometry;
using System.Xml;
using System.Text;

namespace zenrero
{
    /// <summary>
    /// A link between two entries of GenerativeCity.connections, given by index; -1 marks an unset
    /// end and Single.MaxValue an unset cost.
    /// </summary>
    public class EDGE
    {
        public EDGE()
        {
            inode = -1;
            jnode = -1;
            cost = Single.MaxValue;
            flag = 0;
            status = StatusNormal;
        }
        public EDGE( int i, int j )
        {
            inode = i;
            jnode = j;
            cost = Single.MaxValue;
            flag = 0;
            status = StatusNormal;
        }
        public EDGE( int i, int j, double c )
        {
            inode = i;
            jnode = j;
            cost = (float)c;
            flag = 0;
            status = StatusNormal;
        }
        public int inode;
        public int jnode;
        public float cost;
        public int flag;
        /// <summary>
        /// Holds one of the Status constants below; it is written to and read from the XML as a
        /// plain integer.
        /// </summary>
        public int status;
        public const int StatusNormal = 0;
        public const int StatusSelect = 1;
        public const int StatusDimmed = 2;
    }
    public class GenerativeCity
    {
        public int seed;
        public List<EDGE> roads;
        public List<VECTOR2> connections;
        public double ascale;
        /// <summary>
        /// Snap radius used by SearchConnection and SearchRoad; a match needs a distance strictly
        /// below it.
        /// </summary>
        public double deltaDistance;
        
        string DrawingPath;

        public GenerativeCity( int s )
        {
            roads = new List<EDGE>();
            connections = new List<VECTOR2>();
            DrawingPath = "";

            seed = s;
            deltaDistance = 25.0;
            ascale = 1.0;
        }
        /// <summary>
        /// Returns the index of the nearest junction closer than deltaDistance, or -1. With
        /// junctions at (0,0) and (10,0) and the default 25, a query at (8,0) has distances 8 and 2
        /// and returns 1.
        /// </summary>
        public int SearchConnection( VECTOR2 pp )
        {
            int ib = -1;
            double dd = Single.MaxValue;

            for( int i=0; i<connections.Count; i++ ) {
                VECTOR2 c = connections[ i ];

                VECTOR2 d = c - pp;
                double r = d.Length();
                if( r < deltaDistance && r < dd ) {
                    ib = i;
                    dd = r;
                }
            }

            return ib;
        }
        /// <summary>
        /// Adds pp only when no junction lies within deltaDistance; otherwise the existing junction
        /// keeps its position and its index is returned.
        /// </summary>
        public int ConnectionAdd( VECTOR2 pp )
        {
            int ib = SearchConnection( pp );
            if( ib < 0 ) {
                ib = connections.Count;
                connections.Add( pp );
            }

            return ib;
        }
        /// <summary>
        /// Shifts the junction by d and returns its index, or -1 for an index outside the list;
        /// roads follow the junction because they store indices.
        /// </summary>
        public int ConnectionMove( int index, VECTOR2 d )
        {
            if( index < 0 ) return -1;
            if( index > connections.Count-1 ) return -1;

            connections[ index ] = connections[ index ] + d;

            return index;
        }
        /// <summary>
        /// Snaps both ends to junctions, then stores the road with the lower index first. Returns
        /// -1 when both ends snap to the same junction; a junction already added for p1 stays in
        /// the list in that case. An existing road between the same pair is not looked for.
        /// </summary>
        public int RoadAdd( VECTOR2 p1, VECTOR2 p2 )
        {
            int i1 = ConnectionAdd( p1 );
            int i2 = ConnectionAdd( p2 );

            if( i1 == i2 ) return -1;

            if( i1 > i2 ) {
                General.Swap( ref i1, ref i2 );
            }

            // The cost is the distance between the given points, not between the junctions they
            // snapped to.
            VECTOR2 d = p2 - p1;
            double len = d.Length();
            roads.Add( new EDGE( i1, i2, len ) );

            return 0;
        }
        /// <summary>
        /// Returns the junction positions of road index, or -1 with both points at (0,0) when the
        /// index is out of range.
        /// </summary>
        public int GetRoad( int index, out VECTOR2 p1, out VECTOR2 p2 )
        {
            p1 = new VECTOR2( 0, 0 );
            p2 = new VECTOR2( 0, 0 );

            if( index < 0 ) return -1;
            if( index > roads.Count-1 ) return -1;

            EDGE e = roads[ index ];

            p1 = connections[ e.inode ];
            p2 = connections[ e.jnode ];

            return 0;
        }
        /// <summary>
        /// Only negative indices are rejected, so both indices must also be below
        /// connections.Count.
        /// </summary>
        public int GetRoad( EDGE e, out VECTOR2 p1, out VECTOR2 p2 )
        {
            p1 = new VECTOR2( 0, 0 );
            p2 = new VECTOR2( 0, 0 );

            if( e.inode < 0 ) return -1;
            if( e.jnode < 0 ) return -1;

            p1 = connections[ e.inode ];
            p2 = connections[ e.jnode ];

            return 0;
        }
        /// <summary>
        /// Removes the junction nearest pp together with every road touching it, and returns the
        /// removed index or -1.
        /// </summary>
        public int ConnectionRemove( VECTOR2 pp )
        {
            int ib = SearchConnection( pp );
            if( ib < 0 ) return -1;

            connections.RemoveAt( ib );

            // Walking backwards lets RemoveAt drop a road without skipping the next one. When
            // junction 3 is removed, road (3,7) is dropped and road (2,5) becomes (2,4).
            for( int i=roads.Count-1; i>=0; i-- ) {
                EDGE e = roads[ i ];
                if( e.inode == ib || e.jnode == ib ) {
                    roads.RemoveAt( i );
                } else {
                    // The junctions after the removed one have moved down by one.
                    if( e.inode > ib ) e.inode--;
                    if( e.jnode > ib ) e.jnode--;
                }
            }

            return ib;
        }
        /// <summary>
        /// Measures the perpendicular distance from pp to the infinite line through each road's
        /// ends, so a point beyond a road's end can still match. A road from (0,0) to (100,0) gives
        /// a normal of (0,1), and the point (50,10) scores 10.
        /// </summary>
        public int SearchRoad( VECTOR2 pp )
        {
            int ii = -1;
            double dd = Single.MaxValue;

            for( int i=0; i<roads.Count; i++ ) {
                EDGE e = roads[ i ];
                VECTOR2 p0 = connections[ e.inode ];
                VECTOR2 p1 = connections[ e.jnode ];

                VECTOR2 d = pp - p0;
                VECTOR2 d1 = (p1-p0).Normalize();
                VECTOR2 n1 = new VECTOR2( -d1.y, d1.x );
                double r = Math.Abs( VECTOR2.Vec2Dot( d, n1 ) );

                if( r < deltaDistance && r < dd ) {
                    dd = r;
                    ii = i;
                }
            }

            return ii;
        }
        /// <summary>
        /// Returns the two junction positions of e, with the same checks as GetRoad(EDGE).
        /// </summary>
        public int DivideRoad( EDGE e, out VECTOR2 p1, out VECTOR2 p2 )
        {
            p1 = new VECTOR2( 0, 0 );
            p2 = new VECTOR2( 0, 0 );

            if( e.inode < 0 ) return -1;
            if( e.jnode < 0 ) return -1;

            p1 = connections[ e.inode ];
            p2 = connections[ e.jnode ];

            return 0;
        }
        /// <summary>
        /// Widens the given box to hold every junction; the box must already be valid or inverted.
        /// </summary>
        public void UpdateMiniMax( ref VECTOR2 pmin, ref VECTOR2 pmax )
        {
            foreach( var p in connections ) {
                if( p.x < pmin.x ) pmin.x = p.x;
                if( p.y < pmin.y ) pmin.y = p.y;
                if( p.x > pmax.x ) pmax.x = p.x;
                if( p.y > pmax.y ) pmax.y = p.y;
            }
        }
        public void GetMiniMax( ref VECTOR2 pmin, ref VECTOR2 pmax )
        {
            // Starting from an inverted box lets the first junction set both corners; with no
            // junctions the box stays inverted.
            pmin = new VECTOR2( Single.MaxValue, Single.MaxValue );
            pmax = new VECTOR2( -Single.MaxValue, -Single.MaxValue );

            UpdateMiniMax( ref pmin, ref pmax );
        }

        /*===========================================
          generation
        -------------------------------------------*/
        public void Generate( int s )
        {
            // Fresh lists are made, so references to the old lists held elsewhere keep the old
            // network.
            connections = new List<VECTOR2>();
            roads = new List<EDGE>();

            // A positive argument replaces the stored seed; zero or a negative argument keeps it.
            if( s > 0 ) {
                seed = s;
            }

            // Junction index is 4*row + column, spaced 1000 apart, so junction 6 is row 1, column
            // 2 at (2000, 1000).
            if( seed < 0 ) {
                for( int i=0; i<5; i++ ) {
                    for( int j=0; j<4; j++ ) {
                        double vx = 1000.0 * j;
                        double vy = 1000.0 * i;
                        connections.Add( new VECTOR2( vx, vy ) );
                    }
                }
            } else {
                Random r = new Random( seed );
                for( int i=0; i<5; i++ ) {
                    for( int j=0; j<4; j++ ) {
                        // Each axis moves by (0.5 - NextDouble()) * 750, a shift within ±375, so
                        // the same seed always gives the same layout.
                        double vx = 1000.0 * j + (0.5-r.NextDouble())*750.0;
                        double vy = 1000.0 * i + (0.5-r.NextDouble())*750.0;
                        connections.Add( new VECTOR2( vx, vy ) );
                    }
                }
            }

            // Fifteen roads run along the five rows, sixteen run down the four columns, and nine
            // diagonals join rows 0 to 3.
            roads.Add( new EDGE( 0, 1 ) );
            roads.Add( new EDGE( 1, 2 ) );
            roads.Add( new EDGE( 2, 3 ) );
            roads.Add( new EDGE( 4, 5 ) );
            roads.Add( new EDGE( 5, 6 ) );
            roads.Add( new EDGE( 6, 7 ) );
            roads.Add( new EDGE( 8, 9 ) );
            roads.Add( new EDGE( 9, 10 ) );
            roads.Add( new EDGE( 10, 11 ) );
            roads.Add( new EDGE( 12, 13 ) );
            roads.Add( new EDGE( 13, 14 ) );
            roads.Add( new EDGE( 14, 15 ) );
            roads.Add( new EDGE( 16, 17 ) );
            roads.Add( new EDGE( 17, 18 ) );
            roads.Add( new EDGE( 18, 19 ) );
            roads.Add( new EDGE( 0, 4 ) );
            roads.Add( new EDGE( 1, 5 ) );
            roads.Add( new EDGE( 2, 6 ) );
            roads.Add( new EDGE( 3, 7 ) );
            roads.Add( new EDGE( 4, 8 ) );
            roads.Add( new EDGE( 5, 9 ) );
            roads.Add( new EDGE( 6, 10 ) );
            roads.Add( new EDGE( 7, 11 ) );
            roads.Add( new EDGE( 8, 12 ) );
            roads.Add( new EDGE( 9, 13 ) );
            roads.Add( new EDGE( 10, 14 ) );
            roads.Add( new EDGE( 11, 15 ) );
            roads.Add( new EDGE( 12, 16 ) );
            roads.Add( new EDGE( 13, 17 ) );
            roads.Add( new EDGE( 14, 18 ) );
            roads.Add( new EDGE( 15, 19 ) );
            roads.Add( new EDGE( 0, 5 ) );
            roads.Add( new EDGE( 2, 5 ) );
            roads.Add( new EDGE( 3, 6 ) );
            roads.Add( new EDGE( 4, 9 ) );
            roads.Add( new EDGE( 5, 10 ) );
            roads.Add( new EDGE( 7, 10 ) );
            roads.Add( new EDGE( 8, 13 ) );
            roads.Add( new EDGE( 9, 14 ) );
            roads.Add( new EDGE( 11, 14 ) );

            // Edges built here keep the Single.MaxValue cost from the constructor until this loop
            // sets the Euclidean length.
            for( int i=0; i<roads.Count; i++ ) {
                EDGE e = roads[ i ];
                VECTOR2 p1 = connections[ e.inode ];
                VECTOR2 p2 = connections[ e.jnode ];
                VECTOR2 d = p2 - p1;
                roads[ i ].cost = (float)d.Length();
            }
        }
        /*===========================================
          interface
        -------------------------------------------*/
        public int WriteDatabase( string szImageFile ) {
            string szFile = szImageFile + ".gce";
            DrawingPath = szImageFile;
            return this.WriteXml( szFile );
        }
        /// <summary>
        /// Returns -1 when writing fails, and the error goes to the console.
        /// </summary>
        public int WriteXml( string szFile ) {
            try {
                // Numbers below are formatted with the current culture, and the reader methods
                // parse them with the current culture too.
                XmlTextWriter xw = new XmlTextWriter( szFile, Encoding.UTF8 );
                xw.Formatting = Formatting.Indented;

                xw.WriteStartDocument( true );

                xw.WriteStartElement( "GenerativeCity" );
                {
                    xw.WriteStartElement( "Drawing" );
                    xw.WriteElementString( "path", DrawingPath );
                    xw.WriteElementString( "scalefactor", ascale.ToString() );
                    xw.WriteEndElement();
                }
                {
                    // Connections are written in list order, and the id attribute equals the
                    // index; the reader ignores it and relies on the order, because roads refer to
                    // junctions by index.
                    xw.WriteElementString( "ConnectionCount", connections.Count.ToString() );
                    int i = 0;
                    foreach( VECTOR2 p in this.connections ) {
                        xw.WriteStartElement( "Connection" );
                        xw.WriteAttributeString( "id", i.ToString() );
                        xw.WriteElementString( "coordinate", string.Format( "{0} {1}", p.x, p.y ) );
                        xw.WriteEndElement();
                        i++;
                    }
                }
                {
                    xw.WriteElementString( "RoadCount", roads.Count.ToString() );
                    foreach( EDGE e in this.roads ) {
                        xw.WriteStartElement( "Road" );
                        xw.WriteAttributeString( "status", e.status.ToString() );
                        xw.WriteElementString( "inode", e.inode.ToString() );
                        xw.WriteElementString( "jnode", e.jnode.ToString() );
                        xw.WriteElementString( "cost", e.cost.ToString() );
                        xw.WriteEndElement();
                    }
                }
                xw.WriteEndElement();

                xw.WriteEndDocument();

                xw.Close();
            } catch( Exception e ) {
                Console.WriteLine( "The file could not be written:" );
                Console.WriteLine( e.Message );
                return -1;
            }

            return 0;
        }
        /// <summary>
        /// DrawingPath is set before reading, and a path element in the file then replaces it.
        /// </summary>
        public int ReadDatabase( string szImageFile ) {
            string szFile = szImageFile + ".gce";
            DrawingPath = szImageFile;
            return this.ReadXml( szFile );
        }
        public int ReadXml( string szFile ) {
            // Returns -1 for a missing file, and for a file that fails to parse, possibly after
            // part of it has been loaded.
            if( !File.Exists( szFile ) ) return -1;

            XmlTextReader xr = null;

            try {
                xr = new XmlTextReader( szFile );
                // With no resolver, external resources named in the file are not fetched.
                xr.XmlResolver = null;
                this.ReadXmlReader( ref xr );
            } catch( Exception e ) {
                Console.WriteLine( "The file could not be read:" );
                Console.WriteLine( e.Message );
                return -1;
            } finally {
                if( xr != null ) xr.Close();
            }

            return 0;
        }
        /// <summary>
        /// Handles elements in document order and stops at the GenerativeCity end tag. Each
        /// ReadElementString leaves the reader past the element, and the loop's next Read moves on
        /// once more; with the indented layout from WriteXml, the node passed over is whitespace.
        /// </summary>
        public int ReadXmlReader( ref XmlTextReader reader )
        {
            while( reader.Read() ) {
                if( reader.IsStartElement( "GenerativeCity" ) ) {
                    reader.GetAttribute( "id" );
                } else if( reader.IsStartElement( "Drawing" ) ) {
                    this.DrawingReader( ref reader );
                } else if( reader.IsStartElement( "ConnectionCount" ) ) {
                    int nc = Convert.ToInt32( reader.ReadElementString( "ConnectionCount" ) );
                    // The list is cleared only for a positive count, and the count is not checked
                    // against the number of elements that follow.
                    if( nc > 0 ) connections.Clear();
                } else if( reader.IsStartElement( "Connection" ) ) {
                    VECTOR2 p = new VECTOR2(0,0);
                    // ConnectionReader always returns 0, so every Connection element is appended,
                    // at (0,0) if it has no coordinate.
                    if( this.ConnectionReader( ref reader, ref p ) == 0 ) connections.Add( p );
                } else if( reader.IsStartElement( "RoadCount" ) ) {
                    int nn = Convert.ToInt32( reader.ReadElementString( "RoadCount" ) );
                    if( nn > 0 ) roads.Clear();
                } else if( reader.IsStartElement( "Road" ) ) {
                    EDGE e = new EDGE();
                    if( this.RoadReader( ref reader, ref e ) == 0 ) roads.Add( e );
                } else if( reader.NodeType == XmlNodeType.EndElement && reader.Name == "GenerativeCity" ) {
                    break;
                }
            }

            return 0;
        }
        /// <summary>
        /// Splits on single spaces: a missing y stays 0 and extra words are ignored. A non-numeric
        /// word throws, which ReadXml reports as a failed read.
        /// </summary>
        public int VECTOR2Reader( string buf, ref VECTOR2 p )
        {
            p = new VECTOR2( 0, 0 );

            string[] words = buf.Split( ' ' );

            if( words.Length > 0 ) {
                p.x = Convert.ToDouble( words[ 0 ] );
            }
            if( words.Length > 1 ) {
                p.y = Convert.ToDouble( words[ 1 ] );
            }

            return 0;
        }
        public int DrawingReader( ref XmlTextReader reader )
        {
            if( reader.IsStartElement( "Drawing" ) ) {
                while( reader.Read() ) {
                    if( reader.IsStartElement( "path") ) {
                        this.DrawingPath = reader.ReadElementString( "path" );
                    } else if( reader.IsStartElement( "scalefactor" ) ) {
                        this.ascale = Convert.ToDouble( reader.ReadElementString( "scalefactor" ) );
                    } else if( reader.NodeType == XmlNodeType.EndElement && reader.Name == "Drawing" ) {
                        break;
                    }
                }
            }

            return 0;
        }
        public int ConnectionReader( ref XmlTextReader reader, ref VECTOR2 p )
        {
            if( reader.IsStartElement( "Connection" ) ) {
                while( reader.Read() ) {
                    if( reader.IsStartElement( "coordinate" ) ) {
                        String szarg = reader.ReadElementString( "coordinate" );
                        this.VECTOR2Reader( szarg, ref p );
                    } else if( reader.NodeType == XmlNodeType.EndElement && reader.Name == "Connection" ) {
                        break;
                    }
                }
            }

            return 0;
        }
        public int RoadReader( ref XmlTextReader reader, ref EDGE ee )
        {
            // Any EDGE passed in is replaced, so missing inode or jnode elements leave -1 and a
            // missing cost leaves Single.MaxValue.
            ee = new EDGE();
            if( reader.IsStartElement( "Road" ) ) {
                // A missing attribute gives null, which Convert.ToInt32 turns into 0
                // (StatusNormal); a status child element read later overrides it.
                ee.status = Convert.ToInt32( reader.GetAttribute( "status" ) );
                while( reader.Read() ) {
                    if( reader.IsStartElement( "inode" ) ) {
                        ee.inode = Convert.ToInt32( reader.ReadElementString( "inode" ) );
                    } else if( reader.IsStartElement( "jnode" ) ) {
                        ee.jnode = Convert.ToInt32( reader.ReadElementString( "jnode" ) );
                    } else if( reader.IsStartElement( "cost" ) ) {
                        ee.cost = Convert.ToSingle( reader.ReadElementString( "cost" ) );
                    } else if( reader.IsStartElement( "status" ) ) {
                        ee.status = Convert.ToInt32( reader.ReadElementString( "status" ) );
                    } else if( reader.NodeType == XmlNodeType.EndElement && reader.Name == "Road" ) {
                        break;
                    }
                }
            }

            return 0;
        }
    }
}

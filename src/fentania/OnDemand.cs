/*
 * Builds a grid city map from a sampled bitmap and places facility objects of several type ids on
 * it so that their grid distances come near a target distance matrix. Region settings and the
 * distance matrix come from an XML file, or from built-in regions with a random matrix when the
 * file is absent. The fields fregion, unique, uindex and fmatrix must be set first, then
 * MakeFuncCity fills fcity, InitialPlacement fills fobjects, and Moving is called repeatedly to
 * lower evalue.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace fentania
{
	//////////////////////////////////////////////////////
	////////// Class on demands estimation model /////////
	public class OnDemand
	{
		/// <summary>
		/// Negative codes stored in fcity cells; 0 marks a free cell and placed facilities write
		/// their positive type id.
		/// </summary>
		public const int FLAG_ROAD	  = -1;
		public const int FLAG_ROADSUB = -2;
		public const int FLAG_WATER	  = -99;
		public ArrayList fregion;		// Function region
		public ArrayList unique;		// Unique list of function region
		public ArrayList fobjects;		// Function objects to be placed on city map
		public int[,] fmatrix;			// Adjacency Function matrix
		public int[,] fcity;			// Function city map
		/// <summary>
		/// Maps a type id to its row and column in fmatrix and its position in unique; filled by
		/// CreateUniqueIndex.
		/// </summary>
		public int[] uindex;				// Replace dictionary from 0 to N
		/// <summary>
		/// Sum of |target distance - Euclidean distance| over object pairs; lower is better.
		/// </summary>
		public double evalue;
		/// <summary>
		/// Random tries used by the last cell search in Moving, or -1 when that search gave up.
		/// </summary>
		public int ntrial;
		public int nstep;
		/// <summary>
		/// Checked after each step of Moving to stop its loop; InitialPlacement sets it back to
		/// false.
		/// </summary>
		public bool escape;

		public OnDemand()
		{
			fregion = new ArrayList();
			unique = new ArrayList();
			fobjects = new ArrayList();
			fmatrix = null;
			fcity = null;
			uindex = null;
			evalue = 0;
			nstep = 0;
			ntrial = 0;
			escape = false;
		}

		/// <summary>
		/// Writes every region, then one Distance element per entry of unique holding that fmatrix
		/// row as space-separated numbers with a trailing space; fmatrix must be at least
		/// unique.Count square.
		/// </summary>
		public int	WriteXmlFile( string szFile ) 
		{
			XmlTextWriter xwriter = new XmlTextWriter( szFile, Encoding.UTF8 );
			xwriter.Formatting = Formatting.Indented;
			xwriter.WriteStartDocument(true);
			
			xwriter.WriteStartElement("NeoOnDemandCity");
			foreach ( FuncRegion reg in fregion ) {
				reg.Write( ref xwriter );
			}

			xwriter.WriteStartElement("Adjacency");
			xwriter.WriteAttributeString("count", unique.Count.ToString() );
			for( int i=0; i<unique.Count; i++ ) {
				xwriter.WriteStartElement("Distance");
				xwriter.WriteAttributeString("id", unique[i].ToString() );
				for( int j=0; j<unique.Count; j++ ) {
					xwriter.WriteString( String.Format( "{0} ", this.fmatrix[i,j] ) );
				}				
				xwriter.WriteEndElement();
			}
			xwriter.WriteEndElement();
			xwriter.WriteEndElement();

			xwriter.WriteEndDocument();
			xwriter.Close();
			return 0;
		}

		/// <summary>
		/// Regions are appended without clearing fregion, so a second call duplicates them. unique
		/// is rebuilt from the Distance ids in file order, and rows fill fmatrix in that order.
		/// </summary>
		public int	ReadXmlFile( string szFile ) 
		{
			XmlTextReader xreader = new XmlTextReader( szFile );
			xreader.XmlResolver = null;
			
			while( xreader.Read() ) {
				if ( xreader.IsStartElement( "NeoOnDemandCity" ) ) {
					
					while( xreader.Read() ) {
						
						if ( xreader.IsStartElement( "FuncRegion" ) ) {
							FuncRegion reg = new FuncRegion();
							reg.Read( ref xreader );
							this.fregion.Add( reg );
						}
						else if ( xreader.IsStartElement( "Adjacency" ) ) {
							int icount = Convert.ToInt32( xreader.GetAttribute("count") );
							// The break leaves the inner loop, so fmatrix keeps its old value and
							// later FuncRegion elements are not read, since the outer loop only
							// looks for NeoOnDemandCity.
							if ( icount < 1 ) break;
							this.fmatrix = new int[icount,icount];
							this.unique.Clear();
							int i = 0;
							while( xreader.Read() ) {
								if ( xreader.IsStartElement( "Distance" ) ) {
									int id = Convert.ToInt32( xreader.GetAttribute("id") );
									this.unique.Add( id );
									string str = xreader.ReadElementString("Distance");
									string[] sarr = str.Split( ' ' );
									int j = 0;
									foreach( string sdata in sarr ) {
										if ( sdata.Length > 0 ) {
											int val = Convert.ToInt32( sdata );
											// Negative distances are clamped to 0; values past
											// count are ignored and a short row leaves zeros.
											if ( val < 0 ) val = 0;
											this.fmatrix[i,j] = val;
											j++;
											if ( j >= icount ) break;
										}
									}
									i++;
								} else if ( (xreader.NodeType == XmlNodeType.EndElement )&&(xreader.Name == "Adjacency") ) {
									break;
								}
							}
						} else if ( (xreader.NodeType == XmlNodeType.EndElement )&&(xreader.Name == "NeoOnDemandCity") ) {
							break;
						}
					}
							
				}
				else if ( (xreader.NodeType == XmlNodeType.EndElement )&&(xreader.Name == "NeoOnDemandCity") ) { 
					break;
				}
			}

			xreader.Close();
			this.CreateUniqueIndex();
			return 0;
		}

		public int	WriteOnDemandSetting()
		{
			// Stored in the per-user application data folder, so each user has separate settings.
			string szXmlFile = Application.UserAppDataPath + @"\neoondemandcity.xml";
			WriteXmlFile( szXmlFile );
			return 0;
		}
		
		public int ReadOnDemandSetting()
		{
			string szXmlFile = Application.UserAppDataPath + @"\neoondemandcity.xml";
			if ( File.Exists( szXmlFile ) ) {
				ReadXmlFile( szXmlFile );
			} else {
				// With no file, ten built-in regions are used and the matrix is random, so each
				// run starts from different targets.
				fregion.Add( new FuncRegion( "House",		1,  1, 50 ) );
				fregion.Add( new FuncRegion( "Office",		2,  6, 25 ) );
				fregion.Add( new FuncRegion( "Public Office",3, 4, 5 ) );
				fregion.Add( new FuncRegion( "Park",		4, 12, 10 ) );
				fregion.Add( new FuncRegion( "School",		5,  8, 5  ) );
				fregion.Add( new FuncRegion( "Hospital",	6,  6, 10 ) );
				fregion.Add( new FuncRegion( "Factory",		9, 12, 5  ) );
				fregion.Add( new FuncRegion( "Hotel",		11, 4, 10 ) );
				fregion.Add( new FuncRegion( "Shop",		21, 2, 25 ) );
				fregion.Add( new FuncRegion( "Temple",		24, 4, 10 ) );
				this.UniqueFuncList( ref unique );
				int size = unique.Count;
				this.fmatrix = new int[size,size];
				InitFuncMatrix( ref fmatrix );
				this.CreateUniqueIndex();
			}
			return 0;
		}
		
		/// <summary>
		/// Collects each distinct icol from fregion, keeping first-occurrence order, and returns
		/// how many there are.
		/// </summary>
		public int UniqueFuncList( ref ArrayList funclist )
		{
			funclist.Clear();
			foreach( FuncRegion reg in fregion ) {
				int uniqueflag = -1;
				foreach( int coltype in funclist ) {
					if ( coltype == reg.icol ) {
						uniqueflag = 1;
						break;
					}
				}
				if ( uniqueflag < 0 ) {
					funclist.Add( reg.icol );
				}
			}
			return funclist.Count;
		}

		/// <summary>
		/// For the built-in ids 1,2,3,4,5,6,9,11,21,24 the array has length 25 and uindex[24] = 9.
		/// If the largest id is 0 or less, uindex is left unchanged.
		/// </summary>
		public int CreateUniqueIndex()
		{
			int maxid = -1;
			for( int i=0; i<this.unique.Count; i++ ) {
				int icol = Convert.ToInt32( this.unique[i] );
				if ( maxid < icol ) {
					maxid = icol;
				}
			}
			if ( maxid > 0 ) {
				this.uindex = new int[maxid+1];
				for( int i=0; i<this.unique.Count; i++ ) {
					int icol = Convert.ToInt32( this.unique[i] );
					if ( icol >= 0 ) {
						this.uindex[icol] = i;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Fills a symmetric matrix with a zero diagonal and off-diagonal values in 1..n, where n
		/// is the row count; for 10 types each value is 1 to 10.
		/// </summary>
		public int InitFuncMatrix( ref int[,] fmat )
		{
			Random random = new Random();
			for( int i=0; i<fmat.GetLength( 0 ); ++i ) {
				fmat[i,i] = 0;
				for( int j=i+1; j<fmat.GetLength( 1 ); ++j ) {
					fmat[i,j] = fmat[j,i] = random.Next( fmat.GetLength( 0 ) ) + 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// gcount cells go along the longer side and the shorter side is scaled to match. For
		/// example, 800x600 with gcount 40 gives 40x30 cells of 20x20 pixels. Pixels beyond
		/// tcount*dx or bcount*dy are not sampled.
		/// </summary>
		public int	MakeFuncCity( Bitmap Sampling, int gcount )
		{
			int tcount, bcount;
			tcount = bcount = gcount;
			if ( Sampling.Width > Sampling.Height ) {
				bcount = (int)((double)Sampling.Height/Sampling.Width*tcount);
			} else {
				tcount = (int)((double)Sampling.Width/Sampling.Height*bcount);
			}
		
			int dx = Sampling.Width/tcount;
			int dy = Sampling.Height/bcount;
			fcity = new int[tcount,bcount];
			for( int j=0; j < bcount; j++ ) {
				for( int i=0; i < tcount; i++ ) {
					 
					// Slots are 0 building, 1 water, 2 green, 3 road. The brightness test runs
					// first, so near-white pixels count as road even though they also have low
					// saturation.
					int[] count = new int[4];
					for( int m=0; m < dx; m++ ) {
						for( int n=0; n < dy; n++ ) {
							Color col = Sampling.GetPixel( i*dx+m, j*dy+n );
							if ( col.GetBrightness() > 0.98 ) {
								count[3]++;			// Road
							} else if ( col.GetSaturation() < 0.125 ) {
								count[0] += 1;		// Building
							} else if ( (45 < col.GetHue()) && (col.GetHue() < 65) ) {
								count[2]++;			// Green area
							} else if ( (180 < col.GetHue()) && (col.GetHue() < 230) ) {
								count[1]++;			// Water
							} else {
								count[0] += 1;		// Building
							}
						}
					}
					int icol = -1;
					int iprev = -1;
					// The strict comparison lets the lowest index win ties; equal building and
					// road counts give building.
					for( int c=0; c<4; c++ ) {
						if ( iprev < count[c] ) {
							icol = c;
							iprev = count[c];
						}
					}
					// Index 3 becomes FLAG_ROADSUB and index 2 becomes FLAG_ROAD; both count as
					// road frontage in IsAvailable.
					if ( icol == 3 ) {
						this.fcity[i,j] = FLAG_ROADSUB;
					} else if ( icol == 2 ) {
						this.fcity[i,j] = FLAG_ROAD;
					} else if ( icol == 1 ) {
						this.fcity[i,j] = FLAG_WATER;
					} else {
						// Building-dominated cells become free cells, the only ones where
						// facilities can be placed.
						this.fcity[i,j] = 0;		// empty
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// A cell qualifies when it is free and at least one of its four neighbours holds a road,
		/// road-sub or water code. Neighbours outside the grid count as 0, and x and y themselves
		/// must be inside the grid.
		/// </summary>
		public bool	IsAvailable( int x, int y )
		{
			if ( this.fcity == null ) return false;
			int sizex = fcity.GetLength( 0 );
			int sizey = fcity.GetLength( 1 );
			if ( this.fcity[x,y] != 0 ) return false;
			int left = 0;
			int right = 0;
			int top = 0;
			int bottom = 0;
			if ( x > 0 ) {
				left = this.fcity[x-1,y];
			}
			if ( x < sizex-1 ) {
				right = this.fcity[x+1,y];
			}
			if ( y > 0 ) {
				top = this.fcity[x,y-1];
			}
			if ( y < sizey-1 ) {
				bottom = this.fcity[x,y+1];
			}
			if ((left == FLAG_ROAD)||(right == FLAG_ROAD)||(top == FLAG_ROAD)||(bottom == FLAG_ROAD)) return true;
			if ((left == FLAG_ROADSUB)||(right == FLAG_ROADSUB)||(top == FLAG_ROADSUB)||(bottom == FLAG_ROADSUB)) return true;
			if ((left == FLAG_WATER)||(right == FLAG_WATER)||(top == FLAG_WATER)||(bottom == FLAG_WATER)) return true;
			return false;
		}

		public int	InitialPlacement( int seed )
		{
			if ( this.fcity == null ) return -1;
			Random random = new Random(seed);
			int sizex = fcity.GetLength( 0 );
			int sizey = fcity.GetLength( 1 );
			// Frees the cells of an earlier placement; facility type ids are the only positive codes.
			for( int j=0; j < sizey; j++ ) {
				for( int i=0; i < sizex; i++ ) {
					if ( fcity[i,j] > 0 ) fcity[i,j] = 0;
				}
			}
			
			// Each region gets reg.count objects at random qualifying cells. An object is dropped
			// after 100000 failed tries, so fobjects can be shorter than DemandCellsCount
			// suggests.
			ArrayList fvec = new ArrayList();
			foreach( FuncRegion reg in fregion ) {
				for( int i=0; i<reg.count; i++ ) {
					int x = random.Next( sizex );
					int y = random.Next( sizey );
					int count = 0;
					while( !IsAvailable( x, y ) ) {
						x = random.Next( sizex );
						y = random.Next( sizey );
						count++;
						if ( count > 100000 ) {
							count = -1;
							break;
						}
					}
					if ( count >= 0 ) {
						fcity[x,y] = reg.icol;
						fvec.Add( new FuncObject( x,y,reg.icol,reg.size ) );
					}
				}
			}
			this.fobjects.Clear();
			// Drawing from fvec at random shuffles the objects, so the object Moving works on
			// first is random.
			while( fvec.Count > 0 ) {
				int id = random.Next( fvec.Count );
				this.fobjects.Add( fvec[id] );
				fvec.RemoveAt( id );
			}
			this.EvaluateDistance();
			ntrial = 0;
			nstep = 0;
			this.escape = false;
			return 0;
		}
		
		/// <summary>
		/// Total is size*count summed over regions; it returns -1 before a map exists even though
		/// the map is not read.
		/// </summary>
		public int	DemandCellsCount()
		{
			if ( fregion == null ) return -1;
			if ( this.fcity == null ) return -1;

			int count = 0;
			foreach( FuncRegion reg in fregion ) {
				count += (reg.size*reg.count);
			}
			return count;
		}

		/// <summary>
		/// Only pairs of different types count. For example, target 3 with objects at (0,0) and
		/// (3,4) adds |3-5| = 2. Every object's icol must index into uindex.
		/// </summary>
		public int	EvaluateDistance()
		{
			if ( this.fmatrix == null ) return -1;
			if ( this.fcity == null ) return -1;
			if ( this.fobjects == null ) return -1;
			if ( fobjects.Count < 1 ) return -1;

			evalue = 0;
			for(int i=0; i<this.fobjects.Count; i++ ) {
				FuncObject func = (FuncObject)fobjects[i];
				int index = this.uindex[func.icol];
				Geometry.VECTOR2 vec0 = new Geometry.VECTOR2( func.x, func.y );
				for( int j=i+1; j<fobjects.Count; j++ ) {
					FuncObject func2 = (FuncObject)fobjects[j];
					int index2 = this.uindex[func2.icol];
					Geometry.VECTOR2 vec2 = new Geometry.VECTOR2( func2.x, func2.y );
					if ( index != index2 ) {			// Avoid self-self; saev Eucl = 0 for same objects.
						double A = this.fmatrix[index,index2];
						double B = (vec0-vec2).Length();
						this.evalue += Math.Abs( A-B );
					}
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Repeatedly moves object 0 to a random qualifying cell and re-evaluates until evalue
		/// falls below its value at entry, escape is set, or a search fails. The window is
		/// refreshed after each step.
		/// </summary>
		public int Moving( System.Windows.Forms.Control wnd )
		{
			if ( this.fmatrix == null ) return -1;
			if ( this.fcity == null ) return -1;
			if ( this.fobjects == null ) return -1;
			if ( fobjects.Count < 1 ) return -1;
			Random random = new Random();
			int sizex = this.fcity.GetLength(0);
			int sizey = this.fcity.GetLength(1);
			FuncObject func = (FuncObject)this.fobjects[0];
			int xnext = func.x;
			int ynext = func.y;
			double prev = this.evalue;
			while( prev <= this.evalue ) {
				// On the first pass this frees the original cell; on later passes it frees the
				// previous candidate.
				this.fcity[xnext,ynext] = 0;
				ntrial = 0;
				xnext = random.Next( sizex );
				ynext = random.Next( sizey );
				while( !IsAvailable( xnext, ynext ) ) {
					xnext = random.Next( sizex );
					ynext = random.Next( sizey );
					ntrial++;
					if ( ntrial > 100000 ) {
						ntrial = -1;
						break;
					}
				}
				if ( ntrial < 0 ) {
					// After a failed search, the type id is restored at object 0's current
					// position, which may be an earlier candidate rather than the starting cell.
					FuncObject cur = (FuncObject)this.fobjects[0];
					this.fcity[cur.x,cur.y] = func.icol;
					break;
				}
				this.fcity[xnext,ynext] = func.icol;
				this.fobjects.RemoveAt(0);
				this.fobjects.Insert( 0, new FuncObject( xnext, ynext, func.icol, func.size ) );
				this.EvaluateDistance();
				wnd.Refresh();
				// Pumping messages here lets the UI set escape while the loop runs.
				Application.DoEvents();
				if (this.escape) break;
			}
			// After an improvement the moved object goes to the end of fobjects, so the next call
			// moves a different object.
			if ( prev > evalue ) {
				this.fcity[xnext,ynext] = func.icol;
				this.fobjects.RemoveAt(0);
				this.fobjects.Add( new FuncObject( xnext, ynext, func.icol, func.size ) );
			}

			return 0;
		}

	}
}

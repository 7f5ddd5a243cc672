/*
 * Loads a map image into an OnDemand model, runs its optimisation from the menu and paints the
 * resulting grid. Opening a map builds a GRID_COUNT grid through MakeFuncCity, then makes an
 * initial placement. Optimize calls Moving step by step and shows the step count in the title
 * until escape is set by Stop, the Escape key or closing. The running flag blocks re-entry, and a
 * close during a run is postponed until the loop ends. Settings are read at construction and saved
 * on the final close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace fentania
{
	//////////////////////////////////////////////////////
	////////// Main window: map, placement, optimisation /
	public class MainForm : Form
	{
		public const int GRID_COUNT = 100;
		public OnDemand demand;
		MenuStrip menu;
		bool running, closing;

		public MainForm()
		{
			demand = new OnDemand();
			demand.ReadOnDemandSetting();

			menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem( "&File" );
			file.DropDownItems.Add( "&Open map...", null, OnOpenMap );
			file.DropDownItems.Add( "E&xit", null, delegate { Close(); } );
			ToolStripMenuItem run = new ToolStripMenuItem( "&Run" );
			// Runs after the menu has closed: under Mono, a close that comes while a menu
			// handler's DoEvents loop runs never ends Application.Run.
			run.DropDownItems.Add( "&Optimize", null, delegate { BeginInvoke( new EventHandler( OnOptimize ) ); } );
			run.DropDownItems.Add( "&Stop", null, delegate { demand.escape = true; } );
			menu.Items.Add( file );
			menu.Items.Add( run );
			Controls.Add( menu );
			MainMenuStrip = menu;

			// Lets the form see Escape even when another control has focus.
			KeyPreview = true;
			DoubleBuffered = true;
			ClientSize = new Size( 600, 624 );
			UpdateTitle();
		}

		void UpdateTitle()
		{
			Text = String.Format( "fentania - evalue {0:F1} - step {1}", demand.evalue, demand.nstep );
		}

		void OnOpenMap( object sender, EventArgs e )
		{
			// Neither a new map nor a second Optimize may start inside a running Optimize's loop.
			if ( running ) return;
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Image files|*.png;*.bmp;*.jpg;*.jpeg;*.gif|All files|*.*";
			if ( dlg.ShowDialog( this ) != DialogResult.OK ) return;
			using( Bitmap bitmap = new Bitmap( dlg.FileName ) ) {
				demand.MakeFuncCity( bitmap, GRID_COUNT );
			}
			// Seeding with the tick count gives a different initial placement each time a map is
			// opened.
			demand.InitialPlacement( Environment.TickCount );
			UpdateTitle();
			Invalidate();
		}

		void OnOptimize( object sender, EventArgs e )
		{
			if ( running ) return;
			// Clears an earlier Stop so the new run does not end at once.
			demand.escape = false;
			running = true;
			while( !demand.escape ) {
				// Moving returns -1 when there is no map or nothing placed yet.
				if ( demand.Moving( this ) < 0 ) break;
				demand.nstep++;
				UpdateTitle();
				// A negative ntrial also ends the run, after this step has been counted and shown.
				if ( demand.ntrial < 0 ) break;
			}
			running = false;
			// Now that running is false, this close gets through and saves the settings.
			if ( closing ) Close();
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Escape ) demand.escape = true;
			base.OnKeyDown( e );
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			int[,] fcity = demand.fcity;
			if ( fcity == null ) return;
			int top = menu.Height;
			int sizex = fcity.GetLength( 0 );
			int sizey = fcity.GetLength( 1 );
			// Cells stretch to fill the area below the menu; a 600-pixel width over 100 cells
			// gives 6 pixels per cell.
			float cw = (float)ClientSize.Width / sizex;
			float ch = (float)(ClientSize.Height - top) / sizey;
			using( SolidBrush brush = new SolidBrush( Color.Black ) ) {
				for( int j=0; j<sizey; j++ ) {
					for( int i=0; i<sizex; i++ ) {
						int c = fcity[i,j];
						if ( c == OnDemand.FLAG_ROAD || c == OnDemand.FLAG_ROADSUB ) {
							brush.Color = Color.White;
						} else if ( c == OnDemand.FLAG_WATER ) {
							brush.Color = Color.SteelBlue;
						} else if ( c == 0 ) {
							brush.Color = Color.DimGray;
						} else {
							// Any other value is a facility's palette index.
							brush.Color = GeneralColor.GetColorBGR( c );
						}
						e.Graphics.FillRectangle( brush, i*cw, top+j*ch, cw, ch );
					}
				}
			}
		}

		protected override void OnFormClosing( FormClosingEventArgs e )
		{
			// Makes a running Optimize loop stop at its next check.
			demand.escape = true;
			// A close during Optimize waits for its loop to end, then closes again.
			if ( running ) {
				closing = true;
				e.Cancel = true;
				return;
			}
			demand.WriteOnDemandSetting();
			base.OnFormClosing( e );
		}
	}
}

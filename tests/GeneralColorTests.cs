/*
 * Checks GeneralColor in both directions: text and palette indices to Color, Color back to an
 * index, and the per-channel tolerance test EQ.
 */
using System.Drawing;
using Xunit;
using fentania;

namespace Tests
{
	public class GeneralColorTests
	{
		[Fact]
		public void ColorFromText()
		{
			Assert.Equal( Color.Navy.ToArgb(), GeneralColor.GetColorBGR( "NaVy" ).ToArgb() );
			Assert.Equal( Color.Red.ToArgb(), GeneralColor.GetColorBGR( "赤" ).ToArgb() );
			Color hex = GeneralColor.GetColorBGR( "#1E90FF" );
			Assert.Equal( new[] { 255, 0x1e, 0x90, 0xff }, new int[] { hex.A, hex.R, hex.G, hex.B } );
			// Six hex digits give alpha 255; with eight the leading pair is alpha, here 0x80.
			Assert.Equal( 0x80, GeneralColor.GetColorBGR( "#80ff0000" ).A );
			// Unknown text falls back to black rather than failing.
			Assert.Equal( Color.Black.ToArgb(), GeneralColor.GetColorBGR( "no such colour" ).ToArgb() );
		}

		[Fact]
		public void PaletteIndexAndBack()
		{
			Color red = GeneralColor.GetColorBGR( 2 );
			Assert.Equal( new[] { 255, 255, 0, 0 }, new int[] { red.A, red.R, red.G, red.B } );
			// Indices outside the palette, 150 or -1, give black too.
			Assert.Equal( Color.Black.ToArgb(), GeneralColor.GetColorBGR( 150 ).ToArgb() );
			Assert.Equal( Color.Black.ToArgb(), GeneralColor.GetColorBGR( -1 ).ToArgb() );
			Assert.Equal( 0, GeneralColor.GetColorIndex( Color.Black ) );
			Assert.Equal( 7, GeneralColor.GetColorIndex( Color.White ) );
			Assert.Equal( 6, GeneralColor.GetColorIndex( Color.Cyan ) );
			Assert.Equal( 11, GeneralColor.GetColorIndex( Color.FromArgb( 0, 0, 0x80 ) ) );
			// A colour absent from the palette maps to -1.
			Assert.Equal( -1, GeneralColor.GetColorIndex( Color.FromArgb( 1, 2, 3 ) ) );
		}

		[Fact]
		public void EqWithinTolerance()
		{
			// Every channel must differ by at most the tolerance: differences of 4 and 3 pass at
			// 4, while 5 in any one channel fails.
			Assert.True( GeneralColor.EQ( Color.FromArgb( 10, 20, 30 ), Color.FromArgb( 14, 20, 27 ), 4 ) );
			Assert.False( GeneralColor.EQ( Color.FromArgb( 10, 20, 30 ), Color.FromArgb( 15, 20, 30 ), 4 ) );
			Assert.False( GeneralColor.EQ( Color.FromArgb( 10, 20, 30 ), Color.FromArgb( 10, 25, 30 ), 4 ) );
			Assert.False( GeneralColor.EQ( Color.FromArgb( 10, 20, 30 ), Color.FromArgb( 10, 20, 25 ), 4 ) );
			// A negative tolerance fails even identical colours.
			Assert.False( GeneralColor.EQ( Color.Red, Color.Red, -1 ) );
		}
	}
}

/*
 * Turns colour descriptions into System.Drawing.Color values and back. GetColorBGR(string)
 * lowercases its input, parses a '#' hex code, or else looks the text up among Japanese and
 * English names, falling back to black. GetColorValue is a fixed palette from index to a 0xRRGGBB
 * integer; GetColorBGR(int) makes an opaque Color from it, and GetColorIndex walks that palette
 * from index 0 up to MaxColor for the first entry with matching red, green and blue. EQ compares
 * two colours channel by channel within a tolerance, ignoring alpha. Every member is static and no
 * mutable state is shared, so calls need no particular order.
 */
using System;
using System.Drawing;

namespace fentania
{
  public class GeneralColor
  {
    /// <summary>
    /// One past the highest index GetColorValue knows (149); GetColorIndex searches indices 0 to
    /// MaxColor - 1, so a palette entry added beyond 149 stays out of that search unless this
    /// constant grows with it.
    /// </summary>
    public const int MaxColor = 150;
    //---------------
    public static Color GetColorBGR(string szColor)
    {
      //0x16進数は＃にて指定　#FF00FF等
      szColor = szColor.ToLower();
      // Lowercasing first makes both the hex digits and the English names case-insensitive, so
      // "#FF00FF" and "Red" work. A null argument fails at the lowercasing call, and an empty
      // string throws here because Substring(0, 1) needs at least one character.
      if (szColor.Substring(0, 1) == "#")
      {
        // Swapping '#' for "0x" keeps the digits intact because Convert.ToInt32 with base 16
        // accepts that prefix; "#ff00ff" becomes "0xff00ff", eight characters long.
        szColor = "0x" + szColor.Substring(1, szColor.Length - 1);
        // FromArgb(int) takes the top byte as alpha, so a code of up to six digits is made opaque,
        // while eight digits such as "#80ff0000" set alpha 0x80. Non-hex text throws
        // FormatException and more than eight digits throw OverflowException.
        Color c = Color.FromArgb(Convert.ToInt32(szColor, 16));
        // The length includes the two-character prefix, so six digits or fewer means at most 8
        // characters. Seven digits skip the opaque wrapping and take alpha from the leading digit
        // alone: "#fffffff" parses to 0x0fffffff, giving alpha 0x0f.
        return szColor.Length > 8 ? c : Color.FromArgb(255, c);
      }

      //日本語
      if (szColor == "黒")
        return Color.FromArgb(255, Color.FromArgb(0));
      // Japanese single-character names map to the same ten RGB values as palette indices 0 to 9
      // in GetColorValue. Like the English names below, they are made opaque with alpha 255.
      if (szColor == "灰")
        return Color.FromArgb(255, Color.FromArgb(0x808080));
      // Color.FromArgb(int) reads the integer as 0xAARRGGBB, so a bare value such as 0xc0c0c0 has
      // alpha 0, fully transparent; the outer FromArgb(255, ...) keeps its red, green and blue and
      // sets alpha to 255.
      if (szColor == "銀")
        return Color.FromArgb(255, Color.FromArgb(0xc0c0c0));
      if (szColor == "白")
        return Color.FromArgb(255, Color.FromArgb(0xffffff));
      if (szColor == "赤")
        return Color.FromArgb(255, Color.FromArgb(0xff0000));
      if (szColor == "黄")
        return Color.FromArgb(255, Color.FromArgb(0xffff00));
      if (szColor == "緑")
        return Color.FromArgb(255, Color.FromArgb(0x00ff00));
      if (szColor == "水")
        return Color.FromArgb(255, Color.FromArgb(0x00ffff));
      if (szColor == "青")
        return Color.FromArgb(255, Color.FromArgb(0x0000ff));
      if (szColor == "紫")
        return Color.FromArgb(255, Color.FromArgb(0xff00ff));

      //英語
      if (szColor == "black")
        return Color.FromArgb(255, Color.FromArgb(0x000000));
      // Every English name here also appears, in the same order and with the same value, as a
      // labelled entry at indices 10 to 149 of GetColorValue. Converting any listed name and
      // passing the colour to GetColorIndex therefore gives back a non-negative index, though it
      // may be one of 0 to 9.
      if (szColor == "navy")
        return Color.FromArgb(255, Color.FromArgb(0x000080));
      if (szColor == "darkblue")
        return Color.FromArgb(255, Color.FromArgb(0x00008b));    //darkblue
      if (szColor == "mediumblue")
        return Color.FromArgb(255, Color.FromArgb(0x0000cd));
      if (szColor == "blue")
        return Color.FromArgb(255, Color.FromArgb(0x0000ff));
      if (szColor == "darkgreen")
        return Color.FromArgb(255, Color.FromArgb(0x006400));
      if (szColor == "green")
        return Color.FromArgb(255, Color.FromArgb(0x008000));
      if (szColor == "teal")
        return Color.FromArgb(255, Color.FromArgb(0x008080));
      if (szColor == "darkcyan")
        return Color.FromArgb(255, Color.FromArgb(0x008b8b));
      if (szColor == "deepskyblue")
        return Color.FromArgb(255, Color.FromArgb(0x00bfff));
      if (szColor == "darkturquoise")
        return Color.FromArgb(255, Color.FromArgb(0x00ced1));
      if (szColor == "mediumspringgreen")
        return Color.FromArgb(255, Color.FromArgb(0x00fa9a));
      // lime is full green 0x00ff00 while "green" is 0x008000, so the two names give different
      // colours.
      if (szColor == "lime")
        return Color.FromArgb(255, Color.FromArgb(0x00ff00));
      if (szColor == "springgreen")
        return Color.FromArgb(255, Color.FromArgb(0x00ff7f));
      if (szColor == "aqua")
        return Color.FromArgb(255, Color.FromArgb(0x00ffff));
      // cyan repeats aqua, as magenta repeats fuchsia further down, so a colour made from either
      // name maps back to the same palette index and the name used cannot be recovered.
      if (szColor == "cyan")
        return Color.FromArgb(255, Color.FromArgb(0x00ffff));
      if (szColor == "midnightblue")
        return Color.FromArgb(255, Color.FromArgb(0x191970));
      if (szColor == "dodgerblue")
        return Color.FromArgb(255, Color.FromArgb(0x1e90ff));
      if (szColor == "lightseagreen")
        return Color.FromArgb(255, Color.FromArgb(0x20b2aa));
      if (szColor == "forestgreen")
        return Color.FromArgb(255, Color.FromArgb(0x228b22));
      if (szColor == "seagreen")
        return Color.FromArgb(255, Color.FromArgb(0x2e8b57));
      if (szColor == "darkslategray")
        return Color.FromArgb(255, Color.FromArgb(0x2f4f4f));
      if (szColor == "limegreen")
        return Color.FromArgb(255, Color.FromArgb(0x32cd32));
      if (szColor == "mediumseagreen")
        return Color.FromArgb(255, Color.FromArgb(0x3cb371));
      if (szColor == "turquoise")
        return Color.FromArgb(255, Color.FromArgb(0x40e0d0));
      if (szColor == "royalblue")
        return Color.FromArgb(255, Color.FromArgb(0x4169e1));
      if (szColor == "steelblue")
        return Color.FromArgb(255, Color.FromArgb(0x4682b4));
      if (szColor == "darkslateblue")
        return Color.FromArgb(255, Color.FromArgb(0x483d8b));
      if (szColor == "mediumturquoise")
        return Color.FromArgb(255, Color.FromArgb(0x48d1cc));
      if (szColor == "indigo")
        return Color.FromArgb(255, Color.FromArgb(0x4b0082));
      if (szColor == "darkolivegreen")
        return Color.FromArgb(255, Color.FromArgb(0x556b2f));
      if (szColor == "cadetblue")
        return Color.FromArgb(255, Color.FromArgb(0x5f9ea0));
      if (szColor == "cornflowerblue")
        return Color.FromArgb(255, Color.FromArgb(0x6495ed));
      if (szColor == "mediumaquamarine")
        return Color.FromArgb(255, Color.FromArgb(0x66cdaa));
      if (szColor == "dimgray")
        return Color.FromArgb(255, Color.FromArgb(0x696969));
      if (szColor == "slateblue")
        return Color.FromArgb(255, Color.FromArgb(0x6a5acd));
      if (szColor == "olivedrab")
        return Color.FromArgb(255, Color.FromArgb(0x6b8e23));
      if (szColor == "slategray")
        return Color.FromArgb(255, Color.FromArgb(0x708090));
      if (szColor == "lightslategray")
        return Color.FromArgb(255, Color.FromArgb(0x778899));
      if (szColor == "mediumslateblue")
        return Color.FromArgb(255, Color.FromArgb(0x7b68ee));
      if (szColor == "lawngreen")
        return Color.FromArgb(255, Color.FromArgb(0x7cfc00));
      if (szColor == "chartreuse")
        return Color.FromArgb(255, Color.FromArgb(0x7fff00));
      if (szColor == "aquamarine")
        return Color.FromArgb(255, Color.FromArgb(0x7fffd4));
      if (szColor == "maroon")
        return Color.FromArgb(255, Color.FromArgb(0x800000));
      if (szColor == "purple")
        return Color.FromArgb(255, Color.FromArgb(0x800080));
      if (szColor == "olive")
        return Color.FromArgb(255, Color.FromArgb(0x808000));
      if (szColor == "gray")
        return Color.FromArgb(255, Color.FromArgb(0x808080));
      if (szColor == "skyblue")
        return Color.FromArgb(255, Color.FromArgb(0x87ceeb));
      if (szColor == "lightskyblue")
        return Color.FromArgb(255, Color.FromArgb(0x87cefa));
      if (szColor == "blueviolet")
        return Color.FromArgb(255, Color.FromArgb(0x8a2be2));
      if (szColor == "darkred")
        return Color.FromArgb(255, Color.FromArgb(0x8b0000));
      if (szColor == "darkmagenta")
        return Color.FromArgb(255, Color.FromArgb(0x8b008b));
      if (szColor == "saddlebrown")
        return Color.FromArgb(255, Color.FromArgb(0x8b4513));
      if (szColor == "darkseagreen")
        return Color.FromArgb(255, Color.FromArgb(0x8fbc8f));
      if (szColor == "lightgreen")
        return Color.FromArgb(255, Color.FromArgb(0x90ee90));
      if (szColor == "mediumpurple")
        return Color.FromArgb(255, Color.FromArgb(0x9370db));
      if (szColor == "darkviolet")
        return Color.FromArgb(255, Color.FromArgb(0x9400d3));
      if (szColor == "palegreen")
        return Color.FromArgb(255, Color.FromArgb(0x98fb98));
      if (szColor == "darkorchid")
        return Color.FromArgb(255, Color.FromArgb(0x9932cc));
      if (szColor == "yellowgreen")
        return Color.FromArgb(255, Color.FromArgb(0x9acd32));
      if (szColor == "sienna")
        return Color.FromArgb(255, Color.FromArgb(0xa0522d));
      if (szColor == "brown")
        return Color.FromArgb(255, Color.FromArgb(0xa52a2a));
      if (szColor == "darkgray")
        return Color.FromArgb(255, Color.FromArgb(0xa9a9a9));
      if (szColor == "lightblue")
        return Color.FromArgb(255, Color.FromArgb(0xadd8e6));
      if (szColor == "greenyellow")
        return Color.FromArgb(255, Color.FromArgb(0xadff2f));
      if (szColor == "paleturquoise")
        return Color.FromArgb(255, Color.FromArgb(0xafeeee));
      if (szColor == "lightsteelblue")
        return Color.FromArgb(255, Color.FromArgb(0xb0c4de));
      if (szColor == "powderblue")
        return Color.FromArgb(255, Color.FromArgb(0xb0e0e6));
      if (szColor == "firebrick")
        return Color.FromArgb(255, Color.FromArgb(0xb22222));
      if (szColor == "darkgoldenrod")
        return Color.FromArgb(255, Color.FromArgb(0xb8860b));
      if (szColor == "mediumorchid")
        return Color.FromArgb(255, Color.FromArgb(0xba55d3));
      if (szColor == "rosybrown")
        return Color.FromArgb(255, Color.FromArgb(0xbc8f8f));
      if (szColor == "darkkhaki")
        return Color.FromArgb(255, Color.FromArgb(0xbdb76b));
      // silver and gray share their values with palette indices 9 and 8, so GetColorIndex maps
      // them to those low indices rather than 83 or 56.
      if (szColor == "silver")
        return Color.FromArgb(255, Color.FromArgb(0xc0c0c0));
      if (szColor == "mediumvioletred")
        return Color.FromArgb(255, Color.FromArgb(0xc71585));
      if (szColor == "indianred")
        return Color.FromArgb(255, Color.FromArgb(0xcd5c5c));
      if (szColor == "peru")
        return Color.FromArgb(255, Color.FromArgb(0xcd853f));
      if (szColor == "chocolate")
        return Color.FromArgb(255, Color.FromArgb(0xd2691e));
      if (szColor == "tan")
        return Color.FromArgb(255, Color.FromArgb(0xd2b48c));
      // Only the spelling "lightgrey" is listed; "lightgray" matches no entry and reaches the
      // black fallback, while gray, darkgray and the slate grays are listed only with an a.
      if (szColor == "lightgrey")
        return Color.FromArgb(255, Color.FromArgb(0xd3d3d3));
      if (szColor == "thistle")
        return Color.FromArgb(255, Color.FromArgb(0xd8bfd8));
      if (szColor == "orchid")
        return Color.FromArgb(255, Color.FromArgb(0xda70d6));
      if (szColor == "goldenrod")
        return Color.FromArgb(255, Color.FromArgb(0xdaa520));
      if (szColor == "palevioletred")
        return Color.FromArgb(255, Color.FromArgb(0xdb7093));
      if (szColor == "crimson")
        return Color.FromArgb(255, Color.FromArgb(0xdc143c));
      if (szColor == "gainsboro")
        return Color.FromArgb(255, Color.FromArgb(0xdcdcdc));
      if (szColor == "plum")
        return Color.FromArgb(255, Color.FromArgb(0xdda0dd));
      if (szColor == "burlywood")
        return Color.FromArgb(255, Color.FromArgb(0xdeb887));
      if (szColor == "lightcyan")
        return Color.FromArgb(255, Color.FromArgb(0xe0ffff));
      if (szColor == "lavender")
        return Color.FromArgb(255, Color.FromArgb(0xe6e6fa));
      if (szColor == "darksalmon")
        return Color.FromArgb(255, Color.FromArgb(0xe9967a));
      if (szColor == "violet")
        return Color.FromArgb(255, Color.FromArgb(0xee82ee));
      if (szColor == "palegoldenrod")
        return Color.FromArgb(255, Color.FromArgb(0xeee8aa));
      if (szColor == "lightcoral")
        return Color.FromArgb(255, Color.FromArgb(0xf08080));
      if (szColor == "khaki")
        return Color.FromArgb(255, Color.FromArgb(0xf0e68c));
      if (szColor == "aliceblue")
        return Color.FromArgb(255, Color.FromArgb(0xf0f8ff));
      if (szColor == "honeydew")
        return Color.FromArgb(255, Color.FromArgb(0xf0fff0));
      if (szColor == "azure")
        return Color.FromArgb(255, Color.FromArgb(0xf0ffff));
      if (szColor == "sandybrown")
        return Color.FromArgb(255, Color.FromArgb(0xf4a460));
      if (szColor == "wheat")
        return Color.FromArgb(255, Color.FromArgb(0xf5deb3));
      if (szColor == "beige")
        return Color.FromArgb(255, Color.FromArgb(0xf5f5dc));
      if (szColor == "whitesmoke")
        return Color.FromArgb(255, Color.FromArgb(0xf5f5f5));
      if (szColor == "mintcream")
        return Color.FromArgb(255, Color.FromArgb(0xf5fffa));
      if (szColor == "ghostwhite")
        return Color.FromArgb(255, Color.FromArgb(0xf8f8ff));
      if (szColor == "salmon")
        return Color.FromArgb(255, Color.FromArgb(0xfa8072));
      if (szColor == "antiquewhite")
        return Color.FromArgb(255, Color.FromArgb(0xfaebd7));
      if (szColor == "linen")
        return Color.FromArgb(255, Color.FromArgb(0xfaf0e6));
      if (szColor == "lightgoldenrodyellow")
        return Color.FromArgb(255, Color.FromArgb(0xfafad2));
      if (szColor == "oldlace")
        return Color.FromArgb(255, Color.FromArgb(0xfdf5e6));
      // Tests run one after another until a match, so a name near the end such as "white" is
      // compared with every earlier entry first; the names are all distinct, so reordering them
      // would not change any result.
      if (szColor == "red")
        return Color.FromArgb(255, Color.FromArgb(0xff0000));
      if (szColor == "fuchsia")
        return Color.FromArgb(255, Color.FromArgb(0xff00ff));
      if (szColor == "magenta")
        return Color.FromArgb(255, Color.FromArgb(0xff00ff));
      if (szColor == "deeppink")
        return Color.FromArgb(255, Color.FromArgb(0xff1493));
      if (szColor == "orangered")
        return Color.FromArgb(255, Color.FromArgb(0xff4500));
      if (szColor == "tomato")
        return Color.FromArgb(255, Color.FromArgb(0xff6347));
      if (szColor == "hotpink")
        return Color.FromArgb(255, Color.FromArgb(0xff69b4));
      if (szColor == "coral")
        return Color.FromArgb(255, Color.FromArgb(0xff7f50));
      if (szColor == "darkorange")
        return Color.FromArgb(255, Color.FromArgb(0xff8c00));
      if (szColor == "lightsalmon")
        return Color.FromArgb(255, Color.FromArgb(0xffa07a));
      if (szColor == "orange")
        return Color.FromArgb(255, Color.FromArgb(0xffa500));
      if (szColor == "lightpink")
        return Color.FromArgb(255, Color.FromArgb(0xffb6c1));
      if (szColor == "pink")
        return Color.FromArgb(255, Color.FromArgb(0xffc0cb));
      if (szColor == "gold")
        return Color.FromArgb(255, Color.FromArgb(0xffd700));
      if (szColor == "peachpuff")
        return Color.FromArgb(255, Color.FromArgb(0xffdab9));
      if (szColor == "navajowhite")
        return Color.FromArgb(255, Color.FromArgb(0xffdead));
      if (szColor == "moccasin")
        return Color.FromArgb(255, Color.FromArgb(0xffe4b5));
      if (szColor == "bisque")
        return Color.FromArgb(255, Color.FromArgb(0xffe4c4));
      if (szColor == "mistyrose")
        return Color.FromArgb(255, Color.FromArgb(0xffe4e1));
      if (szColor == "blanchedalmond")
        return Color.FromArgb(255, Color.FromArgb(0xffebcd));
      if (szColor == "papayawhip")
        return Color.FromArgb(255, Color.FromArgb(0xffefd5));
      if (szColor == "lavenderblush")
        return Color.FromArgb(255, Color.FromArgb(0xfff0f5));
      if (szColor == "seashell")
        return Color.FromArgb(255, Color.FromArgb(0xfff5ee));
      if (szColor == "cornsilk")
        return Color.FromArgb(255, Color.FromArgb(0xfff8dc));
      if (szColor == "lemonchiffon")
        return Color.FromArgb(255, Color.FromArgb(0xfffacd));
      if (szColor == "floralwhite")
        return Color.FromArgb(255, Color.FromArgb(0xfffaf0));
      if (szColor == "snow")
        return Color.FromArgb(255, Color.FromArgb(0xfffafa));
      if (szColor == "yellow")
        return Color.FromArgb(255, Color.FromArgb(0xffff00));
      if (szColor == "lightyellow")
        return Color.FromArgb(255, Color.FromArgb(0xffffe0));
      if (szColor == "ivory")
        return Color.FromArgb(255, Color.FromArgb(0xfffff0));
      if (szColor == "white")
        return Color.FromArgb(255, Color.FromArgb(0xffffff));

      // Unknown names fall back to opaque black, the same colour as the "black" entry.
      return Color.Black;
    }
    /// <summary>
    /// Returns true when red, green and blue each differ by at most dd, ignoring alpha. For (100,
    /// 50, 0) against (103, 50, 0), dd = 3 gives true and dd = 2 gives false at the red check. A
    /// negative dd always yields false, since an absolute difference is never below zero.
    /// </summary>
    public static bool EQ(Color c0, Color c1, int dd)
    {
      // Channel bytes widen to int before subtracting, so differences range from -255 to 255 and
      // Math.Abs cannot overflow.
      int R = c0.R - c1.R;
      int G = c0.G - c1.G;
      int B = c0.B - c1.B;
      // Checks stop at the first channel over the limit; their order only affects how soon false
      // is returned, not the result.
      if (Math.Abs(R) > dd)
        return false;
      if (Math.Abs(G) > dd)
        return false;
      if (Math.Abs(B) > dd)
        return false;

      return true;
    }


    public static Color GetColorBGR(int index)
    {
      // GetColorValue gives a value with a zero top byte, so this Color starts with alpha 0; the
      // next line rebuilds it from its channels, which sets alpha to 255. An index outside 0 to
      // 149 gets value 0 and so comes back as opaque black.
      Color c = Color.FromArgb(GetColorValue(index));
      return Color.FromArgb(c.R, c.G, c.B);
    }
    /// <summary>
    /// Linear search in index order for the first palette entry whose red, green and blue equal
    /// those of c, ignoring alpha, or -1 if none does. Each step rebuilds the candidate through
    /// GetColorBGR(int) and its chain of index tests, so a miss costs MaxColor such lookups.
    /// </summary>
    public static int GetColorIndex(Color c)
    {
      for (int i = 0; i < MaxColor; i++)
      {
        // Because indices 0 to 9 come first and their values recur later, a colour in both ranges
        // returns the small index: opaque red gives 2, not 119, and black gives 0, not 10.
        Color c0 = GeneralColor.GetColorBGR(i);
        if (c0.R == c.R)
          if (c0.G == c.G)
            if (c0.B == c.B)
              return i;
      }

      // The test is exact, so near misses also land here; for example (255, 0, 1) matches no
      // entry.
      return -1;
    }

    /// <summary>
    /// Maps a palette index to a 0xRRGGBB integer as Color.FromArgb(int) reads it, with no alpha
    /// byte. Each test returns on equality, so the out-of-order checks for indices 0 to 9 give the
    /// same results as sorted ones would.
    /// </summary>
    public static int GetColorValue(int index)
    {
      // Each of these ten values recurs among indices 10 to 149 (0 at 10, 8 at 56, 9 at 83, 7 at
      // 149, 2 at 119, 5 at 146, 4 at 22, 6 at 24 and 25, 1 at 14, 3 at 120 and 121), so
      // GetColorIndex never returns those later indices.
      if (index == 0) return 0x000000;
      if (index == 8) return 0x808080;
      if (index == 9) return 0xc0c0c0;
      if (index == 7) return 0xffffff;
      if (index == 2) return 0xff0000;
      if (index == 5) return 0xffff00;
      if (index == 4) return 0x00ff00;
      if (index == 6) return 0x00ffff;
      if (index == 1) return 0x0000ff;
      if (index == 3) return 0xff00ff;

      // Entries from 10 up are sorted by ascending value, for example 0x000080 at 11 before
      // 0x00008b at 12, which keeps equal values adjacent, such as aqua and cyan at 24 and 25.
      if (index == 10) return 0x000000; //black
      if (index == 11) return 0x000080; //navy
      if (index == 12) return 0x00008b; //darkblue
      if (index == 13) return 0x0000cd; //mediumblue
      if (index == 14) return 0x0000ff; //blue
      if (index == 15) return 0x006400; //darkgreen
      if (index == 16) return 0x008000; //green
      if (index == 17) return 0x008080; //teal
      if (index == 18) return 0x008b8b; //darkcyan
      if (index == 19) return 0x00bfff; //deepskyblue
      if (index == 20) return 0x00ced1; //darkturquoise
      if (index == 21) return 0x00fa9a; //mediumspringgreen
      if (index == 22) return 0x00ff00; //lime
      if (index == 23) return 0x00ff7f; //springgreen
      if (index == 24) return 0x00ffff; //aqua
      if (index == 25) return 0x00ffff; //cyan
      if (index == 26) return 0x191970; //midnightblue
      if (index == 27) return 0x1e90ff; //dodgerblue
      if (index == 28) return 0x20b2aa; //lightseagreen
      if (index == 29) return 0x228b22; //forestgreen
      if (index == 30) return 0x2e8b57; //seagreen
      if (index == 31) return 0x2f4f4f; //darkslategray
      if (index == 32) return 0x32cd32; //limegreen
      if (index == 33) return 0x3cb371; //mediumseagreen
      if (index == 34) return 0x40e0d0; //turquoise
      if (index == 35) return 0x4169e1; //royalblue
      if (index == 36) return 0x4682b4; //steelblue
      if (index == 37) return 0x483d8b; //darkslateblue
      if (index == 38) return 0x48d1cc; //mediumturquoise
      if (index == 39) return 0x4b0082; //indigo
      if (index == 40) return 0x556b2f; //darkolivegreen
      if (index == 41) return 0x5f9ea0; //cadetblue
      if (index == 42) return 0x6495ed; //cornflowerblue
      if (index == 43) return 0x66cdaa; //mediumaquamarine
      if (index == 44) return 0x696969; //dimgray
      if (index == 45) return 0x6a5acd; //slateblue
      if (index == 46) return 0x6b8e23; //olivedrab
      if (index == 47) return 0x708090; //slategray
      if (index == 48) return 0x778899; //lightslategray
      if (index == 49) return 0x7b68ee; //mediumslateblue
      if (index == 50) return 0x7cfc00; //lawngreen
      if (index == 51) return 0x7fff00; //chartreuse
      if (index == 52) return 0x7fffd4; //aquamarine
      if (index == 53) return 0x800000; //maroon
      if (index == 54) return 0x800080; //purple
      if (index == 55) return 0x808000; //olive
      if (index == 56) return 0x808080; //gray
      if (index == 57) return 0x87ceeb; //skyblue
      if (index == 58) return 0x87cefa; //lightskyblue
      if (index == 59) return 0x8a2be2; //blueviolet
      if (index == 60) return 0x8b0000; //darkred
      if (index == 61) return 0x8b008b; //darkmagenta
      if (index == 62) return 0x8b4513; //saddlebrown
      if (index == 63) return 0x8fbc8f; //darkseagreen
      if (index == 64) return 0x90ee90; //lightgreen
      if (index == 65) return 0x9370db; //mediumpurple
      if (index == 66) return 0x9400d3; //darkviolet
      if (index == 67) return 0x98fb98; //palegreen
      if (index == 68) return 0x9932cc; //darkorchid
      if (index == 69) return 0x9acd32; //yellowgreen
      if (index == 70) return 0xa0522d; //sienna
      if (index == 71) return 0xa52a2a; //brown
      if (index == 72) return 0xa9a9a9; //darkgray
      if (index == 73) return 0xadd8e6; //lightblue
      if (index == 74) return 0xadff2f; //greenyellow
      if (index == 75) return 0xafeeee; //paleturquoise
      if (index == 76) return 0xb0c4de; //lightsteelblue
      if (index == 77) return 0xb0e0e6; //powderblue
      if (index == 78) return 0xb22222; //firebrick
      if (index == 79) return 0xb8860b; //darkgoldenrod
      if (index == 80) return 0xba55d3; //mediumorchid
      if (index == 81) return 0xbc8f8f; //rosybrown
      if (index == 82) return 0xbdb76b; //darkkhaki
      if (index == 83) return 0xc0c0c0; //silver
      if (index == 84) return 0xc71585; //mediumvioletred
      if (index == 85) return 0xcd5c5c; //indianred
      if (index == 86) return 0xcd853f; //peru
      if (index == 87) return 0xd2691e; //chocolate
      if (index == 88) return 0xd2b48c; //tan
      if (index == 89) return 0xd3d3d3; //lightgrey
      if (index == 90) return 0xd8bfd8; //thistle
      if (index == 91) return 0xda70d6; //orchid
      if (index == 92) return 0xdaa520; //goldenrod
      if (index == 93) return 0xdb7093; //palevioletred
      if (index == 94) return 0xdc143c; //crimson
      if (index == 95) return 0xdcdcdc; //gainsboro
      if (index == 96) return 0xdda0dd; //plum
      if (index == 97) return 0xdeb887; //burlywood
      if (index == 98) return 0xe0ffff; //lightcyan
      if (index == 99) return 0xe6e6fa; //lavender
      if (index == 100) return 0xe9967a; //darksalmon
      if (index == 101) return 0xee82ee; //violet
      if (index == 102) return 0xeee8aa; //palegoldenrod
      if (index == 103) return 0xf08080; //lightcoral
      if (index == 104) return 0xf0e68c; //khaki
      if (index == 105) return 0xf0f8ff; //aliceblue
      if (index == 106) return 0xf0fff0; //honeydew
      if (index == 107) return 0xf0ffff; //azure
      if (index == 108) return 0xf4a460; //sandybrown
      if (index == 109) return 0xf5deb3; //wheat
      if (index == 110) return 0xf5f5dc; //beige
      if (index == 111) return 0xf5f5f5; //whitesmoke
      if (index == 112) return 0xf5fffa; //mintcream
      if (index == 113) return 0xf8f8ff; //ghostwhite
      if (index == 114) return 0xfa8072; //salmon
      if (index == 115) return 0xfaebd7; //antiquewhite
      if (index == 116) return 0xfaf0e6; //linen
      if (index == 117) return 0xfafad2; //lightgoldenrodyellow
      if (index == 118) return 0xfdf5e6; //oldlace
      if (index == 119) return 0xff0000; //red
      if (index == 120) return 0xff00ff; //fuchsia
      // magenta at 121 equals fuchsia at 120 and index 3, so a colour built from either name maps
      // back to index 3.
      if (index == 121) return 0xff00ff; //magenta
      if (index == 122) return 0xff1493; //deeppink
      if (index == 123) return 0xff4500; //orangered
      if (index == 124) return 0xff6347; //tomato
      if (index == 125) return 0xff69b4; //hotpink
      if (index == 126) return 0xff7f50; //coral
      if (index == 127) return 0xff8c00; //darkorange
      if (index == 128) return 0xffa07a; //lightsalmon
      if (index == 129) return 0xffa500; //orange
      if (index == 130) return 0xffb6c1; //lightpink
      if (index == 131) return 0xffc0cb; //pink
      if (index == 132) return 0xffd700; //gold
      if (index == 133) return 0xffdab9; //peachpuff
      if (index == 134) return 0xffdead; //navajowhite
      if (index == 135) return 0xffe4b5; //moccasin
      if (index == 136) return 0xffe4c4; //bisque
      if (index == 137) return 0xffe4e1; //mistyrose
      if (index == 138) return 0xffebcd; //blanchedalmond
      if (index == 139) return 0xffefd5; //papayawhip
      if (index == 140) return 0xfff0f5; //lavenderblush
      if (index == 141) return 0xfff5ee; //seashell
      if (index == 142) return 0xfff8dc; //cornsilk
      if (index == 143) return 0xfffacd; //lemonchiffon
      if (index == 144) return 0xfffaf0; //floralwhite
      if (index == 145) return 0xfffafa; //snow
      if (index == 146) return 0xffff00; //yellow
      if (index == 147) return 0xffffe0; //lightyellow
      if (index == 148) return 0xfffff0; //ivory
      // white repeats index 7; this is the last index, which is why MaxColor is 150.
      if (index == 149) return 0xffffff; //white
      // Any other index, negative or 150 and above, returns 0, indistinguishable from black at
      // indices 0 and 10.
      return 0;
    }
  }
}

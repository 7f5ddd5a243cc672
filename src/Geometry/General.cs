/*
 * Static helpers for converting between radians and degrees, parsing an angle from text into
 * decimal units, and swapping two values.
 */
using System;

namespace Geometry
{
	public class General
	{
		static public double ToRad(double n)
		{
			return n*System.Math.PI/180;
		}

		static public double ToDeg(double n)
		{
			return n/System.Math.PI*180;
		}

		/// <summary>
		/// Adds whole units, sixtieths and 3600ths. For example, 10, 30, 36 gives 10 + 0.5 + 0.01 =
		/// 10.51.
		/// </summary>
		static public double Deg2f(double h, double m, double s)
		{
			return h+m/60.0+s/3600.0;
		}

		/// <summary>
		/// Splits on space, comma, period, colon or tab. Each later field is divided by 60 once per
		/// position and takes the sign of a leading minus, so "-12:30" gives -12 + -30/60 = -12.5.
		/// Returns the text length, or 0 for empty text.
		/// </summary>
		static public int StringToAngle(string text, out double angle)
		{
			angle=0;
			if(text.Length>0)
			{
				char[] delimiterChars = { ' ', ',', '.', ':', '\t' };
				string[] words = text.Split(delimiterChars);
				int i=0;
				double sign=text[0]=='-' ? -1 : 1;

				foreach(string r in words)
				{
					if(i==0)
					{
						angle+=Convert.ToInt32(r);
					}
					else
					{
						double a=1;

						for(int j=0;j<i;j++)
						{
							a=a*60;
						}

						angle+=sign*Convert.ToInt32(r)/a;
					}
					i++;
				}
				return text.Length;
			}
			else 
				return 0;
		}

		static public void Swap(ref object a, ref object b)
		{
			object t;

			t = a;
			a = b;
			b = t;
		}

		static public void Swap(ref int a, ref int b)
		{
			int t;

			t = a;
			a = b;
			b = t;
		}
	}
}

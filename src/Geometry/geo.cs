/*
 * Provides small mutable 2D and 3D vector types with arithmetic, length, normalisation and dot and
 * cross products, plus a 3D segment whose length is the distance between its two endpoints. Each
 * operator builds a new vector, except division by zero and normalising a zero vector, which hand
 * back the operand itself, so mutating that result also mutates the original. A VECTOR3 converts
 * implicitly to a VECTOR2 by dropping z.
 */
using System;

namespace Geometry
{
  public class VECTOR2
  {
    public double x;
    public double y;

    public VECTOR2(double x, double y)
    {
      this.x = x;
      this.y = y;
    }

    public static VECTOR2 operator +(VECTOR2 a, VECTOR2 b)
    {
      return new VECTOR2(a.x + b.x, a.y + b.y);
    }
    public static VECTOR2 operator -(VECTOR2 a, VECTOR2 b)
    {
      return new VECTOR2(a.x - b.x, a.y - b.y);
    }
    public static VECTOR2 operator *(VECTOR2 a, double b)
    {
      return new VECTOR2(a.x * b, a.y * b);
    }
    public static VECTOR2 operator *(double a, VECTOR2 b)
    {
      return new VECTOR2(a * b.x, a * b.y);
    }
    public static VECTOR2 operator /(VECTOR2 a, double b)
    {
      if (b != 0)
        return new VECTOR2(a.x / b, a.y / b);
      return a;
    }
    /// <summary>
    /// Dropping z lets a VECTOR3 be passed wherever a VECTOR2 is expected, so (1, 2, 3) becomes (1,
    /// 2); d is dereferenced, so a null VECTOR3 throws here.
    /// </summary>
    public static implicit operator VECTOR2(VECTOR3 d)
    {
      return new VECTOR2(d.x, d.y);
    }

    //ベクトルの長さを計算
    public double Length()
    {
      return Math.Sqrt(x * x + y * y);
    }
    //ベクトルの長さを計算
    public static double VectorLength(VECTOR2 v)
    {
      return v.Length();
    }

    //ベクトルを正規化する
    public VECTOR2 Normalize()
    {
      double l = Length();
      if (l != 0)
        return this / l;

      return this;
    }
    public static VECTOR2 NormalizeVector(VECTOR2 v)
    {
      return v.Normalize();
    }


    public override string ToString()
    {
      string str = "x:" + x.ToString() + "\t" + "y:" + y.ToString();
      return str;
    }

    //ベクトルの内積を計算
    public static double Vec2Dot(VECTOR2 a, VECTOR2 b)
    {
      return a.x * b.x + a.y * b.y;
    }
    //ベクトルの外積
    public static double Vec2Cross(VECTOR2 a, VECTOR2 b)
    {
      // Gives the z component of the 3D cross product of (a.x, a.y, 0) and (b.x, b.y, 0): a = (1,
      // 0) and b = (0, 1) give 1, swapping them gives -1, and parallel vectors give 0.
      return a.x * b.y - a.y * b.x;
    }
  }

  /// <summary>
  /// A mutable 3D vector with public fields, following VECTOR2: division by zero and normalising
  /// a zero vector return the same object.
  /// </summary>
  public class VECTOR3
  {
    public double x;
    public double y;
    public double z;

    public VECTOR3(double x, double y, double z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static VECTOR3 operator +(VECTOR3 a, VECTOR3 b)
    {
      return new VECTOR3(a.x + b.x, a.y + b.y, a.z + b.z);
    }
    public static VECTOR3 operator -(VECTOR3 a, VECTOR3 b)
    {
      return new VECTOR3(a.x - b.x, a.y - b.y, a.z - b.z);
    }
    public static VECTOR3 operator *(VECTOR3 a, double b)
    {
      return new VECTOR3(a.x * b, a.y * b, a.z * b);
    }
    public static VECTOR3 operator /(VECTOR3 a, double b)
    {
      if (b != 0)
        return new VECTOR3(a.x / b, a.y / b, a.z / b);
      return a;
    }

    //ベクトルの長さを計算
    public double Length()
    {
      return Math.Sqrt(x * x + y * y + z * z);
    }

    //ベクトルを正規化する
    public VECTOR3 Normalize()
    {
      double l = Length();
      if (l != 0)
        return this / l;
      return this;
    }
    public static VECTOR3 NormalizeVector(VECTOR3 v)
    {
      return v.Normalize();
    }

    //ベクトルの外積
    public static VECTOR3 Vec3Cross(VECTOR3 a, VECTOR3 b)
    {
      // Traced for a = (1, 0, 0) and b = (0, 1, 0), the three components come out as (0, 0, 1),
      // and swapping the arguments negates every component.
      return new VECTOR3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }
  }

  public class LINE3
  {
    /// <summary>
    /// The endpoints are stored by reference, so changing the vectors passed to the constructor
    /// changes what Length returns.
    /// </summary>
    public VECTOR3 p1;
    public VECTOR3 p2;
    public LINE3(VECTOR3 i, VECTOR3 j)
    {
      p1 = i;
      p2 = j;
    }
    // ２引く点p1,p2間の距離を返す
    public double Length()
    {
      VECTOR3 a = p2 - p1;
      return a.Length();
    }
  }
}

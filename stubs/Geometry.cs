// Plain stand-in for AutoCAD's managed API (Autodesk.AutoCAD.Geometry): not AutoCAD's code. Only the
// members the plug-in and the stand-in host call, computing for real.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
        public Vector2d GetAsVector() => new Vector2d(X, Y);
        public double GetDistanceTo(Point2d p) => (p - this).Length;
        public Point2d DivideBy(double d) => this / d;
        public static Point2d operator +(Point2d p, Vector2d v) => new Point2d(p.X + v.X, p.Y + v.Y);
        public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static Point2d operator *(Point2d p, double d) => new Point2d(p.X * d, p.Y * d);
        public static Point2d operator /(Point2d p, double d) => new Point2d(p.X / d, p.Y / d);
        public override string ToString() => "(" + Point3d.Format(X) + "," + Point3d.Format(Y) + ")";
    }

    public struct Vector2d
    {
        public Vector2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
        public double Length => Math.Sqrt(X * X + Y * Y);
        /// <summary>Angle from the X axis, 0 to 2π.</summary>
        public double Angle => (Math.Atan2(Y, X) + 2 * Math.PI) % (2 * Math.PI);
        public static Vector2d operator *(Vector2d v, double d) => new Vector2d(v.X * d, v.Y * d);
    }

    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public Vector3d GetAsVector() => new Vector3d(X, Y, Z);
        public double DistanceTo(Point3d p) => (p - this).Length;
        public Vector3d GetVectorTo(Point3d p) => p - this;
        public Point3d DivideBy(double d) => this / d;
        public bool IsEqualTo(Point3d p) => DistanceTo(p) <= 1e-10;
        public Point3d TransformBy(Matrix3d m) => m.Apply(this, 1);
        /// <summary>Coordinates in the plane's own system, Z dropped.</summary>
        public Point2d Convert2d(Plane plane)
        {
            Point3d p = TransformBy(Matrix3d.WorldToPlane(plane));
            return new Point2d(p.X, p.Y);
        }
        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3d operator *(Point3d p, double d) => new Point3d(p.X * d, p.Y * d, p.Z * d);
        public static Point3d operator /(Point3d p, double d) => new Point3d(p.X / d, p.Y / d, p.Z / d);
        /// <summary>
        /// Rounds to four decimals for printing, whereas AutoCAD's Point3d.ToString prints the
        /// coordinates unrounded.
        /// </summary>
        internal static string Format(double v) => (Math.Round(v, 4) + 0.0).ToString("0.####", CultureInfo.InvariantCulture);
        public override string ToString() => "(" + Format(X) + "," + Format(Y) + "," + Format(Z) + ")";
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public double Length => Math.Sqrt(DotProduct(this));
        public double DotProduct(Vector3d v) => X * v.X + Y * v.Y + Z * v.Z;
        public Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        public Vector3d GetNormal() => this / Length;
        public Vector3d TransformBy(Matrix3d m) => m.Apply(new Point3d(X, Y, Z), 0).GetAsVector();
        /// <summary>Angle from this vector to v, counterclockwise about reference, 0 to 2π.</summary>
        public double GetAngleTo(Vector3d v, Vector3d reference)
        {
            double a = Math.Atan2(CrossProduct(v).DotProduct(reference.GetNormal()), DotProduct(v));
            return (a + 2 * Math.PI) % (2 * Math.PI);
        }
        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3d operator *(Vector3d v, double d) => new Vector3d(v.X * d, v.Y * d, v.Z * d);
        public static Vector3d operator /(Vector3d v, double d) => new Vector3d(v.X / d, v.Y / d, v.Z / d);
        public override string ToString() => new Point3d(X, Y, Z).ToString();
    }

    /// <summary>An affine transform: rows of a 3x4 matrix.</summary>
    public struct Matrix3d
    {
        private readonly double[] m;
        private Matrix3d(double[] values) { m = values; }
        public static Matrix3d Identity => new Matrix3d(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0 });

        internal Point3d Apply(Point3d p, double w)
        {
            double[] a = m ?? Identity.m;
            return new Point3d(a[0] * p.X + a[1] * p.Y + a[2] * p.Z + a[3] * w,
                               a[4] * p.X + a[5] * p.Y + a[6] * p.Z + a[7] * w,
                               a[8] * p.X + a[9] * p.Y + a[10] * p.Z + a[11] * w);
        }

        /// <summary>AutoCAD's arbitrary-axis rule: the X axis of the plane of a normal.</summary>
        internal static Vector3d ArbitraryXAxis(Vector3d normal)
        {
            Vector3d n = normal.GetNormal();
            Vector3d x = Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64 ? Vector3d.YAxis.CrossProduct(n) : Vector3d.ZAxis.CrossProduct(n);
            return x.GetNormal();
        }

        private static Matrix3d ToWorld(Point3d o, Vector3d normal)
        {
            Vector3d z = normal.GetNormal(), x = ArbitraryXAxis(z), y = z.CrossProduct(x);
            return new Matrix3d(new[] { x.X, y.X, z.X, o.X, x.Y, y.Y, z.Y, o.Y, x.Z, y.Z, z.Z, o.Z });
        }

        public static Matrix3d PlaneToWorld(Vector3d normal) => ToWorld(new Point3d(0, 0, 0), normal);
        public static Matrix3d PlaneToWorld(Plane plane) => ToWorld(plane.PointOnPlane, plane.Normal);
        public static Matrix3d WorldToPlane(Plane plane)
        {
            // The axes are orthonormal, so the inverse is the transpose with the origin moved.
            double[] a = ToWorld(plane.PointOnPlane, plane.Normal).m;
            Vector3d o = new Vector3d(a[3], a[7], a[11]);
            Vector3d x = new Vector3d(a[0], a[4], a[8]), y = new Vector3d(a[1], a[5], a[9]), z = new Vector3d(a[2], a[6], a[10]);
            return new Matrix3d(new[] { x.X, x.Y, x.Z, -x.DotProduct(o), y.X, y.Y, y.Z, -y.DotProduct(o), z.X, z.Y, z.Z, -z.DotProduct(o) });
        }
    }

    public class Plane
    {
        public Plane(Point3d origin, Vector3d normal) { PointOnPlane = origin; Normal = normal.GetNormal(); }
        public Point3d PointOnPlane { get; }
        public Vector3d Normal { get; }
    }

    public class Point3dCollection : List<Point3d>
    {
        public Point3dCollection() { }
        public Point3dCollection(Point3d[] points) : base(points) { }
    }

    public class DoubleCollection : List<double>
    {
    }

    public class CircularArc2d
    {
        public CircularArc2d(Point2d center, double radius) { Center = center; Radius = radius; }
        public Point2d Center { get; }
        public double Radius { get; }
    }
}

// Plain stand-in for AutoCAD's managed API (Autodesk.AutoCAD.DatabaseServices entities): not AutoCAD's
// code. Curves compute their points, parameters and lengths; regions and solids keep a polygon
// outline, a plain stand-in for the solid modeller.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBObject : Drawable
    {
        public ObjectId ObjectId { get; internal set; }

        /// <summary>Set while a transaction holds the object open; the transaction's end closes it.</summary>
        internal bool IsOpen { get; set; }

        /// <summary>A value of a database object that can be read only while it is open.</summary>
        protected T Read<T>(T value) => IsOpen ? value : throw new InvalidOperationException("eNotOpenForRead");
    }

    public class Entity : DBObject
    {
    }

    /// <summary>
    /// A curve is a chain of pieces; each piece spans [P0, P1] of the parameter and is straight
    /// (Bulge 0) or a circular arc whose bulge is the tangent of a quarter of its angle about Normal.
    /// The parameter runs linearly in length along a piece.
    /// </summary>
    public class Curve : Entity
    {
        internal struct Piece
        {
            public double P0, P1, Bulge;
            public Point3d A, B;
            public Vector3d Normal;

            private double Angle => 4 * Math.Atan(Bulge);

            public double Length => Bulge == 0 ? A.DistanceTo(B) : Math.Abs(A.DistanceTo(B) / (2 * Math.Sin(Angle / 2)) * Angle);

            public Point3d PointAt(double t)
            {
                if (Bulge == 0) return A + (B - A) * t;
                double d = A.DistanceTo(B);
                Vector3d left = Normal.GetNormal().CrossProduct((B - A).GetNormal());
                Point3d center = A + (B - A) * 0.5 + left * (d / 2 * (1 - Bulge * Bulge) / (2 * Bulge));
                Vector3d r = A - center;
                return center + r * Math.Cos(t * Angle) + Normal.GetNormal().CrossProduct(r) * Math.Sin(t * Angle);
            }
        }

        internal virtual List<Piece> Pieces() => new List<Piece>();

        internal virtual Vector3d PlaneNormal => Vector3d.ZAxis;

        public virtual double StartParam => Pieces().First().P0;
        public virtual double EndParam => Pieces().Last().P1;
        public virtual Point3d StartPoint => GetPointAtParameter(StartParam);
        public virtual Point3d EndPoint => GetPointAtParameter(EndParam);

        private Piece PieceAt(double param, out double t)
        {
            List<Piece> pieces = Pieces();
            if (pieces.Count == 0 || param < pieces[0].P0 - 1e-10 || param > pieces.Last().P1 + 1e-10)
                throw new ArgumentOutOfRangeException(nameof(param), "eInvalidInput");
            Piece piece = pieces.First(p => param <= p.P1 + 1e-10);
            t = Math.Min(1, Math.Max(0, (param - piece.P0) / (piece.P1 - piece.P0)));
            return piece;
        }

        public Point3d GetPointAtParameter(double param) => PieceAt(param, out double t).PointAt(t);

        public double GetDistanceAtParameter(double param)
        {
            Piece piece = PieceAt(param, out double t);
            return Pieces().TakeWhile(p => p.P1 <= piece.P0).Sum(p => p.Length) + t * piece.Length;
        }

        public Point3d GetPointAtDist(double dist)
        {
            foreach (Piece p in Pieces())
            {
                if (dist <= p.Length + 1e-10) return p.PointAt(p.Length == 0 ? 0 : Math.Min(1, dist / p.Length));
                dist -= p.Length;
            }
            throw new ArgumentOutOfRangeException(nameof(dist), "eInvalidInput");
        }

        /// <summary>The outline as a polygon: each arc piece is cut into 64 chords.</summary>
        internal List<Point3d> Outline() => Pieces().SelectMany(p => Enumerable.Range(0, p.Bulge == 0 ? 1 : 64).Select(k => p.PointAt(k / (p.Bulge == 0 ? 1.0 : 64)))).ToList();

        internal static Piece Straight(double p0, double p1, Point3d a, Point3d b) => new Piece { P0 = p0, P1 = p1, A = a, B = b, Normal = Vector3d.ZAxis };

        /// <summary>Vertex i at parameter i: points in the plane of the normal, each with the bulge of
        /// the piece it starts; a closed chain adds the piece back to the first point.</summary>
        internal static List<Piece> Chain(IList<Point3d> points, IList<double> bulges, bool closed, Vector3d normal)
        {
            Matrix3d toWorld = Matrix3d.PlaneToWorld(normal);
            return Enumerable.Range(0, closed ? points.Count : points.Count - 1).Select(i => new Piece { P0 = i, P1 = i + 1, A = points[i].TransformBy(toWorld), B = points[(i + 1) % points.Count].TransformBy(toWorld), Bulge = bulges[i], Normal = normal }).ToList();
        }
    }

    public class Line : Curve
    {
        /// <summary>
        /// Start and end are fixed at construction in this stub; AutoCAD's Line lets StartPoint and
        /// EndPoint be set.
        /// </summary>
        public Line(Point3d start, Point3d end) { Start = start; End = end; }
        private Point3d Start, End;
        internal override List<Piece> Pieces() => new List<Piece> { Straight(0, Start.DistanceTo(End), Start, End) };
    }

    public class Arc : Curve
    {
        public Arc(Point3d center, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle > startAngle ? endAngle : endAngle + 2 * Math.PI;
        }
        public Point3d Center { get; }
        public double Radius { get; }
        private readonly double StartAngle, EndAngle;
        /// <summary>
        /// Always the Z axis in this stub, whereas AutoCAD's Arc has a settable Normal.
        /// </summary>
        public Vector3d Normal => Vector3d.ZAxis;
        public Plane GetPlane() => new Plane(Center, Normal);

        internal override List<Piece> Pieces()
        {
            Matrix3d toWorld = Matrix3d.PlaneToWorld(GetPlane());
            Func<double, Point3d> at = a => new Point3d(Radius * Math.Cos(a), Radius * Math.Sin(a), 0).TransformBy(toWorld);
            return new List<Piece> { new Piece { P0 = StartAngle, P1 = EndAngle, A = at(StartAngle), B = at(EndAngle), Bulge = Math.Tan((EndAngle - StartAngle) / 4), Normal = Normal } };
        }
    }

    public class Polyline : Curve
    {
        private readonly List<Point2d> points = new List<Point2d>();
        private readonly List<double> bulges = new List<double>();

        public bool Closed { get; set; }
        public double Elevation { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public int NumberOfVertices => points.Count;
        internal override Vector3d PlaneNormal => Normal;

        /// <summary>
        /// The widths are ignored here; AutoCAD keeps a start and end width for each vertex.
        /// </summary>
        public void AddVertexAt(int index, Point2d point, double bulge, double startWidth, double endWidth)
        {
            points.Insert(index, point);
            bulges.Insert(index, bulge);
        }

        public Point2d GetPoint2dAt(int index) => points[index];
        public double GetBulgeAt(int index) => bulges[index];

        public CircularArc2d GetArcSegment2dAt(int index)
        {
            Point2d a = points[index], b = points[(index + 1) % points.Count];
            double angle = 4 * Math.Atan(bulges[index]), d = a.GetDistanceTo(b);
            Vector2d u = (b - a) * (1 / d);
            double h = d / 2 / Math.Tan(angle / 2);
            return new CircularArc2d(a + (b - a) * 0.5 + new Vector2d(-u.Y, u.X) * h, Math.Abs(d / (2 * Math.Sin(angle / 2))));
        }

        internal override List<Piece> Pieces() => Chain(points.Select(p => new Point3d(p.X, p.Y, Elevation)).ToList(), bulges, Closed, Normal);
    }

    public enum Poly2dType { SimplePoly }

    public enum Poly3dType { SimplePoly }

    public enum Vertex2dType { SimpleVertex, SplineControlVertex }

    public class Vertex2d : Entity
    {
        internal readonly Point3d position;
        internal readonly double bulge;
        public Vertex2d(Point3d position, double bulge) { this.position = position; this.bulge = bulge; }
        public Point3d Position => Read(position);
        public double Bulge => Read(bulge);
        /// <summary>Nothing here makes spline control vertices.</summary>
        public Vertex2dType VertexType => Read(Vertex2dType.SimpleVertex);
    }

    /// <summary>
    /// Its vertices are Vertex2d objects kept in the active document's database; positions are in
    /// the polyline's plane, at the elevation.
    /// </summary>
    public class Polyline2d : Curve, IEnumerable<ObjectId>
    {
        private readonly List<ObjectId> ids = new List<ObjectId>();

        /// <summary>
        /// The start and end widths are ignored here, unlike AutoCAD, which keeps them as the
        /// polyline's default widths.
        /// </summary>
        public Polyline2d(Poly2dType type, Point3dCollection vertices, double elevation, bool closed, double startWidth, double endWidth, DoubleCollection bulges)
        {
            for (int i = 0; i < vertices.Count; i++)
                ids.Add(HostApplicationServices.WorkingDatabase.Add(new Vertex2d(new Point3d(vertices[i].X, vertices[i].Y, elevation), bulges == null ? 0 : bulges[i])));
            Closed = closed;
        }

        public bool Closed { get; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        internal override Vector3d PlaneNormal => Normal;
        public IEnumerator<ObjectId> GetEnumerator() => ids.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        internal override List<Piece> Pieces()
        {
            List<Vertex2d> v = ids.Select(id => (Vertex2d)id.Database.Objects[id.Index]).ToList();
            return Chain(v.Select(x => x.position).ToList(), v.Select(x => x.bulge).ToList(), Closed, Normal);
        }
    }

    public class Polyline3d : Curve
    {
        private readonly Point3d[] vertices;
        private readonly bool closed;

        public Polyline3d(Poly3dType type, Point3dCollection vertices, bool closed)
        {
            this.vertices = vertices.ToArray();
            this.closed = closed;
        }

        internal override List<Piece> Pieces() => Chain(vertices, new double[vertices.Length], closed, Vector3d.ZAxis);
    }

    /// <summary>
    /// No geometry: with no pieces, StartParam, EndParam and the point queries throw for Spline,
    /// Xline and Ray in this stub, while AutoCAD's versions of these classes have real geometry.
    /// </summary>
    public class Spline : Curve { }

    public class Xline : Curve { }

    public class Ray : Curve { }

    public class DBObjectCollection : List<DBObject>
    {
    }

    public class Region : Entity
    {
        internal List<Point3d> Outline { get; private set; }
        public Vector3d Normal { get; private set; }

        /// <summary>One region for each closed curve.</summary>
        public static DBObjectCollection CreateFromCurves(DBObjectCollection curves)
        {
            DBObjectCollection regions = new DBObjectCollection();
            // Only a single curve whose ends meet makes a region here; AutoCAD's CreateFromCurves
            // also joins separate curves that meet end to end into one loop.
            foreach (Curve c in curves.OfType<Curve>().Where(c => c.StartPoint.IsEqualTo(c.EndPoint)))
                regions.Add(new Region { Outline = c.Outline(), Normal = c.PlaneNormal });
            return regions;
        }
    }

    public struct Solid3dMassProperties
    {
        public Point3d Centroid { get; internal set; }
    }

    /// <summary>A prism: a region's outline extruded along its normal.</summary>
    public class Solid3d : Entity
    {
        private List<Point3d> outline;
        private Vector3d normal;
        private double height;

        /// <summary>
        /// The taper angle is ignored, so the prism always has straight sides; AutoCAD tapers the
        /// extrusion by that angle.
        /// </summary>
        public void Extrude(Region region, double height, double taperAngle)
        {
            outline = region.Outline;
            normal = region.Normal;
            this.height = height;
        }

        public Solid3dMassProperties MassProperties
        {
            get
            {
                // Fan of signed triangles from the first vertex, measured about the normal.
                Point3d p0 = outline[0], sum = new Point3d(0, 0, 0);
                double area = 0;
                for (int i = 1; i < outline.Count - 1; i++)
                {
                    double a = (outline[i] - p0).CrossProduct(outline[i + 1] - p0).DotProduct(normal) / 2;
                    sum += ((p0 + outline[i].GetAsVector() + outline[i + 1].GetAsVector()) / 3 * a).GetAsVector();
                    area += a;
                }
                // Arc edges count as 64 chords each, so this centroid can differ slightly from the
                // exact value AutoCAD computes.
                return new Solid3dMassProperties { Centroid = sum / area + normal * (height / 2) };
            }
        }
    }
}

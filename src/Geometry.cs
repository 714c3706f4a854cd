/*
 * Computes centroids for the centroid snap. A region goes through a temporary extruded solid, and
 * lightweight and 2D polylines are split into triangles fanned from the first vertex, plus a
 * circular segment for each bulged segment. An arc is treated as the segment between the arc and
 * its chord. The polygon paths sum each piece's centroid weighted by its signed area, divide by
 * the total signed area, then map the result from the entity's plane to world coordinates. Private
 * helpers return arc-segment data as arrays ordered area, X, Y and, in the point-based form, Z.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;

namespace LanlaVan.OsnapPalette
{
    static class Geometry
    {
        #region Volumic Methods
        /// <summary>
        /// Extrudes the region 2 units with no taper into a throwaway solid. The solid's mass
        /// centroid lies halfway up, one normal length off the region, so subtracting Normal drops
        /// it back onto the region plane. The using block disposes the solid, which is never added
        /// to a database.
        /// </summary>
        public static Point3d GetCentroid(this Region reg)
        {
            using (Solid3d sol = new Solid3d())
            {
                sol.Extrude(reg, 2, 0);
                return sol.MassProperties.Centroid - reg.Normal;
            }
        }
        #endregion

        #region Closed Methods
        /// <summary>
        /// Fans triangles from vertex 0 to each pair i, i+1. For a square (0,0),(2,0),(2,2),(0,2)
        /// the triangles have areas 2 and 2 with centroids (4/3,2/3) and (2/3,4/3), which sum to
        /// (4,4)/4 = (1,1). Signed areas let concave outlines cancel correctly, and a clockwise
        /// outline's negative sign cancels in the final division.
        /// </summary>
        public static Point3d GetCentroid(this Polyline pl)
        {
            Point2d pt0 = pl.GetPoint2dAt(0);
            Point2d accCen = new Point2d(0, 0);
            double accArea = 0;
            double bulge = pl.GetBulgeAt(0);
            int lastV = pl.NumberOfVertices - 1;
            double area;
            Point2d cen;
            // The bulge of segment 0 to 1 is handled before the loop, because the loop only reads
            // bulges from vertex 1 on.
            if (bulge != 0)
            {
                var arcGeom = GetArcGeom(pl, bulge, 0, 1);
                accArea = arcGeom[0];
                accCen = new Point2d(arcGeom[1], arcGeom[2]) * arcGeom[0];
            }
            for (int i = 1; i < lastV; i++)
            {
                Point2d pt1 = pl.GetPoint2dAt(i);
                Point2d pt2 = pl.GetPoint2dAt(i + 1);
                area = TriangleAlgebricArea(pt0, pt1, pt2);
                cen = TriangleCentroid(pt0, pt1, pt2);
                accCen += (cen * area).GetAsVector();
                accArea += area;
                bulge = pl.GetBulgeAt(i);
                if (bulge != 0)
                {
                    var arcGeom = GetArcGeom(pl, bulge, i, i + 1);
                    accArea += arcGeom[0];
                    accCen += new Vector2d(arcGeom[1], arcGeom[2]) * arcGeom[0];
                }
            }
            // The closing segment's straight part is already inside the fan, so only its arc is
            // added, and only when the polyline is closed.
            bulge = pl.GetBulgeAt(lastV);
            if (bulge != 0 && pl.Closed)
            {
                var arcGeom = GetArcGeom(pl, bulge, lastV, 0);
                accArea += arcGeom[0];
                accCen += new Vector2d(arcGeom[1], arcGeom[2]) * arcGeom[0];
            }
            accCen = accCen.DivideBy(accArea); // Centroid is in polyline plane
            Point3d res = new Point3d(accCen.X, accCen.Y, pl.Elevation); // Centroid is in UCS, elevation required
            // PlaneToWorld(pl.Normal) carries the plane coordinates, with Elevation as Z, into
            // world coordinates.
            return res.TransformBy(Matrix3d.PlaneToWorld(pl.Normal));
        }

        public static Point3d GetCentroid(this Polyline2d pl)
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            List<Vertex2d> vertices = new List<Vertex2d>();
            // Held open to the end of the method, since the vertices are read after the loop.
            using Transaction trans = db.TransactionManager.StartTransaction();
            {
                foreach (ObjectId id in pl)
                {
                    Vertex2d vert = (Vertex2d)trans.GetObject(id, OpenMode.ForRead);
                    if (vert.VertexType != Vertex2dType.SplineControlVertex) vertices.Add(vert); // Spline control vertices ignored
                }
            }
            int lastV = vertices.Count - 1; // Last useful vertex position in the list (0-based)

            Vertex2d v = vertices[0];
            Point3d pt0 = v.Position; // Use an arbitrary point (pt0) as the reference
            Point3d accCen = new Point3d(0, 0, 0); // Initialize global centroid
            double accArea = 0; // Initialize global area
            double bulge = v.Bulge; // Arc calculated
            if (bulge != 0)
            {
                // Uses the point-based helper, which rebuilds radius and centre from chord and
                // bulge, since a Vertex2d offers no arc segment.
                var arcGeom = GetArcGeom(bulge, pt0, vertices[1].Position);
                accArea = arcGeom[0];
                accCen = new Point3d(arcGeom[1], arcGeom[2], arcGeom[3]) * arcGeom[0];
            }
            for (int i = 1; i < lastV; i++)
            {
                Point3d pt1 = vertices[i].Position;
                Point3d pt2 = vertices[i + 1].Position;
                // Only X and Y enter the area; the vertices' Z is ignored.
                double area = TriangleAlgebricArea(pt0, pt1, pt2);
                Point3d cen = TriangleCentroid(pt0, pt1, pt2);
                accCen += (cen * area).GetAsVector();
                accArea += area;
                bulge = vertices[i].Bulge;
                if (bulge != 0)
                {
                    var arcGeom = GetArcGeom(bulge, pt1, pt2);
                    accArea += arcGeom[0];
                    accCen += new Vector3d(arcGeom[1], arcGeom[2], arcGeom[3]) * arcGeom[0];
                }
            }
            bulge = vertices[lastV].Bulge;
            // Unlike the lightweight version, the closing bulge is counted without checking
            // Closed.
            if (bulge != 0)
            {
                var arcGeom = GetArcGeom(bulge, vertices[lastV].Position, pt0);
                accArea += arcGeom[0];
                accCen += new Vector3d(arcGeom[1], arcGeom[2], arcGeom[3]) * arcGeom[0];
            }
            accCen = accCen.DivideBy(accArea); // Centroid is in polyline plane
            return accCen.TransformBy(Matrix3d.PlaneToWorld(pl.Normal));
        }
        #endregion

        #region Circular Methods
        #region Arc
        /// <summary>
        /// Returns the centroid of the circular segment between the arc and its chord, not of the
        /// arc curve. For a semicircle of radius 1, the sweep is π and the area is (π − sin π)/2 =
        /// π/2. The chord is 2, so the centroid sits 8/(12·π/2) = 4/(3π) ≈ 0.424 from the centre.
        /// </summary>
        public static Point3d GetCentroid(this Arc a)
        {
            double rad = a.Radius;
            Plane plane = a.GetPlane();
            Point3d cen3d = a.Center;
            // Only the centre is transformed into plane coordinates so that its Z is kept. The
            // points below go through Convert2d, which drops Z, so the elevation is restored
            // before mapping back.
            cen3d = cen3d.TransformBy(Matrix3d.WorldToPlane(plane));
            double elev = cen3d.Z; // Save the elevation below the working plane
            double ang = a.EndParam - a.StartParam; // Arc angle
            // The absolute area keeps the ArcCentroid offset on the arc's side of the chord for
            // this counterclockwise arc.
            double area = Math.Abs(ArcAlgebricArea(rad, ang));
            cen3d = a.StartPoint;
            Point2d ptStart = cen3d.Convert2d(plane);
            cen3d = a.EndPoint;
            Point2d ptEnd = cen3d.Convert2d(plane);
            cen3d = a.Center;
            Point2d cen = cen3d.Convert2d(plane);
            cen = ArcCentroid(ptStart, ptEnd, cen, area);
            cen3d = new Point3d(cen.X, cen.Y, elev);
            return cen3d.TransformBy(Matrix3d.PlaneToWorld(plane));
        }
        #endregion
        #endregion

        #region Util methods
        /// <summary>
        /// Bulge is the tangent of a quarter of the included angle, so 4·atan(bulge) recovers the
        /// angle with its sign. Bulge 1 gives π, a half circle. A negative bulge gives a negative
        /// angle and area, which makes ArcCentroid offset to the other side of the chord.
        /// </summary>
        private static double[] GetArcGeom(Polyline pl, double bulge, int index1, int index2)
        {
            CircularArc2d arc = pl.GetArcSegment2dAt(index1);
            double rad = arc.Radius;
            Point2d cen = arc.Center;
            double ang = 4 * Math.Atan(bulge);
            double area = ArcAlgebricArea(rad, ang);
            Point2d cp = ArcCentroid(
                pl.GetPoint2dAt(index1), pl.GetPoint2dAt(index2),
                cen, area);
            return new[] { area, cp.X, cp.Y };
        }

        /// <summary>
        /// Rebuilds the arc from chord and bulge alone. With bulge 1 the half-angle is π/2, the
        /// radius is half the chord, and the centre lands on the chord midpoint. For a negative
        /// bulge, radius and area come out negative and the polar offsets flip sides accordingly.
        /// </summary>
        private static double[] GetArcGeom(double bulge, Point3d pt1, Point3d pt2)
        {
            // Getting arc's segment's geometry
            double arcAng = Math.Atan(bulge) * 2; // That's half the arc angle
            double dir = GetAngle(pt1, pt2); // Segment direction
            double cord = pt1.DistanceTo(pt2); // Chord length
            double rad = cord / (2 * Math.Sin(arcAng)); // Arc radius
                                                        // Use Sinus rule for location
            Point3d cen = Polar3d(pt1, dir + (Math.PI / 2 - arcAng), rad);
            // Area (cf. http://mathworld.wolfram.com/CircularSegment.html)
            double area = rad * rad * (2 * arcAng - Math.Sin(2 * arcAng)) / 2;
            // Centoid (cf. http://mathworld.wolfram.com/CircularSegment.html this is the y position)
            cen = Polar3d(cen, dir - Math.PI / 2, Math.Pow(cord, 3) / (12 * area));
            return new[] { area, cen.X, cen.Y, cen.Z };
        }

        private static Point2d TriangleCentroid(Point2d p0, Point2d p1, Point2d p2)
        {
            return (p0 + p1.GetAsVector() + p2.GetAsVector()) / 3;
        }

        private static Point3d TriangleCentroid(Point3d p0, Point3d p1, Point3d p2)
        {
            return (p0 + p1.GetAsVector() + p2.GetAsVector()) / 3;
        }

        /// <summary>
        /// Half the 2D cross product, positive for counterclockwise order; (0,0),(1,0),(0,1) gives
        /// (1·1 − 0·0)/2 = 0.5.
        /// </summary>
        private static double TriangleAlgebricArea(Point2d p0, Point2d p1, Point2d p2)
        {
            return ((p1.X - p0.X) * (p2.Y - p0.Y) - (p2.X - p0.X) * (p1.Y - p0.Y)) / 2;
        }

        private static double TriangleAlgebricArea(Point3d p0, Point3d p1, Point3d p2)
        {
            return ((p1.X - p0.X) * (p2.Y - p0.Y) - (p2.X - p0.X) * (p1.Y - p0.Y)) / 2;
        }

        /// <summary>
        /// A circular segment's centroid lies on the perpendicular through the centre at distance
        /// chord³/(12·area). That direction is a quarter turn clockwise from start-to-end, and it
        /// reverses when the area is negative.
        /// </summary>
        private static Point2d ArcCentroid(Point2d start, Point2d end, Point2d cen, double area)
        {
            double d = start.GetDistanceTo(end);
            double ang = (end - start).Angle;
            return Polar2d(cen, ang - Math.PI / 2, d * d * d / (12 * area));
        }

        // Cf : http://mathworld.wolfram.com/CircularSegment.html
        private static double ArcAlgebricArea(double rad, double ang)
        {
            // For example, r = 2 and θ = π/2 give 4(1.571 − 1)/2 ≈ 1.142.
            return rad * rad * (ang - Math.Sin(ang)) / 2;
        }

        public static Point2d Polar2d(this Point2d org, double angle, double distance)
        {
            return new Point2d(org.X + distance * Math.Cos(angle), org.Y + distance * Math.Sin(angle));
        }

        /// <summary>
        /// Offsets only in X and Y, with the angle measured in the XY plane; Z is copied from the
        /// origin.
        /// </summary>
        public static Point3d Polar3d(Point3d org, double angle, double distance)
        {
            return new Point3d(org.X + distance * Math.Cos(angle), org.Y + distance * Math.Sin(angle), org.Z);
        }

        private static double GetAngle(Point3d pt1, Point3d pt2)
        {
            // Angle of pt1 to pt2 measured counterclockwise from the X axis about Z, in the range
            // 0 to 2π.
            return Vector3d.XAxis.GetAngleTo(pt1.GetVectorTo(pt2), Vector3d.ZAxis);
        }
        #endregion
    }
}

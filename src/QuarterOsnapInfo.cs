/*
 * Adds quarter-point snaps to a picked curve. On polylines, each segment whose ends differ gets
 * points at parameters index+0.25, +0.5 and +0.75. Other finite curves get points at one, two and
 * three quarters of their total length. The entity handler adds nothing.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;

namespace LanlaVan.OsnapPalette
{
    /// <summary>
    /// 四半
    /// </summary>
    public class QuarterOsnapInfo
    {
        #region 四半
        public void QuarterSnapInfoPolyline(ObjectSnapContext context, ObjectSnapInfo result)
        {

            Curve curve = context.PickedObject as Curve;

            if (curve is Polyline || curve is Polyline2d || curve is Polyline3d)
            {
                // EndParam truncated to int is the number of whole segments visited.
                int endParam = (int)curve.EndParam;
                //分割する数
                for (int index = 0; index < endParam; ++index)
                {
                    // Degenerate segments with coinciding ends are skipped, which avoids repeated
                    // points at a vertex.
                    if (!curve.GetPointAtParameter(index).IsEqualTo(curve.GetPointAtParameter(index + 1)))
                    {
                        // For segment 1 the three parameters are 1.25, 1.5 and 1.75, and the
                        // segment ends are left out.
                        double quarterParam = index + 0.25;
                        result.SnapPoints.Add(curve.GetPointAtParameter(quarterParam));
                        double halfParam = quarterParam + 0.25;
                        result.SnapPoints.Add(curve.GetPointAtParameter(halfParam));
                        double threeQuartersParam = halfParam + 0.25;
                        result.SnapPoints.Add(curve.GetPointAtParameter(threeQuartersParam));
                    }
                }
            }
        }
        public void QuarterSnapInfoCurve(ObjectSnapContext context, ObjectSnapInfo result)
        {
            Curve crv = context.PickedObject as Curve;

            // Non-curves, infinite Xline and Ray, and Splines return without points.
            if (crv == null || crv is Xline || crv is Ray ||  crv is Spline)
            {
                return;
            }
            
            // For a curve 8 units long, space is 2 and points are added at 2, 4 and 8 - 2 = 6.
            double distance=crv.GetDistanceAtParameter(crv.EndParam);
            double space=distance / 4.0;
            result.SnapPoints.Add(crv.GetPointAtDist(space));
            result.SnapPoints.Add(crv.GetPointAtDist(space * 2));
            result.SnapPoints.Add(crv.GetPointAtDist(distance - space));
        }
        public void QuarterSnapInfoEntity(ObjectSnapContext context, ObjectSnapInfo result)
        {
        }
        #endregion
    }
}

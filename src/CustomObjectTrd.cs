/*
 * Supplies a thirds object snap. ThirdGlyph draws a small triangle at the point stored by
 * SetLocation. ThirdOsnapInfo adds the points at one and two thirds along a curve to the snap
 * result. Polylines are split per segment by parameter, while other finite curves are split by
 * total length, so a polyline gets two points per segment and not two in all.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using System;

namespace LanlaVan.OsnapPalette
{
    public class ThirdGlyph : Glyph
    {
        private Point3d m_pt;

        public override void SetLocation(Point3d point)
        {
            m_pt = point;
        }
        protected override void SubViewportDraw(ViewportDraw vd)
        {
            // The triangle's vertex distance is the glyph's pixel size turned into drawing units
            // and scaled by 0.8. For example, 10 pixels at 20 pixels per unit gives 0.4.
            int glyphSize = CustomObjectSnapMode.GlyphSize;
            //Glyphを表示する座標の単位平方当たりの座標
            Point2d pixelPerUnit = vd.Viewport.GetNumPixelsInUnitSquare(m_pt);
            //横幅を計算
            double width = (glyphSize / pixelPerUnit.Y) * 0.8;

            Matrix3d m = vd.Viewport.EyeToWorldTransform;

            // Three vertices are requested from Geometry.Polar3d at 30, 150 and 270 degrees with
            // the same distance, then moved from eye to world coordinates like the glyph point.
            Point3d[] pts =
            {
                Geometry.Polar3d(m_pt, Math.PI / 6, width).TransformBy(m),
                Geometry.Polar3d(m_pt, Math.PI * 5 / 6, width).TransformBy(m),
                Geometry.Polar3d(m_pt, Math.PI * 1.5, width).TransformBy(m)
            };
            vd.SubEntityTraits.LineWeight = LineWeight.LineWeight030;
            vd.Geometry.Polygon(new Point3dCollection(pts));
        }
    }
    public class ThirdOsnapInfo
    {
        #region 三等

        public void ThirdSnapInfoPolyline(ObjectSnapContext context, ObjectSnapInfo result)
        {
            Curve curve = context.PickedObject as Curve;

            if (curve is Polyline || curve is Polyline2d || curve is Polyline3d)
            {
                // EndParam is truncated to whole segments, so each pass of the loop covers the
                // parameter span index to index+1.
                int endParam = (int)curve.EndParam;
                //分割する数
                for (int index = 0; index < endParam; ++index)
                {
                    if (!curve.GetPointAtParameter(index).IsEqualTo(curve.GetPointAtParameter(index + 1)))
                    {
                        // For segment 2 this gives parameters 2.333 and 2.667, measured in
                        // parameter along the segment rather than in length.
                        double thirdParam = index + 1.0 / 3;
                        result.SnapPoints.Add(curve.GetPointAtParameter(thirdParam));
                        double twoThirdsParam = thirdParam + 1.0 / 3;
                        result.SnapPoints.Add(curve.GetPointAtParameter(twoThirdsParam));
                    }
                }
            }
        }
        /// <summary>
        /// 線上でスナップする座標を登録
        /// </summary>
        /// <param name="context"></param>
        /// <param name="result"></param>
        public void ThirdSnapInfoCurve(ObjectSnapContext context, ObjectSnapInfo result)
        {
            Curve crv = context.PickedObject as Curve;

            if (crv == null || crv is Xline || crv is Ray || crv is Spline)
            {
                return;
            }
            // For a curve 9 units long, space is 3 and points land at distances 3 and 6.
            double distance = crv.GetDistanceAtParameter(crv.EndParam);
            double space = distance / 3.0;
            result.SnapPoints.Add(crv.GetPointAtDist(space));
            // The second point is taken as length minus one third, which is the two-thirds point.
            result.SnapPoints.Add(crv.GetPointAtDist(distance - space));
        }
        public void ThirdSnapInfoEntity(ObjectSnapContext context, ObjectSnapInfo result)
        {
        }
        #endregion
    }
}

/*
 * Supplies a fractional object snap whose denominator is read from the system variable
 * CN_COSMODEFRACDEN, plus a glyph that marks the snap point. RatioGlyph keeps the point given to
 * SetLocation and, when drawn, writes the text "1/n" there, sized from the shared glyph size and
 * the viewport's pixel density. RatioOsnapInfo adds points to the result's SnapPoints. For
 * polylines it steps through each segment by parameter, and for other finite curves it divides the
 * total length. The denominator is read on every call, so a change to the variable takes effect at
 * the next draw or snap.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;

namespace LanlaVan.OsnapPalette
{
    public  class RatioGlyph : Glyph
    {
        private Point3d m_pt;

        public override void SetLocation(Point3d point)
        {
            m_pt = point;
        }
        protected override void SubViewportDraw(ViewportDraw vd)
        {
            // The variable is cast straight to short, so it must hold a short value or the cast
            // throws.
            short cosmoDenominator = (short)Application.GetSystemVariable("CN_COSMODEFRACDEN");
            // The glyph size in pixels is divided by pixels per drawing unit to get a text height
            // in drawing units. For example, a 10 pixel glyph at 20 pixels per unit gives 0.5, and
            // with the 1.2 factor the text is 0.6 units tall.
            int glyphSize = CustomObjectSnapMode.GlyphSize;
            //Glyphを表示する座標の単位平方当たりの座標
            Point2d pixelPerUnit = vd.Viewport.GetNumPixelsInUnitSquare(m_pt);
            //横幅を計算
            double width = (glyphSize / pixelPerUnit.Y) * 1.2;

            // Both the stored point and the X axis are passed through this eye-to-world matrix, so
            // m_pt is treated as an eye coordinate.
            Matrix3d m = vd.Viewport.EyeToWorldTransform;

            vd.SubEntityTraits.LineWeight = LineWeight.LineWeight030;

            //scale分数表示
            string result = string.Format("1/{0}", cosmoDenominator);
            using TextStyle style = new TextStyle();
            style.TextSize = width;
            style.FileName = "isocp.shx";

            vd.Geometry.Text(
                m_pt.TransformBy(m),     //Position
                vd.Viewport.ViewDirection,    //Normal
                Vector3d.XAxis.TransformBy(m),      //Direction
                result,       //                  Message
                false,      //                  Raw
                style       //                Text style to use
           );
        }
    }
    public class RatioOsnapInfo
    {
        #region 比
        public void RatioSnapInfoPolyline(ObjectSnapContext context, ObjectSnapInfo result)
        {
            
            Curve curve = context.PickedObject as Curve;

            if (curve is Polyline || curve is Polyline2d || curve is Polyline3d)
            {
                // EndParam is truncated to the number of whole segments: an open polyline with 4
                // vertices has EndParam 3, so segments 0 to 2 are visited.
                int endParam = (int)curve.EndParam;
                double param = 0.0;
                //分割する数
                for (int index = 0; index < endParam; ++index)
                {
                    double space;
                    // Zero-length segments, where both ends coincide, are skipped so that no
                    // duplicate points are stacked on one vertex.
                    if (!curve.GetPointAtParameter(index).IsEqualTo(curve.GetPointAtParameter(index + 1)))
                    {
                        // With a denominator of 4, space is 0.25 and the loop adds index+0.25,
                        // +0.5 and +0.75. It stops at +1.0 because that is not below index+0.875,
                        // so segment ends are never added.
                        space = 1.0 / (short)Application.GetSystemVariable("CN_COSMODEFRACDEN");
                        param = index + space;
                        // Repeated addition of the step can drift just short of index + 1, so the
                        // loop stops half a step before the segment end.
                        while (param < index + 1 - space / 2)
                        {
                            result.SnapPoints.Add(curve.GetPointAtParameter(param));
                            param += space;
                        }
                    }
                }
            }
        }
        public void RatioSnapInfoCurve(ObjectSnapContext context, ObjectSnapInfo result)
        {
            Curve crv = context.PickedObject as Curve;

            // Non-curves, infinite Xline and Ray, and Splines add no points.
            if (crv == null || crv is Xline || crv is Ray || crv is Spline)
            {
                return;
            }
            // The distance at EndParam is the full curve length. For length 10 and denominator 4,
            // space is 2.5 and points are added at 2.5, 5 and 7.5, leaving out both ends. A
            // denominator of 1 or less adds nothing.
            double distance = crv.GetDistanceAtParameter(crv.EndParam);
            int denominator = (short)Application.GetSystemVariable("CN_COSMODEFRACDEN");
            double space = distance / denominator;
            for (int count = 1; count < denominator;count++)
            {
                result.SnapPoints.Add(crv.GetPointAtDist(count * space));
            }
        }
        public void RatioSnapInfoEntity(ObjectSnapContext context, ObjectSnapInfo result)
        {
        }
        #endregion
    }
}

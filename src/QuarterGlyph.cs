/*
 * Draws the quarter snap marker. SetLocation stores the snap point, and each viewport draw builds
 * a diamond around it sized from the glyph size in pixels, outlined with a 0.30 mm lineweight and
 * passed through the eye-to-world matrix.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace LanlaVan.OsnapPalette
{
    public class QuarterGlyph : Glyph
    {
        Point3d m_pt;
        public override void SetLocation(Point3d point)
        {
            m_pt = point;
            
        }

        protected override void SubViewportDraw(ViewportDraw vd)
        {

            int drawWidth = CustomObjectSnapMode.GlyphSize;

            // Convert from pixel to WCS
            Point2d pixelPerUnit = vd.Viewport.GetNumPixelsInUnitSquare(m_pt);
            // Converts the glyph size to drawing units and shrinks it to 80% as the diamond's
            // half-diagonal; 10 pixels at 20 pixels per unit gives 0.5, then 0.4.
            double drawValueY = drawWidth / pixelPerUnit.Y;
            drawValueY *= 0.8;

            // We can avoid the conversion from wcs to eye coord by multiplying
            // by this matrix.
            Matrix3d eyeToWorld = vd.Viewport.EyeToWorldTransform;
            Point3d[] vertices =
            {
                new Point3d(m_pt.X + drawValueY, m_pt.Y, m_pt.Z).TransformBy(eyeToWorld),
                new Point3d(m_pt.X, m_pt.Y + drawValueY, m_pt.Z).TransformBy(eyeToWorld),
                new Point3d(m_pt.X - drawValueY, m_pt.Y, m_pt.Z).TransformBy(eyeToWorld),
                new Point3d(m_pt.X, m_pt.Y - drawValueY, m_pt.Z).TransformBy(eyeToWorld)
            };

            vd.SubEntityTraits.LineWeight = LineWeight.LineWeight030;
            vd.Geometry.Polygon(new Point3dCollection(vertices));
        }
    }
}

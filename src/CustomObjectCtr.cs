/*
 * Supplies a custom centroid object snap: a glyph that draws a square marker at the snap point,
 * and handlers of the AddObjectSnapInfo shape that each add the picked entity's centroid to the
 * snap result. Each handler casts the context's picked object to one entity type and adds nothing
 * when the cast fails. The glyph draws around the last point passed to SetLocation.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace LanlaVan.OsnapPalette
{
    public class CentroidGlyph : Glyph
    {
        private Point3d m_pt;

        public override void SetLocation(Point3d point)
        {
            m_pt = point;
        }
        protected override void SubViewportDraw(ViewportDraw vd)
        {
            int glyphSize = CustomObjectSnapMode.GlyphSize;
            Point2d pixelPerUnit = vd.Viewport.GetNumPixelsInUnitSquare(m_pt);
            // Pixels divided by pixels per unit give drawing units: with a glyph size of 10 and 2
            // pixels per unit, the half-width is 10 / 2 * 0.6 = 3, so the square is 6 units
            // across.
            double width = (glyphSize / pixelPerUnit.Y) * 0.6;

            // Each corner is offset from the snap point by the half-width and then mapped through
            // this eye-to-world matrix.
            Matrix3d m = vd.Viewport.EyeToWorldTransform;

            // A square around the snap point.
            Point3d[] pts =
            {
                new Point3d(m_pt.X + width, m_pt.Y + width, m_pt.Z).TransformBy(m),
                new Point3d(m_pt.X - width, m_pt.Y + width, m_pt.Z).TransformBy(m),
                new Point3d(m_pt.X - width, m_pt.Y - width, m_pt.Z).TransformBy(m),
                new Point3d(m_pt.X + width, m_pt.Y - width, m_pt.Z).TransformBy(m)
            };
            vd.SubEntityTraits.LineWeight = LineWeight.LineWeight030;
            vd.Geometry.Polygon(new Point3dCollection(pts));
        }
    }
    public class CentroidOsnapInfo
    {
        #region 重心
        public void CtrSnapInfoPolyline(ObjectSnapContext context, ObjectSnapInfo result)
        {
            Polyline pl = context.PickedObject as Polyline;
            if (pl != null) result.SnapPoints.Add(pl.GetCentroid());
        }
        public void CtrSnapInfoPolyline2d(ObjectSnapContext context, ObjectSnapInfo result)
        {
            Polyline2d pl = context.PickedObject as Polyline2d;
            if (pl != null) result.SnapPoints.Add(pl.GetCentroid());
        }
        /// <summary>
        /// The centroid of the area between the arc and its chord.
        /// </summary>
        public void CtrSnapInfoArc(ObjectSnapContext context, ObjectSnapInfo result)
        {
            Arc arc = context.PickedObject as Arc;
            if (arc != null) result.SnapPoints.Add(arc.GetCentroid());
        }
        public void CtrSnapInfoRegion(ObjectSnapContext context, ObjectSnapInfo result)
        {
            Region reg = context.PickedObject as Region;
            if (reg != null) result.SnapPoints.Add(reg.GetCentroid());
        }
        public void CtrSnapInfoSolid(ObjectSnapContext context, ObjectSnapInfo result)
        {
            Solid3d sol = context.PickedObject as Solid3d;
            if (sol != null) result.SnapPoints.Add(sol.MassProperties.Centroid);
        }
        /// <summary>
        /// Adds no point, so an entity handled here offers no centroid snap.
        /// </summary>
        public void CtrSnapInfoEntity(ObjectSnapContext context, ObjectSnapInfo result)
        {
        }
        #endregion
    }
}

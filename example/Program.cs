// The host's part only, through the AutoCAD stand-in in stubs/: load the plug-in's bundle, type
// OSPALETTE, switch the four custom snaps on, draw entities, pick each, unload.
using System;
using AutoCadStandIn;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

static class Program
{
    static void Main()
    {
        Host.Load(AppDomain.CurrentDomain.BaseDirectory);
        // The activation check (gc:validapp) refuses in the stand-in, so no palette is shown.
        Host.Command("OSPALETTE");
        Application.SetSystemVariable("CN_CUSTOSMODE", 1 | 2 | 4 | 8);
        Application.SetSystemVariable("CN_COSMODEFRACDEN", 6);

        Polyline pline = new Polyline { Closed = true };
        pline.AddVertexAt(0, new Point2d(0, 0), 0, 0, 0);
        pline.AddVertexAt(1, new Point2d(10, 0), 0, 0, 0);
        pline.AddVertexAt(2, new Point2d(10, 10), 1, 0, 0);
        pline.AddVertexAt(3, new Point2d(0, 10), 0, 0, 0);
        Polyline rectangle = new Polyline { Closed = true };
        rectangle.AddVertexAt(0, new Point2d(20, 0), 0, 0, 0);
        rectangle.AddVertexAt(1, new Point2d(24, 0), 0, 0, 0);
        rectangle.AddVertexAt(2, new Point2d(24, 2), 0, 0, 0);
        rectangle.AddVertexAt(3, new Point2d(20, 2), 0, 0, 0);
        Region region = (Region)Region.CreateFromCurves(new DBObjectCollection { rectangle })[0];
        Solid3d solid = new Solid3d();
        solid.Extrude(region, 6, 0);

        Host.Pick(new Line(new Point3d(0, 0, 0), new Point3d(12, 0, 0)), new Point3d(1, 0, 0));
        Host.Pick(pline, new Point3d(0, 0, 0));
        Host.Pick(new Polyline2d(Poly2dType.SimplePoly, new Point3dCollection(new[] { new Point3d(0, 0, 0), new Point3d(6, 0, 0), new Point3d(0, 6, 0) }), 0, true, 0, 0, null), new Point3d(0, 0, 0));
        Host.Pick(new Arc(new Point3d(0, 0, 0), 10, 0, Math.PI / 2), new Point3d(10, 0, 0));
        Host.Pick(region, new Point3d(20, 0, 0));
        Host.Pick(solid, new Point3d(20, 0, 0));
        Host.Unload();
    }
}

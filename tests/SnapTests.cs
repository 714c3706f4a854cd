using System.Collections.Generic;
using AutoCadStandIn;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Xunit;

namespace LanlaVan.OsnapPalette.Tests
{
    public class SnapTests
    {
        [Fact]
        public void ThirdsOfALine()
        {
            HostRun.Load();
            Application.SetSystemVariable("CN_CUSTOSMODE", 1);
            Dictionary<string, Point3dCollection> found = Host.Pick(new Line(new Point3d(0, 0, 0), new Point3d(9, 0, 0)), new Point3d(2, 0, 0));
            Assert.Equal(new[] { new Point3d(3, 0, 0), new Point3d(6, 0, 0) }, found["TRD"]);
        }
    }
}

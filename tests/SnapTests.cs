/*
 * Checks the four custom snaps through Host.Pick, which asks each active mode's handler for the
 * entity's class for points and draws that mode's glyph at the point nearest the pick.
 * CN_CUSTOSMODE switches the modes by bit: 1 thirds (TRD), 2 quarters (QRT), 4 centroid (CTR) and
 * 8 fraction (FRC), while 16 turns them all off. Pick returns a key only for a mode with a handler
 * for the type, holding an empty collection when that handler finds no point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoCadStandIn;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Xunit;

namespace LanlaVan.OsnapPalette.Tests
{
    public class SnapTests
    {
        /// <summary>
        /// Reloading resets every variable to Load's defaults, so no test sees another's mode bits.
        /// </summary>
        private static Dictionary<string, Point3dCollection> LoadAndPick(short cosmode, Entity entity, Point3d pick)
        {
            HostRun.Load();
            Application.SetSystemVariable("CN_CUSTOSMODE", cosmode);
            return Host.Pick(entity, pick);
        }

        /// <summary>
        /// Reads x, y and bulge triples as zero-width vertices; an incomplete trailing triple is
        /// dropped by the integer division.
        /// </summary>
        private static Polyline Pline(bool closed, params double[] xyb)
        {
            Polyline pl = new Polyline { Closed = closed };
            for (int i = 0; i < xyb.Length / 3; i++) pl.AddVertexAt(i, new Point2d(xyb[3 * i], xyb[3 * i + 1]), xyb[3 * i + 2], 0, 0);
            return pl;
        }

        private static void Near(Point3d expected, Point3d actual) => Assert.True(expected.DistanceTo(actual) < 1e-4, $"{actual} is not {expected}");

        /// <summary>
        /// On a 12-unit line, thirds give 4 and 8, quarters give 3, 6 and 9, a line has no
        /// centroid, and the default denominator gives the four interior fifths.
        /// </summary>
        [Fact]
        public void LoadRegistersTheFourSnapsOnTheirVariable()
        {
            HostRun.Load();
            Assert.False(CustomObjectSnapMode.IsActive("_TRD"));
            Application.SetSystemVariable("CN_CUSTOSMODE", 15);
            Dictionary<string, Point3dCollection> found = Host.Pick(new Line(new Point3d(0, 0, 0), new Point3d(12, 0, 0)), new Point3d(0, 0, 0));
            Assert.Equal(new[] { "TRD", "QRT", "CTR", "FRC" }, found.Keys);
            Assert.Equal(new[] { 2, 3, 0, 4 }, found.Values.Select(p => p.Count));
        }

        /// <summary>
        /// With an R20.1 product key, Load must alert, no snap answers a pick and OSPALETTE alerts;
        /// finally restores the key for later Loads.
        /// </summary>
        [Fact]
        public void ReleaseR201WithoutServicePackIsRefused()
        {
            string key = HostApplicationServices.Current.MachineRegistryProductRootKey;
            HostApplicationServices.Current.MachineRegistryProductRootKey = @"Software\Autodesk\AutoCAD\R20.1\ACAD-F001:409";
            try
            {
                string output = HostRun.Output(() => HostRun.Load());
                Assert.Contains("[alert] OsnapPalette n'est pas compatible avec AutoCAD 2016 sans Service Pack", output);
                Application.SetSystemVariable("CN_CUSTOSMODE", 15);
                Assert.Empty(Host.Pick(new Line(new Point3d(0, 0, 0), new Point3d(9, 0, 0)), new Point3d(0, 0, 0)));
                Assert.Contains("[alert]", HostRun.Output(() => Host.Command("OSPALETTE")));
            }
            finally { HostApplicationServices.Current.MachineRegistryProductRootKey = key; }
        }

        /// <summary>
        /// The glyph goes to (3,0), which is 1 from the pick against 4 for (6,0): a point-down
        /// equilateral triangle with circumradius 0.4, since 0.4 × sin 60° = 0.3464.
        /// </summary>
        [Fact]
        public void ThirdsOfALineAndTheTriangleGlyph()
        {
            string output = HostRun.Output(() =>
                Assert.Equal(new[] { new Point3d(3, 0, 0), new Point3d(6, 0, 0) }, LoadAndPick(1, new Line(new Point3d(0, 0, 0), new Point3d(9, 0, 0)), new Point3d(2, 0, 0))["TRD"]));
            Assert.Contains("[draw] polygon (3.3464,0.2,0) (2.6536,0.2,0) (3,-0.4,0)", output);
        }

        /// <summary>
        /// The segments are a 6-unit line, a zero-length segment with no points and a half circle
        /// about (3,0) turning counterclockwise through (3,3). The two kept segments give 4 thirds
        /// and 6 quarters, and QRT[4] is the arc's middle quarter point.
        /// </summary>
        [Fact]
        public void PolylineSegmentsAreSplitByParameterAndDegenerateOnesSkipped()
        {
            Polyline pl = Pline(false, 0, 0, 0, 6, 0, 0, 6, 0, 1, 0, 0, 0);
            Dictionary<string, Point3dCollection> found = LoadAndPick(1 | 2, pl, new Point3d(0, 0, 0));
            Assert.Equal(4, found["TRD"].Count);
            Assert.Equal(6, found["QRT"].Count);
            Near(new Point3d(2, 0, 0), found["TRD"][0]);
            // On the half circle from (6,0) to (0,0), one third of the parameter is 60 degrees.
            Near(new Point3d(4.5, 2.5981, 0), found["TRD"][2]);
            Near(new Point3d(3, 3, 0), found["QRT"][4]);
        }

        /// <summary>
        /// The quarter points of the radius-10 half circle lie at 45°, 90° and 135°. The diamond
        /// surrounds the first one, which is nearest (10,0), and reaches 0.4 along x and y.
        /// </summary>
        [Fact]
        public void QuartersOfAnArcByLengthAndTheDiamondGlyph()
        {
            string output = HostRun.Output(() =>
            {
                Point3dCollection points = LoadAndPick(2, new Arc(new Point3d(0, 0, 0), 10, 0, Math.PI), new Point3d(10, 0, 0))["QRT"];
                Near(new Point3d(7.0711, 7.0711, 0), points[0]);
                Near(new Point3d(0, 10, 0), points[1]);
                Near(new Point3d(-7.0711, 7.0711, 0), points[2]);
            });
            Assert.Contains("[draw] polygon (7.4711,7.0711,0) (7.0711,7.4711,0) (6.6711,7.0711,0) (7.0711,6.6711,0)", output);
        }

        /// <summary>
        /// Assert.All passes on an empty set, so the test holds whether a mode has no handler for
        /// the type or its handler gives no point.
        /// </summary>
        [Fact]
        public void XlinesRaysAndSplinesGetNoPoints()
        {
            HostRun.Load();
            Application.SetSystemVariable("CN_CUSTOSMODE", 1 | 2 | 8);
            foreach (Curve curve in new Curve[] { new Xline(), new Ray(), new Spline() })
                Assert.All(Host.Pick(curve, new Point3d(0, 0, 0)).Values, Assert.Empty);
        }

        [Fact]
        public void CentroidOfEachKind()
        {
            HostRun.Load();
            Application.SetSystemVariable("CN_CUSTOSMODE", 4);
            Func<Entity, Point3d> centroid = e => Host.Pick(e, new Point3d(0, 0, 0))["CTR"].Single();
            // A 10 x 10 square with a half circle of radius 5 on top.
            Near(new Point3d(5, 7.0082, 0), centroid(Pline(true, 0, 0, 0, 10, 0, 0, 10, 10, 1, 0, 10, 0)));
            Near(new Point3d(2, 2, 0), centroid(new Polyline2d(Poly2dType.SimplePoly, new Point3dCollection(new[] { new Point3d(0, 0, 0), new Point3d(6, 0, 0), new Point3d(0, 6, 0) }), 0, true, 0, 0, null)));
            // This is the centroid of the area between the arc and its chord: 4r·sin³45° / (3(π/2
            // − 1)) = 8.259 from the center along the bisector, times cos 45°.
            Near(new Point3d(5.8398, 5.8398, 0), centroid(new Arc(new Point3d(0, 0, 0), 10, 0, Math.PI / 2)));
            Region region = (Region)Region.CreateFromCurves(new DBObjectCollection { Pline(true, 20, 0, 0, 24, 0, 0, 24, 2, 0, 20, 2, 0) })[0];
            Near(new Point3d(22, 1, 0), centroid(region));
            Solid3d solid = new Solid3d();
            solid.Extrude(region, 6, 0);
            Near(new Point3d(22, 1, 3), centroid(solid));
            // A line still gets a CTR key, but without a point, so Single would throw.
            Assert.Empty(Host.Pick(new Line(new Point3d(0, 0, 0), new Point3d(1, 0, 0)), new Point3d(0, 0, 0))["CTR"]);
        }

        /// <summary>
        /// Only interior points count: fifths of 10 give 2, 4, 6 and 8, and a denominator of 8
        /// gives 7 points. The glyph's text names the fraction at the point nearest the pick.
        /// </summary>
        [Fact]
        public void FractionOfALineFollowsTheDenominatorAndItsGlyph()
        {
            Line line = new Line(new Point3d(0, 0, 0), new Point3d(10, 0, 0));
            string output = HostRun.Output(() =>
            {
                Assert.Equal(new[] { 2.0, 4, 6, 8 }, LoadAndPick(8, line, new Point3d(0, 0, 0))["FRC"].Select(p => p.X));
                Application.SetSystemVariable("CN_COSMODEFRACDEN", 8);
                Assert.Equal(7, Host.Pick(line, new Point3d(0, 0, 0))["FRC"].Count);
            });
            Assert.Contains("[draw] text \"1/5\" at (2,0,0)", output);
            Assert.Contains("[draw] text \"1/8\" at (1.25,0,0)", output);
        }

        /// <summary>
        /// Each of the three unit segments is split on its own, giving 3 × 4 = 12 points with none
        /// at a whole x.
        /// </summary>
        [Fact]
        public void FractionOfAPolylineAddsNoPointAtAVertex()
        {
            Polyline pl = Pline(false, 0, 0, 0, 1, 0, 0, 2, 0, 0, 3, 0, 0);
            Point3dCollection points = LoadAndPick(8, pl, new Point3d(0, 0, 0))["FRC"];
            Assert.Equal(12, points.Count);
            Assert.DoesNotContain(points, p => Math.Abs(p.X - Math.Round(p.X)) < 1e-9);
        }

        /// <summary>
        /// 5 is 1 + 4 (thirds and centroid); 0x13 is 16 + 2 + 1, and its 16 turns every mode off.
        /// </summary>
        [Fact]
        public void CustomModeBitsSwitchTheSnapsAndBit16TurnsAllOff()
        {
            HostRun.Load();
            Application.SetSystemVariable("CN_CUSTOSMODE", 5);
            Assert.Equal(new[] { true, false, true, false }, new[] { "_TRD", "_QRT", "_CTR", "_FRC" }.Select(CustomObjectSnapMode.IsActive));
            Assert.True(OsPalette.osmCtrl.chkCtr.Checked);
            Application.SetSystemVariable("CN_CUSTOSMODE", 0x13);
            Assert.DoesNotContain(new[] { "_TRD", "_QRT", "_CTR", "_FRC" }, CustomObjectSnapMode.IsActive);
        }

        /// <summary>
        /// After Terminate, no custom snap answers a pick even with all four bits set.
        /// </summary>
        [Fact]
        public void UnloadDeactivatesTheCustomSnaps()
        {
            HostRun.Load();
            Application.SetSystemVariable("CN_CUSTOSMODE", 15);
            Host.Unload();
            Assert.Empty(Host.Pick(new Line(new Point3d(0, 0, 0), new Point3d(9, 0, 0)), new Point3d(0, 0, 0)));
        }
    }
}

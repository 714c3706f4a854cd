using System;
using System.IO;
using System.Windows.Forms;
using AutoCadStandIn;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.DatabaseServices;
using Microsoft.Win32;
using Xunit;

namespace LanlaVan.OsnapPalette.Tests
{
    public class PaletteTests
    {
        /// <summary>
        /// The cast unboxes, so it throws unless the variable holds an Int16; Variable converts
        /// each written value to its defined type, turning the int 7 into a short.
        /// </summary>
        private static short Var(string name) => (short)Application.GetSystemVariable(name);

        /// <summary>
        /// The command prints only its echo and leaves the control outside any form; Show puts it
        /// in a visible window titled with the palette set's name.
        /// </summary>
        [Fact]
        public void OspaletteShowsNothingWhileTheActivationCheckRefusesAndShowOpensThePalette()
        {
            OsPalette app = HostRun.Load();
            string output = HostRun.Output(() => Host.Command("OSPALETTE"));
            Assert.Equal("[command] OSPALETTE", output.Trim());
            Assert.Null(OsPalette.osmCtrl.FindForm());
            app.Show();
            Form palette = OsPalette.osmCtrl.FindForm();
            Assert.True(palette.Visible);
            Assert.Equal("LanlaVan Accrochage aux objets", palette.Text);
        }

        /// <summary>
        /// 4133 is 1+4+32+4096; clearing End removes 1 and Par adds 8192. All gives 15359, which is
        /// 16383 without 1024.
        /// </summary>
        [Fact]
        public void RunningSnapBoxesAndAllNoneWriteOsmode()
        {
            HostRun.Load();
            Assert.Equal(4133, Var("OSMODE"));
            HostRun.Find<CheckBox>("chkEnd").Checked = false;
            HostRun.Find<CheckBox>("chkPar").Checked = true;
            Assert.Equal(4132 + 8192, Var("OSMODE"));
            HostRun.Click("cmdAll");
            Assert.Equal(15359, Var("OSMODE"));
            HostRun.Click("cmdNone");
            Assert.Equal(0, Var("OSMODE"));
        }

        /// <summary>
        /// Clearing F3 adds 16384 to OSMODE and 16 to CN_CUSTOSMODE (1 becomes 17, switching the
        /// custom snaps off), and setting it removes both. An outside OSMODE without 16384 sets the
        /// box again and OSMODE keeps its value. F11 clears 16 of AUTOSNAP (63 to 47).
        /// </summary>
        [Fact]
        public void F3F11AndOsnapzBoxes()
        {
            HostRun.Load();
            CheckBox f3 = HostRun.Find<CheckBox>("chkF3");
            Application.SetSystemVariable("CN_CUSTOSMODE", 1);
            f3.Checked = false;
            Assert.Equal(4133 + 16384, Var("OSMODE"));
            Assert.Equal(17, Var("CN_CUSTOSMODE"));
            Assert.False(CustomObjectSnapMode.IsActive("_TRD"));
            f3.Checked = true;
            Assert.Equal(4133, Var("OSMODE"));
            Assert.Equal(1, Var("CN_CUSTOSMODE"));
            f3.Checked = false;
            Application.SetSystemVariable("OSMODE", 16383); // Snaps on, with 1024 and every boxed mode
            Assert.True(f3.Checked);
            Assert.Equal(16383, Var("OSMODE"));
            HostRun.Find<CheckBox>("chkF11").Checked = false;
            Assert.Equal(47, Var("AUTOSNAP"));
            HostRun.Find<CheckBox>("chkOsnapZ").Checked = true;
            Assert.Equal(1, Var("OSNAPZ"));
        }

        /// <summary>
        /// Box bits in CN_CUSTOSMODE are Trd 1, Qrt 2, Ctr 4 and Frc 8, so Trd with Frc gives 9,
        /// and an outside 6 checks only Qrt and Ctr.
        /// </summary>
        [Fact]
        public void CustomBoxesAndSpinnerWriteTheirVariablesAndFollowOutsideChanges()
        {
            HostRun.Load();
            OsmodeControl ctrl = OsPalette.osmCtrl;
            ctrl.chkTrd.Checked = true;
            ctrl.chkFrc.Checked = true;
            Assert.Equal(9, Var("CN_CUSTOSMODE"));
            Assert.True(CustomObjectSnapMode.IsActive("_FRC"));
            ctrl.nudRatio.Value = 7;
            Assert.Equal(7, Var("CN_COSMODEFRACDEN"));
            Application.SetSystemVariable("CN_CUSTOSMODE", 6);
            Assert.Equal(new[] { false, true, true, false }, new[] { ctrl.chkTrd.Checked, ctrl.chkQrt.Checked, ctrl.chkCtr.Checked, ctrl.chkFrc.Checked });
            Application.SetSystemVariable("CN_COSMODEFRACDEN", 12);
            Assert.Equal(12, ctrl.nudRatio.Value);
        }

        /// <summary>
        /// With CMDACTIVE 0 a click only prints a message. Holding Ctrl queues clicks silently;
        /// releasing Ctrl, or the mouse leaving the palette, sends them, each with a trailing
        /// comma. The C# text \\n is a backslash and an n.
        /// </summary>
        [Fact]
        public void OverrideButtonsSendDuringACommandAndQueueWithCtrl()
        {
            HostRun.Load();
            Assert.Equal("[message] None command running.", HostRun.Click("cmdEnd").Trim());
            Application.SetSystemVariable("CMDACTIVE", 1);
            Assert.Equal("[execute] _end\\n", HostRun.Click("cmdEnd").Trim());
            Button end = HostRun.Find<Button>("cmdEnd");
            HostRun.Raise(end, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
            Assert.Equal("", HostRun.Click("cmdEnd") + HostRun.Click("cmdMid"));
            string sent = HostRun.Output(() => HostRun.Raise(end, "OnKeyUp", new KeyEventArgs(Keys.ControlKey)));
            Assert.Equal("[execute] _end,_mid,\\n", sent.Trim());
            HostRun.Raise(end, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
            HostRun.Click("cmdFrc");
            sent = HostRun.Output(() => HostRun.Raise(OsPalette.osmCtrl, "OnMouseLeave", EventArgs.Empty));
            Assert.Equal("[execute] _frc,\\n", sent.Trim());
        }

        /// <summary>
        /// These strings end in a space, so TrimEnd drops only line breaks; Trim would remove the
        /// space being checked.
        /// </summary>
        [Fact]
        public void FilterAndTrackingButtonsSendTheirStrings()
        {
            HostRun.Load();
            Application.SetSystemVariable("CMDACTIVE", 1);
            Assert.Equal("[execute] _tt ", HostRun.Click("cmdTt").TrimEnd('\r', '\n'));
            Assert.Equal("[execute] .yz ", HostRun.Click("cmdYZ").TrimEnd('\r', '\n'));
        }

        /// <summary>
        /// Deleting the key first (false: no throw if it is missing) leaves nothing saved, so the
        /// first Restore keeps OSMODE 3. After Save, Restore brings back OSMODE 1 and the
        /// denominator 9, and the spinner follows.
        /// </summary>
        [Fact]
        public void SaveThenRestoreThroughTheRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\FenraVan\LanlaVan\OsnapPalette", false);
            HostRun.Load();
            // Nothing saved yet: the entries are seeded from the current values, which stay.
            Application.SetSystemVariable("OSMODE", 3);
            HostRun.Click("btnRestore");
            Assert.Equal(3, Var("OSMODE"));
            Application.SetSystemVariable("OSMODE", 1);
            OsPalette.osmCtrl.nudRatio.Value = 9;
            HostRun.Click("btnSave");
            Application.SetSystemVariable("OSMODE", 2);
            Application.SetSystemVariable("CN_COSMODEFRACDEN", 6);
            HostRun.Click("btnRestore");
            Assert.Equal(1, Var("OSMODE"));
            Assert.Equal(9, Var("CN_COSMODEFRACDEN"));
            Assert.Equal(9, OsPalette.osmCtrl.nudRatio.Value);
        }

        /// <summary>
        /// LOCALROOTPREFIX ending in enu\ gives the _en page; after the change to fra\ a new
        /// OsPalette is made before Help shows the _fr page. The page is moved aside to get the
        /// alert and put back in finally.
        /// </summary>
        [Fact]
        public void HelpFindsItsPageInTheLanguageOrAlerts()
        {
            HostRun.Load();
            Assert.EndsWith("OsnapPalette_en.html", HostRun.Click("cmdHelp").Trim());
            Application.SetSystemVariable("LOCALROOTPREFIX", @"C:\Autodesk\R24.3\fra\");
            new OsPalette();
            Assert.EndsWith("OsnapPalette_fr.html", HostRun.Click("cmdHelp").Trim());
            string page = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OsnapPalette_fr.html");
            File.Move(page, page + ".off");
            try { Assert.Equal("[alert] Le fichier 'OsnapPalette_fr.html' est introuvable", HostRun.Click("cmdHelp").Trim()); }
            finally { File.Move(page + ".off", page); }
        }

        /// <summary>
        /// The boxes follow the active custom modes on mouse enter, and they follow OSMODE (2 is
        /// Mid alone) and AUTOSNAP (0 clears F11) as soon as those change.
        /// </summary>
        [Fact]
        public void BoxesFollowTheActiveModesOnMouseEnterAndOsmodeChangedOutside()
        {
            HostRun.Load();
            CustomObjectSnapMode.Activate("_QRT");
            HostRun.Raise(OsPalette.osmCtrl, "OnMouseEnter", EventArgs.Empty);
            Assert.True(OsPalette.osmCtrl.chkQrt.Checked);
            Application.SetSystemVariable("OSMODE", 2);
            Assert.False(HostRun.Find<CheckBox>("chkEnd").Checked);
            Assert.True(HostRun.Find<CheckBox>("chkMid").Checked);
            Application.SetSystemVariable("AUTOSNAP", 0);
            Assert.False(HostRun.Find<CheckBox>("chkF11").Checked);
        }
    }
}

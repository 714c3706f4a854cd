/*
 * Shows AutoCAD's running object snap settings as checkboxes and writes each change back to the
 * host. The constructor loads OSMODE, AUTOSNAP and OSNAPZ into the standard boxes, and two custom
 * variables into CosmodeVal and FracdenVal. The FromThis flag marks the control's own writes, so
 * that the SystemVariableChanged handler does not reload the boxes in response to them. Snap
 * buttons send override strings to the running command, either at once or gathered while Ctrl is
 * held and sent when Ctrl is released or the pointer leaves. Save and Restore keep the five values
 * under a fixed subkey of the current user's registry.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using System.Windows.Forms;
using System.Drawing;

namespace LanlaVan.OsnapPalette
{
    public class OsmodeControl : UserControl
    {
        /// <summary>
        /// Handle on CN_CUSTOSMODE, whose value is read and written as a short holding the custom
        /// snap bits.
        /// </summary>
        private Autodesk.AutoCAD.Runtime.Variable _cosmode;
        /// <summary>
        /// Handle on CN_COSMODEFRACDEN, kept in step with nudRatio and FracdenVal.
        /// </summary>
        private Autodesk.AutoCAD.Runtime.Variable _fracden;

        /// <summary>
        /// Cached custom snap bits: 1, 2, 4 and 8 drive chkTrd, chkQrt, chkCtr and chkFrc, and 16
        /// is set while chkF3 is unchecked.
        /// </summary>
        internal int CosmodeVal { get; set; }

        internal int FracdenVal { get; set; }

        /// <summary>
        /// Set to true just before each write this control makes, so that AcAp_SysvarChanged skips
        /// the reload; that handler clears it on every variable change event.
        /// </summary>
        internal bool FromThis { get; set; }

        /// <summary>
        /// Maps each OSMODE bit value to its checkbox; InitCheckBoxes, cmdAll and cmdNone iterate
        /// it, and bits 1024 and 16384 have no entry.
        /// </summary>
        private Dictionary<int, CheckBox> _modes = new Dictionary<int, CheckBox>();
        private bool _isFrench;
        /// <summary>
        /// Overrides gathered while Ctrl is held, each followed by a comma, for example
        /// "_end,_mid,".
        /// </summary>
        private string strCmd = "";
        private bool ctrlDown;
        private System.ComponentModel.IContainer components;
        private CheckBox chkOsnapZ;
        private Button cmdYZ;
        private Button cmdXZ;
        private Button cmdXY;
        private Button cmdZ;
        private Button cmdY;
        private Button cmdX;
        private Label lblMtp;
        private Label lblFrom;
        private Label lblTt;
        private Button cmdMtp;
        private Button cmdFro;
        private Button cmdTt;
        private Button cmdHelp;
        private GroupBox grpCustOsmode;
        private Label lblFracVal;
        internal NumericUpDown nudRatio;
        private Button cmdCtr;
        internal CheckBox chkFrc;
        internal CheckBox chkTrd;
        internal CheckBox chkCtr;
        internal CheckBox chkQrt;
        internal GroupBox grpOsmode;
        private Label lblNone;
        private Button cmdNon;
        private Button cmdPar;
        private Button cmdAppint;
        private Button cmdNea;
        private Button cmdTan;
        private Button cmdPer;
        private Button cmdIns;
        private Button cmdExt;
        private Button cmdInt;
        private Button cmdQua;
        private Button cmdNod;
        private Button cmdCen;
        private Button cmdMid;
        private Button cmdEnd;
        private Button cmdNone;
        private Button cmdAll;
        private Button cmdTrd;
        private Button cmdQrt;
        private Button cmdFrc;
        private ToolTip toolTip;
        private CheckBox chkF11;
        private CheckBox chkF3;
        private CheckBox chkPer;
        private CheckBox chkPar;
        private CheckBox chkAppint;
        private CheckBox chkNea;
        private CheckBox chkTan;
        private CheckBox chkIns;
        private CheckBox chkExt;
        private CheckBox chkInt;
        private CheckBox chkQua;
        private CheckBox chkNod;
        private CheckBox chkCen;
        private CheckBox chkMid;
        private CheckBox chkEnd;
        private GroupBox grpTracking;
        private Button btnSave;
        private Button btnRestore;

        /// <summary>
        /// InitializeComponent must run before _modes is filled, because the checkbox fields are
        /// null until then. Setting Checked raises CheckedChanged whenever the state changes, so
        /// the handlers run during this setup and write OSMODE (and, for chkF3, the custom
        /// variable) from the new box states.
        /// </summary>
        public OsmodeControl()
        {
            // A localized root path ending in "fra\" selects the French help file and messages.
            _isFrench = AcAp.GetSystemVariable("LOCALROOTPREFIX").ToString().EndsWith("fra\\");

            _cosmode = SystemObjects.Variables["CN_CUSTOSMODE"];
            _fracden = SystemObjects.Variables["CN_COSMODEFRACDEN"];
            InitializeComponent();

            // Keys are the OSMODE bit values tested in InitCheckBoxes.
            _modes.Add(1, chkEnd);
            _modes.Add(2, chkMid);
            _modes.Add(4, chkCen);
            _modes.Add(8, chkNod);
            _modes.Add(16, chkQua);
            _modes.Add(32, chkInt);
            _modes.Add(64, chkIns);
            _modes.Add(128, chkPer);
            _modes.Add(256, chkTan);
            _modes.Add(512, chkNea);
            _modes.Add(2048, chkAppint);
            _modes.Add(4096, chkExt);
            _modes.Add(8192, chkPar);
            InitCheckBoxes();

            CosmodeVal = (short)_cosmode.Value;
            FracdenVal = (short)_fracden.Value;
            // When this value differs from the designer default of 5, nudRatio_ValueChanged runs
            // and writes the same denominator back.
            nudRatio.Value = FracdenVal;
            UpdateCustomCheckBoxes();

            // Removing the handler before adding it keeps this handler subscribed once.
            AcAp.SystemVariableChanged -= AcAp_SysvarChanged;
            AcAp.SystemVariableChanged += AcAp_SysvarChanged;

            // Handlers fired during setup may have left FromThis set; clearing it lets the next
            // outside change refresh the boxes.
            FromThis = false;
        }

        /// <summary>
        /// Reloads the standard boxes only for OSMODE, AUTOSNAP or OSNAPZ changes that did not come
        /// from this control. Example: ticking chkEnd sets FromThis, the OSMODE change event
        /// arrives, the reload is skipped and the flag is cleared, so only one event is suppressed
        /// per write.
        /// </summary>
        private void AcAp_SysvarChanged(object sender, SystemVariableChangedEventArgs e)
        {
            if (e.Name == "OSMODE" || e.Name == "AUTOSNAP" || e.Name == "OSNAPZ")
            {
                if (!FromThis) InitCheckBoxes();
            }
            FromThis = false;
        }

        /// <summary>
        /// Runs only while bit 16 is clear, i.e. while running snaps are on according to chkF3. It
        /// rebuilds the custom bits from each key's active state, using the same weights as
        /// UpdateCustomCheckBoxes; for example, _TRD and _CTR active give 1 + 4 = 5. The boxes are
        /// updated only on a change, and their handlers then write the new value back to
        /// CN_CUSTOSMODE.
        /// </summary>
        private void OsmodeControl_MouseEnter(object sender, EventArgs e)
        {
            // Mise-à-jour des boutons personnalisés, si besoin
            if ((CosmodeVal & 16) == 0)
            {
                Dictionary<string, int> custOsmodes = new Dictionary<string, int>() {{"_TRD", 1}, { "_QRT", 2 }, { "_CTR", 4 }, { "_FRC", 8 } };
                int val = 0;
                foreach (string key in custOsmodes.Keys)
                {
                    if (CustomObjectSnapMode.IsActive(key)) val += custOsmodes[key];
                }
                if (val != CosmodeVal)
                {
                    CosmodeVal = val;
                    UpdateCustomCheckBoxes();
                }
            }
        }

        /// <summary>
        /// Leaving the palette with Ctrl still down flushes any gathered overrides as one input
        /// line; the Ctrl state and the list are reset in every case.
        /// </summary>
        private void OsmodeControl_MouseLeave(object sender, EventArgs e)
        {
            if (ctrlDown && !string.IsNullOrEmpty(strCmd)) SendCommand(strCmd + "\n");
            ctrlDown = false;
            strCmd = "";
        }

        /// <summary>
        /// Only the first Control KeyDown starts a new list, so auto-repeated KeyDown events while
        /// Ctrl is held keep the overrides already gathered.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && !ctrlDown)
            {
                strCmd = "";
                ctrlDown = true;
            }
        }

        /// <summary>
        /// Sends only when the released key is Ctrl on its own. strCmd is left as is here; the next
        /// Ctrl press or a MouseLeave clears it.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.ControlKey && !string.IsNullOrEmpty(strCmd)) SendCommand(strCmd + "\n");
            ctrlDown = false;
        }

        /// <summary>
        /// The designer range of 5 to 32767 keeps the short cast in range.
        /// </summary>
        private void nudRatio_ValueChanged(object sender, EventArgs e)
        {
            FromThis = true;
            FracdenVal = (int)nudRatio.Value;
            _fracden.Value = (short)FracdenVal;
        }

        /// <summary>
        /// Checked means running snaps on: this clears OSMODE bit 16384 and CosmodeVal bit 16,
        /// while unchecked sets both. Example: OSMODE 37 becomes 16421 when unchecked, and returns
        /// to 37 when checked again.
        /// </summary>
        private void chkF3_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            CosmodeVal = (short)_cosmode.Value;   // Précaution pour éventuelle restauration
            if (chkF3.Checked)
            {
                // Clears the 16384 flag that switches running snaps off.
                if ((osmode & 16384) != 0)
                    osmode -= 16384;
                // x - (x & b) clears bit b whether or not it was set, the same as x & ~b; the
                // other handlers use the same pattern.
                CosmodeVal = CosmodeVal - (CosmodeVal & 16);
            }
            else
            {
                // Any value of 16384 or above is taken to already carry the off bit, so it is not
                // added twice.
                if (osmode < 16384)
                    osmode += 16384;
                CosmodeVal = CosmodeVal | 16;
            }
            AcAp.SetSystemVariable("OSMODE", osmode);
            _cosmode.Value = (short)CosmodeVal;
        }

        private void chkF11_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int autosnap = (short)AcAp.GetSystemVariable("AUTOSNAP");
            // AUTOSNAP bit 16 is the one chkF11 mirrors in InitCheckBoxes.
            autosnap = (chkF11.Checked) ? autosnap | 16 : autosnap - (autosnap & 16);
            AcAp.SetSystemVariable("AUTOSNAP", autosnap);
        }

        /// <summary>
        /// Each OSMODE box handler re-reads the live OSMODE rather than a cached copy, so bits
        /// changed elsewhere survive a toggle; only the bit value differs between handlers.
        /// </summary>
        private void chkEnd_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkEnd.Checked) ? osmode | 1 : osmode - (osmode & 1);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        private void chkMid_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkMid.Checked) ? osmode | 2 : osmode - (osmode & 2);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        private void chkCen_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkCen.Checked) ? osmode | 4 : osmode - (osmode & 4);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        private void chkNod_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkNod.Checked) ? osmode | 8 : osmode - (osmode & 8);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        private void chkQua_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkQua.Checked) ? osmode | 16 : osmode - (osmode & 16);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        private void chkInt_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkInt.Checked) ? osmode | 32 : osmode - (osmode & 32);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        private void chkExt_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkExt.Checked) ? osmode | 4096 : osmode - (osmode & 4096);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        private void chkIns_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkIns.Checked) ? osmode | 64 : osmode - (osmode & 64);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        private void chkPer_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkPer.Checked) ? osmode | 128 : osmode - (osmode & 128);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        private void chkTan_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkTan.Checked) ? osmode | 256 : osmode - (osmode & 256);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        private void chkNea_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkNea.Checked) ? osmode | 512 : osmode - (osmode & 512);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        private void chkAppint_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkAppint.Checked) ? osmode | 2048 : osmode - (osmode & 2048);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        private void chkPar_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            osmode = (chkPar.Checked) ? osmode | 8192 : osmode - (osmode & 8192);
            AcAp.SetSystemVariable("OSMODE", osmode);
        }

        /// <summary>
        /// The custom box handlers change only their own bit in CosmodeVal, leaving bit 16 from
        /// chkF3 as it is.
        /// </summary>
        private void chkThird_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            CosmodeVal = (chkTrd.Checked) ? CosmodeVal | 1 : CosmodeVal - (CosmodeVal & 1);
            _cosmode.Value = (short)CosmodeVal;
        }

        private void chkQuarter_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            CosmodeVal = (chkQrt.Checked) ? CosmodeVal | 2 : CosmodeVal - (CosmodeVal & 2);
            _cosmode.Value = (short)CosmodeVal;
        }

        private void chkCentroid_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            CosmodeVal = (chkCtr.Checked) ? CosmodeVal | 4 : CosmodeVal - (CosmodeVal & 4);
            _cosmode.Value = (short)CosmodeVal;
        }

        private void chkRatio_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            CosmodeVal = (chkFrc.Checked) ? CosmodeVal | 8 : CosmodeVal - (CosmodeVal & 8);
            _cosmode.Value = (short)CosmodeVal;
        }

        private void chkOsnapZ_CheckedChanged(object sender, EventArgs e)
        {
            FromThis = true;
            // Convert.ToInt16 turns the box state into 1 or 0, which InitCheckBoxes compares with
            // 1.
            AcAp.SetSystemVariable("OSNAPZ", Convert.ToInt16(chkOsnapZ.Checked));
        }

        /// <summary>
        /// Each box change fires its own handler, so OSMODE is rewritten one bit at a time; the F3
        /// bit and the custom boxes are untouched.
        /// </summary>
        private void cmdAll_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<int, CheckBox> de in _modes)
            {
                de.Value.Checked = true;
            }
        }

        private void cmdNone_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<int, CheckBox> de in _modes)
            {
                de.Value.Checked = false;
            }
        }

        /// <summary>
        /// The snap override buttons go through OnButtonClick, which either sends at once or adds
        /// to the Ctrl list.
        /// </summary>
        private void cmdEnd_Click(object sender, EventArgs e)
        {
            OnButtonClick("_end");
        }

        private void cmdMid_Click(object sender, EventArgs e)
        {
            OnButtonClick("_mid");
        }

        private void cmdCen_Click(object sender, EventArgs e)
        {
            OnButtonClick("_cen");
        }

        private void cmdNod_Click(object sender, EventArgs e)
        {
            OnButtonClick("_nod");
        }

        private void cmdQua_Click(object sender, EventArgs e)
        {
            OnButtonClick("_qua");
        }

        private void cmdInt_Click(object sender, EventArgs e)
        {
            OnButtonClick("_int");
        }

        private void cmdExt_Click(object sender, EventArgs e)
        {
            OnButtonClick("_ext");
        }

        private void cmdIns_Click(object sender, EventArgs e)
        {
            OnButtonClick("_ins");
        }

        private void cmdPer_Click(object sender, EventArgs e)
        {
            OnButtonClick("_per");
        }

        private void cmdTan_Click(object sender, EventArgs e)
        {
            OnButtonClick("_tan");
        }

        private void cmdNea_Click(object sender, EventArgs e)
        {
            OnButtonClick("_nea");
        }

        private void cmdAppint_Click(object sender, EventArgs e)
        {
            OnButtonClick("_appint");
        }

        private void cmdPar_Click(object sender, EventArgs e)
        {
            OnButtonClick("_par");
        }

        private void cmdTrd_Click(object sender, EventArgs e)
        {
            OnButtonClick("_trd");
        }

        private void cmdQrt_Click(object sender, EventArgs e)
        {
            OnButtonClick("_qrt");
        }

        private void cmdCtr_Click(object sender, EventArgs e)
        {
            OnButtonClick("_ctr");
        }

        private void cmdFrc_Click(object sender, EventArgs e)
        {
            OnButtonClick("_frc");
        }

        /// <summary>
        /// The tracking, from, midpoint, none and point-filter buttons call SendCommand directly
        /// with a trailing space, so the Ctrl list never includes them.
        /// </summary>
        private void cmdTt_Click(object sender, EventArgs e)
        {
            SendCommand("_tt ");
        }

        private void cmdFro_Click(object sender, EventArgs e)
        {
            SendCommand("_fro ");
        }

        private void cmdMtp_Click(object sender, EventArgs e)
        {
            SendCommand("_mtp ");
        }

        private void cmdNon_Click(object sender, EventArgs e)
        {
            SendCommand("_non ");
        }

        private void cmdX_Click(object sender, EventArgs e)
        {
            SendCommand(".x ");
        }

        private void cmdY_Click(object sender, EventArgs e)
        {
            SendCommand(".y ");
        }

        private void cmdZ_Click(object sender, EventArgs e)
        {
            SendCommand(".z ");
        }

        private void cmdXY_Click(object sender, EventArgs e)
        {
            SendCommand(".xy ");
        }

        private void cmdXZ_Click(object sender, EventArgs e)
        {
            SendCommand(".xz ");
        }

        private void cmdYZ_Click(object sender, EventArgs e)
        {
            SendCommand(".yz ");
        }

        /// <summary>
        /// CreateSubKey opens the subkey, or creates it when absent. The short system values and
        /// the cached ints are all stored as DWord values.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\FenraVan\LanlaVan\OsnapPalette"))
            {
                key.SetValue("Osmode", (short)AcAp.GetSystemVariable("OSMODE"), Microsoft.Win32.RegistryValueKind.DWord);
                key.SetValue("Autosnap", (short)AcAp.GetSystemVariable("AUTOSNAP"), Microsoft.Win32.RegistryValueKind.DWord);
                key.SetValue("Osnapz", (short)AcAp.GetSystemVariable("OSNAPZ"), Microsoft.Win32.RegistryValueKind.DWord);
                key.SetValue("Cosmode", CosmodeVal, Microsoft.Win32.RegistryValueKind.DWord);
                key.SetValue("Fracden", FracdenVal, Microsoft.Win32.RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// The two custom variables are not watched by AcAp_SysvarChanged, so the spinner and
        /// custom boxes are refreshed explicitly after the registry values are applied.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            FromThis = true;
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\FenraVan\LanlaVan\OsnapPalette"))
            {
                RestoreSysVar(key, "Osmode");
                RestoreSysVar(key, "Autosnap");
                RestoreSysVar(key, "Osnapz");
                RestoreCustVar(key, "Cosmode");
                RestoreCustVar(key, "Fracden");
            }
            // Setting the spinner to the restored denominator may raise nudRatio_ValueChanged,
            // which writes the same value again.
            nudRatio.Value = FracdenVal;
            UpdateCustomCheckBoxes();
        }

        /// <summary>
        /// FindFile searches the host's support paths; any exception from the lookup or from
        /// InvokeHelp ends in the alert.
        /// </summary>
        private void cmdHelp_Click(object sender, EventArgs e)
        {
            try
            {
                string hlpFile = _isFrench ? "OsnapPalette_fr.html" : "OsnapPalette_en.html";
                AcAp.InvokeHelp(HostApplicationServices.Current.FindFile(hlpFile, HostApplicationServices.WorkingDatabase, FindFileHint.Default), null);
            }
            catch
            {
                AcAp.ShowAlertDialog(_isFrench ? "Le fichier 'OsnapPalette_fr.html' est introuvable" : "Cannot find 'OsnapPalette_en.html' file");
            }
        }

        /// <summary>
        /// The F3 box is checked when bit 16384 is clear. Example: OSMODE 16421 leaves chkF3
        /// unchecked and checks End (1), Cen (4) and Int (32).
        /// </summary>
        private void InitCheckBoxes()
        {
            int osmode = (short)AcAp.GetSystemVariable("OSMODE");
            chkF3.Checked = (osmode & 16384) == 0;
            chkF11.Checked = ((short)AcAp.GetSystemVariable("AUTOSNAP") & 16) == 16;
            // --- CheckBox osmodes
            foreach (KeyValuePair<int, CheckBox> de in _modes)
            {
                de.Value.Checked = (osmode & de.Key) == de.Key;
            }
            chkOsnapZ.Checked = (short)AcAp.GetSystemVariable("OSNAPZ") == 1;
        }

        /// <summary>
        /// Only bits 1 to 8 have boxes; bit 16 stays in CosmodeVal without one.
        /// </summary>
        internal void UpdateCustomCheckBoxes()
        {
            chkTrd.Checked = (CosmodeVal & 1) == 1;
            chkQrt.Checked = (CosmodeVal & 2) == 2;
            chkCtr.Checked = (CosmodeVal & 4) == 4;
            chkFrc.Checked = (CosmodeVal & 8) == 8;
        }

        /// <summary>
        /// With Ctrl held, each click only appends to the list. Example: Ctrl down, then End and
        /// Mid clicked, then Ctrl released, sends "_end,_mid,\n".
        /// </summary>
        private void OnButtonClick(string s)
        {
            if (ctrlDown)
                strCmd = strCmd + s + ",";
            else
                SendCommand(s + "\n");
        }

        /// <summary>
        /// Input is queued only while a command is active (CMDACTIVE above 0); otherwise a message
        /// is written to the editor. The document is locked and focus moved to the drawing view
        /// before the string is queued with echo on.
        /// </summary>
        private void SendCommand(string cmd)
        {
            Document acDoc = AcAp.DocumentManager.MdiActiveDocument;
            if ((short)AcAp.GetSystemVariable("CMDACTIVE") > 0)
            {
                using (DocumentLock acLckDoc = acDoc.LockDocument())
                {
                    Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                    acDoc.SendStringToExecute(cmd, false, false, true);
                }
            }
            else
                acDoc.Editor.WriteMessage(_isFrench ? "\nAucune de commande en cours." : "\nNone command running.");
        }

        /// <summary>
        /// When the registry has no value yet, the current system value is stored there and the
        /// variable is left unchanged; otherwise the stored value is applied.
        /// </summary>
        private void RestoreSysVar(Microsoft.Win32.RegistryKey key, string varName)
        {
            Object val = key.GetValue(varName);
            if (val == null)
            {
                key.SetValue(varName, Convert.ToInt32(AcAp.GetSystemVariable(varName)), Microsoft.Win32.RegistryValueKind.DWord);
                return;
            }
            AcAp.SetSystemVariable(varName, val);
        }

        /// <summary>
        /// A DWord read back from the registry comes out as an int, hence the cast. Any name other
        /// than "Cosmode" is treated as the denominator, and a missing value is seeded from the
        /// cached field.
        /// </summary>
        private void RestoreCustVar(Microsoft.Win32.RegistryKey key, string varName)
        {
            Object val = key.GetValue(varName);
            if (val == null)
            {
                key.SetValue(varName, (varName == "Cosmode") ? CosmodeVal : FracdenVal, Microsoft.Win32.RegistryValueKind.DWord);
                return;
            }
            if (varName == "Cosmode")
            {
                CosmodeVal = (int)val;
                _cosmode.Value = (short)CosmodeVal;
            }
            else
            {
                FracdenVal = (int)val;
                _fracden.Value = (short)FracdenVal;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The application's event would otherwise keep this control alive and still calling it.
            AcAp.SystemVariableChanged -= AcAp_SysvarChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// nudRatio's 5 to 32767 range is set here. The KeyDown and KeyUp handlers are wired only
        /// on the snap override buttons, so the Ctrl list works only while one of those buttons has
        /// focus; MouseEnter and MouseLeave are wired on the control itself.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OsmodeControl));
            this.chkOsnapZ = new System.Windows.Forms.CheckBox();
            this.lblMtp = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblTt = new System.Windows.Forms.Label();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.grpCustOsmode = new System.Windows.Forms.GroupBox();
            this.nudRatio = new System.Windows.Forms.NumericUpDown();
            this.cmdFrc = new System.Windows.Forms.Button();
            this.cmdQrt = new System.Windows.Forms.Button();
            this.cmdTrd = new System.Windows.Forms.Button();
            this.lblFracVal = new System.Windows.Forms.Label();
            this.cmdCtr = new System.Windows.Forms.Button();
            this.chkFrc = new System.Windows.Forms.CheckBox();
            this.chkTrd = new System.Windows.Forms.CheckBox();
            this.chkCtr = new System.Windows.Forms.CheckBox();
            this.chkQrt = new System.Windows.Forms.CheckBox();
            this.grpOsmode = new System.Windows.Forms.GroupBox();
            this.lblNone = new System.Windows.Forms.Label();
            this.cmdNon = new System.Windows.Forms.Button();
            this.cmdPar = new System.Windows.Forms.Button();
            this.cmdAppint = new System.Windows.Forms.Button();
            this.cmdNea = new System.Windows.Forms.Button();
            this.cmdTan = new System.Windows.Forms.Button();
            this.cmdPer = new System.Windows.Forms.Button();
            this.cmdIns = new System.Windows.Forms.Button();
            this.cmdExt = new System.Windows.Forms.Button();
            this.cmdInt = new System.Windows.Forms.Button();
            this.cmdQua = new System.Windows.Forms.Button();
            this.cmdNod = new System.Windows.Forms.Button();
            this.cmdCen = new System.Windows.Forms.Button();
            this.cmdMid = new System.Windows.Forms.Button();
            this.cmdEnd = new System.Windows.Forms.Button();
            this.cmdNone = new System.Windows.Forms.Button();
            this.cmdAll = new System.Windows.Forms.Button();
            this.chkPar = new System.Windows.Forms.CheckBox();
            this.chkAppint = new System.Windows.Forms.CheckBox();
            this.chkNea = new System.Windows.Forms.CheckBox();
            this.chkTan = new System.Windows.Forms.CheckBox();
            this.chkPer = new System.Windows.Forms.CheckBox();
            this.chkIns = new System.Windows.Forms.CheckBox();
            this.chkExt = new System.Windows.Forms.CheckBox();
            this.chkInt = new System.Windows.Forms.CheckBox();
            this.chkQua = new System.Windows.Forms.CheckBox();
            this.chkNod = new System.Windows.Forms.CheckBox();
            this.chkCen = new System.Windows.Forms.CheckBox();
            this.chkMid = new System.Windows.Forms.CheckBox();
            this.chkEnd = new System.Windows.Forms.CheckBox();
            this.chkF11 = new System.Windows.Forms.CheckBox();
            this.chkF3 = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.grpTracking = new System.Windows.Forms.GroupBox();
            this.cmdTt = new System.Windows.Forms.Button();
            this.cmdFro = new System.Windows.Forms.Button();
            this.cmdYZ = new System.Windows.Forms.Button();
            this.cmdMtp = new System.Windows.Forms.Button();
            this.cmdXZ = new System.Windows.Forms.Button();
            this.cmdXY = new System.Windows.Forms.Button();
            this.cmdZ = new System.Windows.Forms.Button();
            this.cmdY = new System.Windows.Forms.Button();
            this.cmdX = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpCustOsmode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRatio)).BeginInit();
            this.grpOsmode.SuspendLayout();
            this.grpTracking.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkOsnapZ
            // 
            resources.ApplyResources(this.chkOsnapZ, "chkOsnapZ");
            this.chkOsnapZ.Name = "chkOsnapZ";
            this.toolTip.SetToolTip(this.chkOsnapZ, resources.GetString("chkOsnapZ.ToolTip"));
            this.chkOsnapZ.UseVisualStyleBackColor = true;
            this.chkOsnapZ.CheckedChanged += new System.EventHandler(this.chkOsnapZ_CheckedChanged);
            // 
            // lblMtp
            // 
            resources.ApplyResources(this.lblMtp, "lblMtp");
            this.lblMtp.Name = "lblMtp";
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            // 
            // lblTt
            // 
            resources.ApplyResources(this.lblTt, "lblTt");
            this.lblTt.Name = "lblTt";
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // grpCustOsmode
            // 
            this.grpCustOsmode.Controls.Add(this.nudRatio);
            this.grpCustOsmode.Controls.Add(this.cmdFrc);
            this.grpCustOsmode.Controls.Add(this.cmdQrt);
            this.grpCustOsmode.Controls.Add(this.cmdTrd);
            this.grpCustOsmode.Controls.Add(this.lblFracVal);
            this.grpCustOsmode.Controls.Add(this.cmdCtr);
            this.grpCustOsmode.Controls.Add(this.chkFrc);
            this.grpCustOsmode.Controls.Add(this.chkTrd);
            this.grpCustOsmode.Controls.Add(this.chkCtr);
            this.grpCustOsmode.Controls.Add(this.chkQrt);
            resources.ApplyResources(this.grpCustOsmode, "grpCustOsmode");
            this.grpCustOsmode.Name = "grpCustOsmode";
            this.grpCustOsmode.TabStop = false;
            this.toolTip.SetToolTip(this.grpCustOsmode, resources.GetString("grpCustOsmode.ToolTip"));
            // 
            // nudRatio
            // 
            resources.ApplyResources(this.nudRatio, "nudRatio");
            this.nudRatio.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudRatio.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudRatio.Name = "nudRatio";
            this.toolTip.SetToolTip(this.nudRatio, resources.GetString("nudRatio.ToolTip"));
            this.nudRatio.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudRatio.ValueChanged += new System.EventHandler(this.nudRatio_ValueChanged);
            // 
            // cmdFrc
            // 
            this.cmdFrc.Image = global::LanlaVan.OsnapPalette.Properties.Resources.Frc;
            resources.ApplyResources(this.cmdFrc, "cmdFrc");
            this.cmdFrc.Name = "cmdFrc";
            this.toolTip.SetToolTip(this.cmdFrc, resources.GetString("cmdFrc.ToolTip"));
            this.cmdFrc.UseVisualStyleBackColor = true;
            this.cmdFrc.Click += new System.EventHandler(this.cmdFrc_Click);
            this.cmdFrc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdFrc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdQrt
            // 
            this.cmdQrt.Image = global::LanlaVan.OsnapPalette.Properties.Resources.Qrt;
            resources.ApplyResources(this.cmdQrt, "cmdQrt");
            this.cmdQrt.Name = "cmdQrt";
            this.toolTip.SetToolTip(this.cmdQrt, resources.GetString("cmdQrt.ToolTip"));
            this.cmdQrt.UseVisualStyleBackColor = true;
            this.cmdQrt.Click += new System.EventHandler(this.cmdQrt_Click);
            this.cmdQrt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdQrt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdTrd
            // 
            this.cmdTrd.Image = global::LanlaVan.OsnapPalette.Properties.Resources.Trd;
            resources.ApplyResources(this.cmdTrd, "cmdTrd");
            this.cmdTrd.Name = "cmdTrd";
            this.toolTip.SetToolTip(this.cmdTrd, resources.GetString("cmdTrd.ToolTip"));
            this.cmdTrd.UseVisualStyleBackColor = true;
            this.cmdTrd.Click += new System.EventHandler(this.cmdTrd_Click);
            this.cmdTrd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdTrd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // lblFracVal
            // 
            resources.ApplyResources(this.lblFracVal, "lblFracVal");
            this.lblFracVal.Name = "lblFracVal";
            // 
            // cmdCtr
            // 
            this.cmdCtr.Image = global::LanlaVan.OsnapPalette.Properties.Resources.Ctr;
            resources.ApplyResources(this.cmdCtr, "cmdCtr");
            this.cmdCtr.Name = "cmdCtr";
            this.toolTip.SetToolTip(this.cmdCtr, resources.GetString("cmdCtr.ToolTip"));
            this.cmdCtr.UseVisualStyleBackColor = true;
            this.cmdCtr.Click += new System.EventHandler(this.cmdCtr_Click);
            this.cmdCtr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdCtr.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // chkFrc
            // 
            resources.ApplyResources(this.chkFrc, "chkFrc");
            this.chkFrc.Name = "chkFrc";
            this.toolTip.SetToolTip(this.chkFrc, resources.GetString("chkFrc.ToolTip"));
            this.chkFrc.UseVisualStyleBackColor = true;
            this.chkFrc.CheckedChanged += new System.EventHandler(this.chkRatio_CheckedChanged);
            // 
            // chkTrd
            // 
            resources.ApplyResources(this.chkTrd, "chkTrd");
            this.chkTrd.Name = "chkTrd";
            this.toolTip.SetToolTip(this.chkTrd, resources.GetString("chkTrd.ToolTip"));
            this.chkTrd.UseVisualStyleBackColor = true;
            this.chkTrd.CheckedChanged += new System.EventHandler(this.chkThird_CheckedChanged);
            // 
            // chkCtr
            // 
            resources.ApplyResources(this.chkCtr, "chkCtr");
            this.chkCtr.Name = "chkCtr";
            this.toolTip.SetToolTip(this.chkCtr, resources.GetString("chkCtr.ToolTip"));
            this.chkCtr.UseVisualStyleBackColor = true;
            this.chkCtr.CheckedChanged += new System.EventHandler(this.chkCentroid_CheckedChanged);
            // 
            // chkQrt
            // 
            resources.ApplyResources(this.chkQrt, "chkQrt");
            this.chkQrt.Name = "chkQrt";
            this.toolTip.SetToolTip(this.chkQrt, resources.GetString("chkQrt.ToolTip"));
            this.chkQrt.UseVisualStyleBackColor = true;
            this.chkQrt.CheckedChanged += new System.EventHandler(this.chkQuarter_CheckedChanged);
            // 
            // grpOsmode
            // 
            this.grpOsmode.Controls.Add(this.lblNone);
            this.grpOsmode.Controls.Add(this.cmdNon);
            this.grpOsmode.Controls.Add(this.cmdPar);
            this.grpOsmode.Controls.Add(this.cmdAppint);
            this.grpOsmode.Controls.Add(this.cmdNea);
            this.grpOsmode.Controls.Add(this.cmdTan);
            this.grpOsmode.Controls.Add(this.cmdPer);
            this.grpOsmode.Controls.Add(this.cmdIns);
            this.grpOsmode.Controls.Add(this.cmdExt);
            this.grpOsmode.Controls.Add(this.cmdInt);
            this.grpOsmode.Controls.Add(this.cmdQua);
            this.grpOsmode.Controls.Add(this.cmdNod);
            this.grpOsmode.Controls.Add(this.cmdCen);
            this.grpOsmode.Controls.Add(this.cmdMid);
            this.grpOsmode.Controls.Add(this.cmdEnd);
            this.grpOsmode.Controls.Add(this.cmdNone);
            this.grpOsmode.Controls.Add(this.cmdAll);
            this.grpOsmode.Controls.Add(this.chkPar);
            this.grpOsmode.Controls.Add(this.chkAppint);
            this.grpOsmode.Controls.Add(this.chkNea);
            this.grpOsmode.Controls.Add(this.chkTan);
            this.grpOsmode.Controls.Add(this.chkPer);
            this.grpOsmode.Controls.Add(this.chkIns);
            this.grpOsmode.Controls.Add(this.chkExt);
            this.grpOsmode.Controls.Add(this.chkInt);
            this.grpOsmode.Controls.Add(this.chkQua);
            this.grpOsmode.Controls.Add(this.chkNod);
            this.grpOsmode.Controls.Add(this.chkCen);
            this.grpOsmode.Controls.Add(this.chkMid);
            this.grpOsmode.Controls.Add(this.chkEnd);
            resources.ApplyResources(this.grpOsmode, "grpOsmode");
            this.grpOsmode.Name = "grpOsmode";
            this.grpOsmode.TabStop = false;
            this.toolTip.SetToolTip(this.grpOsmode, resources.GetString("grpOsmode.ToolTip"));
            // 
            // lblNone
            // 
            resources.ApplyResources(this.lblNone, "lblNone");
            this.lblNone.Name = "lblNone";
            // 
            // cmdNon
            // 
            resources.ApplyResources(this.cmdNon, "cmdNon");
            this.cmdNon.Name = "cmdNon";
            this.toolTip.SetToolTip(this.cmdNon, resources.GetString("cmdNon.ToolTip"));
            this.cmdNon.UseVisualStyleBackColor = true;
            this.cmdNon.Click += new System.EventHandler(this.cmdNon_Click);
            // 
            // cmdPar
            // 
            resources.ApplyResources(this.cmdPar, "cmdPar");
            this.cmdPar.Name = "cmdPar";
            this.toolTip.SetToolTip(this.cmdPar, resources.GetString("cmdPar.ToolTip"));
            this.cmdPar.UseVisualStyleBackColor = true;
            this.cmdPar.Click += new System.EventHandler(this.cmdPar_Click);
            this.cmdPar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdPar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdAppint
            // 
            this.cmdAppint.Image = global::LanlaVan.OsnapPalette.Properties.Resources.AppInt;
            resources.ApplyResources(this.cmdAppint, "cmdAppint");
            this.cmdAppint.Name = "cmdAppint";
            this.toolTip.SetToolTip(this.cmdAppint, resources.GetString("cmdAppint.ToolTip"));
            this.cmdAppint.UseVisualStyleBackColor = true;
            this.cmdAppint.Click += new System.EventHandler(this.cmdAppint_Click);
            this.cmdAppint.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdAppint.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdNea
            // 
            resources.ApplyResources(this.cmdNea, "cmdNea");
            this.cmdNea.Name = "cmdNea";
            this.toolTip.SetToolTip(this.cmdNea, resources.GetString("cmdNea.ToolTip"));
            this.cmdNea.UseVisualStyleBackColor = true;
            this.cmdNea.Click += new System.EventHandler(this.cmdNea_Click);
            this.cmdNea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdNea.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdTan
            // 
            resources.ApplyResources(this.cmdTan, "cmdTan");
            this.cmdTan.Name = "cmdTan";
            this.toolTip.SetToolTip(this.cmdTan, resources.GetString("cmdTan.ToolTip"));
            this.cmdTan.UseVisualStyleBackColor = true;
            this.cmdTan.Click += new System.EventHandler(this.cmdTan_Click);
            this.cmdTan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdTan.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdPer
            // 
            resources.ApplyResources(this.cmdPer, "cmdPer");
            this.cmdPer.Name = "cmdPer";
            this.toolTip.SetToolTip(this.cmdPer, resources.GetString("cmdPer.ToolTip"));
            this.cmdPer.UseVisualStyleBackColor = true;
            this.cmdPer.Click += new System.EventHandler(this.cmdPer_Click);
            this.cmdPer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdPer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdIns
            // 
            resources.ApplyResources(this.cmdIns, "cmdIns");
            this.cmdIns.Name = "cmdIns";
            this.toolTip.SetToolTip(this.cmdIns, resources.GetString("cmdIns.ToolTip"));
            this.cmdIns.UseVisualStyleBackColor = true;
            this.cmdIns.Click += new System.EventHandler(this.cmdIns_Click);
            this.cmdIns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdIns.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdExt
            // 
            resources.ApplyResources(this.cmdExt, "cmdExt");
            this.cmdExt.Name = "cmdExt";
            this.toolTip.SetToolTip(this.cmdExt, resources.GetString("cmdExt.ToolTip"));
            this.cmdExt.UseVisualStyleBackColor = true;
            this.cmdExt.Click += new System.EventHandler(this.cmdExt_Click);
            this.cmdExt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdExt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdInt
            // 
            resources.ApplyResources(this.cmdInt, "cmdInt");
            this.cmdInt.Name = "cmdInt";
            this.toolTip.SetToolTip(this.cmdInt, resources.GetString("cmdInt.ToolTip"));
            this.cmdInt.UseVisualStyleBackColor = true;
            this.cmdInt.Click += new System.EventHandler(this.cmdInt_Click);
            this.cmdInt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdInt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdQua
            // 
            resources.ApplyResources(this.cmdQua, "cmdQua");
            this.cmdQua.Name = "cmdQua";
            this.toolTip.SetToolTip(this.cmdQua, resources.GetString("cmdQua.ToolTip"));
            this.cmdQua.UseVisualStyleBackColor = true;
            this.cmdQua.Click += new System.EventHandler(this.cmdQua_Click);
            this.cmdQua.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdQua.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdNod
            // 
            resources.ApplyResources(this.cmdNod, "cmdNod");
            this.cmdNod.Name = "cmdNod";
            this.toolTip.SetToolTip(this.cmdNod, resources.GetString("cmdNod.ToolTip"));
            this.cmdNod.UseVisualStyleBackColor = true;
            this.cmdNod.Click += new System.EventHandler(this.cmdNod_Click);
            this.cmdNod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdNod.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdCen
            // 
            resources.ApplyResources(this.cmdCen, "cmdCen");
            this.cmdCen.Name = "cmdCen";
            this.toolTip.SetToolTip(this.cmdCen, resources.GetString("cmdCen.ToolTip"));
            this.cmdCen.UseVisualStyleBackColor = true;
            this.cmdCen.Click += new System.EventHandler(this.cmdCen_Click);
            this.cmdCen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdCen.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdMid
            // 
            resources.ApplyResources(this.cmdMid, "cmdMid");
            this.cmdMid.Name = "cmdMid";
            this.toolTip.SetToolTip(this.cmdMid, resources.GetString("cmdMid.ToolTip"));
            this.cmdMid.UseVisualStyleBackColor = true;
            this.cmdMid.Click += new System.EventHandler(this.cmdMid_Click);
            this.cmdMid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdMid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdEnd
            // 
            resources.ApplyResources(this.cmdEnd, "cmdEnd");
            this.cmdEnd.Name = "cmdEnd";
            this.toolTip.SetToolTip(this.cmdEnd, resources.GetString("cmdEnd.ToolTip"));
            this.cmdEnd.UseVisualStyleBackColor = true;
            this.cmdEnd.Click += new System.EventHandler(this.cmdEnd_Click);
            this.cmdEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.cmdEnd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cmdNone
            // 
            resources.ApplyResources(this.cmdNone, "cmdNone");
            this.cmdNone.Name = "cmdNone";
            this.cmdNone.UseVisualStyleBackColor = true;
            this.cmdNone.Click += new System.EventHandler(this.cmdNone_Click);
            // 
            // cmdAll
            // 
            resources.ApplyResources(this.cmdAll, "cmdAll");
            this.cmdAll.Name = "cmdAll";
            this.cmdAll.UseVisualStyleBackColor = true;
            this.cmdAll.Click += new System.EventHandler(this.cmdAll_Click);
            // 
            // chkPar
            // 
            resources.ApplyResources(this.chkPar, "chkPar");
            this.chkPar.Name = "chkPar";
            this.toolTip.SetToolTip(this.chkPar, resources.GetString("chkPar.ToolTip"));
            this.chkPar.UseVisualStyleBackColor = true;
            this.chkPar.CheckedChanged += new System.EventHandler(this.chkPar_CheckedChanged);
            // 
            // chkAppint
            // 
            resources.ApplyResources(this.chkAppint, "chkAppint");
            this.chkAppint.Name = "chkAppint";
            this.toolTip.SetToolTip(this.chkAppint, resources.GetString("chkAppint.ToolTip"));
            this.chkAppint.UseVisualStyleBackColor = true;
            this.chkAppint.CheckedChanged += new System.EventHandler(this.chkAppint_CheckedChanged);
            // 
            // chkNea
            // 
            resources.ApplyResources(this.chkNea, "chkNea");
            this.chkNea.Name = "chkNea";
            this.toolTip.SetToolTip(this.chkNea, resources.GetString("chkNea.ToolTip"));
            this.chkNea.UseVisualStyleBackColor = true;
            this.chkNea.CheckedChanged += new System.EventHandler(this.chkNea_CheckedChanged);
            // 
            // chkTan
            // 
            resources.ApplyResources(this.chkTan, "chkTan");
            this.chkTan.Name = "chkTan";
            this.toolTip.SetToolTip(this.chkTan, resources.GetString("chkTan.ToolTip"));
            this.chkTan.UseVisualStyleBackColor = true;
            this.chkTan.CheckedChanged += new System.EventHandler(this.chkTan_CheckedChanged);
            // 
            // chkPer
            // 
            resources.ApplyResources(this.chkPer, "chkPer");
            this.chkPer.Name = "chkPer";
            this.toolTip.SetToolTip(this.chkPer, resources.GetString("chkPer.ToolTip"));
            this.chkPer.UseVisualStyleBackColor = true;
            this.chkPer.CheckedChanged += new System.EventHandler(this.chkPer_CheckedChanged);
            // 
            // chkIns
            // 
            resources.ApplyResources(this.chkIns, "chkIns");
            this.chkIns.Name = "chkIns";
            this.toolTip.SetToolTip(this.chkIns, resources.GetString("chkIns.ToolTip"));
            this.chkIns.UseVisualStyleBackColor = true;
            this.chkIns.CheckedChanged += new System.EventHandler(this.chkIns_CheckedChanged);
            // 
            // chkExt
            // 
            resources.ApplyResources(this.chkExt, "chkExt");
            this.chkExt.Name = "chkExt";
            this.toolTip.SetToolTip(this.chkExt, resources.GetString("chkExt.ToolTip"));
            this.chkExt.UseVisualStyleBackColor = true;
            this.chkExt.CheckedChanged += new System.EventHandler(this.chkExt_CheckedChanged);
            // 
            // chkInt
            // 
            resources.ApplyResources(this.chkInt, "chkInt");
            this.chkInt.Name = "chkInt";
            this.toolTip.SetToolTip(this.chkInt, resources.GetString("chkInt.ToolTip"));
            this.chkInt.UseVisualStyleBackColor = true;
            this.chkInt.CheckedChanged += new System.EventHandler(this.chkInt_CheckedChanged);
            // 
            // chkQua
            // 
            resources.ApplyResources(this.chkQua, "chkQua");
            this.chkQua.Name = "chkQua";
            this.toolTip.SetToolTip(this.chkQua, resources.GetString("chkQua.ToolTip"));
            this.chkQua.UseVisualStyleBackColor = true;
            this.chkQua.CheckedChanged += new System.EventHandler(this.chkQua_CheckedChanged);
            // 
            // chkNod
            // 
            resources.ApplyResources(this.chkNod, "chkNod");
            this.chkNod.Name = "chkNod";
            this.toolTip.SetToolTip(this.chkNod, resources.GetString("chkNod.ToolTip"));
            this.chkNod.UseVisualStyleBackColor = true;
            this.chkNod.CheckedChanged += new System.EventHandler(this.chkNod_CheckedChanged);
            // 
            // chkCen
            // 
            resources.ApplyResources(this.chkCen, "chkCen");
            this.chkCen.Name = "chkCen";
            this.toolTip.SetToolTip(this.chkCen, resources.GetString("chkCen.ToolTip"));
            this.chkCen.UseVisualStyleBackColor = true;
            this.chkCen.CheckedChanged += new System.EventHandler(this.chkCen_CheckedChanged);
            // 
            // chkMid
            // 
            resources.ApplyResources(this.chkMid, "chkMid");
            this.chkMid.Name = "chkMid";
            this.toolTip.SetToolTip(this.chkMid, resources.GetString("chkMid.ToolTip"));
            this.chkMid.UseVisualStyleBackColor = true;
            this.chkMid.CheckedChanged += new System.EventHandler(this.chkMid_CheckedChanged);
            // 
            // chkEnd
            // 
            resources.ApplyResources(this.chkEnd, "chkEnd");
            this.chkEnd.Name = "chkEnd";
            this.toolTip.SetToolTip(this.chkEnd, resources.GetString("chkEnd.ToolTip"));
            this.chkEnd.UseVisualStyleBackColor = true;
            this.chkEnd.CheckedChanged += new System.EventHandler(this.chkEnd_CheckedChanged);
            // 
            // chkF11
            // 
            resources.ApplyResources(this.chkF11, "chkF11");
            this.chkF11.Name = "chkF11";
            this.toolTip.SetToolTip(this.chkF11, resources.GetString("chkF11.ToolTip"));
            this.chkF11.UseVisualStyleBackColor = true;
            this.chkF11.CheckedChanged += new System.EventHandler(this.chkF11_CheckedChanged);
            // 
            // chkF3
            // 
            resources.ApplyResources(this.chkF3, "chkF3");
            this.chkF3.Name = "chkF3";
            this.toolTip.SetToolTip(this.chkF3, resources.GetString("chkF3.ToolTip"));
            this.chkF3.UseVisualStyleBackColor = true;
            this.chkF3.CheckedChanged += new System.EventHandler(this.chkF3_CheckedChanged);
            // 
            // grpTracking
            // 
            this.grpTracking.Controls.Add(this.cmdTt);
            this.grpTracking.Controls.Add(this.cmdFro);
            this.grpTracking.Controls.Add(this.cmdYZ);
            this.grpTracking.Controls.Add(this.cmdMtp);
            this.grpTracking.Controls.Add(this.cmdXZ);
            this.grpTracking.Controls.Add(this.lblTt);
            this.grpTracking.Controls.Add(this.cmdXY);
            this.grpTracking.Controls.Add(this.cmdZ);
            this.grpTracking.Controls.Add(this.lblFrom);
            this.grpTracking.Controls.Add(this.cmdY);
            this.grpTracking.Controls.Add(this.lblMtp);
            this.grpTracking.Controls.Add(this.cmdX);
            resources.ApplyResources(this.grpTracking, "grpTracking");
            this.grpTracking.Name = "grpTracking";
            this.grpTracking.TabStop = false;
            this.toolTip.SetToolTip(this.grpTracking, resources.GetString("grpTracking.ToolTip"));
            // 
            // cmdTt
            // 
            resources.ApplyResources(this.cmdTt, "cmdTt");
            this.cmdTt.Name = "cmdTt";
            this.toolTip.SetToolTip(this.cmdTt, resources.GetString("cmdTt.ToolTip"));
            this.cmdTt.UseVisualStyleBackColor = true;
            this.cmdTt.Click += new System.EventHandler(this.cmdTt_Click);
            // 
            // cmdFro
            // 
            resources.ApplyResources(this.cmdFro, "cmdFro");
            this.cmdFro.Name = "cmdFro";
            this.toolTip.SetToolTip(this.cmdFro, resources.GetString("cmdFro.ToolTip"));
            this.cmdFro.UseVisualStyleBackColor = true;
            this.cmdFro.Click += new System.EventHandler(this.cmdFro_Click);
            // 
            // cmdYZ
            // 
            this.cmdYZ.Image = global::LanlaVan.OsnapPalette.Properties.Resources.YZ;
            resources.ApplyResources(this.cmdYZ, "cmdYZ");
            this.cmdYZ.Name = "cmdYZ";
            this.toolTip.SetToolTip(this.cmdYZ, resources.GetString("cmdYZ.ToolTip"));
            this.cmdYZ.UseVisualStyleBackColor = true;
            this.cmdYZ.Click += new System.EventHandler(this.cmdYZ_Click);
            // 
            // cmdMtp
            // 
            resources.ApplyResources(this.cmdMtp, "cmdMtp");
            this.cmdMtp.Name = "cmdMtp";
            this.toolTip.SetToolTip(this.cmdMtp, resources.GetString("cmdMtp.ToolTip"));
            this.cmdMtp.UseVisualStyleBackColor = true;
            this.cmdMtp.Click += new System.EventHandler(this.cmdMtp_Click);
            // 
            // cmdXZ
            // 
            this.cmdXZ.Image = global::LanlaVan.OsnapPalette.Properties.Resources.XZ;
            resources.ApplyResources(this.cmdXZ, "cmdXZ");
            this.cmdXZ.Name = "cmdXZ";
            this.toolTip.SetToolTip(this.cmdXZ, resources.GetString("cmdXZ.ToolTip"));
            this.cmdXZ.UseVisualStyleBackColor = true;
            this.cmdXZ.Click += new System.EventHandler(this.cmdXZ_Click);
            // 
            // cmdXY
            // 
            resources.ApplyResources(this.cmdXY, "cmdXY");
            this.cmdXY.Name = "cmdXY";
            this.toolTip.SetToolTip(this.cmdXY, resources.GetString("cmdXY.ToolTip"));
            this.cmdXY.UseVisualStyleBackColor = true;
            this.cmdXY.Click += new System.EventHandler(this.cmdXY_Click);
            // 
            // cmdZ
            // 
            this.cmdZ.Image = global::LanlaVan.OsnapPalette.Properties.Resources.Z;
            resources.ApplyResources(this.cmdZ, "cmdZ");
            this.cmdZ.Name = "cmdZ";
            this.toolTip.SetToolTip(this.cmdZ, resources.GetString("cmdZ.ToolTip"));
            this.cmdZ.UseVisualStyleBackColor = true;
            this.cmdZ.Click += new System.EventHandler(this.cmdZ_Click);
            // 
            // cmdY
            // 
            this.cmdY.Image = global::LanlaVan.OsnapPalette.Properties.Resources.Y;
            resources.ApplyResources(this.cmdY, "cmdY");
            this.cmdY.Name = "cmdY";
            this.toolTip.SetToolTip(this.cmdY, resources.GetString("cmdY.ToolTip"));
            this.cmdY.UseVisualStyleBackColor = true;
            this.cmdY.Click += new System.EventHandler(this.cmdY_Click);
            // 
            // cmdX
            // 
            resources.ApplyResources(this.cmdX, "cmdX");
            this.cmdX.Name = "cmdX";
            this.toolTip.SetToolTip(this.cmdX, resources.GetString("cmdX.ToolTip"));
            this.cmdX.UseVisualStyleBackColor = true;
            this.cmdX.Click += new System.EventHandler(this.cmdX_Click);
            // 
            // btnRestore
            // 
            resources.ApplyResources(this.btnRestore, "btnRestore");
            this.btnRestore.Name = "btnRestore";
            this.toolTip.SetToolTip(this.btnRestore, resources.GetString("btnRestore.ToolTip"));
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.toolTip.SetToolTip(this.btnSave, resources.GetString("btnSave.ToolTip"));
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // OsmodeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpTracking);
            this.Controls.Add(this.chkOsnapZ);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.grpCustOsmode);
            this.Controls.Add(this.grpOsmode);
            this.Controls.Add(this.chkF11);
            this.Controls.Add(this.chkF3);
            this.Name = "OsmodeControl";
            this.MouseEnter += new System.EventHandler(this.OsmodeControl_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.OsmodeControl_MouseLeave);
            this.grpCustOsmode.ResumeLayout(false);
            this.grpCustOsmode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRatio)).EndInit();
            this.grpOsmode.ResumeLayout(false);
            this.grpOsmode.PerformLayout();
            this.grpTracking.ResumeLayout(false);
            this.grpTracking.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

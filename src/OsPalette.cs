/*
 * Registers four custom object snap modes when AutoCAD loads the extension and keeps them in step
 * with the CN_CUSTOSMODE and CN_COSMODEFRACDEN system variables. An OSPALETTE command shows a
 * palette set hosting the shared OsmodeControl. Initialize checks release and service pack through
 * ProductKey, subscribes to both variables' change events, builds each mode with a glyph and
 * per-entity-type snap handlers, then applies the current bitmask. SetCustomOsnap turns the
 * bitmask into mode activation. The control's FromThis flag tells the change handlers whether the
 * palette itself made the change.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanlaVan.OsnapPalette.Properties;
using System.IO;
using Microsoft.Win32;
using Region = Autodesk.AutoCAD.DatabaseServices.Region;

namespace LanlaVan.OsnapPalette
{
    // This Class is adding a user panel to the AutoCAD palet system.
    public class OsPalette : IExtensionApplication
    {
        /// <summary>
        /// Created once by Show and kept for the session; later calls only make it visible.
        /// </summary>
        private static AutoHidePaletteSet ps = null;
        private Variable cosmode;
        private Variable fracden;
        private Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
        /// <summary>
        /// Static so the change handlers and the palette share one control; each OsPalette
        /// constructor replaces it.
        /// </summary>
        internal static OsmodeControl osmCtrl;
        private static DocumentCollection docs = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
        /// <summary>
        /// Maps each custom snap mode's global name to its bit in CN_CUSTOSMODE. Bit 0x010 has no
        /// entry, because SetCustomOsnap reads it as a switch that turns all four off.
        /// </summary>
        private static Dictionary<string, int> custOsmode = new Dictionary<string, int>()
        {
            {"_TRD", 0x001 },{ "_QRT", 0x002 },{ "_CTR",0x004 },{ "_FRC", 0x008 },
        };


        /// <summary>
        /// Parses the host's machine registry product root key into release, product id and locale,
        /// and reads the installed service pack's label from the registry.
        /// </summary>
        private class ProductKey
        {
            string keyName;
            string release;
            string productId;
            string localeId;
            string servicePack;
            string[] items;

            public string KeyName
            {
                get { return keyName; }
            }

            public string Release
            {
                get { return release; }
            }

            public string ProductId
            {
                get { return productId; }
            }

            public string LocaleId
            {
                get { return localeId; }
            }

            public string ServicePack
            {
                get { return servicePack; }
            }
            internal ProductKey()
            {
                keyName = HostApplicationServices.Current.MachineRegistryProductRootKey;

                // Relies on the key having at least five backslash-separated parts. Part 3 is the
                // release, and part 4, after its first five characters, holds product id and
                // locale separated by a colon.
                items = keyName.Split('\\');

                release = items[3];

                string[] prefixedItems = items[4].Substring(5).Split(':');

                productId = prefixedItems[0];
                localeId = prefixedItems[1];

                // CompareTo is a string comparison. Releases ordering before "R19.0" look for
                // service packs under the root key itself, later ones under a sibling ACAD- plus
                // product id key.
                string servicePackPath = release.CompareTo("R19.0") < 0 ?
                    keyName + @"\Service Packs" :
                    Path.Combine(
                        Path.GetDirectoryName(keyName),
                        @"ACAD-" + productId + @"\Service Packs");

                using (Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(servicePackPath))
                {
                    // No key, or a key without subkeys, means no service pack; callers test for the
                    // empty string.
                    if (rk == null || rk.SubKeyCount == 0)
                    {
                        servicePack = "";
                        return;
                    }

                    // Only the first service pack subkey is read.
                    servicePackPath = servicePackPath + @"\" + rk.GetSubKeyNames()[0];

                    using (Microsoft.Win32.RegistryKey spKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(servicePackPath))
                    {
                        string title = (string)spKey.GetValue("ProductName");
                        string patch = (string)spKey.GetValue("PatchTitle");

                        // The label is the tail of the longer string after the shorter one plus
                        // one separator character; for example, title "ABC" and patch "ABC SP1"
                        // give "SP1".
                        servicePack = patch.Length > title.Length
                            ? patch.Substring(title.Length + 1)
                            : title.Substring(patch.Length + 1);
                    }
                }
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public OsPalette()
        {
            // Runs each time AutoCAD instantiates the class, replacing the shared control; the
            // palette keeps whichever control existed when it was first built.
            osmCtrl = new OsmodeControl();
        }

        // Show the palette.
        public void Show()
        {
            // The palette set is built only on the first call and then reused.
            if (ps == null)
            {
                // The GUID must stay fixed, since AutoCAD uses it to recognise this palette set.
                ps = new AutoHidePaletteSet("OSPALETTE", new Guid("{AF9830F5-78E3-4815-98C2-43CDFD2D8D28}"));
                ps.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowAutoHideButton | PaletteSetStyles.ShowCloseButton;
                ps.Name = "LanlaVan Accrochage aux objets";
                ps.Icon = Resources.OspaletteIcon_32x32;
                ps.MinimumSize = new System.Drawing.Size(145, 665);
                ps.Add("OsnapCtrl", osmCtrl);
            }
            ps.Visible = true;
        }
        /// <summary>
        /// This function perform jobs at the addin load established by IExtensionApplication interface
        /// </summary>
        public void Initialize()
        {
            // Both system variables must already be defined for these lookups to succeed.
            cosmode = SystemObjects.Variables["CN_CUSTOSMODE"];
            fracden = SystemObjects.Variables["CN_COSMODEFRACDEN"];

            ProductKey pk = new ProductKey();

            // On release R20.1 with no service pack, the method returns before subscribing to
            // events or registering any mode, so none of the custom snaps exist in that session.
            if ( pk.Release == "R20.1" && pk.ServicePack == "")
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("OsnapPalette n'est pas compatible avec AutoCAD 2016 sans Service Pack");
                return;
            }
            cosmode.Changed += new VariableChangedEventHandler(cosmode_Changed);
            fracden.Changed += new VariableChangedEventHandler(fracden_Changed);
            // Third

            ThirdGlyph thirdGlyph = new ThirdGlyph();
            // Arguments are global name, local name, tooltip and glyph; the global name with an
            // underscore prefix is what custOsmode and the activation calls use.
            CustomObjectSnapMode TRD = new CustomObjectSnapMode("TRD", "TRD", "Tiers",thirdGlyph );
            ThirdOsnapInfo thirdInfo = new ThirdOsnapInfo();
            // Handlers run from specific classes down to Entity. AutoCAD applies the one for the
            // most derived registered class of the object, so the Entity handler covers only types
            // not listed.
            TRD.ApplyToEntityType(RXObject.GetClass(typeof(Polyline)), thirdInfo.ThirdSnapInfoPolyline);
            TRD.ApplyToEntityType(RXObject.GetClass(typeof(Polyline2d)), thirdInfo.ThirdSnapInfoPolyline);
            TRD.ApplyToEntityType(RXObject.GetClass(typeof(Polyline3d)), thirdInfo.ThirdSnapInfoPolyline);
            TRD.ApplyToEntityType(RXObject.GetClass(typeof(Curve)), thirdInfo.ThirdSnapInfoCurve);
            TRD.ApplyToEntityType(RXObject.GetClass(typeof(Entity)), thirdInfo.ThirdSnapInfoEntity);
            // Quart
            QuarterGlyph quarterGlyph = new QuarterGlyph();
            CustomObjectSnapMode QRT = new CustomObjectSnapMode("QRT", "QRT", "Quart", quarterGlyph);
            QuarterOsnapInfo quarterInfo = new QuarterOsnapInfo();
            QRT.ApplyToEntityType(RXObject.GetClass(typeof(Polyline)), quarterInfo.QuarterSnapInfoPolyline);
            QRT.ApplyToEntityType(RXObject.GetClass(typeof(Polyline2d)), quarterInfo.QuarterSnapInfoPolyline);
            QRT.ApplyToEntityType(RXObject.GetClass(typeof(Polyline3d)), quarterInfo.QuarterSnapInfoPolyline);
            QRT.ApplyToEntityType(RXObject.GetClass(typeof(Curve)), quarterInfo.QuarterSnapInfoCurve);
            QRT.ApplyToEntityType(RXObject.GetClass(typeof(Entity)), quarterInfo.QuarterSnapInfoEntity);
            // Centroid
            CentroidGlyph centroidGlyph = new CentroidGlyph();
            CustomObjectSnapMode CTR = new CustomObjectSnapMode("CTR", "CTR", "Centre de gravité", centroidGlyph);
            CentroidOsnapInfo centroidInfo = new CentroidOsnapInfo();
            CTR.ApplyToEntityType(RXObject.GetClass(typeof(Polyline)), centroidInfo.CtrSnapInfoPolyline);
            // Polyline2d gets its own centroid handler here, while Polyline3d has none and falls
            // back to the Entity one.
            CTR.ApplyToEntityType(RXObject.GetClass(typeof(Polyline2d)), centroidInfo.CtrSnapInfoPolyline2d);
            CTR.ApplyToEntityType(RXObject.GetClass(typeof(Arc)), centroidInfo.CtrSnapInfoArc);
            CTR.ApplyToEntityType(RXObject.GetClass(typeof(Solid3d)), centroidInfo.CtrSnapInfoSolid);
            CTR.ApplyToEntityType(RXObject.GetClass(typeof(Region)), centroidInfo.CtrSnapInfoRegion);
            CTR.ApplyToEntityType(RXObject.GetClass(typeof(Entity)), centroidInfo.CtrSnapInfoEntity);
            // Ratio
            RatioGlyph ratioGlyph = new RatioGlyph();
            CustomObjectSnapMode FRC = new CustomObjectSnapMode("FRC", "FRC", "Fraction de la longueur", ratioGlyph);
            RatioOsnapInfo ratioInfo = new RatioOsnapInfo();
            FRC.ApplyToEntityType(RXObject.GetClass(typeof(Polyline)), ratioInfo.RatioSnapInfoPolyline);
            FRC.ApplyToEntityType(RXObject.GetClass(typeof(Polyline2d)), ratioInfo.RatioSnapInfoPolyline);
            FRC.ApplyToEntityType(RXObject.GetClass(typeof(Polyline3d)), ratioInfo.RatioSnapInfoPolyline);
            FRC.ApplyToEntityType(RXObject.GetClass(typeof(Curve)), ratioInfo.RatioSnapInfoCurve);
            FRC.ApplyToEntityType(RXObject.GetClass(typeof(Entity)), ratioInfo.RatioSnapInfoEntity);

            // Applies the variable's current value once, so activation matches it before any
            // change event fires.
            SetCustomOsnap((short)cosmode.Value);
        }

        /// <summary>
        /// This function perform jobs at the addin unload
        /// </summary>
        public void Terminate()
        {
            // Deactivate the custom Osmode
            foreach (string item in custOsmode.Keys)
            {
                // Only modes that are currently active are deactivated.
                if (CustomObjectSnapMode.IsActive(item)) CustomObjectSnapMode.Deactivate(item);
            }
        }

        /// <summary>
        /// Calls the LISP function gc:validapp through Application.Invoke while the document is
        /// locked. It returns true only when the first returned value is the T atom, and false when
        /// nothing comes back.
        /// </summary>
        private bool IsActivated()
        {
            Document doc = docs.MdiActiveDocument;
            Editor ed = doc.Editor;
            bool isActi = false;
            using (DocumentLock docLock = doc.LockDocument())
            {
                ResultBuffer rbArg = new ResultBuffer();
                rbArg.Add(new TypedValue((int)LispDataType.Text, "gc:validapp"));
                ResultBuffer rbRet = Autodesk.AutoCAD.ApplicationServices.Core.Application.Invoke(rbArg);
                if (rbRet == null) return false;
                TypedValue[] tvs = rbRet.AsArray();
                isActi = (tvs[0].TypeCode == (int)LispDataType.T_atom) ? true : false;
            }
            return isActi;
        }


        /// <summary>
        /// This function is a aliasing of the Show function and is launch by the OSPALETTE command.
        /// </summary>
        [CommandMethod("OSPALETTE")]
        public void ShowPalette()
        {
            // Repeats the release check from Initialize with an extra product rule for R20.1; the
            // palette is shown only if IsActivated also agrees.
            ProductKey pk = new ProductKey();
            if (pk.Release == "R20.1")
            {
                // For product F007 the service pack is detected through a ProductInfo key rather
                // than through ServicePack. The key is closed at the end of this block.
                using Microsoft.Win32.RegistryKey productInfo = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Autodesk\AutoCAD\R20.1\ACAD-F007\ProductInfo\AutoCAD Electrical 2016 SP 1");
                // F007 is refused without that key. Any R20.1 product, F007 included, is then also
                // refused when ServicePack is empty.
                if( pk.ProductId == "F007" && productInfo == null)
                {
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("OsnapPalette n'est pas compatible avec AutoCAD Electrical 2016 sans Service Pack");
                    return;
                }
                if(pk.ServicePack == "")
                {
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("OsnapPalette n'est pas compatible avec AutoCAD 2016 sans Service Pack");
                    return;
                }

            }
            if(IsActivated())
            {
                Show();
            }
        }

        private void fracden_Changed(object sender, VariableChangedEventArgs e)
        {
            // When FromThis marks a change the palette made itself, the numeric box is not written
            // back. The flag is cleared on every path.
            short newFracVal = (short)e.NewValue;
            if (osmCtrl.FracdenVal != newFracVal)
            {

                osmCtrl.FracdenVal = newFracVal;
                if (!osmCtrl.FromThis) osmCtrl.nudRatio.Value = newFracVal;
            }
            osmCtrl.FromThis = false;
        }

        private void cosmode_Changed(object sender, VariableChangedEventArgs e)
        {
            short newVal = (short)e.NewValue;
            // Activation follows the new value before the comparison, so snaps change even when
            // the palette already holds that value.
            SetCustomOsnap(newVal);
            if (osmCtrl.CosmodeVal != newVal)
            {
                osmCtrl.CosmodeVal = newVal;
                // Checkboxes are refreshed only for changes made outside the palette; FromThis is
                // reset afterwards in every case.
                if (!osmCtrl.FromThis) osmCtrl.UpdateCustomCheckBoxes();
            }
            osmCtrl.FromThis = false;
        }

        /// <summary>
        /// Bit 0x010 overrides the rest and deactivates all four modes; otherwise each mode is on
        /// exactly when its bit is set. For example, 0x005 turns on _TRD and _CTR and turns off
        /// _QRT and _FRC, while 0x015 turns all four off.
        /// </summary>
        internal static void SetCustomOsnap(int cosmVal)
        {
            if ((cosmVal & 0x010) == 0x010)
            {
                foreach (string item in custOsmode.Keys)
                {
                    if (CustomObjectSnapMode.IsActive(item)) CustomObjectSnapMode.Deactivate(item);
                }
            } else
            {
                foreach (string item in custOsmode.Keys)
                {
                    int val = custOsmode[item];
                    if ((cosmVal & val) > 0)
                    {
                        if (!CustomObjectSnapMode.IsActive(item)) CustomObjectSnapMode.Activate(item);
                    }
                    else if (CustomObjectSnapMode.IsActive(item)) CustomObjectSnapMode.Deactivate(item);
                }
            }

        }
    }
}

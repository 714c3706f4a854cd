using Autodesk.AutoCAD.Windows;
using System;

namespace LanlaVan.OsnapPalette
{
    /// <summary>
    /// A palette set that hides itself (rolls up) when the pointer leaves it.
    /// </summary>
    public class AutoHidePaletteSet : PaletteSet
    {
        public AutoHidePaletteSet(string name, Guid toolId) : base(name, toolId)
        {
            AutoRollUp = true;
        }
    }
}

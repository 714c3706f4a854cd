// Plain stand-in for AutoCAD's managed API (Autodesk.AutoCAD.GraphicsInterface, Windows): not
// AutoCAD's code. Drawing goes to standard output; a palette set is a Windows Forms window.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class Drawable : RXObject
    {
        protected virtual void SubViewportDraw(ViewportDraw vd) { }
        internal void Draw(ViewportDraw vd) => SubViewportDraw(vd);
    }

    public abstract class Glyph : Drawable
    {
        public abstract void SetLocation(Point3d point);
    }

    /// <summary>A plan view: eye and world coordinates are the same, at a set number of pixels per unit.</summary>
    public class Viewport
    {
        internal double PixelsPerUnit { get; } = 20;
        /// <summary>
        /// Gives a fixed 20 pixels per unit for any point, unlike AutoCAD, where the count follows
        /// the viewport's zoom.
        /// </summary>
        public Point2d GetNumPixelsInUnitSquare(Point3d point) => new Point2d(PixelsPerUnit, PixelsPerUnit);
        public Matrix3d EyeToWorldTransform => Matrix3d.Identity;
        public Vector3d ViewDirection => Vector3d.ZAxis;
    }

    public class SubEntityTraits
    {
        public LineWeight LineWeight { get; set; }
    }

    public class TextStyle : IDisposable
    {
        public void Dispose() { }
        public double TextSize { get; set; }
        public string FileName { get; set; }
    }

    public class Geometry
    {
        public bool Polygon(Point3dCollection points)
        {
            Console.WriteLine("[draw] polygon" + string.Concat(points.Select(p => " " + p)));
            return true;
        }

        public bool Text(Point3d position, Vector3d normal, Vector3d direction, string message, bool raw, TextStyle textStyle)
        {
            Console.WriteLine("[draw] text \"" + message + "\" at " + position + " height " + Point3d.Format(textStyle.TextSize));
            return true;
        }
    }

    public class ViewportGeometry : Geometry
    {
    }

    public class ViewportDraw
    {
        public Viewport Viewport { get; } = new Viewport();
        public ViewportGeometry Geometry { get; } = new ViewportGeometry();
        public SubEntityTraits SubEntityTraits { get; } = new SubEntityTraits();
    }
}

namespace Autodesk.AutoCAD.Windows
{
    [Flags]
    public enum PaletteSetStyles { ShowPropertiesMenu = 2, ShowAutoHideButton = 4, ShowCloseButton = 8 }

    /// <summary>A window holding the added controls, titled with the set's name.</summary>
    public class PaletteSet
    {
        internal readonly Form Window = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow };

        /// <summary>
        /// The tool GUID is ignored here; AutoCAD uses it to keep the set's size and place between
        /// sessions.
        /// </summary>
        public PaletteSet(string name, Guid toolId) { Name = name; }

        public string Name { get => Window.Text; set => Window.Text = value; }
        public PaletteSetStyles Style { get; set; }
        public Icon Icon { get => Window.Icon; set => Window.Icon = value; }
        public Size MinimumSize { get => Window.MinimumSize; set => Window.MinimumSize = value; }
        public bool AutoRollUp { get; set; }
        public bool Visible { get => Window.Visible; set => Window.Visible = value; }

        public void Add(string name, Control control)
        {
            control.Dock = DockStyle.Fill;
            Window.Controls.Add(control);
        }
    }
}

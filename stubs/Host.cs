// Plain stand-in for AutoCAD, the host program: not AutoCAD's code. It loads a plug-in bundle as the
// autoloader does (PackageContents.xml: system variables, module, IExtensionApplication), runs typed
// commands, does the host's part of an object-snap pick, and unloads the plug-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;

namespace AutoCadStandIn
{
    public static class Host
    {
        private static Assembly plugin;
        private static IExtensionApplication application;
        private static readonly Dictionary<Type, object> commandObjects = new Dictionary<Type, object>();

        /// <summary>Starts a new session with one new drawing, then loads the bundle in the folder.</summary>
        public static IExtensionApplication Load(string bundleFolder)
        {
            Variables variables = SystemObjects.Variables = new Variables();
            variables.Define("OSMODE", typeof(short), 4133);
            variables.Define("AUTOSNAP", typeof(short), 63);
            variables.Define("OSNAPZ", typeof(short), 0);
            variables.Define("CMDACTIVE", typeof(short), 0);
            variables.Define("LOCALROOTPREFIX", typeof(string), @"C:\Users\user\AppData\Local\Autodesk\AutoCAD 2024\R24.3\enu\");
            Autodesk.AutoCAD.ApplicationServices.Core.Application.ClearEvents();
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = new Document();
            CustomObjectSnapMode.Modes.Clear();
            commandObjects.Clear();

            XElement components = XDocument.Load(Path.Combine(bundleFolder, "PackageContents.xml")).Root.Element("Components");
            foreach (XElement v in components.Descendants("SystemVariable"))
                variables.Define((string)v.Attribute("Name"), Type.GetType("System." + (string)v.Attribute("PrimaryType")), (string)v.Attribute("Value"));
            string module = (string)components.Element("ComponentEntry").Attribute("ModuleName");
            HostApplicationServices.Current.PluginFolder = bundleFolder;
            plugin = Assembly.LoadFrom(Path.Combine(bundleFolder, module));
            Type appType = plugin.GetTypes().First(t => typeof(IExtensionApplication).IsAssignableFrom(t));
            application = (IExtensionApplication)Activator.CreateInstance(appType);
            application.Initialize();
            return application;
        }

        /// <summary>Runs the [CommandMethod] of that name; an instance method runs on one object of its
        /// class for the drawing, made at the first call.</summary>
        public static void Command(string name)
        {
            Console.WriteLine("[command] " + name);
            MethodInfo method = plugin.GetTypes().SelectMany(t => t.GetMethods())
                .FirstOrDefault(m => m.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName.Equals(name, StringComparison.OrdinalIgnoreCase) == true);
            if (method == null)
            {
                Console.WriteLine("[message] Unknown command \"" + name + "\".");
                return;
            }
            object target = null;
            if (!method.IsStatic && !commandObjects.TryGetValue(method.DeclaringType, out target))
                commandObjects[method.DeclaringType] = target = Activator.CreateInstance(method.DeclaringType);
            method.Invoke(target, null);
        }

        /// <summary>Each active custom snap's handler for the entity's most specific class gives its
        /// points; the mode's glyph is drawn at the one nearest the pick.</summary>
        public static Dictionary<string, Point3dCollection> Pick(Entity entity, Point3d pickPoint)
        {
            Dictionary<string, Point3dCollection> found = new Dictionary<string, Point3dCollection>();
            foreach (CustomObjectSnapMode mode in CustomObjectSnapMode.Modes.Where(m => m.Active))
            {
                AddObjectSnapInfo handler = mode.HandlerFor(entity.GetType());
                if (handler == null) continue;
                ObjectSnapInfo info = new ObjectSnapInfo();
                handler(new ObjectSnapContext(entity, pickPoint), info);
                found[mode.GlobalName] = info.SnapPoints;
                Console.WriteLine("[snap " + mode.GlobalName + "] " + entity.GetType().Name + ":" + string.Concat(info.SnapPoints.Select(p => " " + p)));
                if (info.SnapPoints.Count == 0) continue;
                mode.Glyph.SetLocation(info.SnapPoints.OrderBy(p => p.DistanceTo(pickPoint)).First());
                mode.Glyph.Draw(new ViewportDraw());
            }
            return found;
        }

        public static void Unload()
        {
            application.Terminate();
            Console.WriteLine("[unloaded] " + plugin.GetName().Name);
        }
    }
}

// Plain stand-in for AutoCAD's managed API (Autodesk.AutoCAD.DatabaseServices): not AutoCAD's code.
// A drawing database, transactions, the host's services, LISP result buffers and custom object snaps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct ObjectId
    {
        internal Database Database;
        internal int Index;
    }

    public enum OpenMode { ForRead, ForWrite }

    public class Database
    {
        internal readonly List<DBObject> Objects = new List<DBObject>();

        internal ObjectId Add(DBObject obj)
        {
            Objects.Add(obj);
            return obj.ObjectId = new ObjectId { Database = this, Index = Objects.Count - 1 };
        }

        public TransactionManager TransactionManager => new TransactionManager(this);
    }

    public class TransactionManager
    {
        private readonly Database db;
        internal TransactionManager(Database db) { this.db = db; }
        public Transaction StartTransaction() => new Transaction(db);
    }

    public class Transaction : IDisposable
    {
        private readonly Database db;
        private readonly List<DBObject> opened = new List<DBObject>();
        internal Transaction(Database db) { this.db = db; }
        /// <summary>
        /// The mode is ignored, so ForWrite opens an object the same way as ForRead.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            if (id.Database != db) throw new InvalidOperationException("eWrongDatabase");
            DBObject obj = db.Objects[id.Index];
            obj.IsOpen = true;
            opened.Add(obj);
            return obj;
        }
        /// <summary>
        /// Only closes the opened objects; there is no Commit and changes stay, whereas AutoCAD
        /// aborts a transaction disposed without Commit.
        /// </summary>
        public void Dispose() => opened.ForEach(obj => obj.IsOpen = false);
    }

    public enum FindFileHint { Default }

    public class HostApplicationServices
    {
        public static HostApplicationServices Current { get; } = new HostApplicationServices();

        /// <summary>The stand-in's own release: R24.3, not R20.1. The host may point it at another.</summary>
        public string MachineRegistryProductRootKey { get; set; } = @"Software\Autodesk\AutoCAD\R24.3\ACAD-7101:409";

        internal string PluginFolder { get; set; }

        public static Database WorkingDatabase => ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

        /// <summary>Looks in the plug-in's folder, then the working folder.</summary>
        public string FindFile(string fileName, Database database, FindFileHint hint)
        {
            string found = new[] { PluginFolder, Environment.CurrentDirectory }.Where(d => d != null)
                .Select(d => Path.Combine(d, fileName)).FirstOrDefault(File.Exists);
            return found ?? throw new FileNotFoundException("eFileNotFound", fileName);
        }
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }
        public short TypeCode { get; }
        public object Value { get; }
    }

    public class ResultBuffer
    {
        private readonly List<TypedValue> values = new List<TypedValue>();
        public void Add(TypedValue value) => values.Add(value);
        public TypedValue[] AsArray() => values.ToArray();
    }

    public enum LineWeight { LineWeight000 = 0, LineWeight030 = 30 }

    public class ObjectSnapContext
    {
        internal ObjectSnapContext(Entity picked, Point3d pickPoint) { PickedObject = picked; PickPoint = pickPoint; }
        public Entity PickedObject { get; }
        public Point3d PickPoint { get; }
    }

    public class ObjectSnapInfo
    {
        public Point3dCollection SnapPoints { get; } = new Point3dCollection();
    }

    public delegate void AddObjectSnapInfo(ObjectSnapContext context, ObjectSnapInfo result);

    public class CustomObjectSnapMode
    {
        internal static readonly List<CustomObjectSnapMode> Modes = new List<CustomObjectSnapMode>();
        private readonly Dictionary<RXClass, AddObjectSnapInfo> handlers = new Dictionary<RXClass, AddObjectSnapInfo>();

        /// <summary>
        /// The tooltip string is ignored here; AutoCAD shows it when the snap is found.
        /// </summary>
        public CustomObjectSnapMode(string globalModeString, string localModeString, string toolTipString, Glyph glyph)
        {
            GlobalName = globalModeString;
            LocalName = localModeString;
            Glyph = glyph;
            Modes.RemoveAll(m => m.GlobalName == globalModeString);
            Modes.Add(this);
        }

        internal string GlobalName { get; }
        internal string LocalName { get; }
        internal Glyph Glyph { get; }
        internal bool Active { get; private set; }

        /// <summary>The marker size in pixels, as the host's drafting settings give it.</summary>
        public static int GlyphSize { get; } = 10;

        public void ApplyToEntityType(RXClass entityType, AddObjectSnapInfo snapInfo) => handlers[entityType] = snapInfo;

        /// <summary>The handler bound to the most specific class of the type.</summary>
        internal AddObjectSnapInfo HandlerFor(Type type)
        {
            for (; type != null; type = type.BaseType)
                if (handlers.TryGetValue(RXObject.GetClass(type), out AddObjectSnapInfo h)) return h;
            return null;
        }

        /// <summary>"_TRD" names the global mode, "TRD" the local one.</summary>
        private static CustomObjectSnapMode Find(string name) =>
            Modes.FirstOrDefault(m => name.StartsWith("_") ? m.GlobalName.Equals(name.Substring(1), StringComparison.OrdinalIgnoreCase) : m.LocalName.Equals(name, StringComparison.OrdinalIgnoreCase));

        public static bool IsActive(string modeString) => Find(modeString)?.Active ?? false;
        public static void Activate(string modeString) => (Find(modeString) ?? throw new ArgumentException("eKeyNotFound", modeString)).Active = true;
        public static void Deactivate(string modeString) => (Find(modeString) ?? throw new ArgumentException("eKeyNotFound", modeString)).Active = false;
    }
}

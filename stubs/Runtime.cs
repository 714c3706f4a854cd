// Plain stand-in for AutoCAD's managed API (Autodesk.AutoCAD.Runtime): not AutoCAD's code. Runtime
// classes, the plug-in interfaces and the one typed table of system variables.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.AutoCAD.Runtime
{
    public class RXObject : IDisposable
    {
        private static readonly Dictionary<Type, RXClass> classes = new Dictionary<Type, RXClass>();

        public static RXClass GetClass(Type type)
        {
            // The name is the .NET type's name, such as Line, unlike AutoCAD, where it is the
            // ObjectARX class name, such as AcDbLine.
            if (!classes.TryGetValue(type, out RXClass c)) classes[type] = c = new RXClass(type.Name);
            return c;
        }

        /// <summary>
        /// Does nothing here, unlike AutoCAD, where disposing releases the wrapped native object.
        /// </summary>
        public void Dispose() { }
    }

    public class RXClass
    {
        internal RXClass(string name) { Name = name; }
        public string Name { get; }
    }

    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; }
    }

    public enum LispDataType { Text = 5005, T_atom = 5021 }

    public class VariableChangedEventArgs : EventArgs
    {
        internal VariableChangedEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public delegate void VariableChangedEventHandler(object sender, VariableChangedEventArgs e);

    /// <summary>A typed system variable: a written value is converted to its type (an int to Int16).</summary>
    public class Variable
    {
        private object value;

        internal Variable(string name, Type type, object value) { Name = name; Type = type; this.value = Convert.ChangeType(value, type); }

        public string Name { get; }
        internal Type Type { get; }
        public event VariableChangedEventHandler Changed;

        public object Value
        {
            get => value;
            set
            {
                object old = this.value;
                this.value = Convert.ChangeType(value, Type);
                Changed?.Invoke(this, new VariableChangedEventArgs(old, this.value));
                ApplicationServices.Core.Application.OnSystemVariableChanged(Name);
            }
        }
    }

    public class Variables
    {
        private readonly Dictionary<string, Variable> table = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);

        public Variable this[string name] => table.TryGetValue(name, out Variable v) ? v : throw new ArgumentException("eInvalidInput: unknown system variable", name);

        internal void Define(string name, Type type, object value) => table[name] = new Variable(name.ToUpperInvariant(), type, value);
    }

    public static class SystemObjects
    {
        public static Variables Variables { get; internal set; } = new Variables();
    }
}

// Plain stand-in for AutoCAD's managed API (Autodesk.AutoCAD.ApplicationServices, EditorInput,
// Internal): not AutoCAD's code. What AutoCAD shows a person goes to standard output, marked.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        public static event SystemVariableChangedEventHandler SystemVariableChanged;

        internal static void OnSystemVariableChanged(string name) => SystemVariableChanged?.Invoke(null, new SystemVariableChangedEventArgs(name));

        internal static void ClearEvents() => SystemVariableChanged = null;

        public static object GetSystemVariable(string name) => SystemObjects.Variables[name].Value;

        public static void SetSystemVariable(string name, object value) => SystemObjects.Variables[name].Value = value;

        public static void ShowAlertDialog(string message) => Console.WriteLine("[alert] " + message);

        /// <summary>Calls an AutoLISP function. No LISP function is loaded in the stand-in, so every
        /// call, gc:validapp among them, gets nothing back.</summary>
        public static ResultBuffer Invoke(ResultBuffer args) => null;
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;

        public static event SystemVariableChangedEventHandler SystemVariableChanged
        {
            add => Core.Application.SystemVariableChanged += value;
            remove => Core.Application.SystemVariableChanged -= value;
        }

        public static object GetSystemVariable(string name) => Core.Application.GetSystemVariable(name);

        public static void SetSystemVariable(string name, object value) => Core.Application.SetSystemVariable(name, value);

        public static void ShowAlertDialog(string message) => Core.Application.ShowAlertDialog(message);

        /// <summary>
        /// The topic is ignored here; AutoCAD opens the help file at that topic.
        /// </summary>
        public static void InvokeHelp(string helpFile, string topic) => Console.WriteLine("[help] " + helpFile);
    }

    public class SystemVariableChangedEventArgs : EventArgs
    {
        internal SystemVariableChangedEventArgs(string name) { Name = name; }
        public string Name { get; }
    }

    public delegate void SystemVariableChangedEventHandler(object sender, SystemVariableChangedEventArgs e);

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; internal set; } = new Document();
    }

    public class Document
    {
        public Editor Editor { get; } = new Editor();
        public Database Database { get; } = new Database();
        public DocumentLock LockDocument() => new DocumentLock();

        /// <summary>
        /// Only prints the string; AutoCAD queues it as command-line input for the document.
        /// </summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) =>
            Console.WriteLine("[execute] " + command.Replace("\n", "\\n"));
    }

    public class DocumentLock : IDisposable
    {
        /// <summary>
        /// Unlocks nothing, as LockDocument locks nothing here; in AutoCAD disposing the lock
        /// releases the document.
        /// </summary>
        public void Dispose() { }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor
    {
        public void WriteMessage(string message) => Console.WriteLine("[message] " + message.Replace("\n", ""));
    }
}

namespace Autodesk.AutoCAD.Internal
{
    public static class Utils
    {
        /// <summary>The stand-in has no drawing window to focus.</summary>
        public static void SetFocusToDwgView() { }
    }
}

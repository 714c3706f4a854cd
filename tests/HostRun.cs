using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AutoCadStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanlaVan.OsnapPalette.Tests
{
    /// <summary>Loads the plug-in's bundle through the stand-in host and reads what the host prints.</summary>
    internal static class HostRun
    {
        public static OsPalette Load() => (OsPalette)Host.Load(AppDomain.CurrentDomain.BaseDirectory);

        public static string Output(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try { action(); }
            finally { Console.SetOut(console); }
            return writer.ToString();
        }

        /// <summary>A control of the palette, by its name.</summary>
        public static T Find<T>(string name) where T : Control => (T)OsPalette.osmCtrl.Controls.Find(name, true)[0];

        /// <summary>Raises an event of a control as Windows Forms does, through its On... method.</summary>
        public static void Raise(Control control, string method, EventArgs e) =>
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

        public static string Click(string button) => Output(() => Raise(Find<Button>(button), "OnClick", EventArgs.Empty));
    }
}

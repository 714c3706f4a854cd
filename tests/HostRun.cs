using System;
using System.IO;
using AutoCadStandIn;
using Autodesk.AutoCAD.Runtime;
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
    }
}

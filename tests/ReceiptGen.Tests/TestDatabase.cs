using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Xunit;

// The tests share one database file and run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReceiptGen.Tests
{
    /// <summary>
    /// Points the connection "DB" (|DataDirectory| in the programs' App.config) at a fresh folder
    /// for this test run.
    /// </summary>
    public static class TestDatabase
    {
        [ModuleInitializer]
        internal static void UseFreshFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "ReceiptGen.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
        }

        /// <summary>
        /// Skips a test that needs the database where SQLite's native library does not load.
        /// </summary>
        public static void Require()
        {
            Skip.IfNot(RuntimeInformation.ProcessArchitecture == Architecture.X64, "SQLite's native library ships for x64 only");
        }
    }
}

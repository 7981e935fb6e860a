/*
 * Calls Program.Main in-process with both console streams captured, and checks the listing,
 * setting and clearing location 4, the test report, and the usage errors.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace CheckVstPath.Tests
{
    /// <summary>
    /// Runs the program's Main against Mono's registry in a temporary folder, never the machine's.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// A fresh random folder per run keeps earlier runs' registry values from leaking in; the
        /// static constructor sets it before any test touches the registry.
        /// </summary>
        static ProgramTests() => Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

        static (int Code, string[] Lines) Run(params string[] args)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            // Sharing one writer puts the usage message into Lines as well.
            Console.SetError(output);
            var code = Program.Main(args);
            // RemoveEmptyEntries drops the empty piece after the final newline, so four locations
            // give four lines.
            return (code, output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void ListShowsTheFourLocations()
        {
            var (code, lines) = Run();
            Assert.Equal(0, code);
            Assert.Equal(4, lines.Length);
            Assert.StartsWith("4. Registry for all users", lines[3]);
        }

        [Fact]
        public void SetShowsThePathAndSetWithoutPathRemovesIt()
        {
            Assert.Contains("| /music/vst |", Run("set", "4", "/music/vst").Lines[3]);
            Assert.Contains("| (empty) |", Run("set", "4").Lines[3]);
            Assert.Equal(0, Run("set", "4").Code);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("/music/vst")]
        public void TestReportsYesForTheRegistryAndPutsTheOriginalBack(string original)
        {
            // Sets the starting value first; a null case clears it.
            Run(original == null ? new[] { "set", "4" } : new[] { "set", "4", original });
            var lines = Run("test").Lines;
            // Mono keeps no user environment variables, so that write reads back empty.
            Assert.EndsWith("can be changed: No", lines[2]);
            Assert.EndsWith("can be changed: Yes", lines[3]);
            // After the test run, the stored value matches the starting one, or is null when
            // absent.
            Assert.Equal(original, Registry.LocalMachine.OpenSubKey(@"Software\VST")?.GetValue("VSTPluginsPath"));
        }

        /// <summary>
        /// Each case reaches the usage branch: an unknown word, a missing number, a non-numeric
        /// number, and 5, which is past the four locations.
        /// </summary>
        [Theory]
        [InlineData("bogus")]
        [InlineData("set")]
        [InlineData("set", "x")]
        [InlineData("set", "5", "/music/vst")]
        public void MistakesPrintTheUsageAndFail(params string[] args)
        {
            var (code, lines) = Run(args);
            Assert.NotEqual(0, code);
            // Assert.Single also proves no listing was printed after the usage line.
            Assert.StartsWith("Usage:", Assert.Single(lines));
        }
    }
}

/*
 * Checks three helpers of the utility library: StartLog writes a run's lines to a log file under
 * the given folder, XMutex runs its action only for the first caller of a name, and Json
 * round-trips key/value commands and whole objects.
 */
using System;
using System.IO;
using System.Linq;
using DALVOVIK.Utility;
using Xunit;

namespace Ultrasound.Tests
{
    /// <summary>Jobs of the DALVOVIK library (DALVOVIK.Utility, Pelravio.LogCore).</summary>
    public class LibraryUtilityTests
    {
        [Fact]
        public void StartLog_WritesTheLinesOfTheRunToTheLogFolder()
        {
            // An absolute folder is used as it is, so the test keeps out of the machine's common data.
            var folder = Path.Combine(Path.GetTempPath(), "ultrasound-log-" + Guid.NewGuid().ToString("N"));
            try
            {
                // Name and version are set before StartLog, whose run header carries them as "==
                // Ultrasound 1.2.3 ==".
                App.SetName("Ultrasound");
                App.SetVersion("1.2.3");
                App.StartLog(folder);
                Log.i("first frame shown");
                Log.i(42);
                // flush forces buffered lines to disk before the file is read; shutdown in finally
                // releases the file so the folder can be deleted.
                Pelravio.LogCore.Log.flush();

                // Exactly one .log file goes into a logs subfolder; lines from Log.i name the
                // calling class and method and end with the message.
                var files = Directory.GetFiles(Path.Combine(folder, "logs"), "*.log");
                Assert.Single(files);
                var lines = File.ReadAllLines(files[0]);
                Assert.Contains(lines, l => l.Contains("== Ultrasound 1.2.3 =="));
                Assert.Contains(lines, l => l.Contains(nameof(LibraryUtilityTests) + "." + nameof(StartLog_WritesTheLinesOfTheRunToTheLogFolder)) && l.EndsWith("first frame shown"));
                Assert.Contains(lines, l => l.EndsWith(" 42"));
            }
            finally
            {
                Pelravio.LogCore.Log.shutdown();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void XMutex_LetsOnlyTheFirstInstanceRun()
        {
            // A fresh GUID keeps other runs from holding this name; the second call finds it taken
            // and skips its action.
            var name = "ultrasound-test-" + Guid.NewGuid().ToString("N");
            var runs = 0;
            XMutex.Run(name, () => runs++, new string[0]);
            XMutex.Run(name, () => runs++, new string[0]);
            Assert.Equal(1, runs);
        }

        [Fact]
        public void Json_RoundTripsValuesAndObjects()
        {
            // Values come back as text, so true reads "True" and byte 3 reads "3"; a missing key
            // gives "", and static Json.Get reads a key straight from the JSON string.
            var command = new Json();
            command.Add("Program", "Ultrasound.exe");
            command.Add("Silent", true);
            command.Add("Level", (byte)3);
            var parsed = Json.Create(command.GetString());
            Assert.Equal("Ultrasound.exe", parsed.Get("Program"));
            Assert.Equal("True", parsed.Get("Silent"));
            Assert.Equal("3", Json.Get(command.GetString(), "Level"));
            Assert.Equal("", parsed.Get("Missing"));

            var text = Json.SerializeObject(new Sample { Name = "probe", Values = new[] { 1, 2 } });
            var back = Json.DeserializeObject<Sample>(text);
            Assert.Equal("probe", back.Name);
            Assert.Equal(new[] { 1, 2 }, back.Values);
            // Malformed text deserializes to null instead of throwing.
            Assert.Null(Json.DeserializeObject<Sample>("{not json"));
        }

        public class Sample
        {
            public string Name { get; set; }
            public int[] Values { get; set; }
        }
    }
}

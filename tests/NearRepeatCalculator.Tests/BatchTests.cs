/*
 * Drives the batch path through the assembly's entry point with a settings file built for each
 * case, and checks readParameterFile on its own: key names in any case, the distance names, and a
 * value that does not convert. A settings file is an input= line naming the incidents file, then
 * any key=value lines passed in.
 */
using System;
using System.IO;
using NearRepeats;
using Xunit;

namespace NearRepeatCalculator.Tests
{
    public class BatchTests
    {
        private static string settings(string input, params string[] lines)
        {
            string[] all = new string[lines.Length + 1];
            all[0] = "input=" + input;
            lines.CopyTo(all, 1);
            return TestFiles.write("settings.txt", all);
        }

        private static int run(string settingsFile)
        {
            // Invokes Main of the assembly holding mainForm with the settings path as its only
            // argument; a non-empty args takes the batch branch, and Main's int comes back boxed.
            return (int)typeof(mainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[] { settingsFile } });
        }

        [Fact]
        public void batchRunWritesBothFilesBesideTheInput()
        {
            string input = TestFiles.write("incidents.csv", "0,0,2024-03-01", "100,0,2024-03-03", "5000,0,2024-06-01");
            string folder = Path.GetDirectoryName(input);

            Assert.Equal(0, run(settings(input, "bandwidth=400", "bands=2", "timebandwidth=7", "timebands=2", "iterations=19", "distance=manhattan")));
            Assert.True(File.Exists(Path.Combine(folder, "incidents.htm")));
            Assert.True(File.Exists(Path.Combine(folder, "incidents_long.csv")));
        }

        [Fact]
        public void batchRunReturnsTheSettingsCode()
        {
            string input = TestFiles.write("incidents.csv", "0,0,2024-03-01", "100,0,2024-03-03");

            // Leaving out bandwidth keeps it at 0, which readParameterFile reports as 3; a
            // settings file that does not exist gives 1.
            Assert.Equal(3, run(settings(input, "bands=2", "timebandwidth=7", "timebands=2", "iterations=19")));
            Assert.Equal(1, run(Path.Combine(Path.GetDirectoryName(input), "no-settings.txt")));
        }

        private static nsParameters.nsParameters read(out int result, params string[] lines)
        {
            nsParameters.nsParameters p = new nsParameters.nsParameters();
            p.loadCmdLineArguments(settings(TestFiles.write("incidents.csv", "0,0,2024-03-01"), lines));
            result = p.readParameterFile();
            return p;
        }

        [Fact]
        public void readParameterFileMapsNamesAndDistances()
        {
            int result;
            nsParameters.nsParameters p = read(out result, "BandWidth=400", "BANDS=2", "timebandwidth=7", "timebands=2", "Iterations=19", "distance=manhattan");
            Assert.Equal(0, result);
            Assert.Equal(400, p.bandwidth);
            Assert.Equal(2, p.numberOfBands);
            Assert.Equal(19, p.iterations);
            Assert.Equal(0, p.distanceAlgorithm);

            // Only the distance is given, so the result is not checked, just the mapping.
            p = read(out result, "distance=euclidean");
            Assert.Equal(1, p.distanceAlgorithm);
        }

        [Fact]
        public void readParameterFileLeavesAValueThatDoesNotConvertAtZero()
        {
            int result;
            nsParameters.nsParameters p = read(out result, "bandwidth=wide", "bands=2", "timebandwidth=7", "timebands=2", "iterations=19");
            // "wide" leaves bandwidth at 0, and that zero makes the whole read fail with 3.
            Assert.Equal(0, p.bandwidth);
            Assert.Equal(3, result);
        }
    }
}

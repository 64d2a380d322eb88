using System;
using System.IO;
using Xunit;

//--- the analysis writes mainForm's static members, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NearRepeatCalculator.Tests
{
    //--- writes the small input and settings files the tests read, each in a folder of its own
    static class TestFiles
    {
        public static string write(string name, params string[] lines)
        {
            string folder = Path.Combine(Path.GetTempPath(), "nrc" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllLines(path, lines);
            return path;
        }
    }
}

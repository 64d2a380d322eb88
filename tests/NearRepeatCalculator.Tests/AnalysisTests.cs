/*
 * Checks the whole analysis on four incidents whose pair counts can be worked out by hand, checks
 * that a missing input writes nothing, and feeds hand-made p-value and ratio tables to
 * NsCreateHTML.InterpretResults to check its sentences. All cases share the same parameters: two
 * 400-unit spatial bands and two 7-day temporal bands, so each table is 4 by 4.
 */
using System;
using System.IO;
using NearRepeats;
using Xunit;

namespace NearRepeatCalculator.Tests
{
    public class AnalysisTests
    {
        /// <summary>
        /// With 19 iterations the smallest p-value is (1+0)/(19+1) = 0.05.
        /// </summary>
        public static nsParameters.nsParameters parameters(string input)
        {
            nsParameters.nsParameters p = new nsParameters.nsParameters();
            p.inputFilename = input;
            p.bandwidth = 400;
            p.numberOfBands = 2;
            p.timebandwidth = 7;
            p.numberOfTimebands = 2;
            p.iterations = 19;
            p.distanceAlgorithm = 0;
            return p;
        }

        [Fact]
        public void analysisCountsBandEdgesAndWritesReportAndRuns()
        {
            string input = TestFiles.write("incidents.csv", "X,Y,date", "0,0,2024-03-01", "0,0,2024-03-01", "400,0,2024-03-05", "0,900,2024-04-30");
            nsCompleteSpaceTimeNearRepeatAnalysis.nsCompleteSpaceTimeNearRepeatAnalysis analysis = new nsCompleteSpaceTimeNearRepeatAnalysis.nsCompleteSpaceTimeNearRepeatAnalysis();

            Assert.Equal(0, analysis.runAnalysis(parameters(input), 0));

            //--- same place and day; 400 away and 4 days apart (twice); beyond 800 and 14 days (three times)
            int[,] observed = new int[4, 4];
            observed[0, 0] = 1;
            observed[1, 1] = 2;
            // The 900-away incident lies past both band limits from the others: 900/400 and 60/7
            // round up to 3 and 9, both over 2. The other pair is 1300 apart by Manhattan distance
            // and 56 days apart, so all three land in band 3.
            observed[3, 3] = 3;
            Assert.Equal(observed, analysis.observed);
            // 0.05 is the floor with 19 runs, and the lower bound sits just below it to allow for
            // float rounding.
            foreach (float p in analysis.pValues)
                Assert.InRange(p, 0.0499f, 1f);
            //--- no pair is ever 400 to 800 apart: every run ties the observed 0, and 0/0 is NaN
            Assert.Equal(1f, analysis.pValues[0, 2]);
            // Only dates are shuffled, so the empty column stays empty in every run; the mean
            // expected count is 0, and 0/0 is NaN.
            Assert.True(float.IsNaN(analysis.knoxRatios[0, 2]));
            string folder = Path.GetDirectoryName(input);
            // A header line plus one line per iteration: 1 + 19.
            Assert.Equal(20, File.ReadAllLines(Path.Combine(folder, "incidents_long.csv")).Length);
            string html = File.ReadAllText(Path.Combine(folder, "incidents.htm"));
            Assert.Contains("class=\"notsign\">3</div>", html);
            Assert.Contains("class=\"notsign\">2</div>", html);
        }

        [Fact]
        public void analysisOfMissingInputFailsAndWritesNothing()
        {
            string folder = Path.GetDirectoryName(TestFiles.write("other.txt"));
            nsCompleteSpaceTimeNearRepeatAnalysis.nsCompleteSpaceTimeNearRepeatAnalysis analysis = new nsCompleteSpaceTimeNearRepeatAnalysis.nsCompleteSpaceTimeNearRepeatAnalysis();

            Assert.NotEqual(0, analysis.runAnalysis(parameters(Path.Combine(folder, "missing.csv")), 0));
            // Only the folder's own file remains: no .htm or _long.csv was written.
            Assert.Single(Directory.GetFiles(folder));
        }

        private static string interpret(float[,] stats, float[,] odds)
        {
            NsCreateHTML html = new NsCreateHTML();
            html.InterpretResults(stats, odds, parameters(""), 1);
            return string.Join("", (string[])html.output.ToArray(typeof(string)));
        }

        /// <summary>
        /// Every cell at p-value 1 and ratio 1, so nothing stands out; this is the baseline each
        /// case edits.
        /// </summary>
        private static void fill(float[,] stats, float[,] odds)
        {
            for (int t = 0; t < 4; t++)
                for (int s = 0; s < 4; s++)
                {
                    stats[t, s] = 1f;
                    odds[t, s] = 1f;
                }
        }

        [Fact]
        public void interpretResultsNamesNearRepeatAndRepeatPatterns()
        {
            float[,] stats = new float[4, 4];
            float[,] odds = new float[4, 4];
            fill(stats, odds);
            string text = interpret(stats, odds);
            Assert.Contains("No indication of near repeat", text);
            Assert.Contains("No indication of repeat", text);

            // p-value 0.05 with ratios 2 and 3 in spatial band 1 at temporal bands 0 and 1; the
            // peak, ratio 3, is the [1,1] cell.
            stats[0, 1] = 0.05f;
            stats[1, 1] = 0.05f;
            odds[0, 1] = 2f;
            odds[1, 1] = 3f;
            text = interpret(stats, odds);
            Assert.Contains("From >0 to 400 feet of an initial incident, near repeats are overrepresented for up to 7 days.", text);
            //--- the peak lies in time band 1, headed ">0 to 7 days"
            Assert.Contains("around the location to 400 feet and from >0 to 7 days after", text);
            Assert.Contains("No indication of repeat", text);

            fill(stats, odds);
            // Spatial band 0 is the same location, the repeat column; its larger ratio, 3, is in
            // temporal band 1.
            stats[0, 0] = 0.05f;
            odds[0, 0] = 2f;
            stats[1, 0] = 0.05f;
            odds[1, 0] = 3f;
            text = interpret(stats, odds);
            Assert.Contains("A significant and meaningful <b>repeat</b> victimization pattern found", text);
            Assert.Contains("is from >0 to 7 days from an initial incident", text);
            Assert.Contains("No indication of near repeat", text);
        }
    }
}

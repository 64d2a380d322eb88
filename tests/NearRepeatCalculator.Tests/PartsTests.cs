/*
 * Tests the incident loader and the space-time matrix builder in small, hand-checked cases. Each
 * test writes its own CSV through TestFiles, loads it with loadDataFile, then builds distance or
 * date-difference matrices from the loaded lists. Both matrices are flat arrays holding one entry
 * per row pair (i, j) with i < j, in row-major order. The last test shuffles the dates and checks
 * that the expected-date matrix is built from the shuffled list dt.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

namespace NearRepeatCalculator.Tests
{
    public class PartsTests
    {
        /// <summary>
        /// Five lines: a header, three good rows and a row with a single field.
        /// </summary>
        private static string incidents()
        {
            return TestFiles.write("incidents.csv", "X,Y,date", "30,5,2024-03-04", "10,40,2024-03-01", "20", "15,25,2024-02-27");
        }

        [Fact]
        public void loadDataFileReadsXYDateAndCountsBadLines()
        {
            nsLoadData.nsLoadData data = new nsLoadData.nsLoadData();
            // Format 2 reads X, Y and date and returns 0 on success; the header and the "20" row
            // are the two errors, so the bounds come from the three good rows only.
            Assert.Equal(0, data.loadDataFile(incidents(), 2));
            Assert.Equal(3, data.numRecords);
            Assert.Equal(2, data.numErrors);
            Assert.Equal(10f, data.minX);
            Assert.Equal(30f, data.maxX);
            Assert.Equal(5f, data.minY);
            Assert.Equal(40f, data.maxY);
            Assert.Equal(new DateTime(2024, 2, 27), data.minDate);
            Assert.Equal(new DateTime(2024, 3, 4), data.maxDate);
            // Dates stay in file order, not sorted.
            Assert.Equal(new object[] { new DateTime(2024, 3, 4), new DateTime(2024, 3, 1), new DateTime(2024, 2, 27) }, data.d.ToArray());
        }

        [Fact]
        public void loadDataFileFormatOneKeepsXYAndMissingFileReturnsOne()
        {
            nsLoadData.nsLoadData data = new nsLoadData.nsLoadData();
            // Format 1 reads coordinates only, so d stays empty.
            Assert.Equal(0, data.loadDataFile(incidents(), 1));
            Assert.Equal(3, data.numRecords);
            Assert.Equal(new object[] { 30f, 10f, 15f }, data.x.ToArray());
            Assert.Empty(data.d);
            // A file that does not exist returns 1.
            Assert.Equal(1, data.loadDataFile(Path.Combine(Path.GetTempPath(), "nrc-no-such-file.csv"), 2));
        }

        [Fact]
        public void distanceMatrixIsManhattanOrEuclideanInPairOrder()
        {
            nsLoadData.nsLoadData data = new nsLoadData.nsLoadData();
            // Three points give the pairs (0,1), (0,2), (1,2), in that order.
            data.loadDataFile(TestFiles.write("points.csv", "0,0,2024-03-01", "3,4,2024-03-11", "6,0,2024-03-04"), 2);
            nsNRSpaceTimeMatrix.nsNRSpaceTimeMatrix matrix = new nsNRSpaceTimeMatrix.nsNRSpaceTimeMatrix();

            Assert.Equal(0, matrix.createDistanceMatrix(data, 0));
            // Mode 0 is Manhattan: |0-3| + |0-4| = 7.
            Assert.Equal(new double[] { 7, 6, 7 }, matrix.distanceMatrix);
            Assert.Equal(0, matrix.createDistanceMatrix(data, 1));
            // Mode 1 is Euclidean: sqrt(9 + 16) = 5.
            Assert.Equal(new double[] { 5, 6, 5 }, matrix.distanceMatrix);
            // Any other mode is refused with 2.
            Assert.Equal(2, matrix.createDistanceMatrix(data, 2));

            Assert.Equal(0, matrix.createObservedDateMatrix(data));
            // Each entry is the earlier row's date minus the later row's: Mar 1 − Mar 11 = −10.
            Assert.Equal(new int[] { -10, -3, 7 }, matrix.datediff);
        }

        [Fact]
        public void expectedDateMatrixWorksFromTheShuffledDates()
        {
            // Dates rise with the row, so sorting the shuffled list must give d back.
            string[] lines = new string[30];
            for (int i = 0; i < lines.Length; i++)
                lines[i] = i + "," + (2 * i) + "," + new DateTime(2024, 1, 1).AddDays(i).ToString("yyyy-MM-dd");
            nsLoadData.nsLoadData data = new nsLoadData.nsLoadData();
            data.loadDataFile(TestFiles.write("shuffle.csv", lines), 2);
            nsNRSpaceTimeMatrix.nsNRSpaceTimeMatrix matrix = new nsNRSpaceTimeMatrix.nsNRSpaceTimeMatrix();
            matrix.createObservedDateMatrix(data);

            // The fixed seed makes the shuffle repeatable; NotEqual relies on this seed moving at
            // least one date.
            data.randomizeDateValue(new Random(7));
            matrix.createExpectedDateMatrix(data);

            ArrayList shuffled = new ArrayList(data.dt);
            shuffled.Sort();
            Assert.Equal(data.d.ToArray(), shuffled.ToArray());
            Assert.NotEqual(data.d.ToArray(), data.dt.ToArray());
            for (int i = 0; i < lines.Length; i++)
                Assert.Equal((float)i, data.x[i]);
            // loc walks the 435 pairs in the matrix's own order.
            int loc = 0;
            for (int i = 0; i < lines.Length - 1; i++)
                for (int j = i + 1; j < lines.Length; j++)
                    Assert.Equal(((DateTime)data.dt[i] - (DateTime)data.dt[j]).Days, matrix.datediff[loc++]);
        }
    }
}

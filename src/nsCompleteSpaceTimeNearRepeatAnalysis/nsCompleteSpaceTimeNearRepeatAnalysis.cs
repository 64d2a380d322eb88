using System;
using System.Collections;
using System.IO;
using NearRepeats;

namespace nsCompleteSpaceTimeNearRepeatAnalysis
{
    /// <summary>
    /// Runs the whole near repeat analysis: loads the incidents, counts every pair into spatial by
    /// temporal bands, counts the same over date shuffles (Monte Carlo), and writes the HTML report
    /// and the CSV of the shuffles' counts beside the input file. Tables are indexed
    /// [temporal band, spatial band] as NsCreateHTML reads them.
    /// </summary>
    public class nsCompleteSpaceTimeNearRepeatAnalysis
    {
        public nsLoadData.nsLoadData data;
        public int[,] observed;
        public ArrayList expected;
        public float[,] knoxRatios;
        public float[,] knoxMedian;
        public float[,] pValues;

        public nsCompleteSpaceTimeNearRepeatAnalysis()
        {

        }
        //--- run the analysis; distanceUnits is 0 spatial units, 1 feet, 2 meters, as the report reads it.
        //--- Return codes: 0 done, 1 input file missing, 2 input unreadable, 3 no record kept,
        //--- 4 distance algorithm unknown, 5 an output file could not be written.
        public int runAnalysis(nsParameters.nsParameters parameters, int distanceUnits)
        {
            mainForm.timeAnalysisStarted = DateTime.Now;

            data = new nsLoadData.nsLoadData();
            int result = data.loadDataFile(parameters.inputFilename, 2);
            if (result != 0)
                return result;
            if (data.numRecords == 0)
                return 3;

            nsNRSpaceTimeMatrix.nsNRSpaceTimeMatrix matrix = new nsNRSpaceTimeMatrix.nsNRSpaceTimeMatrix();
            if (matrix.createDistanceMatrix(data, parameters.distanceAlgorithm) != 0)
                return 4;
            matrix.createObservedDateMatrix(data);
            observed = countPairs(matrix, parameters);

            //--- Monte Carlo: shuffle the dates over the locations and count each shuffle the same way
            Random random = new Random();
            expected = new ArrayList();
            for (int n = 0; n < parameters.iterations; n++)
            {
                data.randomizeDateValue(random);
                matrix.createExpectedDateMatrix(data);
                expected.Add(countPairs(matrix, parameters));
            }

            computeStatistics(parameters);

            mainForm.htmlFilename = data.fullPathNoExtension() + ".htm";
            mainForm.longFilename = data.fullPathNoExtension() + "_long.csv";
            try
            {
                writeRuns(parameters);

                NsCreateHTML html = new NsCreateHTML();
                html.sourceCodeNearRepeat(data, parameters, pValues, knoxRatios, distanceUnits, observed, knoxMedian);
                StreamWriter sw = new StreamWriter(mainForm.htmlFilename);
                foreach (string item in html.output)
                    sw.WriteLine(item);
                sw.Close();
            }
            catch
            {
                return 5;
            }
            return 0;
        }
        //--- band of a value: 0 when it is 0, else ceiling(value/width) up to numberOfBands, else the "more than" band
        private int band(double value, double width, int numberOfBands)
        {
            if (value == 0)
                return 0;
            double k = Math.Ceiling(value / width);
            if (k <= numberOfBands)
                return (int)k;
            return numberOfBands + 1;
        }
        //--- count every pair once into [temporal band, spatial band]
        private int[,] countPairs(nsNRSpaceTimeMatrix.nsNRSpaceTimeMatrix matrix, nsParameters.nsParameters p)
        {
            int[,] table = new int[p.numberOfTimebands + 2, p.numberOfBands + 2];
            for (int i = 0; i < matrix.numVariables; i++)
            {
                int s = band(matrix.distanceMatrix[i], p.bandwidth, p.numberOfBands);
                int t = band(Math.Abs(matrix.datediff[i]), p.timebandwidth, p.numberOfTimebands);
                table[t, s]++;
            }
            return table;
        }
        //--- per cell: observed over mean and over median expected, and the Monte Carlo p-value
        private void computeStatistics(nsParameters.nsParameters p)
        {
            int rows = p.numberOfTimebands + 2;
            int cols = p.numberOfBands + 2;
            knoxRatios = new float[rows, cols];
            knoxMedian = new float[rows, cols];
            pValues = new float[rows, cols];
            int[] counts = new int[p.iterations];

            for (int t = 0; t < rows; t++)
            {
                for (int s = 0; s < cols; s++)
                {
                    double sum = 0;
                    int atLeastObserved = 0;
                    for (int n = 0; n < p.iterations; n++)
                    {
                        counts[n] = ((int[,])expected[n])[t, s];
                        sum += counts[n];
                        if (counts[n] >= observed[t, s])
                            atLeastObserved++;
                    }
                    Array.Sort(counts);
                    double median = counts[p.iterations / 2];
                    if (p.iterations % 2 == 0)
                        median = (counts[p.iterations / 2 - 1] + median) / 2;

                    //--- 0/0 gives NaN and x/0 infinity, which the report prints
                    knoxRatios[t, s] = (float)(observed[t, s] / (sum / p.iterations));
                    knoxMedian[t, s] = (float)(observed[t, s] / median);
                    //--- rounded to 3 places, as the report's "perfect" test expects
                    pValues[t, s] = (float)Math.Round((1.0 + atLeastObserved) / (p.iterations + 1.0), 3);
                }
            }
        }
        //--- the CSV of the Monte Carlo runs: a line naming the cells, then each iteration's counts
        private void writeRuns(nsParameters.nsParameters p)
        {
            StreamWriter sw = new StreamWriter(mainForm.longFilename);
            string line = "iteration";
            for (int t = 0; t < p.numberOfTimebands + 2; t++)
                for (int s = 0; s < p.numberOfBands + 2; s++)
                    line += ",time" + t.ToString() + "_space" + s.ToString();
            sw.WriteLine(line);

            for (int n = 0; n < expected.Count; n++)
            {
                int[,] table = (int[,])expected[n];
                line = (n + 1).ToString();
                for (int t = 0; t < p.numberOfTimebands + 2; t++)
                    for (int s = 0; s < p.numberOfBands + 2; s++)
                        line += "," + table[t, s].ToString();
                sw.WriteLine(line);
            }
            sw.Close();
        }
    }
}

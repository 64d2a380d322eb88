using System;
using nsLoadData;

namespace nsNRSpaceTimeMatrix
{
    public class nsNRSpaceTimeMatrix
    {
        //--- --------------------------------------------
        //--- Global Variables

        private int algorithm;
        public double[] distanceMatrix;
        public int[] datediff;
        public int numVariables;

        //--- -----------------------------------------------
        //--- blank constructor

        public nsNRSpaceTimeMatrix()
        {

        }
        //--- create a distance matrix...
        public int createDistanceMatrix(nsLoadData.nsLoadData inputData, int distAlgorithm)
        {
            //--- calculate the number of variables in the distance matrix. It will be the upper triangular matrix, which excludes  distance observations to and from itself. 
            //---    the number of variables is then  = n(n-1)/2
            //---    and instantiate the distance matrix array
            numVariables = (inputData.numRecords * (inputData.numRecords - 1)) / 2;
            // Pairs are stored flat in row order (0,1),(0,2)...(1,2)...; for 4 records that gives
            // 6 entries, and datediff uses the same ordering so both arrays line up index by
            // index.
            distanceMatrix = new double[numVariables];

            // The array is created before this check, so with zero records callers still get an
            // empty array rather than null; numRecords*(numRecords-1) overflows int once
            // numRecords exceeds about 46341.
            if (inputData.numRecords == 0)
                return 1;

            algorithm = distAlgorithm;
            //---algorithm = 0  ==  linear unit distance
            //---          = 1  ==  euclidean distance
            if (algorithm > 1)
                return 2;

            int loc = 0;
            double tmpDist = 0.0;
            for (int i = 0; i < (inputData.numRecords - 1); i++)
            {
                for (int j = i + 1; j < inputData.numRecords; j++)
                {
                    switch (algorithm)
                    {
                        //--- linear unit distance
                        case 0:
                            // Coordinates are cast to float because the ArrayList holds boxed
                            // floats; unboxing straight to double would throw.
                            tmpDist = Math.Abs((float)inputData.x[i] - (float)inputData.x[j]) + Math.Abs((float)inputData.y[i] - (float)inputData.y[j]);
                            break;

                        //---euclidean distance
                        case 1:
                            tmpDist = Math.Pow(((float)inputData.x[i] - (float)inputData.x[j]), 2) + Math.Pow(((float)inputData.y[i] - (float)inputData.y[j]), 2);
                            tmpDist = Math.Sqrt(tmpDist);
                            break;
                    }
                    distanceMatrix[loc] = tmpDist;
                    loc++;
                }
            }
            return 0;
        }
        public int createObservedDateMatrix(nsLoadData.nsLoadData inputData)
        {
            //--- calculate the number of variables in the distance matrix. It will be the upper triangular matrix, which excludes  distance observations to and from itself. 
            //---    the number of variables is then  = n(n-1)/2
            //---    and instantiate the distance matrix array
            numVariables = (inputData.numRecords * (inputData.numRecords - 1)) / 2;
            datediff = new int[numVariables];

            if (inputData.numRecords == 0)
                return 1;

            //--- Calculate the differene between two dates by subtracting the latter date from the former date
            DateTime d1;
            DateTime d2;
            int ndays;
            int loc = 0;
            for (int i = 0; i < (inputData.numRecords - 1); i++)
            {
                d1 = Convert.ToDateTime(inputData.d[i]);
                for (int j = i + 1; j < inputData.numRecords; j++)
                {
                    d2 = Convert.ToDateTime(inputData.d[j]);
                    // Days is truncated and signed: d1 earlier than d2 gives a negative count, so
                    // order in the file decides the sign.
                    ndays = (d1.Subtract(d2)).Days;
                    datediff[loc] = ndays;
                    loc++;
                }
            }
            return 0;
        }
        /// <summary>
        /// Reuses the datediff array from createObservedDateMatrix, so that method must run first;
        /// it overwrites the observed values with differences from the shuffled dates in dt.
        /// </summary>
        public int createExpectedDateMatrix(nsLoadData.nsLoadData inputData)
        {
            if (inputData.numRecords == 0)
                return 1;

            //--- Calculate the differene between two dates by subtracting the latter date from the former date
            DateTime d1;
            DateTime d2;
            int ndays;
            int loc = 0;
            for (int i = 0; i < (inputData.numRecords - 1); i++)
            {
                d1 = Convert.ToDateTime(inputData.dt[i]);
                for (int j = i + 1; j < inputData.numRecords; j++)
                {
                    d2 = Convert.ToDateTime(inputData.dt[j]);
                    ndays = (d1.Subtract(d2)).Days;
                    datediff[loc] = ndays;
                    loc++;
                }
            }
            return 0;
        }
    }
}

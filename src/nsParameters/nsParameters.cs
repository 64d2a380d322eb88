using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace nsParameters
{
    /// <summary>
    /// Holds the analysis settings read from the command line and a name=value settings file; every
    /// numeric setting stays at zero until the file supplies it.
    /// </summary>
    public class nsParameters
    {
        public int numParameters;
        public ArrayList parameter = new ArrayList();
        public string inputFilename;
        public double bandwidth;
        public int numberOfBands;
        public double timebandwidth;
        public int numberOfTimebands;
        public int iterations;
        public int distanceAlgorithm;
        public bool hideProgress;

        public nsParameters()
        {
            inputFilename = "";
            bandwidth = 0;
            numberOfBands = 0;
            timebandwidth = 0;
            numberOfTimebands = 0;
            iterations = 0;
            hideProgress = false;
        }
        //--- add arguments to parameter array list so that they can be processed in another manner
        public int loadCmdLineArguments(params string[] arg)
        {
            foreach (string s in arg)
            {
                // Arguments are appended in order, so parameter[0] is always the first
                // command-line argument, which readParameterFile treats as the settings file name.
                parameter.Add(s);
                numParameters++;
            }
            return numParameters;
        }
        //--- read parameter file. 
        public int readParameterFile()
        {
            //--- the first parameter was the name of the parameter file...
            string filename = Convert.ToString(parameter[0]);

            //--- check to see if it exists. if it doesn't, return with exit code 1
            if (!File.Exists(filename))
                return 1;

            //--- create regular expression for splitting the values in the data file...
            Regex r = new Regex("=");

            //--- initalize string variables that will be used to hold incoming parameters
            string line, parametername, parametervalue;

            //--- open the file as a stream, send it to the StreamReader and closed it...
            try
            {
                string[] words;

                //--- open file stream to be able to read lines...
                StreamReader sr = new StreamReader(filename);

                while ((line = sr.ReadLine()) != null)
                {
                    // Splitting on every "=" means a line with a second "=" in its value yields
                    // three parts and is skipped entirely.
                    words = r.Split(line);

                    if (words.Length == 2)
                    {
                        parametername = words[0].Trim();
                        // Names are matched case-insensitively, but values such as the distance
                        // name are compared exactly as written.
                        parametername = parametername.ToLower();
                        parametervalue = words[1].Trim();

                        // A value that fails to convert leaves that setting at zero, because each
                        // case clears it before converting; the bad line is then ignored by the
                        // empty catch.
                        try
                        {
                            switch (parametername)
                            {
                                case "input":
                                    // An input file that does not exist leaves the name empty,
                                    // which later makes the sufficiency check fail with code 3.
                                    inputFilename = "";
                                    if (File.Exists(parametervalue))
                                    {
                                        inputFilename = parametervalue;
                                    }
                                    break;

                                case "bandwidth":
                                    bandwidth = 0;
                                    bandwidth = Convert.ToDouble(parametervalue);
                                    break;

                                case "bands":
                                    numberOfBands = 0;
                                    numberOfBands = Convert.ToInt32(parametervalue);
                                    break;

                                case "timebandwidth":
                                    timebandwidth = 0;
                                    timebandwidth = Convert.ToDouble(parametervalue);
                                    break;

                                case "timebands":
                                    numberOfTimebands = 0;
                                    numberOfTimebands = Convert.ToInt32(parametervalue);
                                    break;

                                case "iterations":
                                    iterations = 0;
                                    iterations = Convert.ToInt32(parametervalue);
                                    break;

                                case "distance":
                                    // Any unrecognised distance name falls back to 1. The values
                                    // are the matrix builder's: 0 manhattan, 1 euclidean.
                                    distanceAlgorithm = 1;  //--euclidean
                                    if (parametervalue == "euclidean")
                                        distanceAlgorithm = 1;
                                    if (parametervalue == "manhattan")
                                        distanceAlgorithm = 0;
                                    break;
                            }
                        }
                        catch { }
                    }
                }
                // Close is only reached on success; an exception while reading leaves the reader
                // to be collected.
                sr.Close();
            }
            catch
            {
                return 2;
            }

            // Return codes: 0 ready, 1 settings file missing, 2 read failure, 3 a required setting
            // is empty or not positive.
            if (doWeHaveSufficientParametersToConductAnalysis() == false)
            {
                return 3;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Every numeric setting must be strictly positive, so a zero from a failed conversion
        /// counts as missing.
        /// </summary>
        public bool doWeHaveSufficientParametersToConductAnalysis()
        {
            //--- check for input dataset...
            if (inputFilename == "")
                return false;
            //--- check for bandwidth
            if (bandwidth <= 0)
                return false;
            //--- check for number of bands
            if (numberOfBands <= 0)
                return false;
            //--- check for time bandwidth
            if (timebandwidth <= 0)
                return false;
            //--- check for number of timebands
            if (numberOfTimebands <= 0)
                return false;
            //--- check for number of iterations
            if (iterations <= 0)
                return false;

            //--- it would seem that all parameters necessary to run the Space-Time Near Repeat Analysis would be provided...
            return true;
        }
    }
}

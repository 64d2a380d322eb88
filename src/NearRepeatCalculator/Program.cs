using System;
using System.Windows.Forms;
using NearRepeats;

namespace NearRepeatCalculator
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: with no argument the main window, with a
        /// settings file a batch run that returns nsParameters' code, or 4 when the analysis fails.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new mainForm());
                return 0;
            }

            nsParameters.nsParameters parameters = new nsParameters.nsParameters();
            parameters.loadCmdLineArguments(args);
            int result = parameters.readParameterFile();
            switch (result)
            {
                case 1:
                    Console.WriteLine("The settings file " + args[0] + " does not exist.");
                    return result;
                case 2:
                    Console.WriteLine("The settings file " + args[0] + " could not be read.");
                    return result;
                case 3:
                    Console.WriteLine("A setting is missing or not positive, or the input file does not exist.");
                    return result;
            }

            //--- the settings file has no units: spatial units
            nsCompleteSpaceTimeNearRepeatAnalysis.nsCompleteSpaceTimeNearRepeatAnalysis analysis = new nsCompleteSpaceTimeNearRepeatAnalysis.nsCompleteSpaceTimeNearRepeatAnalysis();
            result = analysis.runAnalysis(parameters, 0);
            if (result != 0)
            {
                Console.WriteLine("The analysis failed with code " + result.ToString() + ".");
                return 4;
            }
            Console.WriteLine("Report: " + mainForm.htmlFilename);
            Console.WriteLine("Monte Carlo runs: " + mainForm.longFilename);
            return 0;
        }
    }
}

using System;
using System.Windows.Forms;

namespace NearRepeats
{
    /// <summary>
    /// The program's main window; its static members carry the program's name and version and the
    /// current analysis' start time and output files, which NsCreateHTML reads into the report.
    /// </summary>
    public partial class mainForm : Form
    {
        public static string progname = "NearRepeatCalculator";
        public static string version = "1.0";
        public static string htmlFilename = "";
        public static string longFilename = "";
        public static DateTime timeAnalysisStarted;

        public mainForm()
        {
            InitializeComponent();
        }
    }
}

using System;
using System.IO;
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
            //--- the iterations' index is 19, the distance's createDistanceMatrix's, the units' the report's
            cboIterations.SelectedIndex = 0;
            cboDistance.SelectedIndex = 0;
            cboUnits.SelectedIndex = 0;
        }
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
                txtInputFile.Text = dialog.FileName;
        }
        private void btnRun_Click(object sender, EventArgs e)
        {
            //--- fill the settings as readParameterFile would: the input only when it exists, 0 for a field that does not convert
            nsParameters.nsParameters parameters = new nsParameters.nsParameters();
            if (File.Exists(txtInputFile.Text))
                parameters.inputFilename = txtInputFile.Text;
            parameters.bandwidth = readDouble(txtBandwidth);
            parameters.numberOfBands = readInt(txtBands);
            parameters.timebandwidth = readDouble(txtTimebandwidth);
            parameters.numberOfTimebands = readInt(txtTimebands);
            parameters.iterations = readInt(cboIterations);
            parameters.distanceAlgorithm = cboDistance.SelectedIndex;

            if (parameters.doWeHaveSufficientParametersToConductAnalysis() == false)
            {
                lblStatus.Text = "Every setting needs a positive value and the input file must exist.";
                return;
            }

            lblStatus.Text = "Running...";
            lblStatus.Refresh();
            nsCompleteSpaceTimeNearRepeatAnalysis.nsCompleteSpaceTimeNearRepeatAnalysis analysis = new nsCompleteSpaceTimeNearRepeatAnalysis.nsCompleteSpaceTimeNearRepeatAnalysis();
            int result = analysis.runAnalysis(parameters, cboUnits.SelectedIndex);
            if (result == 0)
                lblStatus.Text = "Report written to " + htmlFilename;
            else
                lblStatus.Text = "The analysis failed with code " + result.ToString() + ".";
        }
        private double readDouble(Control field)
        {
            try
            {
                return Convert.ToDouble(field.Text);
            }
            catch
            {
                return 0;
            }
        }
        private int readInt(Control field)
        {
            try
            {
                return Convert.ToInt32(field.Text);
            }
            catch
            {
                return 0;
            }
        }
    }
}

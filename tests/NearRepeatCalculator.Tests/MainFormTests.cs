/*
 * Fills the main window's fields by control name, clicks Run and reads the status label, checking
 * both a rejected run and one that writes the report in feet.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NearRepeats;
using Xunit;

namespace NearRepeatCalculator.Tests
{
    public class MainFormTests
    {
        private static Control field(Form form, string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        private static void runWindow(string input, string bandwidth, out string status)
        {
            mainForm form = new mainForm();
            // The form is shown so that PerformClick, which raises Click only on a control that
            // can be selected, reaches btnRun_Click.
            form.Show();
            field(form, "txtInputFile").Text = input;
            field(form, "txtBandwidth").Text = bandwidth;
            field(form, "txtBands").Text = "2";
            field(form, "txtTimebandwidth").Text = "7";
            field(form, "txtTimebands").Text = "2";
            field(form, "cboIterations").Text = "19";
            ((ComboBox)field(form, "cboUnits")).SelectedIndex = 1;
            ((Button)field(form, "btnRun")).PerformClick();
            status = field(form, "lblStatus").Text;
            form.Close();
        }

        [Fact]
        public void runWritesTheReportInTheChosenUnits()
        {
            string input = TestFiles.write("incidents.csv", "0,0,2024-03-01", "100,0,2024-03-03", "5000,0,2024-06-01");
            string folder = Path.GetDirectoryName(input);
            string status;

            // An empty bandwidth fails to convert and becomes 0, so Run stops at the settings
            // check before any file is written.
            runWindow(input, "", out status);
            Assert.Contains("positive value", status);
            Assert.Single(Directory.GetFiles(folder));

            runWindow(input, "400", out status);
            Assert.Contains("incidents.htm", status);
            Assert.True(File.Exists(Path.Combine(folder, "incidents_long.csv")));
            // Units index 1 is feet, so the report's spatial band text reads in feet.
            Assert.Contains(">0 to 400 feet", File.ReadAllText(Path.Combine(folder, "incidents.htm")));
        }
    }
}

namespace NearRepeats
{
    partial class mainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInputFile = new System.Windows.Forms.Label();
            this.txtInputFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblBandwidth = new System.Windows.Forms.Label();
            this.txtBandwidth = new System.Windows.Forms.TextBox();
            this.lblBands = new System.Windows.Forms.Label();
            this.txtBands = new System.Windows.Forms.TextBox();
            this.lblTimebandwidth = new System.Windows.Forms.Label();
            this.txtTimebandwidth = new System.Windows.Forms.TextBox();
            this.lblTimebands = new System.Windows.Forms.Label();
            this.txtTimebands = new System.Windows.Forms.TextBox();
            this.lblIterations = new System.Windows.Forms.Label();
            this.cboIterations = new System.Windows.Forms.ComboBox();
            this.lblDistance = new System.Windows.Forms.Label();
            this.cboDistance = new System.Windows.Forms.ComboBox();
            this.lblUnits = new System.Windows.Forms.Label();
            this.cboUnits = new System.Windows.Forms.ComboBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInputFile
            // 
            this.lblInputFile.AutoSize = true;
            this.lblInputFile.Location = new System.Drawing.Point(12, 18);
            this.lblInputFile.Name = "lblInputFile";
            this.lblInputFile.Text = "Input file (X,Y,date):";
            // 
            // txtInputFile
            // 
            this.txtInputFile.Location = new System.Drawing.Point(170, 15);
            this.txtInputFile.Name = "txtInputFile";
            this.txtInputFile.Size = new System.Drawing.Size(220, 20);
            this.txtInputFile.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(396, 13);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblBandwidth
            // 
            this.lblBandwidth.AutoSize = true;
            this.lblBandwidth.Location = new System.Drawing.Point(12, 46);
            this.lblBandwidth.Name = "lblBandwidth";
            this.lblBandwidth.Text = "Spatial bandwidth:";
            // 
            // txtBandwidth
            // 
            this.txtBandwidth.Location = new System.Drawing.Point(170, 43);
            this.txtBandwidth.Name = "txtBandwidth";
            this.txtBandwidth.Size = new System.Drawing.Size(120, 20);
            this.txtBandwidth.TabIndex = 2;
            // 
            // lblBands
            // 
            this.lblBands.AutoSize = true;
            this.lblBands.Location = new System.Drawing.Point(12, 74);
            this.lblBands.Name = "lblBands";
            this.lblBands.Text = "Number of spatial bands:";
            // 
            // txtBands
            // 
            this.txtBands.Location = new System.Drawing.Point(170, 71);
            this.txtBands.Name = "txtBands";
            this.txtBands.Size = new System.Drawing.Size(120, 20);
            this.txtBands.TabIndex = 3;
            // 
            // lblTimebandwidth
            // 
            this.lblTimebandwidth.AutoSize = true;
            this.lblTimebandwidth.Location = new System.Drawing.Point(12, 102);
            this.lblTimebandwidth.Name = "lblTimebandwidth";
            this.lblTimebandwidth.Text = "Temporal bandwidth (days):";
            // 
            // txtTimebandwidth
            // 
            this.txtTimebandwidth.Location = new System.Drawing.Point(170, 99);
            this.txtTimebandwidth.Name = "txtTimebandwidth";
            this.txtTimebandwidth.Size = new System.Drawing.Size(120, 20);
            this.txtTimebandwidth.TabIndex = 4;
            // 
            // lblTimebands
            // 
            this.lblTimebands.AutoSize = true;
            this.lblTimebands.Location = new System.Drawing.Point(12, 130);
            this.lblTimebands.Name = "lblTimebands";
            this.lblTimebands.Text = "Number of temporal bands:";
            // 
            // txtTimebands
            // 
            this.txtTimebands.Location = new System.Drawing.Point(170, 127);
            this.txtTimebands.Name = "txtTimebands";
            this.txtTimebands.Size = new System.Drawing.Size(120, 20);
            this.txtTimebands.TabIndex = 5;
            // 
            // lblIterations
            // 
            this.lblIterations.AutoSize = true;
            this.lblIterations.Location = new System.Drawing.Point(12, 158);
            this.lblIterations.Name = "lblIterations";
            this.lblIterations.Text = "Iterations:";
            // 
            // cboIterations
            // 
            this.cboIterations.Location = new System.Drawing.Point(170, 155);
            this.cboIterations.Name = "cboIterations";
            this.cboIterations.Size = new System.Drawing.Size(120, 20);
            this.cboIterations.TabIndex = 6;
            this.cboIterations.Items.AddRange(new object[] {
            "19",
            "99",
            "999"});
            // 
            // lblDistance
            // 
            this.lblDistance.AutoSize = true;
            this.lblDistance.Location = new System.Drawing.Point(12, 186);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Text = "Distance:";
            // 
            // cboDistance
            // 
            this.cboDistance.Location = new System.Drawing.Point(170, 183);
            this.cboDistance.Name = "cboDistance";
            this.cboDistance.Size = new System.Drawing.Size(120, 20);
            this.cboDistance.TabIndex = 7;
            this.cboDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDistance.Items.AddRange(new object[] {
            "Manhattan",
            "Euclidean"});
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new System.Drawing.Point(12, 214);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Text = "Units:";
            // 
            // cboUnits
            // 
            this.cboUnits.Location = new System.Drawing.Point(170, 211);
            this.cboUnits.Name = "cboUnits";
            this.cboUnits.Size = new System.Drawing.Size(120, 20);
            this.cboUnits.TabIndex = 8;
            this.cboUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnits.Items.AddRange(new object[] {
            "Spatial units",
            "Feet",
            "Meters"});
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(170, 240);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.TabIndex = 9;
            this.btnRun.Text = "Run";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 275);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(460, 40);
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 321);
            this.Controls.Add(this.lblInputFile);
            this.Controls.Add(this.txtInputFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblBandwidth);
            this.Controls.Add(this.txtBandwidth);
            this.Controls.Add(this.lblBands);
            this.Controls.Add(this.txtBands);
            this.Controls.Add(this.lblTimebandwidth);
            this.Controls.Add(this.txtTimebandwidth);
            this.Controls.Add(this.lblTimebands);
            this.Controls.Add(this.txtTimebands);
            this.Controls.Add(this.lblIterations);
            this.Controls.Add(this.cboIterations);
            this.Controls.Add(this.lblDistance);
            this.Controls.Add(this.cboDistance);
            this.Controls.Add(this.lblUnits);
            this.Controls.Add(this.cboUnits);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.lblStatus);
            this.Name = "mainForm";
            this.Text = mainForm.progname;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblInputFile;
        private System.Windows.Forms.TextBox txtInputFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblBandwidth;
        private System.Windows.Forms.TextBox txtBandwidth;
        private System.Windows.Forms.Label lblBands;
        private System.Windows.Forms.TextBox txtBands;
        private System.Windows.Forms.Label lblTimebandwidth;
        private System.Windows.Forms.TextBox txtTimebandwidth;
        private System.Windows.Forms.Label lblTimebands;
        private System.Windows.Forms.TextBox txtTimebands;
        private System.Windows.Forms.Label lblIterations;
        private System.Windows.Forms.ComboBox cboIterations;
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.ComboBox cboDistance;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.ComboBox cboUnits;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Label lblStatus;
    }
}

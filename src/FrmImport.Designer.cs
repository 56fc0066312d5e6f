namespace XeroApi.NorleRix
{
    partial class FrmImport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.txtAuthorisationCode = new System.Windows.Forms.TextBox();
            this.lblAuthorisationCode = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnGetKey = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cboTracking = new System.Windows.Forms.ComboBox();
            this.btnSetting = new System.Windows.Forms.Button();
            this.lblOrganisation = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAuthorisationCode
            // 
            this.txtAuthorisationCode.Location = new System.Drawing.Point(21, 44);
            this.txtAuthorisationCode.Name = "txtAuthorisationCode";
            this.txtAuthorisationCode.Size = new System.Drawing.Size(178, 20);
            this.txtAuthorisationCode.TabIndex = 5;
            // 
            // lblAuthorisationCode
            // 
            this.lblAuthorisationCode.AutoSize = true;
            this.lblAuthorisationCode.Location = new System.Drawing.Point(11, 28);
            this.lblAuthorisationCode.Name = "lblAuthorisationCode";
            this.lblAuthorisationCode.Size = new System.Drawing.Size(96, 13);
            this.lblAuthorisationCode.TabIndex = 4;
            this.lblAuthorisationCode.Text = "Authorisation Code";
            // 
            // btnConnect
            // 
            this.btnConnect.Enabled = false;
            this.btnConnect.Location = new System.Drawing.Point(234, 73);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 7;
            this.btnConnect.Text = "2. Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnGetKey
            // 
            this.btnGetKey.Location = new System.Drawing.Point(234, 44);
            this.btnGetKey.Name = "btnGetKey";
            this.btnGetKey.Size = new System.Drawing.Size(75, 23);
            this.btnGetKey.TabIndex = 9;
            this.btnGetKey.Text = "1. Get Key";
            this.btnGetKey.UseVisualStyleBackColor = true;
            this.btnGetKey.Click += new System.EventHandler(this.btnGetKey_Click);
            // 
            // btnImport
            // 
            this.btnImport.Enabled = false;
            this.btnImport.Location = new System.Drawing.Point(234, 101);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 10;
            this.btnImport.Text = "3. Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.cboTracking);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(14, 73);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 80);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parameters";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(7, 21);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(139, 17);
            this.checkBox1.TabIndex = 12;
            this.checkBox1.Text = "Use a tracking category";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // cboTracking
            // 
            this.cboTracking.Enabled = false;
            this.cboTracking.FormattingEnabled = true;
            this.cboTracking.Location = new System.Drawing.Point(27, 44);
            this.cboTracking.Name = "cboTracking";
            this.cboTracking.Size = new System.Drawing.Size(158, 21);
            this.cboTracking.TabIndex = 55;
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(271, 9);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(48, 23);
            this.btnSetting.TabIndex = 12;
            this.btnSetting.Text = "Setting";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Visible = false;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // lblOrganisation
            // 
            this.lblOrganisation.AutoSize = true;
            this.lblOrganisation.Location = new System.Drawing.Point(11, 9);
            this.lblOrganisation.Name = "lblOrganisation";
            this.lblOrganisation.Size = new System.Drawing.Size(0, 13);
            this.lblOrganisation.TabIndex = 13;
            // 
            // FrmImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 159);
            this.Controls.Add(this.lblOrganisation);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnGetKey);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.txtAuthorisationCode);
            this.Controls.Add(this.lblAuthorisationCode);
            this.Name = "FrmImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Xero Integration";
            this.Load += new System.EventHandler(this.FrmImport_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtAuthorisationCode;
        private System.Windows.Forms.Label lblAuthorisationCode;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnGetKey;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ComboBox cboTracking;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Label lblOrganisation;
    }
}

namespace XeroApi.NorleRix
{
    partial class FrmConnect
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
            this.SuspendLayout();
            // 
            // txtAuthorisationCode
            // 
            this.txtAuthorisationCode.Location = new System.Drawing.Point(21, 44);
            this.txtAuthorisationCode.Name = "txtAuthorisationCode";
            this.txtAuthorisationCode.Size = new System.Drawing.Size(178, 20);
            this.txtAuthorisationCode.TabIndex = 1;
            // 
            // lblAuthorisationCode
            // 
            this.lblAuthorisationCode.AutoSize = true;
            this.lblAuthorisationCode.Location = new System.Drawing.Point(11, 28);
            this.lblAuthorisationCode.Name = "lblAuthorisationCode";
            this.lblAuthorisationCode.Size = new System.Drawing.Size(96, 13);
            this.lblAuthorisationCode.TabIndex = 0;
            this.lblAuthorisationCode.Text = "Authorisation Code";
            // 
            // btnConnect
            // 
            this.btnConnect.Enabled = false;
            this.btnConnect.Location = new System.Drawing.Point(234, 73);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 3;
            this.btnConnect.Text = "2. Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnGetKey
            // 
            this.btnGetKey.Location = new System.Drawing.Point(234, 44);
            this.btnGetKey.Name = "btnGetKey";
            this.btnGetKey.Size = new System.Drawing.Size(75, 23);
            this.btnGetKey.TabIndex = 2;
            this.btnGetKey.Text = "1. Get Key";
            this.btnGetKey.UseVisualStyleBackColor = true;
            this.btnGetKey.Click += new System.EventHandler(this.btnGetKey_Click);
            // 
            // FrmConnect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 110);
            this.Controls.Add(this.btnGetKey);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.txtAuthorisationCode);
            this.Controls.Add(this.lblAuthorisationCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmConnect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect to Xero";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtAuthorisationCode;
        private System.Windows.Forms.Label lblAuthorisationCode;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnGetKey;
    }
}

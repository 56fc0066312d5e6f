namespace XeroApi.NorleRix
{
    partial class FrmExport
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblAccessSecret = new System.Windows.Forms.Label();
            this.lblAccessKey = new System.Windows.Forms.Label();
            this.lblConsumerSecret = new System.Windows.Forms.Label();
            this.lblConsumerKey = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.cboTracking = new System.Windows.Forms.ComboBox();
            this.dtTo = new System.Windows.Forms.DateTimePicker();
            this.btnExportBalance = new System.Windows.Forms.Button();
            this.btnBalance = new System.Windows.Forms.Button();
            this.btnExportAccounts = new System.Windows.Forms.Button();
            this.btnexportProfit = new System.Windows.Forms.Button();
            this.dtFrom = new System.Windows.Forms.DateTimePicker();
            this.btnProfit = new System.Windows.Forms.Button();
            this.btnAccounts = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.lvAccounts = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader17 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader18 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.pnlChart = new System.Windows.Forms.Panel();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabBanlance = new System.Windows.Forms.TabControl();
            this.pnlBalance = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dtBalanceTo = new System.Windows.Forms.DateTimePicker();
            this.dtBalanceFrom = new System.Windows.Forms.DateTimePicker();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabProfit = new System.Windows.Forms.TabControl();
            this.pnlProfit = new System.Windows.Forms.Panel();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.pnlChart.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.pnlBalance.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.pnlProfit.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblAccessSecret);
            this.panel1.Controls.Add(this.lblAccessKey);
            this.panel1.Controls.Add(this.lblConsumerSecret);
            this.panel1.Controls.Add(this.lblConsumerKey);
            this.panel1.Controls.Add(this.btnConnect);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(973, 46);
            this.panel1.TabIndex = 0;
            // 
            // lblAccessSecret
            // 
            this.lblAccessSecret.AutoSize = true;
            this.lblAccessSecret.Location = new System.Drawing.Point(448, 26);
            this.lblAccessSecret.Name = "lblAccessSecret";
            this.lblAccessSecret.Size = new System.Drawing.Size(76, 13);
            this.lblAccessSecret.TabIndex = 49;
            this.lblAccessSecret.Text = "Access Secret";
            this.lblAccessSecret.Visible = false;
            // 
            // lblAccessKey
            // 
            this.lblAccessKey.AutoSize = true;
            this.lblAccessKey.Location = new System.Drawing.Point(448, 7);
            this.lblAccessKey.Name = "lblAccessKey";
            this.lblAccessKey.Size = new System.Drawing.Size(63, 13);
            this.lblAccessKey.TabIndex = 48;
            this.lblAccessKey.Text = "Access Key";
            this.lblAccessKey.Visible = false;
            // 
            // lblConsumerSecret
            // 
            this.lblConsumerSecret.AutoSize = true;
            this.lblConsumerSecret.Location = new System.Drawing.Point(13, 27);
            this.lblConsumerSecret.Name = "lblConsumerSecret";
            this.lblConsumerSecret.Size = new System.Drawing.Size(88, 13);
            this.lblConsumerSecret.TabIndex = 47;
            this.lblConsumerSecret.Text = "Consumer Secret";
            // 
            // lblConsumerKey
            // 
            this.lblConsumerKey.AutoSize = true;
            this.lblConsumerKey.Location = new System.Drawing.Point(13, 8);
            this.lblConsumerKey.Name = "lblConsumerKey";
            this.lblConsumerKey.Size = new System.Drawing.Size(75, 13);
            this.lblConsumerKey.TabIndex = 46;
            this.lblConsumerKey.Text = "Consumer Key";
            // 
            // btnConnect
            // 
            this.btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnect.Location = new System.Drawing.Point(877, 12);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // cboTracking
            // 
            this.cboTracking.Enabled = false;
            this.cboTracking.FormattingEnabled = true;
            this.cboTracking.Location = new System.Drawing.Point(202, 41);
            this.cboTracking.Name = "cboTracking";
            this.cboTracking.Size = new System.Drawing.Size(249, 21);
            this.cboTracking.TabIndex = 50;
            this.cboTracking.SelectedIndexChanged += new System.EventHandler(this.cboTracking_SelectedIndexChanged);
            // 
            // dtTo
            // 
            this.dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtTo.Location = new System.Drawing.Point(357, 16);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new System.Drawing.Size(94, 20);
            this.dtTo.TabIndex = 43;
            // 
            // btnExportBalance
            // 
            this.btnExportBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportBalance.Enabled = false;
            this.btnExportBalance.Location = new System.Drawing.Point(764, 10);
            this.btnExportBalance.Name = "btnExportBalance";
            this.btnExportBalance.Size = new System.Drawing.Size(160, 23);
            this.btnExportBalance.TabIndex = 42;
            this.btnExportBalance.Text = "Export All Balance Sheet";
            this.btnExportBalance.UseVisualStyleBackColor = true;
            this.btnExportBalance.Click += new System.EventHandler(this.btnExportBalance_Click);
            // 
            // btnBalance
            // 
            this.btnBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBalance.Location = new System.Drawing.Point(587, 10);
            this.btnBalance.Name = "btnBalance";
            this.btnBalance.Size = new System.Drawing.Size(160, 23);
            this.btnBalance.TabIndex = 41;
            this.btnBalance.Text = "Get All Balance Sheet";
            this.btnBalance.UseVisualStyleBackColor = true;
            this.btnBalance.Click += new System.EventHandler(this.btnBalance_Click);
            // 
            // btnExportAccounts
            // 
            this.btnExportAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportAccounts.Enabled = false;
            this.btnExportAccounts.Location = new System.Drawing.Point(767, 8);
            this.btnExportAccounts.Name = "btnExportAccounts";
            this.btnExportAccounts.Size = new System.Drawing.Size(160, 23);
            this.btnExportAccounts.TabIndex = 40;
            this.btnExportAccounts.Text = "Export Chart of Accounts";
            this.btnExportAccounts.UseVisualStyleBackColor = true;
            this.btnExportAccounts.Click += new System.EventHandler(this.btnExportAccounts_Click);
            // 
            // btnexportProfit
            // 
            this.btnexportProfit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnexportProfit.Enabled = false;
            this.btnexportProfit.Location = new System.Drawing.Point(764, 42);
            this.btnexportProfit.Name = "btnexportProfit";
            this.btnexportProfit.Size = new System.Drawing.Size(160, 23);
            this.btnexportProfit.TabIndex = 39;
            this.btnexportProfit.Text = "Export All Profit && Loss";
            this.btnexportProfit.UseVisualStyleBackColor = true;
            this.btnexportProfit.Click += new System.EventHandler(this.btnexportProfit_Click);
            // 
            // dtFrom
            // 
            this.dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFrom.Location = new System.Drawing.Point(202, 15);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new System.Drawing.Size(94, 20);
            this.dtFrom.TabIndex = 38;
            // 
            // btnProfit
            // 
            this.btnProfit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProfit.Location = new System.Drawing.Point(764, 13);
            this.btnProfit.Name = "btnProfit";
            this.btnProfit.Size = new System.Drawing.Size(160, 23);
            this.btnProfit.TabIndex = 37;
            this.btnProfit.Text = "Get All Profit && Loss";
            this.btnProfit.UseVisualStyleBackColor = true;
            this.btnProfit.Click += new System.EventHandler(this.btnProfit_Click);
            // 
            // btnAccounts
            // 
            this.btnAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccounts.Location = new System.Drawing.Point(590, 8);
            this.btnAccounts.Name = "btnAccounts";
            this.btnAccounts.Size = new System.Drawing.Size(160, 23);
            this.btnAccounts.TabIndex = 36;
            this.btnAccounts.Text = "Get Chart of Accounts";
            this.btnAccounts.UseVisualStyleBackColor = true;
            this.btnAccounts.Click += new System.EventHandler(this.btnAccounts_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabControl2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 46);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(973, 427);
            this.panel3.TabIndex = 2;
            // 
            // tabControl2
            // 
            this.tabControl2.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Multiline = true;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(973, 427);
            this.tabControl2.TabIndex = 38;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.lvAccounts);
            this.tabPage6.Controls.Add(this.pnlChart);
            this.tabPage6.Location = new System.Drawing.Point(23, 4);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(946, 419);
            this.tabPage6.TabIndex = 2;
            this.tabPage6.Text = "Chart of Accounts";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // lvAccounts
            // 
            this.lvAccounts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader17,
            this.columnHeader18});
            this.lvAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAccounts.GridLines = true;
            this.lvAccounts.HideSelection = false;
            this.lvAccounts.HoverSelection = true;
            this.lvAccounts.Location = new System.Drawing.Point(0, 40);
            this.lvAccounts.Name = "lvAccounts";
            this.lvAccounts.Size = new System.Drawing.Size(946, 379);
            this.lvAccounts.TabIndex = 34;
            this.lvAccounts.UseCompatibleStateImageBehavior = false;
            this.lvAccounts.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Code";
            this.columnHeader1.Width = 50;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 180;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Description";
            this.columnHeader3.Width = 500;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Type";
            this.columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Tax Rate";
            this.columnHeader5.Width = 140;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "Expense Claims";
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "Enable Payments";
            // 
            // pnlChart
            // 
            this.pnlChart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlChart.Controls.Add(this.btnExportAccounts);
            this.pnlChart.Controls.Add(this.btnAccounts);
            this.pnlChart.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChart.Enabled = false;
            this.pnlChart.Location = new System.Drawing.Point(0, 0);
            this.pnlChart.Name = "pnlChart";
            this.pnlChart.Size = new System.Drawing.Size(946, 40);
            this.pnlChart.TabIndex = 1;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tabBanlance);
            this.tabPage4.Controls.Add(this.pnlBalance);
            this.tabPage4.Location = new System.Drawing.Point(23, 4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(946, 419);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "Balance";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabBanlance
            // 
            this.tabBanlance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBanlance.Location = new System.Drawing.Point(3, 48);
            this.tabBanlance.Name = "tabBanlance";
            this.tabBanlance.SelectedIndex = 0;
            this.tabBanlance.Size = new System.Drawing.Size(940, 368);
            this.tabBanlance.TabIndex = 38;
            // 
            // pnlBalance
            // 
            this.pnlBalance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBalance.Controls.Add(this.label4);
            this.pnlBalance.Controls.Add(this.label5);
            this.pnlBalance.Controls.Add(this.dtBalanceTo);
            this.pnlBalance.Controls.Add(this.dtBalanceFrom);
            this.pnlBalance.Controls.Add(this.btnBalance);
            this.pnlBalance.Controls.Add(this.btnExportBalance);
            this.pnlBalance.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBalance.Enabled = false;
            this.pnlBalance.Location = new System.Drawing.Point(3, 3);
            this.pnlBalance.Name = "pnlBalance";
            this.pnlBalance.Size = new System.Drawing.Size(940, 45);
            this.pnlBalance.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(229, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 13);
            this.label4.TabIndex = 51;
            this.label4.Text = "To";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 13);
            this.label5.TabIndex = 50;
            this.label5.Text = "From";
            // 
            // dtBalanceTo
            // 
            this.dtBalanceTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtBalanceTo.Location = new System.Drawing.Point(274, 9);
            this.dtBalanceTo.Name = "dtBalanceTo";
            this.dtBalanceTo.Size = new System.Drawing.Size(94, 20);
            this.dtBalanceTo.TabIndex = 49;
            // 
            // dtBalanceFrom
            // 
            this.dtBalanceFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtBalanceFrom.Location = new System.Drawing.Point(61, 9);
            this.dtBalanceFrom.Name = "dtBalanceFrom";
            this.dtBalanceFrom.Size = new System.Drawing.Size(94, 20);
            this.dtBalanceFrom.TabIndex = 48;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.tabProfit);
            this.tabPage5.Controls.Add(this.pnlProfit);
            this.tabPage5.Location = new System.Drawing.Point(23, 4);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(946, 419);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "Profit & Loss";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabProfit
            // 
            this.tabProfit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabProfit.Location = new System.Drawing.Point(3, 79);
            this.tabProfit.Name = "tabProfit";
            this.tabProfit.SelectedIndex = 0;
            this.tabProfit.Size = new System.Drawing.Size(940, 337);
            this.tabProfit.TabIndex = 38;
            // 
            // pnlProfit
            // 
            this.pnlProfit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProfit.Controls.Add(this.radioButton2);
            this.pnlProfit.Controls.Add(this.radioButton1);
            this.pnlProfit.Controls.Add(this.cboTracking);
            this.pnlProfit.Controls.Add(this.dtFrom);
            this.pnlProfit.Controls.Add(this.dtTo);
            this.pnlProfit.Controls.Add(this.btnexportProfit);
            this.pnlProfit.Controls.Add(this.btnProfit);
            this.pnlProfit.Controls.Add(this.label3);
            this.pnlProfit.Controls.Add(this.label1);
            this.pnlProfit.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProfit.Enabled = false;
            this.pnlProfit.Location = new System.Drawing.Point(3, 3);
            this.pnlProfit.Name = "pnlProfit";
            this.pnlProfit.Size = new System.Drawing.Size(940, 76);
            this.pnlProfit.TabIndex = 1;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(21, 45);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(138, 17);
            this.radioButton2.TabIndex = 52;
            this.radioButton2.Text = "Use a tracking category";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(21, 16);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(107, 17);
            this.radioButton1.TabIndex = 51;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Use a date range";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(457, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 13);
            this.label3.TabIndex = 47;
            this.label3.Text = "(to)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(302, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 45;
            this.label1.Text = "(from)";
            // 
            // FrmExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(973, 473);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "FrmExport";
            this.Text = "Xero Integrator";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.pnlChart.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.pnlBalance.ResumeLayout(false);
            this.pnlBalance.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.pnlProfit.ResumeLayout(false);
            this.pnlProfit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;        
        private System.Windows.Forms.Button btnConnect;        
        private System.Windows.Forms.Panel panel3;        
        private System.Windows.Forms.Button btnAccounts;
        private System.Windows.Forms.Button btnProfit;
        private System.Windows.Forms.DateTimePicker dtFrom;
        private System.Windows.Forms.ComboBox cboTracking;
        private System.Windows.Forms.DateTimePicker dtTo;        
        private System.Windows.Forms.Button btnExportBalance;
        private System.Windows.Forms.Button btnBalance;
        private System.Windows.Forms.Button btnExportAccounts;
        private System.Windows.Forms.Button btnexportProfit;        
        private System.Windows.Forms.Label lblConsumerSecret;
        private System.Windows.Forms.Label lblConsumerKey;
        private System.Windows.Forms.Label lblAccessSecret;
        private System.Windows.Forms.Label lblAccessKey;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel pnlBalance;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Panel pnlProfit;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.ListView lvAccounts;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.Panel pnlChart;
        private System.Windows.Forms.TabControl tabBanlance;
        private System.Windows.Forms.TabControl tabProfit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtBalanceTo;
        private System.Windows.Forms.DateTimePicker dtBalanceFrom;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
    }
}

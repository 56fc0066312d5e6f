/*
 * Drives a Windows Forms tool that connects to Xero through a Repository, lists the chart of
 * accounts, and shows monthly balance sheets and profit and loss reports in list views that can be
 * written to tab-separated files. The report and account panels stay disabled until
 * btnConnect_Click stores the repository returned by the FrmConnect dialog. Each report handler
 * builds one tab page per month with ListView(). RenderListColumn then sets the columns from the
 * report's first row, and ParseReport fills the rows. Report rows show account codes taken from
 * hAccount, a code-to-name table filled when accounts are listed or, if it is still empty, on the
 * first parsed report. The export handlers read the list views back, so a report must be fetched
 * before it can be exported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using XeroApi.Model;
using XeroApi.Model.Reporting;

namespace XeroApi.NorleRix
{
    public partial class FrmExport : Form
    {
        private const string UserAgent = "Xero.API.Integrator v1.0";
        private const string ConsumerKey = "YOUR_CONSUMER_KEY";
        private const string ConsumerSecret = "YOUR_CONSUMER_SECRET";
        /// <summary>
        /// Set only when the connect dialog returns OK. The fetch methods return early while it is
        /// null.
        /// </summary>
        private Repository repository = null;

        public FrmExport()
        {
            InitializeComponent();
            // Shows the built-in consumer pair before any connection. btnConnect_Click overwrites
            // these labels with whatever the dialog hands back.
            lblConsumerKey.Text = "Consumer Key: " + ConsumerKey;
            lblConsumerSecret.Text = "Consumer Secret: " + ConsumerSecret;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            FrmConnect frmConnect = new FrmConnect();
            frmConnect.ConsumerKey = ConsumerKey;
            frmConnect.ConsumerSecret = ConsumerSecret;
            // The dialog receives the consumer pair and, on OK, returns a ready repository and the
            // access pair it obtained. Any other result leaves the form and the previous
            // repository as they were.
            DialogResult result = frmConnect.ShowDialog();
            if (DialogResult.OK.Equals(result))
            {
                repository = frmConnect.RepositoryXero;
                // Runs first so the window title names the organisation of the new connection.
                GetData(repository);

                lblConsumerKey.Text = "Consumer Key: " + frmConnect.ConsumerKey;
                lblConsumerSecret.Text = "Consumer Secret: " + frmConnect.ConsumerSecret;
                lblAccessKey.Text = "Access Key: " + frmConnect.AccessKey;
                lblAccessKey.Visible = true;
                lblAccessSecret.Text = "Access Secret: " + frmConnect.AccessSecret;
                lblAccessSecret.Visible = true;
                // The tracking combo is rebound for this organisation before the panels are
                // enabled, so tracking mode always has at least the None row to select.
                GetTrackingCategories(repository);
                pnlBalance.Enabled = true;
                pnlProfit.Enabled = true;
                pnlChart.Enabled = true;
            }
        }

        private void btnAccounts_Click(object sender, EventArgs e)
        {
            // Export is enabled only after the grid has been refilled, so an export always has
            // rows behind it.
            GetAllAccounts(repository);
            btnExportAccounts.Enabled = true;
        }

        private void btnProfit_Click(object sender, EventArgs e)
        {
            GetAllProfit();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Expects the sender to be a CheckBox. The cast yields null for any other control.
            cboTracking.Enabled = (sender as CheckBox).Checked;
        }

        private void btnBalance_Click(object sender, EventArgs e)
        {
            GetAllBalance();
        }

        private void btnExportBalance_Click(object sender, EventArgs e)
        {
            ExportOneColumnCSV(tabBanlance, "Balance");
        }

        private void btnexportProfit_Click(object sender, EventArgs e)
        {
            // Date range mode writes one file per month tab. Tracking mode has a single tab, which
            // is exported whole, with all its columns.
            if (radioButton1.Checked)
            {
                ExportOneColumnCSV(tabProfit, "Profit");
            }
            else
            {
                if (tabProfit.TabPages[0] != null)
                {
                    // Each generated tab page holds its ListView as the first control, because
                    // ListView() adds it that way.
                    ListView listCtrl = tabProfit.TabPages[0].Controls[0] as ListView;
                    if (listCtrl != null) ExportCSV(listCtrl, "Profit_" + tabProfit.TabPages[0].Text);
                }                
            }
        }

        private void btnExportAccounts_Click(object sender, EventArgs e)
        {
            ExportCSV(lvAccounts);
        }

        /// <summary>
        /// Asks for one file name, then writes each tab's list to its own file. Each file name is
        /// derived from the chosen name plus that list's first value column header, so every month
        /// lands in a separate file.
        /// </summary>
        private void ExportOneColumnCSV(TabControl tabCtrl, string strFilename)
        {            
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Title = "Choose file to save to",
                FileName = strFilename + ".csv",
                Filter = "CSV (*.csv)|*.csv",
                FilterIndex = 0,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (TabPage o in tabCtrl.TabPages)
                {
                    var listCtrl = o.Controls[0] as ListView;
                    if (listCtrl != null) ExportOneColumnCSV(listCtrl, saveFileDialog.FileName);
                }
            }
        }

        private void GetData(Repository repository)
        {
            if (null == repository) return;
            //Organisation name
            Organisation org = repository.Organisation;            
            // The window title becomes Xero Integrator followed by the organisation name in
            // brackets.
            this.Text = string.Format("Xero Integrator [{0}]", org.Name);
        }

        /// <summary>
        /// Variant that fills the combo with key-value pairs: the id as Key, the name as Value, led
        /// by a None entry with id -1. GetAllProfit casts the selection to DataRowView, so only the
        /// DataTable-bound GetTrackingCategories matches what it expects.
        /// </summary>
        private void GetTrackingCategories1(Repository repository)
        {
            if (null == repository) return;
            cboTracking.Items.Clear();
            cboTracking.DisplayMember = "Value";
            cboTracking.ValueMember = "Key";
            cboTracking.Items.Insert(0,new KeyValuePair<string, string>("-1", "None"));
            foreach (TrackingCategory trackingCatgory in repository.TrackingCategories)
            {
               KeyValuePair<string, string> kv = new KeyValuePair<string, string>(trackingCatgory.TrackingCategoryID.ToString(), trackingCatgory.Name);
               cboTracking.Items.Add(kv); 
            }
            cboTracking.SelectedIndex = 0;
        }

        private void GetTrackingCategories(Repository repository)
        {
            if (null == repository) return;
            // A DataTable backs the combo so that GetAllProfit can read both Id and Name from the
            // selected DataRowView. Its first row, with id -1, is the None choice.
            DataTable dtbl = new DataTable("category");
            dtbl.Columns.Add("Id");
            dtbl.Columns.Add("Name");
            dtbl.Rows.Add("-1", "None");
            // The binding of an earlier connect is dropped and Items are cleared before DataSource
            // is set, because a bound ComboBox cannot have its Items changed directly.
            cboTracking.DataSource = null;
            cboTracking.Items.Clear();
            cboTracking.DisplayMember = "Name";
            cboTracking.ValueMember = "Id";
            foreach (TrackingCategory trackingCatgory in repository.TrackingCategories)
            {
               dtbl.Rows.Add(trackingCatgory.TrackingCategoryID.ToString(), trackingCatgory.Name); 
            }
            cboTracking.DataSource = dtbl;
            // Selects the None row, so each new connection starts with no category chosen.
            cboTracking.SelectedIndex = 0;
        }

        private void GetAllAccounts(Repository repository)
        {
            
            if (null == repository) return;
            // Only the grid is cleared. hAccount keeps its earlier entries, and AddAccountToList
            // skips codes it already holds.
            lvAccounts.Items.Clear();
            //GetAccounts
            foreach (Account account in repository.Accounts)
            {
                AddAccountToGrid(lvAccounts, account);
                AddAccountToList(hAccount, account);
            }
        }

        private void AddAccountToGrid(ListView listCtrl, Account account)
        {
            // The item is created with the account ID as its text and relabelled with the code a
            // few lines down, while Tag keeps the ID. Sub-items follow the designer column order:
            // Name, Description, Type, Tax Rate, Expense Claims, Enable Payments.
            ListViewItem item = listCtrl.Items.Add(account.AccountID.ToString());
            item.Tag = account.AccountID;
            item.SubItems.Add(account.Name);
            item.Text = account.Code;
            item.SubItems.Add(account.Description);
            item.SubItems.Add(account.Type);
            item.SubItems.Add(account.TaxType);
            if (account.ShowInExpenseClaims) item.SubItems.Add("Yes");
            else item.SubItems.Add("No");
            // A null setting counts as false, so such an account shows No.
            if (account.EnablePaymentsToAccount.GetValueOrDefault())
            {
                item.SubItems.Add("Yes");
            }
            else
            {
                item.SubItems.Add("No");
            }
        }

        /// <summary>
        /// Maps account code to account name. Report rows carry only names, so GetAccountCode
        /// searches this table by value to find a code.
        /// </summary>
        private Hashtable hAccount = new Hashtable();

        /// <summary>
        /// Reads the repository field directly, so it relies on a prior connect. ParseReport calls
        /// it when the table is still empty.
        /// </summary>
        private void AddAccountsToList()
        {            
            foreach (Account account in repository.Accounts)
            {                
                AddAccountToList(hAccount, account);
            }            
        }

        private void AddAccountToList(Hashtable hAccount, Account account)
        {
            // The code is the key, so only the first name seen for a code is kept and later
            // duplicates are ignored. An account without a code has no key and is left out.
            if (account.Code != null && !hAccount.ContainsKey(account.Code))
                hAccount.Add(account.Code, account.Name);
        }

        private void GetAllProfit(Repository repository)
        {
            if (null == repository) return;
            tabControl2.SelectedIndex = 1;
            Report reportProfitAndLoss = repository.Reports.RunDynamicReport(new ProfitAndLossReport(new DateTime(2013, 11, 1), new DateTime(2013, 11, 30)));

            if (null == reportProfitAndLoss) { }                
        }
        /// <summary>
        /// Rebuilds the profit tabs from scratch on each press. Date range mode makes one tab per
        /// calendar month from From to To. Tracking mode makes a single tab over the same
        /// whole-month span, filtered by the chosen category.
        /// </summary>
        private void GetAllProfit()       
        {
            tabProfit.TabPages.Clear();
            
            if (radioButton1.Checked)
            {
                int totalMonth = GetTotalMonth(dtFrom.Value.Date, dtTo.Value.Date);
                // The tabs were already cleared above, so export is disabled rather than left
                // pointing at an empty control.
                if (totalMonth <= 0)
                {
                    MessageBox.Show("From date cannot be greater than To date");
                    btnexportProfit.Enabled = false;
                    return;
                }
                DateTime date = dtFrom.Value.Date; 
                // Moving to day 1 lets the loop step one whole month at a time. Each report then
                // ends on DaysInMonth of its own month, so a February tab in a leap year ends on
                // day 29.
                date = new DateTime(date.Year, date.Month, 1);
                for(int i = 0; i < totalMonth;i++)
                {
                    // Tab titles are the full month name and four-digit year in the current
                    // culture. ListView() also uses the title, with spaces replaced by
                    // underscores, in control names.
                    ListView listCtrl = ListView(tabProfit, date.ToString("MMMM") + " " + date.ToString("yyyy"));
                    GetProfit(listCtrl, new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month)));
                    date = date.AddMonths(1);
                }
                
            }
            else            
            {
                // SelectedItem is a DataRowView because the combo is bound to the DataTable built
                // in GetTrackingCategories.
                DataRow row = ((DataRowView)cboTracking.SelectedItem).Row;
                ListView listCtrl = ListView(tabProfit, row["Name"].ToString());
                // The DataTable columns have no declared type, so they hold strings and the
                // comparison with -1 matches the None row. That row is passed on as an empty
                // string rather than -1.
                if ("-1".Equals(row["Id"])) GetProfit(listCtrl, string.Empty);
                else GetProfit(listCtrl, row["Id"].ToString());
            }
            btnexportProfit.Enabled = true;
        }

        private void GetProfit(ListView listCtrl, DateTime date)
        {
            if (null == repository) return;
            // Runs from the first day of the given date's month through the given date. Callers
            // pass the month's last day.
            Report reportProfitAndLoss = repository.Reports.RunDynamicReport(new ProfitAndLossReport(new DateTime(date.Year, date.Month, 1), date));
            if (null == reportProfitAndLoss) { return; }
                                            
            // Columns must be built before rows are parsed. RenderListColumn clears the list, and
            // ParseReport adds sub-items in the column order that RenderListColumn set.
            RenderListColumn(listCtrl, reportProfitAndLoss);
            ParseReport(listCtrl, reportProfitAndLoss);
        }

        private void GetProfit(ListView listCtrl, string trackingCategoryID)
        {
            if (null == repository) return;
            // Covers the whole months from From to To, as the date range mode does.
            DateTime from = dtFrom.Value.Date, to = dtTo.Value.Date;
            Report reportProfitAndLoss = repository.Reports.RunDynamicReport(new ProfitAndLossReport(new DateTime(from.Year, from.Month, 1), new DateTime(to.Year, to.Month, DateTime.DaysInMonth(to.Year, to.Month)), trackingCategoryID));
            if (null == reportProfitAndLoss) { return; }

            RenderListColumn(listCtrl, reportProfitAndLoss);
            ParseReport(listCtrl, reportProfitAndLoss);            
        }

        /// <summary>
        /// Appends a new tab to tabCtrl holding one docked details-view ListView and returns that
        /// list. The export code later finds it as the page's first control.
        /// </summary>
        private ListView ListView(TabControl tabCtrl, string title)
        {
            var tabPage = new TabPage();
            tabPage.Location = new System.Drawing.Point(4, 22);
            tabPage.Name = "Page" + title.Replace(" ", "_");
            tabPage.Text = title;
            tabPage.UseVisualStyleBackColor = true;
            tabCtrl.TabPages.Add(tabPage);

            ListView listCtrl = new ListView();
            listCtrl.Dock = DockStyle.Fill;
            listCtrl.GridLines = true;
            listCtrl.HideSelection = false;
            listCtrl.HoverSelection = true;
            listCtrl.Location = new System.Drawing.Point(3, 3);
            listCtrl.Name = "listBalance" + title.Replace(" ", "_");
            listCtrl.UseCompatibleStateImageBehavior = false;
            listCtrl.View = View.Details;
            
            tabPage.Controls.Add(listCtrl);

            return listCtrl;
        }

        private void GetAllBalance()
        {
            // Uses the same inclusive month count as profit mode. The check runs before the tabs
            // are cleared, so an invalid range leaves the previous months on screen but with
            // export disabled.
            int totalMonth = GetTotalMonth(dtBalanceFrom.Value.Date, dtBalanceTo.Value.Date);
            if (totalMonth <= 0)
            {
                MessageBox.Show("From date cannot be greater than To date");
                btnExportBalance.Enabled = false;
                return;
            }
            DateTime date = dtBalanceFrom.Value.Date;
            date = new DateTime(date.Year, date.Month, 1);
            tabBanlance.TabPages.Clear();

            for (int i = 0; i < totalMonth; i++)
            {
                ListView listCtrl = ListView(tabBanlance, date.ToString("MMMM") + " " + date.ToString("yyyy"));
                // Each tab shows a balance sheet as at the last day of its month.
                GetBalance(listCtrl, new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month)));
                date = date.AddMonths(1);
                // After each month is rendered its last report column is dropped, so the list ends
                // with the column before it.
                listCtrl.Columns.RemoveAt(listCtrl.Columns.Count - 1);
            }
            btnExportBalance.Enabled = true;            
        }

        private void GetBalance(ListView listCtrl, DateTime date)
        {
            if (null == repository) return;
            
            Report reportBalanceSheet = repository.Reports.RunDynamicReport(new BalanceSheetReport(date));
            if (null == reportBalanceSheet){ return; }
                        
            RenderListColumn(listCtrl, reportBalanceSheet);
            ParseReport(listCtrl, reportBalanceSheet);            
        }

        /// <summary>
        /// Clear() removes both items and columns. Two fixed columns come first: a 300-pixel blank
        /// title column and Account code. Then comes one right-aligned column for each header cell
        /// after the first, so header cells blank, A and B give four columns: blank, Account code,
        /// A, B.
        /// </summary>
        private void RenderListColumn(ListView listCtrl, Report report)
        {
            var columnHeaders = GetColumnHeader(report);
            listCtrl.Clear();
            ColumnHeader columnHeader = new ColumnHeader();
            columnHeader.Text = "";
            columnHeader.Name = "title";
            columnHeader.Width = 300;
            listCtrl.Columns.Add(columnHeader);
            columnHeader = new ColumnHeader();
            columnHeader.Text = "Account code";
            columnHeader.Name = "AccountCode";
            columnHeader.Width = 80;
            listCtrl.Columns.Add(columnHeader);
            for (int i = 1; i < columnHeaders.Count; i++)
            {
               columnHeader = new ColumnHeader();
                columnHeader.Text = columnHeaders[i];
                columnHeader.Name =  "columns" + i.ToString();
                columnHeader.Width = 80;
                columnHeader.TextAlign = HorizontalAlignment.Right;
                listCtrl.Columns.Add(columnHeader); 
            }
        }

        private void ParseReport(ListView listCtrl, Report report)
        {
            // A value of 1 means the next titled section gets its own heading lines. A value of 2,
            // set after a section without sub-rows, turns the next titled section into a single
            // indented line. An untitled row resets it to 1.
            int totalIndex = 1;            
            
            // Fills the code lookup on first use, so reports show account codes even when the
            // accounts were never listed.
            if (hAccount.Count == 0) AddAccountsToList();
            
            // Starts at 1 because row 0 is the header row that RenderListColumn already used for
            // the columns.
            for (int i = 1; i < report.Rows.Length; i++)
            {
                ReportRow reportRow = report.Rows[i];
                if (string.IsNullOrEmpty(reportRow.Title))
                {
                    totalIndex = 1;
                    if (reportRow.Rows != null)
                    {
                        GetTotalSumary(listCtrl, reportRow);                        
                    }
                }
                else
                {
                    // Every titled section adds a blank item. With totalIndex 1 that item stays
                    // blank and the title goes on a second item followed by another blank, giving
                    // blank, title, blank. Otherwise the first item takes the title, indented by
                    // four spaces.
                    ListViewItem item = listCtrl.Items.Add("");
                    if (totalIndex == 1)
                    {
                        item = listCtrl.Items.Add("");
                        item.Text = reportRow.Title;
                        item = listCtrl.Items.Add("");
                    }
                    else                    
                    {
                        item.Text = "    " + reportRow.Title;
                    }

                    if (reportRow.Rows == null)
                    {                        
                        totalIndex = 2;
                    }  
                    else
                    {
                        foreach (ReportRow row in reportRow.Rows)
                        {
                            // The item starts with the row type as its text and is relabelled with
                            // the first cell's value when there is one.
                            ListViewItem subItem = listCtrl.Items.Add(row.RowType);
                            if (row.Cells[0] != null)
                            {
                                if (string.IsNullOrEmpty(reportRow.Title))
                                {
                                    subItem.Text = row.Cells[0].Value;
                                }
                                else
                                {
                                    subItem.Text = "         " + row.Cells[0].Value;
                                }
                                
                            }

                            // The code column is found by looking up the row label in hAccount. A
                            // label that matches no account name gets an empty code.
                            subItem.SubItems.Add(row.Cells[0] != null ? GetAccountCode(row.Cells[0].Value) : string.Empty);
                            
                            // Cell j goes to column j+1 because of the extra Account code column,
                            // which matches RenderListColumn placing header i at column i+1.
                            for (int j = 1; j < row.Cells.Length; j++)
                            {
                                ReportCell reportCell = row.Cells[j];
                                string value = reportCell.Value;
                                // A value containing a minus sign loses its first character and is
                                // wrapped in parentheses, so -1250.00 shows as (1250.00).
                                if (value != null && value.IndexOf("-") != -1)
                                {
                                    value = string.Format("({0})", value.Remove(0, 1));
                                }
                                subItem.SubItems.Add(value); 
                            }
                        }
                        
                    }                    
                }                
            }            
        }

        /// <summary>
        /// Reverse lookup by name. It returns the code of the first matching entry in the
        /// Hashtable's enumeration order, or an empty string when no account has that name. The
        /// ContainsValue check and the scan each walk the whole table.
        /// </summary>
        private string GetAccountCode(string accountName)
        {
            if (!hAccount.ContainsValue(accountName)) return string.Empty;
            var enm = hAccount.GetEnumerator();
            while(enm.MoveNext())
            {
                if (accountName.Equals(enm.Value)) return enm.Key == null ? string.Empty : enm.Key.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes the rows of an untitled section after one blank separator item. The rows are not
        /// indented but get the same code lookup and negative-number formatting as ParseReport.
        /// </summary>
        private void GetTotalSumary(ListView listCtrl, ReportRow reportRow)
        {
            ListViewItem itemTitle = listCtrl.Items.Add("");
            foreach (ReportRow row in reportRow.Rows)
            {
                // The text starts as the row type plus " t" and is replaced by the first cell's
                // value when that cell exists.
                ListViewItem item = listCtrl.Items.Add(row.RowType + " t");
                if (row.Cells[0] != null)
                {
                    item.Text = row.Cells[0].Value;
                }
                item.SubItems.Add(row.Cells[0] != null ? GetAccountCode(row.Cells[0].Value) : string.Empty);
                for (int i = 1; i < row.Cells.Length; i++)
                {
                    ReportCell reportCell = row.Cells[i];
                    string value = reportCell.Value;
                    if (value != null && value.IndexOf("-") != -1)
                    {
                        value = string.Format("({0})", value.Remove(0, 1));
                    } 
                    item.SubItems.Add(value);
                }
            }
        }

        /// <summary>
        /// Returns the values of the first row's cells and skips null cells. A null cell array
        /// gives an empty list, in which case RenderListColumn adds only the two fixed columns.
        /// </summary>
        private List<string> GetColumnHeader(Report report)
        {
            ReportRow reportRow = report.Rows[0];
            List<string> columnHeaders = new List<string>();
            if (reportRow.Cells == null) return columnHeaders;
            foreach (ReportCell reportCell in reportRow.Cells)
            {
                if (reportCell == null){}                
                else columnHeaders.Add(reportCell.Value);
            }
            return columnHeaders;
        }

        /// <summary>
        /// Writes the list as tab-separated text with an .xls extension into a fixed folder on
        /// drive C, creating the folder if needed. Each header name is preceded by a tab, and each
        /// data cell is written as a tab, an apostrophe, then the text. Any exception is caught and
        /// dropped, so a failure shows no message.
        /// </summary>
        private void Export2Excel(ListView lvPDF, string strFilename)
        {
            try
            {
                string[] str = new string[lvPDF.Columns.Count];
             
                //Creating DIR 
                DirectoryInfo PdfExtractorResult = new DirectoryInfo(@"c:\PDFExtraction\");
                //Create if the DIR doesn't exist.
                if (!PdfExtractorResult.Exists) PdfExtractorResult.Create();
                StreamWriter strWriter = new StreamWriter(@"c:\PDFExtraction\"+ strFilename + ".xls", false);
                strWriter.AutoFlush = true;

                for (int j = 0; j < lvPDF.Columns.Count; j++)
                {
                    strWriter.Write("\t" + lvPDF.Columns[j].Text);
                }

                int cnt = 1;
                int i = 0;
                string strWrite="";

                for (i = 0; i < lvPDF.Items.Count; i++)
                {
                    if (cnt <= lvPDF.Items.Count)
                        cnt++;

                    // Each row string begins with a newline and WriteLine adds another, so
                    // consecutive rows are separated by an extra line break.
                    strWrite = "\n";

                    for (int j = 0; j < lvPDF.Columns.Count; j++)
                    {
                        // Reads SubItems[j] for every column, so each item needs at least as many
                        // sub-items as the list has columns.
                        strWrite = strWrite + "\t'" + lvPDF.Items[i].SubItems[j].Text;
                    }
                    strWriter.WriteLine(strWrite);
                }
                strWriter.Close();

                FileInfo fileinfo = new FileInfo(@"c:\PDFExtraction\" + strFilename + ".xls");
                if (fileinfo.Exists)
                    MessageBox.Show("Process Completed", "Export to Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
            }
        }

        private void ExportCSV(ListView listCtrl)
        {
            ExportCSV(listCtrl, "ChartOfAccounts");
        }

        private void ExportCSV(ListView listCtrl, string strFilename)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Title = "Choose file to save to",
                FileName = strFilename + ".csv",
                Filter = "CSV (*.csv)|*.csv",
                FilterIndex = 0,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Fields are separated by tabs and written unquoted: the header line first, then
                // one line per item in list order.
                string[] header = listCtrl.Columns.OfType<ColumnHeader>()
                .Select(hdr => hdr.Text.Trim()).ToArray();

                string[][] items = listCtrl.Items.OfType<ListViewItem>()
                    .Select(lvi => lvi.SubItems.OfType<ListViewItem.ListViewSubItem>()
                    .Select(si => si.Text).ToArray()).ToArray();

                string csv = string.Join("\t", header)
                    + Environment.NewLine
                    + string.Join(Environment.NewLine, items.Select(line => string.Join("\t", line)));

                // Trailing line breaks are trimmed, so an empty list writes just the header line.
                csv = csv.TrimEnd('\r', '\n');
                File.WriteAllText(saveFileDialog.FileName, csv);
            }
        }

        /// <summary>
        /// Writes one file for each value column from index 2 on, each holding the title and code
        /// columns plus that column. Every file name gets an underscore and that column's header,
        /// with spaces as underscores, inserted before the extension.
        /// </summary>
        private void ExportColumnsCSV(ListView listCtrl, string strFilename)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Title = "Choose file to save to",
                FileName = strFilename + ".csv",
                Filter = "CSV (*.csv)|*.csv",
                FilterIndex = 0,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] header = listCtrl.Columns.OfType<ColumnHeader>()
                .Select(hdr => hdr.Text.Trim()).ToArray();

                string[][] items = listCtrl.Items.OfType<ListViewItem>()
                    .Select(lvi => lvi.SubItems.OfType<ListViewItem.ListViewSubItem>()
                    .Select(si => si.Text).ToArray()).ToArray();

                for (int i = 2; i < header.Length; i++)
                {
                    string headerTitle = header[i];
                    string csv = header[0] + "\t" + header[1] + "\t" + headerTitle + Environment.NewLine; 
                    foreach (string[] item in items)
                    {
                        // Items shorter than the column, such as the blank and heading items, are
                        // written with their first cell only.
                        if (i < item.Length)
                            csv = csv + item[0] + "\t" + item[1] + "\t" + item[i] + Environment.NewLine;
                        else csv = csv + item[0] + Environment.NewLine;
                    }
                    
                    csv = csv.TrimEnd('\r', '\n');
                    string fileName = saveFileDialog.FileName;
                    fileName = fileName.Insert(saveFileDialog.FileName.LastIndexOf("."), "_" + headerTitle.Replace(" ", "_"));                                        
                    File.WriteAllText(fileName, csv);
                }
            }
        }

        /// <summary>
        /// Exports only column 2, the first report value column, together with the title and code
        /// columns. It needs at least three columns, which RenderListColumn provides whenever the
        /// report header has two or more cells.
        /// </summary>
        private void ExportOneColumnCSV(ListView listCtrl, string strFilename)
        {
            
            string[] header = listCtrl.Columns.OfType<ColumnHeader>()
            .Select(hdr => hdr.Text.Trim()).ToArray();

            string[][] items = listCtrl.Items.OfType<ListViewItem>()
                .Select(lvi => lvi.SubItems.OfType<ListViewItem.ListViewSubItem>()
                .Select(si => si.Text).ToArray()).ToArray();
            int i = 2;
            string headerTitle = header[i];
            string csv = header[0] + "\t" + header[1] + "\t" + headerTitle + Environment.NewLine;
            foreach (string[] item in items)
            {
                if (i < item.Length)
                    csv = csv + item[0] + "\t" + item[1] + "\t" + item[i] + Environment.NewLine;
                else csv = csv + item[0] + Environment.NewLine;
            }

            csv = csv.TrimEnd('\r', '\n');
            // The header is inserted before the last dot, so Balance.csv with header Total becomes
            // Balance_Total.csv, and a header of A B gives Balance_A_B.csv.
            strFilename = strFilename.Insert(strFilename.LastIndexOf("."), "_" + headerTitle.Replace(" ", "_"));
            File.WriteAllText(strFilename, csv);            
        }

        /// <summary>
        /// Gives the same output as ExportCSV(ListView, string): every column, tab-separated,
        /// written to the chosen file.
        /// </summary>
        private void ExportColumnCSV(ListView listCtrl, string strFilename)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Title = "Choose file to save to",
                FileName = strFilename + ".csv",
                Filter = "CSV (*.csv)|*.csv",
                FilterIndex = 0,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] header = listCtrl.Columns.OfType<ColumnHeader>()
                .Select(hdr => hdr.Text.Trim()).ToArray();

                string[][] items = listCtrl.Items.OfType<ListViewItem>()
                    .Select(lvi => lvi.SubItems.OfType<ListViewItem.ListViewSubItem>()
                    .Select(si => si.Text).ToArray()).ToArray();

                string csv = string.Join("\t", header)
                    + Environment.NewLine
                    + string.Join(Environment.NewLine, items.Select(line => string.Join("\t", line)));

                csv = csv.TrimEnd('\r', '\n');
                File.WriteAllText(saveFileDialog.FileName, csv);
            }
        }

        private int GetTotalMonth(DateTime from, DateTime to)
        {
            // Counts calendar months inclusively and ignores the day. For example, 15 Nov 2013 to
            // 2 Feb 2014 gives (2014-2013)*12 + 2 - 11 + 1 = 4 (Nov, Dec, Jan, Feb). A To month
            // before the From month gives 0 or less, which the callers refuse.
            return (to.Year - from.Year) * 12 + to.Month - from.Month + 1;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // radioButton2 shares the panel, so checking it unchecks radioButton1, and this one
            // handler covers both mode changes.
            EnableFilter(radioButton1.Checked);
            // A mode change leaves the tabs on screen out of step with the chosen mode, so export
            // waits for the next fetch.
            btnexportProfit.Enabled = false;
        }

        private void EnableFilter(bool fEnable)
        {
            // From and To stay enabled, as both modes report on them.
            cboTracking.Enabled = !fEnable;
        }

        private void cboTracking_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The shown report no longer matches the selected category, so export waits until the
            // report is fetched again.
            btnexportProfit.Enabled = false;
        }
    }
}

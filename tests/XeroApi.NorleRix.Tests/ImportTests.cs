/*
 * Exercises the import window, and through reflection the private helpers of both the import and
 * export windows. Window tests start from a settings file written by Ui.WriteSettings, which runs
 * from 20 Nov 2013 to 5 Jan 2014. They then get a key, connect and click through, while Ui.Modal
 * catches each message box and the wait window. Helper tests build forms without showing them and
 * set fields such as xvo and hAccount directly. They pass report trees built with Row and Section
 * to the parse methods and compare the written text line by line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using XeroApi.Model.Reporting;

namespace XeroApi.NorleRix.Tests
{
    public class ImportTests
    {
        static FrmImport Connected()
        {
            // The import window holds the key and connect buttons itself, so no dialog is
            // answered. btnGetKey must run first so that AuthorisationCode finds the page this
            // click writes.
            FrmImport form = Ui.Open<FrmImport>();
            Ui.Click(form, "btnGetKey");
            Ui.Get<TextBox>(form, "txtAuthorisationCode").Text = Ui.AuthorisationCode();
            Ui.Click(form, "btnConnect");
            return form;
        }

        /// <summary>
        /// The account lookup of an import that waits for the wait window to be seen, as the import
        /// can end before the window is looked for.
        /// </summary>
        class HeldUntilSeen : Hashtable
        {
            /// <summary>
            /// Set by the wait-window answer, or by ContainsKey itself after its timeout.
            /// </summary>
            public readonly ManualResetEvent Seen = new ManualResetEvent(false);

            /// <summary>
            /// Only the first lookup can block, for up to 5000 ms. Once Seen is set, WaitOne
            /// returns at once for every later key, so the rest of the import is not slowed.
            /// </summary>
            public override bool ContainsKey(object key)
            {
                // Waits once: if the window is not seen in time, the test fails on what it saw.
                if (!Seen.WaitOne(5000)) Seen.Set();
                return base.ContainsKey(key);
            }
        }

        static string Month(int year, int month)
        {
            // Month name in the current culture, an underscore, then the year; under an English
            // culture, Month(2013, 11) gives November_2013, the suffix of the import's monthly
            // file names.
            return new DateTime(year, month, 1).ToString("MMMM") + "_" + year;
        }

        static ReportRow Row(params string[] cells)
        {
            // Each string becomes one cell's value, in the order given.
            return new ReportRow { RowType = "Row", Cells = cells.Select(c => new ReportCell { Value = c }).ToArray() };
        }

        static ReportRow Section(string title, params ReportRow[] rows)
        {
            // A section given no rows gets null Rows rather than an empty array, so headings such
            // as Assets below reach the parsers with nothing under them.
            return new ReportRow { RowType = "Section", Title = title, Rows = rows.Length == 0 ? null : rows };
        }

        /// <summary>
        /// FrmExport's grid of a report, with the chart of accounts loaded.
        /// </summary>
        static ListView Grid(Report report)
        {
            FrmExport form = new FrmExport();
            // The table holds a single entry, 200 and Sales, and the Sales rows below are expected
            // to show code 200.
            Ui.Set(form, "hAccount", new Hashtable { { "200", "Sales" } });
            ListView grid = new ListView();
            // ParseReport fills the list view passed to it; the form itself is never shown.
            Ui.Call(form, "ParseReport", grid, report);
            return grid;
        }

        [Fact]
        public void StartOpensImportWindowOrExportWindowWithArgument()
        {
            // Both windows load the settings file on opening, so a valid one is written first.
            Ui.WriteSettings();
            List<string> windows = new List<string>();
            foreach (string[] args in new[] { new string[0], new[] { "export" } })
                Ui.Modal(() => typeof(FrmImport).Assembly.EntryPoint.Invoke(null, new object[] { args }), form =>
                {
                    // The program's entry point is invoked with no arguments and then with export;
                    // each window it opens is recorded by type and title, then closed.
                    windows.Add(form.GetType().Name + ": " + form.Text);
                    form.Close();
                });

            Assert.Equal(new[] { "FrmImport: Xero Integration", "FrmExport: Xero Integrator" }, windows);
        }

        [Fact]
        public void LoadReadsSettingsBesideProgramOrUsesDefaults()
        {
            // WriteSettings returns a folder that does not exist yet, so the Directory.Exists
            // check shows that loading creates the output folder.
            string output = Ui.WriteSettings("BP", true, "Region");
            XeroValueObject xvo = Ui.Get<XeroValueObject>(Ui.Open<FrmImport>(), "xvo");
            Assert.Equal(new object[] { "key", "BP", true, "Region", new DateTime(2013, 11, 20) }, new object[] { xvo.ConsumerKey, xvo.UserOpt, xvo.UseTracking, xvo.TrackingCode, xvo.FromDate });
            Assert.True(Directory.Exists(output));

            // Without a settings file, loading falls back to defaults, still creates their output
            // folder, and writes no settings file.
            File.Delete(Ui.SettingsFile);
            xvo = Ui.Get<XeroValueObject>(Ui.Open<FrmImport>(), "xvo");
            Assert.Equal(new[] { "YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET", "TAB", "CIBPT", "" }, new[] { xvo.ConsumerKey, xvo.ConsumerSecret, xvo.Delimiter, xvo.UserOpt, xvo.TrackingCode });
            Assert.True(Directory.Exists(xvo.OutputFolder));
            Assert.False(File.Exists(Ui.SettingsFile));

            // A truncated file makes loading show a message box and keep the defaults. The form is
            // assigned inside the action because Ui.Open has to run within Modal for that box to
            // be caught.
            File.WriteAllText(Ui.SettingsFile, "<XeroValueObject><Delimiter>TAB");
            FrmImport form = null;
            Assert.Equal(new[] { "Error in opening File." }, Ui.Modal(() => form = Ui.Open<FrmImport>()));
            Assert.Equal("YOUR_CONSUMER_KEY", Ui.Get<XeroValueObject>(form, "xvo").ConsumerKey);
        }

        [Fact]
        public void GetKeyOpensAuthorisationPageAndEnablesConnect()
        {
            // Old authorisation pages are removed so that the code read below comes from this
            // click's page.
            foreach (string page in Directory.GetFiles(Path.GetTempPath(), "XeroAuthorise_*"))
                File.Delete(page);
            Ui.WriteSettings();
            FrmImport form = Ui.Open<FrmImport>();

            Ui.Click(form, "btnGetKey");

            // The code is seven digits; once it is issued, connect is enabled and get-key
            // disabled.
            Assert.Matches("^[0-9]{7}$", Ui.AuthorisationCode());
            Assert.True(Ui.Get<Button>(form, "btnConnect").Enabled);
            Assert.False(Ui.Get<Button>(form, "btnGetKey").Enabled);
        }

        [Fact]
        public void ConnectShowsOrganisationAndSelectsSavedTrackingCategory()
        {
            // The saved tracking code is selected once connecting has loaded the categories.
            Ui.WriteSettings(trackingCode: "Region");
            FrmImport form = Connected();

            Assert.Equal("You are connected to: Harbour Lane Crafts Ltd", Ui.Get<Label>(form, "lblOrganisation").Text);
            ComboBox tracking = Ui.Get<ComboBox>(form, "cboTracking");
            Assert.Equal(new object[] { "None", "Region", "Channel" }, tracking.Items.Cast<DataRowView>().Select(r => r["Name"]));
            Assert.Equal("Region", ((DataRowView)tracking.SelectedItem)["Name"]);
            Assert.True(Ui.Get<GroupBox>(form, "groupBox1").Enabled && Ui.Get<Button>(form, "btnImport").Enabled);
            Assert.False(Ui.Get<Button>(form, "btnConnect").Enabled);
        }

        [Fact]
        public void ImportWritesChosenReportsForEachMonthSavesSettingsAndCloses()
        {
            string output = Ui.WriteSettings();
            FrmImport form = Connected();
            // checkBox1 turns tracking on; index 1 of cboTracking is Region, index 0 being None.
            Ui.Get<CheckBox>(form, "checkBox1").Checked = true;
            Ui.Get<ComboBox>(form, "cboTracking").SelectedIndex = 1;

            List<string> waits = new List<string>();
            // The lookup is swapped in after connecting. The wait window's answer records its
            // single label and then releases the import, so the window is seen before the form
            // closes.
            HeldUntilSeen accounts = new HeldUntilSeen();
            Ui.Set(form, "hAccount", accounts);
            Ui.Modal(() => Ui.Click(form, "btnImport"), wait => { waits.Add(Ui.All(wait).OfType<Label>().Single().Text); accounts.Seen.Set(); });

            Assert.Equal(new[] { "Importing Xero data! Please wait..." }, waits);
            Assert.True(form.IsDisposed);
            // 20 Nov 2013 to 5 Jan 2014 touches three calendar months. Each month gets balance,
            // profit-by-category and trial balance reports as csv and xml, alongside four files
            // written once.
            string[] months = { Month(2013, 11), Month(2013, 12), Month(2014, 1) };
            IEnumerable<string> expected = new[] { "ChartOfAccounts.csv", "InventoryItems.csv", "InventoryItems.xml", "TrackerCodes.csv" }
                .Concat(months.SelectMany(m => new[] { "Balance_" + m, "Profit_Region_" + m, "TrialBalance_" + m }).SelectMany(f => new[] { f + ".csv", f + ".xml" }));
            // Both sides are sorted, as Directory.GetFiles gives no order; any extra or missing
            // file fails the test.
            Assert.Equal(expected.OrderBy(f => f), Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(f => f));

            string folder = output + Path.DirectorySeparatorChar;
            Assert.Equal("090\tBusiness Bank Account\tMain cheque account\tBANK\tNONE\tNo\tYes", Ui.Lines(folder + "ChartOfAccounts.csv")[1]);
            Assert.Equal("LAMP-BRASS\tBrass desk lamp\t35\t310\tINPUT\t69.5\t200\tOUTPUT", Ui.Lines(folder + "InventoryItems.csv")[3]);
            Assert.Equal(new[] { "North", "South" }, Ui.Lines(folder + "TrackerCodes.csv"));
            // The import heads the code column Account Code, while the export grid uses Account
            // code.
            Assert.Equal("\tAccount Code\t30 Nov 2013", Ui.Lines(folder + "Balance_" + months[0] + ".csv")[0]);
            Assert.Contains("         Business Bank Account\t090\t16746.40", Ui.Lines(folder + "Balance_" + months[0] + ".csv"));
            Assert.Contains("Net Profit\t\t3236.00\t(316.00)\t2907.50", Ui.Lines(folder + "Profit_Region_" + months[0] + ".csv"));
            // Trial balance rows keep the code in parentheses within the name, with empty cells
            // between amounts.
            Assert.Contains("         Sales (200)\t200\t\t128800.00\t\t114400.00", Ui.Lines(folder + "TrialBalance_" + months[0] + ".csv"));
            Assert.Contains("<Title>Less Operating Expenses</Title>", File.ReadAllText(folder + "Profit_Region_" + months[0] + ".xml"));
            // The tracking choice made on the form is saved back to the settings file by the
            // import.
            string settings = File.ReadAllText(Ui.SettingsFile);
            Assert.Contains("<UseTracking>true</UseTracking>", settings);
            Assert.Contains("<TrackingCode>Region</TrackingCode>", settings);
        }

        [Fact]
        public void SettingSavesWhatItEdits()
        {
            Ui.WriteSettings();
            FrmImport form = Ui.Open<FrmImport>();
            // btnSetting is hidden, and PerformClick does nothing on a control that cannot be
            // selected, so its click handler is called by reflection instead.
            Assert.False(Ui.Get<Button>(form, "btnSetting").Visible);

            Ui.Modal(() => Ui.Call(form, "btnSetting_Click", null, EventArgs.Empty), setting =>
            {
                ((XeroValueObject)Ui.Get<PropertyGrid>(setting, "propertyGrid1").SelectedObject).Delimiter = ",";
                // The property grid edits the settings object itself, and OK writes it to the
                // settings file.
                Ui.Click(setting, "btnOK");
            });

            Assert.Contains("<Delimiter>,</Delimiter>", File.ReadAllText(Ui.SettingsFile));
        }

        [Fact]
        public void GetTotalMonthCountsCalendarMonthsInclusively()
        {
            foreach (Form form in new Form[] { new FrmImport(), new FrmExport() })
            {
                // Whole calendar months are counted and days are ignored: 30 Nov 2013 to 1 Feb
                // 2014 covers Nov, Dec, Jan and Feb, giving 4.
                Assert.Equal(4, Ui.Call(form, "GetTotalMonth", new DateTime(2013, 11, 30), new DateTime(2014, 2, 1)));
                // Within one month the order of the days does not matter: 20 Nov to 5 Nov still
                // counts 1.
                Assert.Equal(1, Ui.Call(form, "GetTotalMonth", new DateTime(2013, 11, 20), new DateTime(2013, 11, 5)));
                // A To month before the From month gives 0, which the report buttons refuse.
                Assert.Equal(0, Ui.Call(form, "GetTotalMonth", new DateTime(2013, 12, 1), new DateTime(2013, 11, 30)));
            }
        }

        [Fact]
        public void GetAccountCodeByNameTakesKnownCodeFromLastParentheses()
        {
            FrmImport form = new FrmImport();
            // The table maps the name Bank Fees to the code 404.
            Ui.Set(form, "hAccount", new Hashtable { { "Bank Fees", "404" } });

            // The code is the text inside the last parentheses, and it is returned only when it is
            // a code in the table: 404 is, 999 is not.
            Assert.Equal("404", Ui.Call(form, "GetAccountCodeByName", "Fees (old) (404)"));
            Assert.Equal("", Ui.Call(form, "GetAccountCodeByName", "Sales (999)"));
            // Reversed parentheses, and a plain name even when that name is a key, both give an
            // empty string.
            Assert.Equal("", Ui.Call(form, "GetAccountCodeByName", "Sales )404("));
            Assert.Equal("", Ui.Call(form, "GetAccountCodeByName", "Bank Fees"));
            // The null is wrapped in an array so it reaches the method as one argument, not as a
            // null params array.
            Assert.Equal("", Ui.Call(form, "GetAccountCodeByName", new object[] { null }));
        }

        [Fact]
        public void AddColumnUsesTabOnlyForExactTabElseComma()
        {
            FrmImport form = new FrmImport();
            // Only the exact, case-sensitive TAB gives a tab; both a comma and lower-case tab give
            // a comma.
            foreach (string[] delimiter in new[] { new[] { "TAB", "a\tb" }, new[] { ",", "a,b" }, new[] { "tab", "a,b" } })
            {
                Ui.Set(form, "xvo", new XeroValueObject { Delimiter = delimiter[0] });
                Assert.Equal(delimiter[1], Ui.Call(form, "AddColumn", new System.Text.StringBuilder("a"), "b").ToString());
            }
        }

        [Fact]
        public void NegativesAreWrittenInParenthesesExceptInTrialBalance()
        {
            FrmImport form = new FrmImport();
            Ui.Set(form, "xvo", new XeroValueObject { Delimiter = "TAB" });
            string n = Environment.NewLine;

            // The balance writer indents a row of a titled section by nine spaces and leaves the
            // code cell empty. It writes only the first amount, in parentheses when negative.
            Assert.Equal("         Retained Earnings\t\t(7117.50)" + n, Ui.Call(form, "ParseBalanceSubRow", Section("Equity", Row("Retained Earnings", "-7117.50", "-5.00"))));
            // The profit writer keeps every amount column, and rows of an untitled section are not
            // indented.
            Assert.Equal("Net Profit\t\t(316.00)\t2907.50" + n, Ui.Call(form, "ParseProfitSubRow", Section("", Row("Net Profit", "-316.00", "2907.50"))));
            // The trial balance writer keeps the minus sign.
            Assert.Equal("         Loan (900)\t\t-5.00" + n, Ui.Call(form, "ParseRowTrialBalance", Row("Loan (900)", "-5.00")));

            // The grid takes the Sales code from hAccount and puts negatives in parentheses, as
            // the files do.
            ListView grid = Grid(new Report { Rows = new[] { Row(""), Section("Income", Row("Sales", "-316.00", "2907.50")) } });
            Assert.Equal(new[] { "         Sales", "200", "(316.00)", "2907.50" }, grid.Items[3].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        }

        [Fact]
        public void RowsWithoutFirstCellGetNoAccountCode()
        {
            // A row whose first cell is null still has its amount written, with no account code.
            ReportRow noName = new ReportRow { RowType = "Row", Cells = new[] { null, new ReportCell { Value = "-5.00" } } };
            ListView grid = Grid(new Report { Rows = new[] { Row(""), Section("Income", noName), Section("", noName) } });
            Assert.Equal(new[] { "Row", "", "(5.00)", "Row t", "", "(5.00)" }, new[] { grid.Items[3], grid.Items[5] }.SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(s => s.Text));

            FrmImport form = new FrmImport();
            Ui.Set(form, "xvo", new XeroValueObject { Delimiter = "," });
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            Ui.Call(form, "ParseBalance", new Report { Rows = new[] { Section("", noName) } }, text);
            Ui.Call(form, "ParseProfit", new Report { Rows = new[] { Section("", noName) } }, text);
            text.Append(Ui.Call(form, "ParseRowTrialBalance", noName));
            // Balance and profit write the amount as (5.00) and trial balance as -5.00. Each
            // writes one line, so splitting leaves an empty element after the last newline.
            Assert.Equal(new[] { ",,(5.00)", ",,(5.00)", ",,-5.00", "" }, text.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }

        [Fact]
        public void HeadingsAndRowsAreIndentedByLevel()
        {
            FrmImport form = new FrmImport();
            Ui.Set(form, "xvo", new XeroValueObject { Delimiter = "," });
            // A header row, a heading with no rows, a titled section after it, an untitled totals
            // section and a final titled section.
            Report report = new Report
            {
                Rows = new[] { Row("", "30 Nov 2013"), Section("Assets"), Section("Bank", Row("Cash", "1.00")), Section("", Row("Total Assets", "1.00")), Section("Equity", Row("Capital", "1.00")) }
            };
            System.Text.StringBuilder text = new System.Text.StringBuilder();

            Ui.Call(form, "ParseBalance", report, text);

            // The header row writes nothing and the row-less heading stands alone. The titled
            // section after it is indented by four spaces and its rows by nine, while the untitled
            // section's rows are not indented.
            Assert.Equal(new[] { "Assets", "    Bank", "         Cash,,1.00", "Total Assets,,1.00", "Equity", "         Capital,,1.00", "" }, text.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            text.Clear();
            // The first Account row is skipped. In an untitled section only the first row is flush
            // left; later rows are indented.
            Ui.Call(form, "ParseTrialBalance", new Report { Rows = new[] { Row("Account"), Section("Revenue", Row("Sales (200)")), Section("", Row("Total"), Row("Other")) } }, text);
            Assert.Equal(new[] { "Revenue", "         Sales (200),", "Total,", "         Other,", "" }, text.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None));

            // The grid uses the same indents, with blank items placed between the headings and
            // rows.
            Assert.Equal(new[] { "", "Assets", "", "    Bank", "         Cash", "", "Total Assets", "", "Equity", "", "         Capital" }, Grid(report).Items.Cast<ListViewItem>().Select(i => i.Text));
        }

        [Fact]
        public void ConnectWithEmptyOrWrongCodeReportsItAndAllowsAnotherTry()
        {
            Ui.WriteSettings();
            FrmImport form = Ui.Open<FrmImport>();
            FrmConnect dialog = Ui.Open<FrmConnect>();
            // The import window and the connect dialog are checked the same way.
            foreach (Form connect in new Form[] { form, dialog })
            {
                Ui.Click(connect, "btnGetKey");
                // An empty code is refused before any connection is tried.
                Assert.Equal(new[] { "You didn't type a verification code!" }, Ui.Modal(() => Ui.Click(connect, "btnConnect")));
                Ui.Get<TextBox>(connect, "txtAuthorisationCode").Text = "123";
                // A wrong code shows the OAuth error, keeps connect enabled for another try and
                // leaves no repository.
                Assert.StartsWith("An OAuthException was caught:", Ui.Modal(() => Ui.Click(connect, "btnConnect")).Single());
                Assert.True(Ui.Get<Button>(connect, "btnConnect").Enabled);
                Assert.Null(Ui.Get<Repository>(connect, "RepositoryXero"));
            }
            Assert.False(Ui.Get<Button>(form, "btnImport").Enabled);
            // The dialog's result stays None, so it has not closed as connected.
            Assert.Equal(DialogResult.None, dialog.DialogResult);
        }

        [Fact]
        public void ImportRefusesToMonthBeforeFromAndTrackingWithNone()
        {
            string output = Ui.WriteSettings();
            string settings = File.ReadAllText(Ui.SettingsFile);
            FrmImport form = Connected();
            XeroValueObject xvo = Ui.Get<XeroValueObject>(form, "xvo");
            // ToDate of 31 Oct falls a month before FromDate of 20 Nov, so the import refuses.
            xvo.ToDate = new DateTime(2013, 10, 31);

            Assert.Equal(new[] { "From date cannot be greater than To date" }, Ui.Modal(() => Ui.Click(form, "btnImport")));

            xvo.ToDate = new DateTime(2013, 12, 5);
            Ui.Get<CheckBox>(form, "checkBox1").Checked = true;
            // Tracking with None selected is refused too; the expected text ends with a space.
            Ui.Get<ComboBox>(form, "cboTracking").SelectedIndex = 0;
            Assert.Equal(new[] { "A valid tracking category must be selected (or uncheck \"Use a tracking category\"). " }, Ui.Modal(() => Ui.Click(form, "btnImport")));

            // Neither refusal writes a file, changes the settings or closes the window; the folder
            // exists because loading created it.
            Assert.Empty(Directory.GetFiles(output));
            Assert.Equal(settings, File.ReadAllText(Ui.SettingsFile));
            Assert.False(form.IsDisposed);
        }
    }
}

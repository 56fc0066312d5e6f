/*
 * Drives the export window as a user would. Each test opens a new window and connects it through
 * the modal connect dialog, then reads the grids, tab pages and files that a button click
 * produces. Connecting has to come first, because it is what enables the report panels and fills
 * the tracking list. OnTab then brings a report's tab forward so that its buttons can be clicked.
 * Export answers the save dialog with a new temporary folder and returns that folder with a
 * trailing separator, so a test only appends the file name it expects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using XeroApi.Model;

namespace XeroApi.NorleRix.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Clicking btnConnect opens a modal dialog, and the answer callback fills it in. btnGetKey
        /// must be clicked before the code is read, because AuthorisationCode takes the code from
        /// the newest authorisation page in the temp folder, and that click is what writes the
        /// page.
        /// </summary>
        static FrmExport Connected()
        {
            FrmExport form = Ui.Open<FrmExport>();
            Ui.Modal(() => Ui.Click(form, "btnConnect"), dialog =>
            {
                Ui.Click(dialog, "btnGetKey");
                Ui.Get<TextBox>(dialog, "txtAuthorisationCode").Text = Ui.AuthorisationCode();
                Ui.Click(dialog, "btnConnect");
            });
            return form;
        }

        static FrmExport OnTab(string tabPage)
        {
            FrmExport form = Connected();
            // Button.PerformClick does nothing unless the button can be selected, which needs it
            // to be visible, so a report's tab is selected before its buttons are clicked.
            Ui.Get<TabControl>(form, "tabControl2").SelectedTab = Ui.Get<TabPage>(form, tabPage);
            return form;
        }

        static string[] Cells(ListViewItem item)
        {
            // The first sub-item is the item's own text, so the array starts with the first
            // column.
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        static ListView Grid(TabPage page)
        {
            return (ListView)page.Controls[0];
        }

        static string Export(FrmExport form, string button)
        {
            string folder = Ui.NewFolder();
            // The folder is created here because the save dialog is pointed into it; an empty
            // result from Modal means no message box appeared during the export.
            Directory.CreateDirectory(folder);
            Assert.Empty(Ui.Modal(() => Ui.Click(form, button), Ui.SaveIn(folder)));
            return folder + Path.DirectorySeparatorChar;
        }

        [Fact]
        public void ConnectShowsOrganisationKeysAndTrackingCategoriesAndEnablesPanels()
        {
            FrmExport form = Connected();

            Assert.Equal("Xero Integrator [Harbour Lane Crafts Ltd]", form.Text);
            Assert.Equal("Consumer Key: YOUR_CONSUMER_KEY", Ui.Get<Label>(form, "lblConsumerKey").Text);
            Assert.Equal("Consumer Secret: YOUR_CONSUMER_SECRET", Ui.Get<Label>(form, "lblConsumerSecret").Text);
            // Access key and secret are checked only for shape: exactly 32 upper-case hex digits.
            Assert.Matches("^Access Key: [0-9A-F]{32}$", Ui.Get<Label>(form, "lblAccessKey").Text);
            Assert.Matches("^Access Secret: [0-9A-F]{32}$", Ui.Get<Label>(form, "lblAccessSecret").Text);
            // The tracking list is bound to data rows, with None first and then the organisation's
            // categories.
            Assert.Equal(new object[] { "None", "Region", "Channel" }, Ui.Get<ComboBox>(form, "cboTracking").Items.Cast<DataRowView>().Select(r => r["Name"]));
            Assert.True(new[] { "pnlChart", "pnlBalance", "pnlProfit" }.All(panel => Ui.Get<Panel>(form, panel).Enabled));
        }

        [Fact]
        public void ChartOfAccountsFillsGridAndExportsIt()
        {
            FrmExport form = Connected();
            ((List<Account>)Ui.Get<Repository>(form, "repository").Accounts).Add(new Account { Name = "Petty Cash", Type = "BANK", TaxType = "NONE" });

            // The account with no code or description was added to the repository's list after
            // connecting, so the grid reads accounts at click time. It shows last, at index 14,
            // with empty cells for the missing fields and No in both flag columns.
            Ui.Click(form, "btnAccounts");
            ListView accounts = Ui.Get<ListView>(form, "lvAccounts");
            Assert.Equal(15, accounts.Items.Count);
            Assert.Equal(new[] { "404", "Bank Fees", "Fees charged by the bank", "EXPENSE", "NONE", "Yes", "No" }, Cells(accounts.Items[11]));
            Assert.Equal(new[] { "", "Petty Cash", "", "BANK", "NONE", "No", "No" }, Cells(accounts.Items[14]));

            string[] lines = Ui.Lines(Export(form, "btnExportAccounts") + "ChartOfAccounts.csv");
            Assert.Equal(16, lines.Length);
            Assert.Equal("Code\tName\tDescription\tType\tTax Rate\tExpense Claims\tEnable Payments", lines[0]);
            Assert.Equal("090\tBusiness Bank Account\tMain cheque account\tBANK\tNONE\tNo\tYes", lines[1]);
        }

        [Fact]
        public void BalanceBuildsTabPerMonthAndExportsFilePerTab()
        {
            FrmExport form = OnTab("tabPage4");
            // 31 Oct to 1 Dec touches three calendar months, so three tabs result even though
            // neither end is a whole month. Each tab's amount column is headed by the last day of
            // its month.
            Ui.Get<DateTimePicker>(form, "dtBalanceFrom").Value = new DateTime(2013, 10, 31);
            Ui.Get<DateTimePicker>(form, "dtBalanceTo").Value = new DateTime(2013, 12, 1);

            Ui.Click(form, "btnBalance");

            TabControl tabs = Ui.Get<TabControl>(form, "tabBanlance");
            // The expected titles are parsed and re-formatted in the current culture, so the check
            // does not depend on English month names.
            Assert.Equal(new[] { "October 2013", "November 2013", "December 2013" }.Select(t => DateTime.Parse("1 " + t).ToString("MMMM yyyy")), tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            ListView november = Grid(tabs.TabPages[1]);
            Assert.Equal(new[] { "", "Account code", "30 Nov 2013" }, november.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            // Cells are joined with spaces. Nine leading spaces mark an account row, and the Net
            // Assets total has an empty code cell, which gives the double space.
            Assert.Contains("         Business Bank Account 090 16746.40", november.Items.Cast<ListViewItem>().Select(i => string.Join(" ", Cells(i).Take(3))));
            Assert.Contains("Net Assets  20665.00", november.Items.Cast<ListViewItem>().Select(i => string.Join(" ", Cells(i).Take(3))));

            string folder = Export(form, "btnExportBalance");
            // One file per tab, named by the month's last day. The names are sorted because
            // Directory.GetFiles gives no order.
            Assert.Equal(new[] { "Balance_30_Nov_2013.csv", "Balance_31_Dec_2013.csv", "Balance_31_Oct_2013.csv" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
            string[] lines = Ui.Lines(folder + "Balance_30_Nov_2013.csv");
            Assert.Equal(new[] { "\tAccount code\t30 Nov 2013", "", "Assets", "" }, lines.Take(4));
            // Negative amounts are written in parentheses, and the empty code column leaves two
            // tabs before the amount.
            Assert.Contains("         Retained Earnings\t\t(7117.50)", lines);
        }

        [Fact]
        public void ProfitByDatesGivesTabPerMonthAndByTrackingCategoryColumnPerOption()
        {
            FrmExport form = OnTab("tabPage5");
            Ui.Get<DateTimePicker>(form, "dtFrom").Value = new DateTime(2013, 10, 1);
            // 1 Oct to 30 Nov gives two month tabs; index 1 is November.
            Ui.Get<DateTimePicker>(form, "dtTo").Value = new DateTime(2013, 11, 30);

            Ui.Click(form, "btnProfit");

            TabControl tabs = Ui.Get<TabControl>(form, "tabProfit");
            Assert.Equal(2, tabs.TabPages.Count);
            Assert.Contains(new[] { "Net Profit", "", "2907.50" }, Grid(tabs.TabPages[1]).Items.Cast<ListViewItem>().Select(Cells));
            string folder = Export(form, "btnexportProfit");
            Assert.Equal(new[] { "Profit_30_Nov_2013.csv", "Profit_31_Oct_2013.csv" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Contains("Net Profit\t\t2907.50", Ui.Lines(folder + "Profit_30_Nov_2013.csv"));

            // radioButton2 switches from one tab per month to a single tab for the chosen
            // category. Index 1 of cboTracking is Region, because index 0 is None, and with To
            // moved to 15 Oct the range falls within one month.
            Ui.Get<RadioButton>(form, "radioButton2").Checked = true;
            Ui.Get<ComboBox>(form, "cboTracking").SelectedIndex = 1;
            Ui.Get<DateTimePicker>(form, "dtTo").Value = new DateTime(2013, 10, 15);
            Ui.Click(form, "btnProfit");

            Assert.Equal("Region", tabs.TabPages.Cast<TabPage>().Single().Text);
            ListView region = Grid(tabs.TabPages[0]);
            // The category tab has one column per option plus Total; for Sales, 10880.00 + 2720.00
            // = 13600.00.
            Assert.Equal(new[] { "", "Account code", "North", "South", "Total" }, region.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            Assert.Contains(new[] { "         Sales", "200", "10880.00", "2720.00", "13600.00" }, region.Items.Cast<ListViewItem>().Select(Cells));
            string[] lines = Ui.Lines(Export(form, "btnexportProfit") + "Profit_Region.csv");
            Assert.Equal("\tAccount code\tNorth\tSouth\tTotal", lines[0]);
            Assert.Contains("Net Profit\t\t2884.00\t(404.00)\t2467.50", lines);
        }

        [Fact]
        public void FromMonthAfterToMonthIsRefused()
        {
            FrmExport form = Connected();
            // Each array lists, in order: the From picker, the To picker, the run button, the
            // export button, the result tab control and the tab page that holds them.
            foreach (string[] report in new[] { new[] { "dtBalanceFrom", "dtBalanceTo", "btnBalance", "btnExportBalance", "tabBanlance", "tabPage4" }, new[] { "dtFrom", "dtTo", "btnProfit", "btnexportProfit", "tabProfit", "tabPage5" } })
            {
                Ui.Get<TabControl>(form, "tabControl2").SelectedTab = Ui.Get<TabPage>(form, report[5]);
                // 1 Dec to 30 Nov counts zero months. The run button refuses this with a message
                // box, leaves export disabled and adds no tabs.
                Ui.Get<DateTimePicker>(form, report[0]).Value = new DateTime(2013, 12, 1);
                Ui.Get<DateTimePicker>(form, report[1]).Value = new DateTime(2013, 11, 30);

                Assert.Equal(new[] { "From date cannot be greater than To date" }, Ui.Modal(() => Ui.Click(form, report[2])));
                Assert.False(Ui.Get<Button>(form, report[3]).Enabled);
                Assert.Empty(Ui.Get<TabControl>(form, report[4]).TabPages);
            }
        }
    }
}

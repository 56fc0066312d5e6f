// Stand-in for the reports of the Xero API library and the Xero service: each report is computed
// from the demo organisation's journal lines when it is run. Amounts are written in the invariant
// culture with two decimals, negatives with a leading minus.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace XeroApi.Model.Reporting
{
    public class Report
    {
        public ReportRow[] Rows { get; set; }
        [XmlIgnore]
        public string XML { get; set; }
    }

    public class ReportRow
    {
        public string RowType { get; set; }
        public string Title { get; set; }
        public ReportCell[] Cells { get; set; }
        public ReportRow[] Rows { get; set; }
    }

    public class ReportCell
    {
        public string Value { get; set; }
    }

    public abstract class DynamicReportBase
    {
        internal static readonly string[] IncomeTypes = { "REVENUE" };
        internal static readonly string[] CostOfSalesTypes = { "DIRECTCOSTS" };
        internal static readonly string[] ExpenseTypes = { "EXPENSE" };

        internal abstract List<ReportRow> Build(OrganisationData data);

        internal static string Amount(decimal value)
        {
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        internal static string Day(DateTime date)
        {
            return date.ToString("d MMM yyyy", CultureInfo.InvariantCulture);
        }

        internal static ReportRow Row(string rowType, string label, IEnumerable<string> values)
        {
            return new ReportRow { RowType = rowType, Cells = new[] { label }.Concat(values).Select(v => new ReportCell { Value = v }).ToArray() };
        }

        /// <summary>
        /// A section; a heading such as "Assets" has no rows, a summary section no title.
        /// </summary>
        internal static ReportRow Section(string title, List<ReportRow> rows)
        {
            return new ReportRow { RowType = "Section", Title = title, Rows = rows == null ? null : rows.ToArray() };
        }

        internal static ReportRow Summary(string label, decimal[] amounts)
        {
            return Section("", new List<ReportRow> { Row("SummaryRow", label, amounts.Select(Amount)) });
        }

        internal static decimal Sum(OrganisationData data, string accountCode, Func<JournalLine, bool> column)
        {
            return data.Journal.Where(l => l.Account == accountCode && column(l)).Sum(l => l.Amount);
        }

        /// <summary>
        /// Profit is income less costs: the credit side of the lines of the profit and loss accounts.
        /// </summary>
        internal static decimal Profit(OrganisationData data, Func<JournalLine, bool> column)
        {
            string[] types = IncomeTypes.Concat(CostOfSalesTypes).Concat(ExpenseTypes).ToArray();
            return -data.Accounts.Where(a => types.Contains(a.Type)).Sum(a => Sum(data, a.Code, column));
        }

        /// <summary>
        /// A label and its amounts for each account of the types; sign -1 shows credit balances as
        /// positive.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, decimal[]>> AccountLines(OrganisationData data, string[] types, int sign, Func<JournalLine, bool>[] columns)
        {
            return data.Accounts.Where(a => types.Contains(a.Type))
                .Select(a => new KeyValuePair<string, decimal[]>(a.Name, columns.Select(c => sign * Sum(data, a.Code, c)).ToArray()));
        }

        /// <summary>
        /// Adds a titled section with a row per line and a total row, and returns the totals. A
        /// section with no lines is left out and gives zeros.
        /// </summary>
        internal static decimal[] AddSection(List<ReportRow> rows, string title, string totalLabel, IEnumerable<KeyValuePair<string, decimal[]>> lines, int columnCount)
        {
            decimal[] total = new decimal[columnCount];
            List<ReportRow> sectionRows = new List<ReportRow>();
            foreach (KeyValuePair<string, decimal[]> line in lines)
            {
                for (int i = 0; i < columnCount; i++)
                    total[i] += line.Value[i];
                sectionRows.Add(Row("Row", line.Key, line.Value.Select(Amount)));
            }

            if (sectionRows.Count > 0)
            {
                sectionRows.Add(Row("SummaryRow", totalLabel, total.Select(Amount)));
                rows.Add(Section(title, sectionRows));
            }
            return total;
        }

        internal static decimal[] Combine(decimal[] a, decimal[] b, int sign)
        {
            return a.Select((value, i) => value + sign * b[i]).ToArray();
        }
    }

    public class BalanceSheetReport : DynamicReportBase
    {
        private readonly DateTime date;

        public BalanceSheetReport(DateTime date)
        {
            this.date = date;
        }

        /// <summary>
        /// Balances at the date and a year earlier. Profit of earlier years shows as Retained
        /// Earnings and that of the date's year as Current Year Earnings, so Net Assets equals
        /// Total Equity.
        /// </summary>
        internal override List<ReportRow> Build(OrganisationData data)
        {
            DateTime[] dates = { date, date.AddYears(-1) };
            Func<JournalLine, bool>[] columns = dates.Select(d => (Func<JournalLine, bool>)(l => l.Date <= d)).ToArray();
            List<ReportRow> rows = new List<ReportRow> { Row("Header", "", dates.Select(Day)) };

            rows.Add(Section("Assets", null));
            decimal[] assets = AddSection(rows, "Bank", "Total Bank", AccountLines(data, new[] { "BANK" }, 1, columns), 2);
            assets = Combine(assets, AddSection(rows, "Current Assets", "Total Current Assets", AccountLines(data, new[] { "CURRENT" }, 1, columns), 2), 1);
            assets = Combine(assets, AddSection(rows, "Fixed Assets", "Total Fixed Assets", AccountLines(data, new[] { "FIXED" }, 1, columns), 2), 1);
            rows.Add(Summary("Total Assets", assets));

            rows.Add(Section("Liabilities", null));
            decimal[] liabilities = AddSection(rows, "Current Liabilities", "Total Current Liabilities", AccountLines(data, new[] { "CURRLIAB" }, -1, columns), 2);
            liabilities = Combine(liabilities, AddSection(rows, "Non-current Liabilities", "Total Non-current Liabilities", AccountLines(data, new[] { "TERMLIAB" }, -1, columns), 2), 1);
            rows.Add(Summary("Total Liabilities", liabilities));
            rows.Add(Summary("Net Assets", Combine(assets, liabilities, -1)));

            List<KeyValuePair<string, decimal[]>> equity = AccountLines(data, new[] { "EQUITY" }, -1, columns).ToList();
            equity.Add(new KeyValuePair<string, decimal[]>("Retained Earnings",
                dates.Select(d => Profit(data, l => l.Date < new DateTime(d.Year, 1, 1))).ToArray()));
            equity.Add(new KeyValuePair<string, decimal[]>("Current Year Earnings",
                dates.Select(d => Profit(data, l => l.Date >= new DateTime(d.Year, 1, 1) && l.Date <= d)).ToArray()));
            AddSection(rows, "Equity", "Total Equity", equity, 2);
            return rows;
        }
    }

    public class ProfitAndLossReport : DynamicReportBase
    {
        private readonly DateTime from;
        private readonly DateTime to;
        private readonly string trackingCategoryID;

        public ProfitAndLossReport(DateTime from, DateTime to)
            : this(from, to, null)
        {
        }

        /// <summary>
        /// With a tracking category ID there is a column per option of that category and a Total
        /// column; an empty ID means none.
        /// </summary>
        public ProfitAndLossReport(DateTime from, DateTime to, string trackingCategoryID)
        {
            this.from = from;
            this.to = to;
            this.trackingCategoryID = trackingCategoryID;
        }

        internal override List<ReportRow> Build(OrganisationData data)
        {
            Func<JournalLine, bool> inRange = l => l.Date >= from && l.Date <= to;
            List<string> headings = new List<string>();
            List<Func<JournalLine, bool>> columns = new List<Func<JournalLine, bool>>();

            TrackingCategory category = data.TrackingCategories.FirstOrDefault(c => c.TrackingCategoryID.ToString() == trackingCategoryID);
            if (category != null)
            {
                foreach (Option option in category.Options)
                {
                    headings.Add(option.Name);
                    columns.Add(l => inRange(l) && l.Tracking != null && l.Tracking.Contains(option.Name));
                }
            }
            headings.Add(category == null ? Day(to) : "Total");
            columns.Add(inRange);

            Func<JournalLine, bool>[] columnArray = columns.ToArray();
            int count = columnArray.Length;
            List<ReportRow> rows = new List<ReportRow> { Row("Header", "", headings) };
            decimal[] income = AddSection(rows, "Income", "Total Income", AccountLines(data, IncomeTypes, -1, columnArray), count);
            decimal[] costOfSales = AddSection(rows, "Less Cost of Sales", "Total Cost of Sales", AccountLines(data, CostOfSalesTypes, 1, columnArray), count);
            decimal[] grossProfit = Combine(income, costOfSales, -1);
            rows.Add(Summary("Gross Profit", grossProfit));
            decimal[] expenses = AddSection(rows, "Less Operating Expenses", "Total Operating Expenses", AccountLines(data, ExpenseTypes, 1, columnArray), count);
            rows.Add(Summary("Net Profit", Combine(grossProfit, expenses, -1)));
            return rows;
        }
    }

    public class TrialBalanceReport : DynamicReportBase
    {
        private static readonly string[][] sections =
        {
            new[] { "Revenue", "REVENUE" },
            new[] { "Expenses", "DIRECTCOSTS", "EXPENSE" },
            new[] { "Assets", "BANK", "CURRENT", "FIXED" },
            new[] { "Liabilities", "CURRLIAB", "TERMLIAB" },
            new[] { "Equity", "EQUITY" }
        };

        private readonly DateTime date;

        /// <summary>
        /// The demo has no cash basis, so paymentsOnly changes nothing.
        /// </summary>
        public TrialBalanceReport(DateTime date, bool? paymentsOnly)
        {
            this.date = date;
        }

        /// <summary>
        /// Debit and Credit hold the balance at the date, YTD Debit and YTD Credit the movement since
        /// 1 January: a debit under Debit, a credit under Credit as a positive amount, the other
        /// cell empty.
        /// </summary>
        internal override List<ReportRow> Build(OrganisationData data)
        {
            DateTime yearStart = new DateTime(date.Year, 1, 1);
            List<ReportRow> rows = new List<ReportRow> { Row("Header", "Account", new[] { "Debit", "Credit", "YTD Debit", "YTD Credit" }) };
            decimal[] total = new decimal[4];

            foreach (string[] section in sections)
            {
                List<ReportRow> sectionRows = new List<ReportRow>();
                foreach (Account account in data.Accounts.Where(a => section.Skip(1).Contains(a.Type)))
                {
                    decimal balance = Sum(data, account.Code, l => l.Date <= date);
                    decimal movement = Sum(data, account.Code, l => l.Date >= yearStart && l.Date <= date);
                    decimal[] amounts = { Math.Max(balance, 0), Math.Max(-balance, 0), Math.Max(movement, 0), Math.Max(-movement, 0) };
                    total = Combine(total, amounts, 1);
                    sectionRows.Add(Row("Row", account.Name + " (" + account.Code + ")", amounts.Select(v => v == 0 ? "" : Amount(v))));
                }

                if (sectionRows.Count > 0)
                    rows.Add(Section(section[0], sectionRows));
            }

            rows.Add(Summary("Total", total));
            return rows;
        }
    }
}

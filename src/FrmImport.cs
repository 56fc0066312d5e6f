/*
 * Connects to the Xero accounting API through a three-step OAuth flow and exports company data as
 * delimited text and XML files in a configured output folder. Settings are read from an XML file
 * at load, partly edited through the parameters group, and saved again before each import. Get Key
 * opens the browser for an authorisation code, Connect exchanges it for an access token and builds
 * the Repository, and Import runs WorkerMethod inside a wait window. WorkerMethod always loads the
 * chart of accounts first, because that fills the name-to-code table hAccount, which the balance,
 * trial balance and profit writers read to add an account code column. Letters in the saved
 * UserOpt string choose which files are written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevDefined.OAuth.Consumer;
using DevDefined.OAuth.Framework;
using DevDefined.OAuth.Logging;
using DevDefined.OAuth.Storage.Basic;

using XeroApi;
using XeroApi.Model;
using XeroApi.Model.Reporting;
using XeroApi.OAuth;
using XeroApi.WaitWindow;

namespace XeroApi.NorleRix
{
    public partial class FrmImport : Form
    {
        /// <summary>
        /// Sent as the user agent on every OAuth session this form creates.
        /// </summary>
        private const string constUserAgent = "Xero.API.Integrator v1.0";
        /// <summary>
        /// Written into a new settings object only when no settings file could be loaded; after
        /// that, the key comes from the saved settings.
        /// </summary>
        private const string constConsumerKey = "YOUR_CONSUMER_KEY";
        private const string constConsumerSecret = "YOUR_CONSUMER_SECRET";

        /// <summary>
        /// Set by GetKey once a request token has been obtained; CreateRepository exchanges the
        /// typed code against this session's request token.
        /// </summary>
        private IOAuthSession consumerSession = null;
        /// <summary>
        /// Current settings: credentials, output folder, delimiter, date range, tracking choice and
        /// the UserOpt letters. Every export method shares them, and AddColumn reads Delimiter.
        /// </summary>
        private XeroValueObject xvo = null;
        /// <summary>
        /// Maps account name to account code, with an empty string when the code is null.
        /// AddAccountToList fills it during GetAllAccounts and it is never cleared, so a name keeps
        /// the code it was first given.
        /// </summary>
        private Hashtable hAccount = new Hashtable();
        /// <summary>
        /// Tracking categories fetched at Connect and read by SaveTrackerCodes; null until Connect
        /// has succeeded.
        /// </summary>
        private List<TrackingCategory> lstCategory = null;
        /// <summary>
        /// Full path of the settings XML file, fixed in the constructor.
        /// </summary>
        private string settingXMLFile = string.Empty;
        /// <summary>
        /// Shared between ParseSectionTrialBalance and ParseRowTrialBalance. It is set when a
        /// section has no title, so the next row with a label is written without indentation, and
        /// then it is cleared.
        /// </summary>
        private bool isUpcaseTitle = false;

        public FrmImport()
        {
            InitializeComponent();

            // Settings live beside the executable as XeroRep.xml. The same path is read at load,
            // saved to before import and passed to FrmSetting.
            settingXMLFile = Application.StartupPath + "\\XeroRep.xml";
        }

        #region Properties
        /// <summary>
        /// Set by btnConnect_Click from CreateRepository; null means not connected, and each export
        /// method returns without writing when handed null.
        /// </summary>
        public Repository RepositoryXero { get; private set; }
        /// <summary>
        /// Token, secret and lifetime of the access token from CreateRepository. They are only
        /// recorded here; the Repository works through the session itself.
        /// </summary>
        public string AccessKey { get; private set; }
        public string AccessSecret { get; private set; }
        public TimeSpan AccessTimespan { get; private set; }
        #endregion

        #region Form events
        /// <summary>
        /// Falls back to default settings when the XML file is missing or fails to deserialize,
        /// since LoadSettingFromXML returns null in both cases. It then makes sure the output
        /// folder exists, so later File.WriteAllText calls have a directory to write into.
        /// </summary>
        private void FrmImport_Load(object sender, EventArgs e)
        {
            try
            {
                xvo = LoadSettingFromXML(settingXMLFile);
                if (xvo == null)
                {
                    // init value
                    xvo = new XeroValueObject();
                    xvo.ConsumerKey = constConsumerKey;
                    xvo.ConsumerSecret = constConsumerSecret;
                    xvo.Delimiter = "TAB";
                    xvo.OutputFolder = @"D:\XeroOutput";
                }

                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(xvo.OutputFolder))
                    Directory.CreateDirectory(xvo.OutputFolder);
            }
            catch (Exception exc)
            {
                // Errors are only reported; the form stays open with whatever settings were
                // assigned before the failure.
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Step two: exchanges the typed authorisation code for an access token. On success it
        /// shows the organisation name, fills the tracking combo box and unlocks the parameters and
        /// the Import button.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            RepositoryXero = CreateRepository(consumerSession);

            if (RepositoryXero != null)
            {
                GetOrganisation(RepositoryXero);
                
                // Must run before checkBox1 is set below, because it binds and selects the combo
                // box that the check box enables.
                GetTrackingCategories(RepositoryXero);

                groupBox1.Enabled = true;
                btnImport.Enabled = true;

                // Restores the saved tracking choice. Setting Checked fires
                // checkBox1_CheckedChanged, which enables or disables the combo box to match.
                checkBox1.Checked = xvo.UseTracking;
            }

            // Connect stays available only when the repository could not be built, for example
            // after an empty code or a rejected exchange.
            btnConnect.Enabled = (RepositoryXero == null);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Step one: starts a new OAuth session and opens the authorisation page. Import and the
        /// parameters stay locked until Connect succeeds with the code the user copies back.
        /// </summary>
        private void btnGetKey_Click(object sender, EventArgs e)
        {
            btnImport.Enabled = false;
            groupBox1.Enabled = false;

            // An exception thrown while getting the request token leaves this handler, so the
            // button states below are not applied.
            GetKey();
        
            btnConnect.Enabled = true;
            btnGetKey.Enabled = false;

            // Moves focus to the box where the user pastes the code from the browser.
            txtAuthorisationCode.Focus();
        }

        /// <summary>
        /// Step three: checks the date range and the tracking choice, saves the settings, then runs
        /// the whole export on WorkerMethod inside a modal wait window.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Number of calendar months from FromDate to ToDate, counting both ends; zero or less
            // means the range runs backwards.
            int iMonth = GetTotalMonth(xvo.FromDate, xvo.ToDate);
            if (iMonth <= 0)
            {
                MessageBox.Show("From date cannot be greater than To date");
                return;
            }

            DateTime from = xvo.FromDate;
            // Reports are taken month by month from the first day, so the day part of FromDate is
            // dropped.
            from = new DateTime(from.Year, from.Month, 1);

            // GetTrackingCategories binds the combo box to a DataTable, so its items are
            // DataRowView objects; the row supplies Id and Name.
            DataRow selectedDataRow = ((DataRowView)cboTracking.SelectedItem).Row;

            // Row "-1" is the "None" entry added first in GetTrackingCategories and is not a real
            // category.
            if (checkBox1.Checked && "-1".Equals(selectedDataRow["Id"]))
            {
                MessageBox.Show("A valid tracking category must be selected (or uncheck \"Use a tracking category\"). ");
                return;
            }

            if (xvo.UseTracking != checkBox1.Checked)
                xvo.UseTracking = checkBox1.Checked;

            // TrackingCode stores the category name, not its ID. GetTrackingCategories and
            // SaveTrackerCodes both match categories by this name.
            if (!xvo.TrackingCode.Equals(selectedDataRow["Name"]))
                xvo.TrackingCode = selectedDataRow["Name"].ToString();

            // Saved before the long-running import, so the choices are kept even if the export
            // fails.
            SaveSettingToXML(xvo, settingXMLFile);

            // WorkerMethod receives these in e.Arguments: index 0 is the first-of-month start
            // date, 1 the selected tracking row and 2 the month count. The form closes only when
            // the worker reports true.
            bool isWaitExit = (bool)WaitWindow.WaitWindow.Show(WorkerMethod, "Importing Xero data! Please wait...", new object[] { from, selectedDataRow, iMonth });
            if (isWaitExit)
                this.Close();
        }

        void WorkerMethod(object sender, WaitWindowEventArgs e)
        {
            try
            {
                // Always runs first, even without C, because it fills hAccount, which the report
                // writers use to put an account code beside each row.
                string strAccounts = GetAllAccounts(RepositoryXero);

                // Inventory Items
                if (xvo.UserOpt.IndexOf("I") != -1)
                    GetAllItems(RepositoryXero, xvo.OutputFolder + @"\InventoryItems.csv");

                // Balance
                if (xvo.UserOpt.IndexOf("B") != -1)
                    GetAllBalance(RepositoryXero, (DateTime)e.Arguments[0], (int)e.Arguments[2], xvo.OutputFolder + @"\Balance.csv");

                // Profit
                if (xvo.UserOpt.IndexOf("P") != -1)
                    GetAllProfit(RepositoryXero, (DateTime)e.Arguments[0], (DataRow)e.Arguments[1], (int)e.Arguments[2], xvo.OutputFolder + @"\Profit.csv");

                // Trial Balance
                if (xvo.UserOpt.IndexOf("T") != -1)
                    GetAllTrialBalance(RepositoryXero, (DateTime)e.Arguments[0], (int)e.Arguments[2], xvo.OutputFolder + @"\TrialBalance.csv");

                // Writes only when the tracking check box is ticked and returns at once otherwise.
                SaveTrackerCodes(xvo.OutputFolder + @"\TrackerCodes.csv");

                // List Chart of Accounts
                if (xvo.UserOpt.IndexOf("C") != -1)
                    File.WriteAllText(xvo.OutputFolder + @"\ChartOfAccounts.csv", strAccounts);

                // The wait window hands this value back to btnImport_Click as the return value of
                // Show.
                e.Result = true;
            }
            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message);
                e.Result = false;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The combo box can be used only while tracking is chosen.
            cboTracking.Enabled = checkBox1.Checked;
        }

        /// <summary>
        /// Opens the settings dialog on the same settings object and file path. The designer hides
        /// this button, and the dialog result is not acted on here.
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            FrmSetting frm = new FrmSetting(xvo, settingXMLFile);

            if (DialogResult.OK.Equals(frm.ShowDialog(this)))
            {
            }
        }

        #endregion

        #region Connection - get key and create Repository
        private int GetTotalMonth(DateTime from, DateTime to)
        {
            // Counts whole calendar months, both ends included, and ignores days. From month 11 of
            // one year to month 2 of the next gives (1 * 12 + 2 - 11) + 1 = 4. The same month
            // gives 1, and an earlier To month gives zero or less.
            return ((to.Year - from.Year) * 12 + to.Month - from.Month) + 1;
        }
        
        /// <summary>
        /// Creates a new session from the settings' consumer key and secret, obtains a request
        /// token and opens the returned authorisation URL. The session is kept in consumerSession
        /// for CreateRepository.
        /// </summary>
        private void GetKey()
        {
            consumerSession = new XeroApiPublicSession(constUserAgent, xvo.ConsumerKey, xvo.ConsumerSecret, new InMemoryTokenRepository());
            // Logs OAuth messages through the library's debug logger.
            consumerSession.MessageLogger = new DebugMessageLogger();
            consumerSession.GetRequestToken();

            string strUrl = consumerSession.GetUserAuthorizationUrl();
            // Process.Start with a URL passes it to the shell, which opens the default browser.
            Process.Start(strUrl);
        }

        /// <summary>
        /// After exchanging the typed code, returns a Repository bound to the session. It returns
        /// null, after showing a message, when the code is empty or the exchange raises an
        /// OAuthException.
        /// </summary>
        private Repository CreateRepository(IOAuthSession consumerSession)
        {
            // Without an earlier Get Key, a new session and request token are made here. Only this
            // parameter receives them; the consumerSession field is unchanged.
            if (consumerSession == null)
            {
                consumerSession = new XeroApiPublicSession(constUserAgent, xvo.ConsumerKey, xvo.ConsumerSecret, new InMemoryTokenRepository());
                consumerSession.MessageLogger = new DebugMessageLogger();
                consumerSession.GetRequestToken();
            }

            string pin = txtAuthorisationCode.Text;
            // An empty box stops here, before any network call.
            if (string.IsNullOrEmpty(pin))
            {
                MessageBox.Show("You didn't type a verification code!");
                return null;
            }

            AccessToken accessToken;
            try
            {
                // Whitespace around a pasted code is trimmed before the exchange.
                accessToken = consumerSession.ExchangeRequestTokenForAccessToken(pin.Trim());
            }
            catch (OAuthException oae)
            {
                // Only OAuthException is caught; any other exception from the exchange leaves both
                // this method and the click handler.
                MessageBox.Show("An OAuthException was caught:" + oae.Report);
                return null;
            }

            AccessKey = accessToken.Token;
            AccessSecret = accessToken.TokenSecret;
            AccessTimespan = accessToken.TokenTimespan;

            return new Repository(consumerSession);
        }
        #endregion

        #region Tracking Categories
        /// <summary>
        /// Binds the combo box to a table of Id and Name, with a "None" row (Id "-1") first, and
        /// adds one row per tracking category from the API. It selects the category whose name
        /// equals the saved TrackingCode, or "None" when nothing matches.
        /// </summary>
        private void GetTrackingCategories(Repository repository)
        {
            if (repository == null)
                return;

            DataTable dt = new DataTable("category");
            dt.Columns.Add("Id");
            dt.Columns.Add("Name");

            // Row 0 is the "None" entry that btnImport_Click and GetAllProfit test for.
            dt.Rows.Add("-1", "None");

            // BeginUpdate holds back repainting while the data source is replaced.
            cboTracking.BeginUpdate();
            cboTracking.Items.Clear();

            // DisplayMember and ValueMember are set before DataSource, so the binding uses them
            // from the start.
            cboTracking.DisplayMember = "Name";
            cboTracking.ValueMember = "Id";
            cboTracking.DataSource = dt;

            // i follows the row index of each added category. Row 0 is "None", so the nth category
            // is row n, which matches its combo box position.
            int i = 0;
            cboTracking.SelectedIndex = i;

            lstCategory = repository.TrackingCategories.ToList();
            foreach (TrackingCategory category in lstCategory)
            {
                i++;
                dt.Rows.Add(category.TrackingCategoryID.ToString(), category.Name);
                // If several categories share the saved name, the last one ends up selected.
                if (category.Name.Equals(xvo.TrackingCode))
                {
                    cboTracking.SelectedIndex = i;
                }
            }

            cboTracking.EndUpdate();
            // Mono clears the selection of a shown combo box when a row is added to its bound
            // table; the binding position still holds the row selected above.
            cboTracking.SelectedIndex = cboTracking.BindingContext[dt].Position;
        }

        /// <summary>
        /// Writes the option names of the category named by TrackingCode to the given file, one per
        /// line. Only the first category with that name is used, and a name with no match writes an
        /// empty file.
        /// </summary>
        private void SaveTrackerCodes(string strFilename)
        {
            if (!checkBox1.Checked)
                return;

            StringBuilder sbOptions = new StringBuilder();

            // lstCategory comes from the last successful Connect.
            foreach (TrackingCategory category in lstCategory)
            {
                if (category.Name.Equals(xvo.TrackingCode))
                {
                    foreach (Option option in category.Options)
                    {
                        sbOptions.Append(option.Name + Environment.NewLine);
                    }
                    break;
                }
            }

            string strValue = sbOptions.ToString();
            // Drops the final line break so the file does not end with an empty line.
            strValue = strValue.TrimEnd(new char[] { '\r', '\n' });
            File.WriteAllText(strFilename, strValue);
        }
        #endregion

        #region Organisation
        /// <summary>
        /// Shows the connected organisation's name in the label above the code box.
        /// </summary>
        private void GetOrganisation(Repository repository)
        {
            if (repository == null)
                return;

            Organisation organisation = repository.Organisation;
            lblOrganisation.Text = string.Format("You are connected to: {0}", organisation.Name);
        }
        #endregion

        #region Items
        /// <summary>
        /// Writes the inventory items as a delimited file, then the same items serialized to XML
        /// beside it, with .csv swapped for .xml in the path.
        /// </summary>
        private void GetAllItems(Repository repository, string strFilename)
        {
            if (repository == null)
                return;

            StringBuilder sbItems = new StringBuilder();

            // Defining Header
            sbItems.Append(DefineItemHeader() + Environment.NewLine);

            // Writing values
            foreach (Item item in repository.Items)
            {
                // Each item becomes one line: code first, then the columns in header order.
                sbItems.Append(ExportItem(item) + Environment.NewLine);
            }

            string strValue = sbItems.ToString();
            strValue = strValue.TrimEnd(new char[] { '\r', '\n' });
            File.WriteAllText(strFilename, strValue);

            // XML
            strFilename = strFilename.Replace(".csv", ".xml");
            // repository.Items is read again here for the XML copy.
            SaveItemsToXML(repository.Items.ToList(), strFilename);
        }

        /// <summary>
        /// Header row for items. The first column name is the builder's starting text, and
        /// AddColumn puts the delimiter before every later one, giving eight columns that match
        /// ExportItem.
        /// </summary>
        private string DefineItemHeader()
        {
            StringBuilder sb = new StringBuilder("Item Code");

            AddColumn(sb, "Description");
            AddColumn(sb, "Purchases Price");
            AddColumn(sb, "Purchases Account");
            AddColumn(sb, "Tax");
            AddColumn(sb, "Sales Price");
            AddColumn(sb, "Sales Account");
            AddColumn(sb, "Tax");

            return sb.ToString();
        }

        /// <summary>
        /// Builds one item line. Line breaks are stripped from the description so an item never
        /// spills onto a second line; the other fields are written as they are.
        /// </summary>
        private string ExportItem(Item item)
        {
            StringBuilder sb = new StringBuilder(item.Code);

            string strDescription = item.Description;
            if (!string.IsNullOrEmpty(strDescription))
            {
                strDescription = strDescription.Replace("\r", "");
                strDescription = strDescription.Replace("\n", "");
            }

            AddColumn(sb, strDescription);
            AddColumn(sb, item.PurchaseDetails.UnitPrice.ToString());
            AddColumn(sb, item.PurchaseDetails.AccountCode);
            AddColumn(sb, item.PurchaseDetails.TaxType);
            AddColumn(sb, item.SalesDetails.UnitPrice.ToString());
            AddColumn(sb, item.SalesDetails.AccountCode);
            AddColumn(sb, item.SalesDetails.TaxType);

            return sb.ToString();
        }

        /// <summary>
        /// Serializes the whole list to the given path with XmlSerializer. A null list writes
        /// nothing, and any failure is shown in a message box and swallowed.
        /// </summary>
        private void SaveItemsToXML(List<Item> list, string strFilename)
        {
            if (list == null)
            {
                return;
            }

            try
            {
                XmlSerializer x = new XmlSerializer(typeof(List<Item>));
                // Opening the writer on a path overwrites any existing file.
                StreamWriter w = new StreamWriter(strFilename);

                x.Serialize(w, list);
                w.Close();

            }
            catch (Exception)
            {
                MessageBox.Show("Error in saving File.", "Error");
            }
        }
        #endregion

        #region Contacts
        /// <summary>
        /// Same pattern as GetAllItems, for contacts: a delimited file plus an XML copy with .csv
        /// replaced by .xml.
        /// </summary>
        private void GetAllContacts(Repository repository, string strFilename)
        {
            if (repository == null)
                return;

            StringBuilder sbContact = new StringBuilder();

            // Defining Header
            sbContact.Append(DefineContactHeader() + Environment.NewLine);

            // Writing values
            foreach (Contact contact in repository.Contacts)
            {
                sbContact.Append(ExportContact(contact) + Environment.NewLine);
            }

            string strValue = sbContact.ToString();
            strValue = strValue.TrimEnd(new char[] { '\r', '\n' });
            File.WriteAllText(strFilename, strValue);

            // XML
            strFilename = strFilename.Replace(".csv", ".xml");
            SaveContactsToXML(repository.Contacts.ToList(), strFilename);
        }

        /// <summary>
        /// Eight columns, ContactID first, matching ExportContact.
        /// </summary>
        private string DefineContactHeader()
        {
            StringBuilder sb = new StringBuilder("ContactID");

            AddColumn(sb, "Name");
            AddColumn(sb, "FirstName");
            AddColumn(sb, "LastName");
            AddColumn(sb, "EmailAddress");
            AddColumn(sb, "ContactGroups");
            AddColumn(sb, "IsSupplier");
            AddColumn(sb, "IsCustomer");

            return sb.ToString();
        }

        /// <summary>
        /// Line breaks are removed from the name only; the other text fields are written as they
        /// are.
        /// </summary>
        private string ExportContact(Contact obj)
        {
            StringBuilder sb = new StringBuilder(obj.ContactID.ToString());

            string strName = obj.Name;
            if (!string.IsNullOrEmpty(strName))
            {
                strName = strName.Replace("\r", "");
                strName = strName.Replace("\n", "");
            }

            AddColumn(sb, strName);
            AddColumn(sb, obj.FirstName);
            AddColumn(sb, obj.LastName);
            AddColumn(sb, obj.EmailAddress);
            string strContactGroups = string.Empty;
            // Only the first contact group's name is exported. A contact with no groups, or with a
            // null first group, gets an empty column.
            if (obj.ContactGroups != null && obj.ContactGroups.Count > 0 && obj.ContactGroups[0] != null)
                strContactGroups = obj.ContactGroups[0].Name;
            AddColumn(sb, strContactGroups);
            AddColumn(sb, obj.IsSupplier.ToString());
            AddColumn(sb, obj.IsCustomer.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Behaves like SaveItemsToXML, for a list of contacts.
        /// </summary>
        private void SaveContactsToXML(List<Contact> list, string strFilename)
        {
            if (list == null)
            {
                return;
            }

            try
            {
                XmlSerializer x = new XmlSerializer(typeof(List<Contact>));
                StreamWriter w = new StreamWriter(strFilename);

                x.Serialize(w, list);
                w.Close();

            }
            catch (Exception)
            {
                MessageBox.Show("Error in saving File.", "Error");
            }
        }
        #endregion

        #region Accounts
        /// <summary>
        /// File-writing form of GetAllAccounts: writes the chart of accounts to the given path and
        /// fills hAccount along the way.
        /// </summary>
        private void GetAllAccounts(Repository repository, string strFilename)
        {
            if (repository == null)
                return;

            StringBuilder sbAccount = new StringBuilder();

            // Defining Header
            sbAccount.Append(DefineAccountHeader() + Environment.NewLine);

            // Writing values
            foreach (Account account in repository.Accounts)
            {
                // Chart of accounts
                sbAccount.Append(ExportAccount(account) + Environment.NewLine);
                
                // Reference table
                AddAccountToList(hAccount, account);
            }

            string strValue = sbAccount.ToString();
            strValue = strValue.TrimEnd(new char[] { '\r', '\n' });
            File.WriteAllText(strFilename, strValue);
        }

        /// <summary>
        /// Builds the chart of accounts text without writing it and fills hAccount for each account
        /// along the way. WorkerMethod calls this first and writes the text only when C is chosen.
        /// A null repository returns an empty string and leaves hAccount as it was.
        /// </summary>
        private string GetAllAccounts(Repository repository)
        {
            if (repository == null)
                return string.Empty;

            StringBuilder sbAccount = new StringBuilder();

            // Defining Header
            sbAccount.Append(DefineAccountHeader() + Environment.NewLine);

            // Writing values
            foreach (Account account in repository.Accounts)
            {
                // Chart of accounts
                sbAccount.Append(ExportAccount(account) + Environment.NewLine);
                
                // Reference table
                AddAccountToList(hAccount, account);
            }

            string strValue = sbAccount.ToString();
            strValue = strValue.TrimEnd(new char[] { '\r', '\n' });
            // Trailing line break removed, as for the other files.
            return strValue;
        }

        /// <summary>
        /// Adds name to code, storing a null code as an empty string; a name already present keeps
        /// its first code.
        /// </summary>
        private void AddAccountToList(Hashtable hAccount, Account account)
        {
            if (!hAccount.ContainsKey(account.Name))
                hAccount.Add(account.Name, account.Code == null ? string.Empty : account.Code);
        }

        /// <summary>
        /// Builds the opposite shape, code to name, keeping the first name for each code.
        /// </summary>
        private void AddAccountToListBK(Hashtable hAccount, Account account)
        {
            if (!hAccount.ContainsKey(account.Code))
                hAccount.Add(account.Code, account.Name);
        }

        /// <summary>
        /// Seven columns matching ExportAccount.
        /// </summary>
        private string DefineAccountHeader()
        {
            StringBuilder sb = new StringBuilder("Code");

            AddColumn(sb, "Name");
            AddColumn(sb, "Description");
            AddColumn(sb, "Type");
            AddColumn(sb, "Tax Rate");
            AddColumn(sb, "Expense Claims");
            AddColumn(sb, "Enable Payments");

            return sb.ToString();
        }

        /// <summary>
        /// Builds one account line, with the two flags written as Yes or No. A null Code leaves the
        /// first column empty.
        /// </summary>
        private string ExportAccount(Account account)
        {
            StringBuilder sb = new StringBuilder(account.Code);

            AddColumn(sb, account.Name);
            AddColumn(sb, account.Description);
            AddColumn(sb, account.Type);
            AddColumn(sb, account.TaxType);
            if (account.ShowInExpenseClaims)
                AddColumn(sb, "Yes");
            else
                AddColumn(sb, "No");

            // Compared with true, so any other value writes No.
            if (account.EnablePaymentsToAccount == true)
                AddColumn(sb, "Yes");
            else
                AddColumn(sb, "No");

            return sb.ToString();
        }
        #endregion

        #region Report - Balance
        /// <summary>
        /// Writes one balance sheet file per month. dateReport starts on the first of the start
        /// month; each pass reports at that month's last day, then moves one month on. File names
        /// get _&lt;month name&gt;_&lt;year&gt; before the extension, so Balance.csv becomes
        /// Balance_March_&lt;year&gt;.csv, with the month name in the current culture.
        /// </summary>
        private void GetAllBalance(Repository repository, DateTime dateReport, int iMonth, string strFilename)
        {
            if (repository == null)
                return;

            for (int i = 0; i < iMonth; i++)
            {
                // LastIndexOf finds the extension dot even when folder names contain dots.
                string strFolderMonth = strFilename.Insert(strFilename.LastIndexOf("."), "_" + dateReport.ToString("MMMM") + "_" + dateReport.ToString("yyyy"));
                // DaysInMonth returns 28, 29, 30 or 31, so month 2 of a leap year is reported at
                // day 29.
                GetBalance(repository, new DateTime(dateReport.Year, dateReport.Month, DateTime.DaysInMonth(dateReport.Year, dateReport.Month)), strFolderMonth);
                // dateReport stays on day 1, so AddMonths never has to clip the day.
                dateReport = dateReport.AddMonths(1);
            }
        }

        /// <summary>
        /// Runs one balance sheet report at the given date and writes the parsed rows as delimited
        /// text, plus the report's raw XML beside it. A null report writes neither file.
        /// </summary>
        private void GetBalance(Repository repository, DateTime date, string strFilename)
        {
            Report report = repository.Reports.RunDynamicReport<BalanceSheetReport>(new BalanceSheetReport(date));
            if (report == null)
                return;

            StringBuilder sbReport = new StringBuilder();

            // Defining Header
            sbReport.Append(DefineBalanceHeader(report) + Environment.NewLine);

            // Wrinting Report to File
            ParseBalance(report, sbReport);
            string strValue = sbReport.ToString();
            strValue = strValue.TrimEnd(new char[] { '\r', '\n' });
            File.WriteAllText(strFilename, strValue);

            // XML
            strFilename = strFilename.Replace(".csv", ".xml");
            // Raw XML goes to the same path with .csv replaced by .xml.
            File.WriteAllText(strFilename, report.XML);
        }

        /// <summary>
        /// The header starts with an empty first column for row labels, then Account Code, then the
        /// heading text from the second cell of the first report row: three columns in all.
        /// </summary>
        private string DefineBalanceHeader(Report report)
        {
            StringBuilder sb = new StringBuilder("");

            AddColumn(sb, "Account Code");

            // Only Cells[1] is taken, because the balance sheet is written with a single value
            // column.
            if (report.Rows[0] != null && report.Rows[0].Cells[1] != null)
                AddColumn(sb, report.Rows[0].Cells[1].Value);
            
            return sb.ToString();
        }

        /// <summary>
        /// Walks the top-level rows. Each titled row yields a title line, and its child rows are
        /// written beneath it. iLevel is passed by reference, so a row's indentation depends on the
        /// rows before it.
        /// </summary>
        private void ParseBalance(Report report, StringBuilder strReport)
        {
            int iLevel = 1;
            foreach (ReportRow reportRow in report.Rows)
            {
                strReport.Append(ParseBalanceRow(reportRow, ref iLevel));
                if (reportRow.Rows != null)
                    strReport.Append(ParseBalanceSubRow(reportRow));
            }
        }

        /// <summary>
        /// Returns the title line for a top-level row, or an empty string for an untitled row.
        /// Level 1 writes the title flush left; level 2 indents it four spaces. An untitled row
        /// resets the level to 1, and a titled row without children sets it to 2, so titles after
        /// such a heading stay indented until the next untitled row.
        /// </summary>
        private string ParseBalanceRow(ReportRow reportRow, ref int level)
        {
            if (string.IsNullOrEmpty(reportRow.Title))
            {
                level = 1;

                if (reportRow.Rows != null)
                {
                    // Untitled rows hold summary lines. ParseBalance still writes their children
                    // through ParseBalanceSubRow, flush left because the title is empty.
                    GetBalanceSumary(reportRow);
                }
                return string.Empty;
            }

            string strTitle;
            if (level == 1)
            {
                strTitle = reportRow.Title;
            }
            else
            {
                strTitle = "    " + reportRow.Title;
            }

            if (reportRow.Rows == null)
            {
                level = 2;
                return strTitle + Environment.NewLine;
            }
            
            return strTitle + Environment.NewLine;
        }

        /// <summary>
        /// Writes one line per child row: the label (indented nine spaces under a titled parent),
        /// the account code found by looking up the exact label in hAccount, and the value from the
        /// second cell.
        /// </summary>
        private string ParseBalanceSubRow(ReportRow reportRow)
        {
            StringBuilder strBuilder = new StringBuilder();

            string strValue;
            foreach (ReportRow subReportRow in reportRow.Rows)
            {
                if (subReportRow.Cells[0] != null)
                {
                    if (string.IsNullOrEmpty(reportRow.Title))
                    {
                        strBuilder.Append(subReportRow.Cells[0].Value);
                    }
                    else
                    {
                        strBuilder.Append("         " + subReportRow.Cells[0].Value);
                    }
                }

                // Labels that are not an account name, such as totals, get an empty code column.
                AddColumn(strBuilder, subReportRow.Cells[0] != null ? GetAccountCode(subReportRow.Cells[0].Value) : string.Empty);

                strValue = subReportRow.Cells[1].Value;
                // Shows negative amounts in parentheses: the first character is dropped and the
                // rest wrapped, so "-1500.00" becomes "(1500.00)". Any value containing a dash
                // takes this path.
                if (strValue != null && strValue.IndexOf("-") != -1)
                {
                    strValue = string.Format("({0})", strValue.Remove(0, 1));
                }

                AddColumn(strBuilder, strValue);
                strBuilder.Append(Environment.NewLine);
            }
            
            return strBuilder.ToString();
        }

        /// <summary>
        /// Formats each child row of a summary row like ParseBalanceSubRow, without indentation,
        /// into a local builder.
        /// </summary>
        private void GetBalanceSumary(ReportRow reportRow)
        {
            StringBuilder strBuilder = new StringBuilder();

            string strValue;
            foreach (ReportRow subReportRow in reportRow.Rows)
            {
                if (subReportRow.Cells[0] != null)
                {
                    strBuilder.Append(subReportRow.Cells[0].Value);
                }

                AddColumn(strBuilder, subReportRow.Cells[0] != null ? GetAccountCode(subReportRow.Cells[0].Value) : string.Empty);

                strValue = subReportRow.Cells[1].Value;
                if (strValue != null && strValue.IndexOf("-") != -1)
                {
                    strValue = string.Format("({0})", strValue.Remove(0, 1));
                }

                AddColumn(strBuilder, strValue);
                strBuilder.Append(Environment.NewLine);
            }
        }
        #endregion

        #region Report - Trial Balance
        /// <summary>
        /// Same month loop as GetAllBalance, writing one trial balance file per month named
        /// TrialBalance_&lt;month name&gt;_&lt;year&gt;.csv.
        /// </summary>
        private void GetAllTrialBalance(Repository repository, DateTime dateReport, int iMonth, string strFilename)
        {
            if (repository == null)
                return;

            for (int i = 0; i < iMonth; i++)
            {
                string strFolderMonth = strFilename.Insert(strFilename.LastIndexOf("."), "_" + dateReport.ToString("MMMM") + "_" + dateReport.ToString("yyyy"));
                GetTrialBalance(repository, new DateTime(dateReport.Year, dateReport.Month, DateTime.DaysInMonth(dateReport.Year, dateReport.Month)), strFolderMonth);
                dateReport = dateReport.AddMonths(1);
            }
        }

        /// <summary>
        /// Runs one trial balance at the given date and writes delimited text plus the raw report
        /// XML. A null report writes neither file.
        /// </summary>
        private void GetTrialBalance(Repository repository, DateTime date, string strFilename)
        {
            Report report = repository.Reports.RunDynamicReport<TrialBalanceReport>(new TrialBalanceReport(date, null));
            if (report == null)
                return;

            StringBuilder sbReport = new StringBuilder();

            // Defining Header
            sbReport.Append(DefineTrialBalanceHeader(report) + Environment.NewLine);

            // Wrinting Report to File
            ParseTrialBalance(report, sbReport);
            string strValue = sbReport.ToString();
            strValue = strValue.TrimEnd(new char[] { '\r', '\n' });
            File.WriteAllText(strFilename, strValue);

            // XML
            strFilename = strFilename.Replace(".csv", ".xml");
            File.WriteAllText(strFilename, report.XML);
        }

        /// <summary>
        /// An empty first column for labels, then Account Code, then every heading cell after the
        /// first from the first report row, so the header is as wide as the report.
        /// </summary>
        private string DefineTrialBalanceHeader(Report report)
        {
            StringBuilder sb = new StringBuilder("");

            AddColumn(sb, "Account Code");

            ReportRow reportRow = report.Rows[0];
            if (reportRow == null)
                return sb.ToString();

            // Starts at 1 because cell 0 of the heading row is the label column, already covered
            // by the empty first column.
            for (int i = 1; i < reportRow.Cells.Length; i++)
                AddColumn(sb, report.Rows[0].Cells[i].Value);

            return sb.ToString();
        }

        /// <summary>
        /// Only rows of type "Section" are written; any other top-level row, such as the heading
        /// row, is skipped.
        /// </summary>
        private void ParseTrialBalance(Report report, StringBuilder strReport)
        {
            foreach (ReportRow reportRow in report.Rows)
            {
                if (reportRow.RowType == "Section")
                {
                    strReport.Append(ParseSectionTrialBalance(reportRow));
                }
            }
        }

        /// <summary>
        /// Writes the section title on its own line when there is one. An untitled section instead
        /// marks its first labelled row to be written without indentation.
        /// </summary>
        private string ParseSectionTrialBalance(ReportRow sectionRow)
        {
            StringBuilder strBuilder = new StringBuilder();

            if (!string.IsNullOrEmpty(sectionRow.Title))
                strBuilder.Append(sectionRow.Title + Environment.NewLine);
            else
                isUpcaseTitle = true;

            foreach (ReportRow reportRow in sectionRow.Rows)
            {
                strBuilder.Append(ParseRowTrialBalance(reportRow));
            }
            
            return strBuilder.ToString();
        }

        /// <summary>
        /// Builds one line: the label, indented nine spaces unless isUpcaseTitle is set; the
        /// account code taken from parentheses in the label; then each remaining cell as given,
        /// without the parentheses for negatives that the balance and profit writers add.
        /// </summary>
        private string ParseRowTrialBalance(ReportRow row)
        {
            StringBuilder strBuilder = new StringBuilder();
            if (row.Cells[0] != null)
            {
                if (isUpcaseTitle)
                {
                    strBuilder.Append(row.Cells[0].Value);
                    // Cleared so that only the first labelled row of an untitled section sits
                    // flush left.
                    isUpcaseTitle = false;
                }
                else
                {
                    strBuilder.Append("         " + row.Cells[0].Value);
                }
            }
            
            // Unlike the balance and profit writers, this takes the code from text in parentheses
            // within the label rather than looking up the whole label.
            AddColumn(strBuilder, row.Cells[0] != null ? GetAccountCodeByName(row.Cells[0].Value) : string.Empty);

            for (int i = 1; i < row.Cells.Length; i++)
            {
                AddColumn(strBuilder, row.Cells[i].Value);
            }

            strBuilder.Append(Environment.NewLine);
            return strBuilder.ToString();
        }
        #endregion

        #region Report - Profit Loss
        /// <summary>
        /// Writes one profit and loss file per month. With tracking ticked and a real category
        /// chosen, each report is filtered by the category ID and the file name also carries the
        /// category name; otherwise the reports cover all data.
        /// </summary>
        private void GetAllProfit(Repository repository, DateTime dateReport, DataRow selectedDataRow, int iMonth, string strFilename)
        {
            if (repository == null)
                return;

            string strFolderMonth;
            if (checkBox1.Checked && !"-1".Equals(selectedDataRow["Id"]))
            {
                // filter by Tracking Category
                for (int i = 0; i < iMonth; i++)
                {
                    // Filtered files also carry the category name: Profit_<category>_<month
                    // name>_<year>.csv, with "_" for each character a file name cannot hold.
                    strFolderMonth = strFilename.Insert(strFilename.LastIndexOf("."), "_" + string.Join("_", selectedDataRow["Name"].ToString().Split(Path.GetInvalidFileNameChars())) + "_" + dateReport.ToString("MMMM") + "_" + dateReport.ToString("yyyy"));
                    // The report ends on the month's last day, and GetProfit sets the start to the
                    // first of the same month.
                    GetProfit(repository, new DateTime(dateReport.Year, dateReport.Month, DateTime.DaysInMonth(dateReport.Year, dateReport.Month)), selectedDataRow["Id"].ToString(), strFolderMonth);
                    dateReport = dateReport.AddMonths(1);
                }
            }
            else
            {
                // all data
                for (int i = 0; i < iMonth; i++)
                {
                    strFolderMonth = strFilename.Insert(strFilename.LastIndexOf("."), "_" + dateReport.ToString("MMMM") + "_" + dateReport.ToString("yyyy"));
                    GetProfit(repository, new DateTime(dateReport.Year, dateReport.Month, DateTime.DaysInMonth(dateReport.Year, dateReport.Month)), strFolderMonth);
                    dateReport = dateReport.AddMonths(1);
                }
            }
        }

        /// <summary>
        /// Filtered form: one month's profit and loss, from the first of the month to the given
        /// date, for the tracking category ID. It writes delimited text and raw XML; a null report
        /// writes neither file.
        /// </summary>
        private void GetProfit(Repository repository, DateTime date, string trackingCategoryID, string strFilename)
        {
            // The ID is the Id column of the selected row, the TrackingCategoryID text stored in
            // GetTrackingCategories.
            Report report = repository.Reports.RunDynamicReport<ProfitAndLossReport>(new ProfitAndLossReport(new DateTime(date.Year, date.Month, 1), date, trackingCategoryID));

            if (report == null)
                return;

            StringBuilder sbReport = new StringBuilder();

            // Defining Header
            sbReport.Append(DefineProfitHeader(report) + Environment.NewLine);

            // Wrinting Report to File
            ParseProfit(report, sbReport);
            string strValue = sbReport.ToString();
            strValue = strValue.TrimEnd(new char[] { '\r', '\n' });
            File.WriteAllText(strFilename, strValue);

            // XML
            strFilename = strFilename.Replace(".csv", ".xml");
            File.WriteAllText(strFilename, report.XML);
        }

        /// <summary>
        /// Unfiltered form of the one-month profit and loss export; it differs from the filtered
        /// one only in the report request.
        /// </summary>
        private void GetProfit(Repository repository, DateTime date, string strFilename)
        {
            Report report = repository.Reports.RunDynamicReport<ProfitAndLossReport>(new ProfitAndLossReport(new DateTime(date.Year, date.Month, 1), date));

            if (report == null)
                return;

            StringBuilder sbReport = new StringBuilder();

            // Defining Header
            sbReport.Append(DefineProfitHeader(report) + Environment.NewLine);

            // Wrinting Report to File
            ParseProfit(report, sbReport);
            string strValue = sbReport.ToString();
            strValue = strValue.TrimEnd(new char[] { '\r', '\n' });
            File.WriteAllText(strFilename, strValue);

            // XML
            strFilename = strFilename.Replace(".csv", ".xml");
            File.WriteAllText(strFilename, report.XML);
        }

        /// <summary>
        /// Same shape as the trial balance header: an empty label column, Account Code, then the
        /// headings from the first report row after cell 0.
        /// </summary>
        private string DefineProfitHeader(Report report)
        {
            StringBuilder sb = new StringBuilder("");

            AddColumn(sb, "Account Code");

            ReportRow reportRow = report.Rows[0];
            if (reportRow == null)
                return sb.ToString();

            for (int i = 1; i < reportRow.Cells.Length; i++)
                AddColumn(sb, report.Rows[0].Cells[i].Value);

            return sb.ToString();
        }

        /// <summary>
        /// Same walk over the rows as ParseBalance, with its own level tracking.
        /// </summary>
        private void ParseProfit(Report report, StringBuilder strReport)
        {
            int iLevel = 1;
            foreach (ReportRow reportRow in report.Rows)
            {
                strReport.Append(ParseProfitRow(reportRow, ref iLevel));
                if (reportRow.Rows != null)
                    strReport.Append(ParseProfitSubRow(reportRow));
            }
        }

        /// <summary>
        /// Same level rules as ParseBalanceRow: an untitled row makes later titles flush left
        /// again, and a titled row with no children indents the titles after it by four spaces.
        /// </summary>
        private string ParseProfitRow(ReportRow reportRow, ref int level)
        {
            if (string.IsNullOrEmpty(reportRow.Title))
            {
                level = 1;

                if (reportRow.Rows != null)
                {
                    GetProfitSumary(reportRow);
                }
                return string.Empty;
            }

            string strTitle;
            if (level == 1)
            {
                strTitle = reportRow.Title;
            }
            else
            {
                strTitle = "    " + reportRow.Title;
            }

            if (reportRow.Rows == null)
            {
                level = 2;
                return strTitle + Environment.NewLine;
            }
            
            return strTitle + Environment.NewLine;
        }

        /// <summary>
        /// Like ParseBalanceSubRow, but writes every value cell after the label, since profit and
        /// loss rows can have several value columns.
        /// </summary>
        private string ParseProfitSubRow(ReportRow reportRow)
        {
            StringBuilder strBuilder = new StringBuilder();

            string strValue;
            foreach (ReportRow subReportRow in reportRow.Rows)
            {
                if (subReportRow.Cells[0] != null)
                {
                    if (string.IsNullOrEmpty(reportRow.Title))
                    {
                        strBuilder.Append(subReportRow.Cells[0].Value);
                    }
                    else
                    {
                        strBuilder.Append("         " + subReportRow.Cells[0].Value);
                    }
                }

                AddColumn(strBuilder, subReportRow.Cells[0] != null ? GetAccountCode(subReportRow.Cells[0].Value) : string.Empty);

                for (int i = 1; i < subReportRow.Cells.Length; i++)
                {
                    strValue = subReportRow.Cells[i].Value;
                    // Same parentheses for negatives: "-250" becomes "(250)".
                    if (strValue != null && strValue.IndexOf("-") != -1)
                    {
                        strValue = string.Format("({0})", strValue.Remove(0, 1));
                    }

                    AddColumn(strBuilder, strValue);
                }
                strBuilder.Append(Environment.NewLine);
            }
            
            return strBuilder.ToString();
        }

        /// <summary>
        /// Formats the child rows of a summary row like ParseProfitSubRow, without indentation,
        /// into a local builder.
        /// </summary>
        private void GetProfitSumary(ReportRow reportRow)
        {
            StringBuilder strBuilder = new StringBuilder();

            string strValue;
            foreach (ReportRow subReportRow in reportRow.Rows)
            {
                if (subReportRow.Cells[0] != null)
                {
                    strBuilder.Append(subReportRow.Cells[0].Value);
                }

                AddColumn(strBuilder, subReportRow.Cells[0] != null ? GetAccountCode(subReportRow.Cells[0].Value) : string.Empty);

                for (int i = 1; i < subReportRow.Cells.Length; i++)
                {
                    strValue = subReportRow.Cells[i].Value;
                    if (strValue != null && strValue.IndexOf("-") != -1)
                    {
                        strValue = string.Format("({0})", strValue.Remove(0, 1));
                    }

                    AddColumn(strBuilder, strValue);
                }
                strBuilder.Append(Environment.NewLine);
            }
        }
        #endregion

        #region XML methods
        /// <summary>
        /// Serializes the settings to the given file, overwriting it. A null object writes nothing,
        /// and failures are only reported.
        /// </summary>
        private void SaveSettingToXML(XeroValueObject xvo, string strFilename)
        {
            if (xvo == null)
            {
                return;
            }

            try
            {
                XmlSerializer x = new XmlSerializer(typeof(XeroValueObject));
                StreamWriter w = new StreamWriter(strFilename);

                x.Serialize(w, xvo);
                w.Close();

            }
            catch (Exception)
            {
                MessageBox.Show("Error in saving File.", "Error");
            }
        }

        /// <summary>
        /// Reads settings through a stream opened with File.Open; returns null when the file is
        /// missing or cannot be deserialized.
        /// </summary>
        private XeroValueObject LoadSettings(string strFilename)
        {
            if (!File.Exists(strFilename))
                return null;

            XeroValueObject obj = null;

            try
            {
                // Opens the file for reading.
                Stream myStream = File.Open(strFilename, FileMode.Open);

                XmlSerializer x = new XmlSerializer(typeof(XeroValueObject));

                obj = (XeroValueObject)x.Deserialize(myStream);
                myStream.Close();

            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Error in opening File.", "Error");
            }

            return obj;
        }

        /// <summary>
        /// Loader used at form load. It returns null when the file does not exist, or when it
        /// cannot be deserialized, which also shows a message. The using block closes the reader
        /// either way.
        /// </summary>
        private XeroValueObject LoadSettingFromXML(string strFilename)
        {
            if (!File.Exists(strFilename))
                return null;

            XeroValueObject obj = null;

            try
            {
                XmlSerializer x = new XmlSerializer(typeof(XeroValueObject));
                using (StreamReader r = new StreamReader(strFilename))
                {
                    obj = (XeroValueObject)x.Deserialize(r);
                }
            }
            catch (Exception)
            {
                obj = null;
                MessageBox.Show("Error in opening File.", "Error");
            }

            return obj;
        }
        #endregion 

        #region Get account code and name
        /// <summary>
        /// Exact, case-sensitive lookup of a report label among hAccount's keys; unknown labels,
        /// such as totals, give an empty string.
        /// </summary>
        private string GetAccountCode(string accountName)
        {
            if (!hAccount.Contains(accountName))
                return string.Empty;

            return hAccount[accountName].ToString();
        }
        
        /// <summary>
        /// Get account code from account name. Return valid account code or empty.
        /// </summary>
        private string GetAccountCodeByName(string accountName)
        {
            if (string.IsNullOrEmpty(accountName))
                return string.Empty;

            // Uses the last pair of parentheses. For "Sales (200)", i is 6 and j is 10, so the
            // substring from index 7 with length 3 is "200". With no parentheses both are -1, j -
            // i is 0 and an empty string is returned.
            int i = accountName.LastIndexOf("(");
            int j = accountName.LastIndexOf(")");

            if (j - i > 0)
            {
                string acctCode = accountName.Substring(i + 1, j - i - 1);
                // The extracted text counts only if it equals some account's code stored in
                // hAccount.
                return GetValidAccountCode(acctCode);
            }
            else
                return string.Empty;
        }

        private string GetValidAccountCode(string accountCode)
        {
            // Searches hAccount's values, which means scanning every account.
            if (hAccount.ContainsValue(accountCode))
                return accountCode;
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns the key of the first entry whose value equals the argument. In hAccount as
        /// AddAccountToList fills it, the values are codes and the keys are names, so passing a
        /// code returns its account name.
        /// </summary>
        private string GetAccountCodeBK(string accountName)
        {
            if (!hAccount.ContainsValue(accountName))
                return string.Empty;

            IDictionaryEnumerator enumerator = hAccount.GetEnumerator();

            while (enumerator.MoveNext())
            {
                if (accountName.Equals(enumerator.Value))
                    return enumerator.Key.ToString();
            }

            return string.Empty;
        }
        #endregion  

        #region Helper method
        /// <summary>
        /// Appends the delimiter, then the value: a tab when the settings say "TAB", a comma for
        /// any other setting. Since the delimiter always comes first, builders that start empty get
        /// a blank first column, and a null value adds only the delimiter.
        /// </summary>
        private StringBuilder AddColumn(StringBuilder str, string value)
        {
            if ("TAB".Equals(xvo.Delimiter))
                str.Append("\t" + value);
            else
                str.Append("," + value);

            return str;
        }
        #endregion
    }
}

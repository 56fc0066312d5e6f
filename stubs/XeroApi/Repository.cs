// Stand-in for the Xero API library's repository and the Xero service behind it: the demo
// organisation is read once from Organisation.xml beside this assembly, and reports are computed
// from its journal lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using DevDefined.OAuth.Consumer;
using XeroApi.Model;
using XeroApi.Model.Reporting;

namespace XeroApi
{
    public class Repository
    {
        private readonly OrganisationData data;

        public Repository(IOAuthSession session)
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(Repository).Assembly.Location), "Organisation.xml");
            using (StreamReader reader = new StreamReader(file))
                data = (OrganisationData)new XmlSerializer(typeof(OrganisationData)).Deserialize(reader);

            // The file holds no IDs; each repository gives its own, kept for its life.
            foreach (Account account in data.Accounts) account.AccountID = Guid.NewGuid();
            foreach (Contact contact in data.Contacts) contact.ContactID = Guid.NewGuid();
            foreach (TrackingCategory category in data.TrackingCategories) category.TrackingCategoryID = Guid.NewGuid();

            Organisation = new Organisation { Name = data.Name };
            Reports = new ReportRunner(data);
        }

        public Organisation Organisation { get; private set; }
        public IEnumerable<Account> Accounts { get { return data.Accounts; } }
        public IEnumerable<Item> Items { get { return data.Items; } }
        public IEnumerable<Contact> Contacts { get { return data.Contacts; } }
        public IEnumerable<TrackingCategory> TrackingCategories { get { return data.TrackingCategories; } }
        public ReportRunner Reports { get; private set; }
    }

    public class ReportRunner
    {
        private readonly OrganisationData data;

        internal ReportRunner(OrganisationData data)
        {
            this.data = data;
        }

        public Report RunDynamicReport<T>(T report) where T : DynamicReportBase
        {
            Report result = new Report { Rows = report.Build(data).ToArray() };
            // No declaration, as the text is written to files in other encodings than its own.
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                new XmlSerializer(typeof(Report)).Serialize(writer, result);
            result.XML = xml.ToString();
            return result;
        }
    }
}

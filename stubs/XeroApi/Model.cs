// Stand-in for the model classes of the Xero API library: the parts of an organisation that the
// program reads, filled from Organisation.xml. Public with public setters, so that XmlSerializer can
// read the demo file and write lists of items and contacts.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XeroApi.Model
{
    public class Organisation
    {
        public string Name { get; set; }
    }

    public class Account
    {
        public Guid AccountID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string TaxType { get; set; }
        public bool ShowInExpenseClaims { get; set; }
        public bool? EnablePaymentsToAccount { get; set; }
    }

    public class Item
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public ItemPriceDetails PurchaseDetails { get; set; }
        public ItemPriceDetails SalesDetails { get; set; }
    }

    public class ItemPriceDetails
    {
        public decimal UnitPrice { get; set; }
        public string AccountCode { get; set; }
        public string TaxType { get; set; }
    }

    public class Contact
    {
        public Guid ContactID { get; set; }
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public List<ContactGroup> ContactGroups { get; set; }
        public bool IsSupplier { get; set; }
        public bool IsCustomer { get; set; }
    }

    public class ContactGroup
    {
        public string Name { get; set; }
    }

    public class TrackingCategory
    {
        public Guid TrackingCategoryID { get; set; }
        public string Name { get; set; }
        public List<Option> Options { get; set; }
    }

    public class Option
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// One line of the general ledger: a debit is positive, a credit negative. Tracking names the
    /// tracking options of the line (option names are unique across the demo's categories).
    /// </summary>
    public class JournalLine
    {
        [XmlAttribute(DataType = "date")]
        public DateTime Date { get; set; }
        [XmlAttribute]
        public string Account { get; set; }
        [XmlAttribute]
        public decimal Amount { get; set; }
        [XmlAttribute]
        public string[] Tracking { get; set; }
    }

    /// <summary>
    /// The demo organisation as Organisation.xml holds it.
    /// </summary>
    [XmlRoot("Organisation")]
    public class OrganisationData
    {
        public string Name { get; set; }
        public List<Account> Accounts { get; set; }
        public List<Item> Items { get; set; }
        public List<Contact> Contacts { get; set; }
        public List<TrackingCategory> TrackingCategories { get; set; }
        [XmlArrayItem("Line")]
        public List<JournalLine> Journal { get; set; }
    }
}

using System;

namespace XeroApi.NorleRix
{
    /// <summary>
    /// The settings that FrmImport keeps in XeroRep.xml. UserOpt holds the letters of the exports
    /// to write: C chart of accounts, I inventory items, B balance, P profit and T trial balance.
    /// </summary>
    public class XeroValueObject
    {
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
        public string Delimiter { get; set; }
        public string OutputFolder { get; set; }
        public DateTime FromDate { get; set; } = DateTime.Today;
        public DateTime ToDate { get; set; } = DateTime.Today;
        public string UserOpt { get; set; } = "CIBPT";
        public bool UseTracking { get; set; }
        public string TrackingCode { get; set; } = string.Empty;
    }
}

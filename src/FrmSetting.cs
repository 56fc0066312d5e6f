/*
 * Shows the caller's settings object in a property grid. On OK it writes the object as XML to the
 * given file and closes with OK. Cancel writes nothing, but the grid edits the caller's object
 * directly, so any changes stay in memory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace XeroApi.NorleRix
{
    public partial class FrmSetting : Form
    {
        private XeroValueObject xvo = null;
        private string settingXMLFile = string.Empty;

        public FrmSetting(XeroValueObject xvo, string settingXMLFile)
        {
            InitializeComponent();

            this.xvo = xvo;
            this.settingXMLFile = settingXMLFile;
            propertyGrid1.SelectedObject = xvo;
        }

        #region Form events
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The grid edits xvo itself, so only the file is left to write.
            XmlSerializer x = new XmlSerializer(typeof(XeroValueObject));
            using (StreamWriter w = new StreamWriter(settingXMLFile))
                x.Serialize(w, xvo);

            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}

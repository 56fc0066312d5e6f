/*
 * Runs a two-step OAuth sign-in as a dialog. Get Key asks a new session for a request token and
 * opens its authorisation address. Connect sends the code the user typed to that same session,
 * kept in a field, to get an access token. On success the dialog keeps a Repository built on the
 * session, plus the access key and secret, and closes with OK. ConsumerKey and ConsumerSecret must
 * be set before Get Key is clicked, since the session is built from them then.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using DevDefined.OAuth.Consumer;
using DevDefined.OAuth.Framework;
using DevDefined.OAuth.Logging;
using DevDefined.OAuth.Storage.Basic;

using XeroApi.OAuth;

namespace XeroApi.NorleRix
{
    public partial class FrmConnect : Form
    {
        private const string constUserAgent = "Xero.API.Integrator v1.0";

        private IOAuthSession consumerSession = null;

        public FrmConnect()
        {
            InitializeComponent();
        }

        #region Properties
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
        public Repository RepositoryXero { get; private set; }
        public string AccessKey { get; private set; }
        public string AccessSecret { get; private set; }
        #endregion

        #region Form events
        private void btnGetKey_Click(object sender, EventArgs e)
        {
            GetKey();

            // This is reached only when GetKey returns without throwing. Get Key is then disabled,
            // so every code typed afterwards is checked against this one request token.
            btnConnect.Enabled = true;
            btnGetKey.Enabled = false;

            txtAuthorisationCode.Focus();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            RepositoryXero = CreateRepository();

            // The dialog closes only with a repository; otherwise another code can be tried.
            if (RepositoryXero != null)
                this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region Connection - get key and create Repository
        private void GetKey()
        {
            consumerSession = new XeroApiPublicSession(constUserAgent, ConsumerKey, ConsumerSecret, new InMemoryTokenRepository());
            consumerSession.MessageLogger = new DebugMessageLogger();
            consumerSession.GetRequestToken();

            Process.Start(consumerSession.GetUserAuthorizationUrl());
        }

        private Repository CreateRepository()
        {
            string pin = txtAuthorisationCode.Text;
            if (string.IsNullOrEmpty(pin))
            {
                MessageBox.Show("You didn't type a verification code!");
                return null;
            }

            AccessToken accessToken;
            try
            {
                // The code is trimmed because it is matched as a string, so a pasted code with a
                // leading or trailing space would otherwise be rejected.
                accessToken = consumerSession.ExchangeRequestTokenForAccessToken(pin.Trim());
            }
            catch (OAuthException oae)
            {
                MessageBox.Show("An OAuthException was caught:" + oae.Report);
                return null;
            }

            AccessKey = accessToken.Token;
            AccessSecret = accessToken.TokenSecret;

            return new Repository(consumerSession);
        }
        #endregion
    }
}

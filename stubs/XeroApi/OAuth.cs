// Stand-in for the OAuth library that the Xero API library uses: a sign-in with no server behind
// it. A request token comes with a random authorisation code that the authorisation page shows.
using System;
using System.Diagnostics;
using System.IO;

namespace DevDefined.OAuth.Framework
{
    public interface IToken
    {
        string Token { get; }
        string TokenSecret { get; }
    }

    public class AccessToken : IToken
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
        public TimeSpan TokenTimespan { get; set; }
    }

    internal class RequestToken : IToken
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
        public string Verifier { get; set; }
    }

    public class OAuthException : Exception
    {
        public OAuthException(string report) : base(report)
        {
            Report = report;
        }

        public string Report { get; private set; }
    }
}

namespace DevDefined.OAuth.Logging
{
    public class DebugMessageLogger
    {
        public void Log(string message)
        {
            Debug.WriteLine("OAuth: " + message);
        }
    }
}

namespace DevDefined.OAuth.Storage.Basic
{
    using DevDefined.OAuth.Framework;

    public interface ITokenRepository
    {
        IToken RequestToken { get; set; }
        AccessToken AccessToken { get; set; }
    }

    public class InMemoryTokenRepository : ITokenRepository
    {
        public IToken RequestToken { get; set; }
        public AccessToken AccessToken { get; set; }
    }
}

namespace DevDefined.OAuth.Consumer
{
    using DevDefined.OAuth.Framework;
    using DevDefined.OAuth.Logging;

    public interface IOAuthSession
    {
        DebugMessageLogger MessageLogger { get; set; }
        IToken GetRequestToken();
        string GetUserAuthorizationUrl();
        AccessToken ExchangeRequestTokenForAccessToken(string verifier);
    }
}

namespace XeroApi.OAuth
{
    using DevDefined.OAuth.Consumer;
    using DevDefined.OAuth.Framework;
    using DevDefined.OAuth.Logging;
    using DevDefined.OAuth.Storage.Basic;

    public class XeroApiPublicSession : IOAuthSession
    {
        private static readonly Random random = new Random();
        private readonly string userAgent;
        private readonly ITokenRepository tokenRepository;

        // The consumer key and secret are taken as given; nothing checks them.
        public XeroApiPublicSession(string userAgent, string consumerKey, string consumerSecret, ITokenRepository tokenRepository)
        {
            this.userAgent = userAgent;
            this.tokenRepository = tokenRepository;
        }

        public DebugMessageLogger MessageLogger { get; set; }

        public IToken GetRequestToken()
        {
            // In this stub the tokens are made locally, with a seven-digit verifier from 1000000
            // to 9999999. The library's session instead gets the request token from Xero's server.
            RequestToken requestToken = new RequestToken { Token = NewKey(), TokenSecret = NewKey(), Verifier = random.Next(1000000, 10000000).ToString() };
            tokenRepository.RequestToken = requestToken;
            Log("request token " + requestToken.Token + " issued to " + userAgent);
            return requestToken;
        }

        /// <summary>
        /// Writes the authorisation page, which shows the code for the current request token, into
        /// the temp folder. Mono's Process.Start runs files but opens no URL, so what is returned is
        /// a launcher beside the page that opens the page's file URL with xdg-open.
        /// </summary>
        public string GetUserAuthorizationUrl()
        {
            RequestToken requestToken = (RequestToken)tokenRepository.RequestToken;
            string page = Path.Combine(Path.GetTempPath(), "XeroAuthorise_" + requestToken.Token + ".html");
            File.WriteAllText(page, "<html><head><title>Authorise</title></head><body><h1>Xero (stand-in)</h1>"
                + "<p>Type this authorisation code into the program:</p><h2 id=\"code\">" + requestToken.Verifier + "</h2></body></html>");

            string launcher = Path.ChangeExtension(page, ".sh");
            File.WriteAllText(launcher, "#!/bin/sh\nexec xdg-open '" + new Uri(page).AbsoluteUri + "'\n");
            Process.Start("chmod", "+x \"" + launcher + "\"").WaitForExit();
            return launcher;
        }

        public AccessToken ExchangeRequestTokenForAccessToken(string verifier)
        {
            RequestToken requestToken = tokenRepository.RequestToken as RequestToken;
            // The stub checks the code against the stored verifier itself, where the library sends
            // it to Xero's server in exchange for the access token. A mismatch, or no request
            // token yet, throws OAuthException.
            if (requestToken == null || verifier != requestToken.Verifier)
            {
                Log("authorisation code rejected");
                throw new OAuthException("The authorisation code '" + verifier + "' was rejected for this request token.");
            }

            AccessToken accessToken = new AccessToken { Token = NewKey(), TokenSecret = NewKey(), TokenTimespan = TimeSpan.FromMinutes(30) };
            tokenRepository.AccessToken = accessToken;
            Log("access token " + accessToken.Token + " issued");
            return accessToken;
        }

        private static string NewKey()
        {
            return Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        private void Log(string message)
        {
            if (MessageLogger != null)
                MessageLogger.Log(message);
        }
    }
}

// Stand-in for DotNetOpenAuth.OAuth2 (DotNetOpenAuth.OAuth2.dll): the client-credentials grant of
// OAuth 2.0 (RFC 6749 §4.4) as the client's OAuthFunc uses it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json.Linq;

namespace DotNetOpenAuth.OAuth2
{
    public enum ProtocolVersion
    {
        V20,
    }

    /// <summary>Where and how to reach the authorization server.</summary>
    public class AuthorizationServerDescription
    {
        public Uri TokenEndpoint { get; set; }
        public ProtocolVersion ProtocolVersion { get; set; }
    }

    /// <summary>An issued access token and when it expires.</summary>
    public interface IAuthorizationState
    {
        string AccessToken { get; }
        DateTime? AccessTokenExpirationUtc { get; }
    }

    public class AuthorizationState : IAuthorizationState
    {
        public string AccessToken { get; set; }
        public DateTime? AccessTokenExpirationUtc { get; set; }
    }

    public class WebServerClient
    {
        private readonly AuthorizationServerDescription server;
        private readonly string clientIdentifier, clientSecret;

        public WebServerClient(AuthorizationServerDescription authorizationServer, string clientIdentifier, string clientSecret)
        {
            server = authorizationServer;
            this.clientIdentifier = clientIdentifier;
            this.clientSecret = clientSecret;
        }

        /// <summary>Asks the token endpoint for a token with the client's own credentials; throws unless it answers 200.</summary>
        public IAuthorizationState GetClientAccessToken()
        {
            using (var http = new HttpClient())
            {
                var request = new HttpRequestMessage(HttpMethod.Post, server.TokenEndpoint)
                {
                    Content = new FormUrlEncodedContent(new Dictionary<string, string> { { "grant_type", "client_credentials" } }),
                };
                string basic = Convert.ToBase64String(Encoding.UTF8.GetBytes(clientIdentifier + ":" + clientSecret));
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", basic);
                HttpResponseMessage response = http.SendAsync(request).Result;
                string body = response.Content.ReadAsStringAsync().Result;
                // A non-200 reply throws WebException in this stub; DotNetOpenAuth reports a
                // failed token request with a ProtocolException instead.
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new WebException("Token request failed: " + (int)response.StatusCode + " " + body);
                JObject reply = JObject.Parse(body);
                var state = new AuthorizationState { AccessToken = (string)reply["access_token"] };
                if (reply["expires_in"] != null)
                    state.AccessTokenExpirationUtc = DateTime.UtcNow.AddSeconds(double.Parse(reply["expires_in"].ToString(), System.Globalization.CultureInfo.InvariantCulture));
                return state;
            }
        }
    }
}

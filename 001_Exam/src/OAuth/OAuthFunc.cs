/*
 * Calls a remote API with an OAuth 2.0 access token that is obtained and renewed on demand.
 * Credentials and the current token are static, so every caller shares them, and constructing
 * OAuthFunc replaces the credentials and clears the token. GetApiResult first runs RefreshToken,
 * which fetches a token through GetAccessToken when none is held or it is about to expire. It then
 * sends a form POST or a GET and returns either the response body or one of three fixed strings
 * that mark a failed token, a non-200 status or an exception.
 */
namespace Exam.OAuth
{
    using System;
    using System.Collections.Generic;
    using DotNetOpenAuth.OAuth2;

    public partial class OAuthHttpClient : System.Net.Http.HttpClient
    {
        /// <summary>
        /// Stamps the access token given at construction onto the Authorization header of each
        /// outgoing request and passes responses through unchanged.
        /// </summary>
        private class OAuthTokenHandler : System.Net.Http.MessageProcessingHandler
        {
            private string _accessToken;
            public OAuthTokenHandler(string accessToken) { _accessToken = accessToken; InnerHandler = new System.Net.Http.HttpClientHandler(); }

            protected override System.Net.Http.HttpRequestMessage ProcessRequest(System.Net.Http.HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
            {
                // The scheme comes from Ushn1vyok(13880) and the stored token is the parameter, so
                // the header is replaced on every request.
                request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(q3uifC6dT931xg0UY6.KYJngMCOCJNSf8T7gH.Ushn1vyok(13880), _accessToken);
                return request;
            }

            protected override System.Net.Http.HttpResponseMessage ProcessResponse(System.Net.Http.HttpResponseMessage response, System.Threading.CancellationToken cancellationToken)
            {
                return response;
            }
        }
    }
    public class OAuthFunc
    {
        public static IAuthorizationState Authorization = null;
        private static string UserName = "";
        private static string Password = "";
        /// <summary>
        /// Both URLs are read once, when the type is initialised, so later changes to
        /// PublicFunction are not seen here.
        /// </summary>
        private static string TokenURL = Exam.App_Code.PublicFunction.TokenURL;
        private static string Api_URL = Exam.App_Code.PublicFunction.Api_URL;

        /// <summary>
        /// Overwrites the static credentials and drops the stored token, so the next call fetches a
        /// token for these credentials.
        /// </summary>
        public OAuthFunc(string userName, string password)
        {
            UserName = userName;
            Password = password;
            Authorization = null;
        }

        private static IAuthorizationState GetAccessToken()
        {
            AuthorizationServerDescription authorizationServerDescription = new AuthorizationServerDescription
            {
                TokenEndpoint = new Uri(TokenURL),
                ProtocolVersion = ProtocolVersion.V20
            };
            // UserName and Password act as the OAuth client identifier and secret, and
            // GetClientAccessToken requests a token with the client credentials grant.
            var client = new WebServerClient(authorizationServerDescription, UserName, Password);
            Authorization = client.GetClientAccessToken();
            return Authorization;
        }

        private static bool RefreshToken()
        {
            if (Authorization == null)
            {
                try
                {
                    GetAccessToken();
                    return true;
                }
                catch (Exception)
                { return false; }
            }
            else
            {
                // A token without an expiry adds nothing here and is kept.
                DateTime? compareTime = DateTime.UtcNow.AddMilliseconds(Authorization.AccessTokenExpirationUtc.GetValueOrDefault().Millisecond);
                // The margin is only the millisecond part of the expiry, between 0 and 999 ms; an
                // expiry at x.250 s renews when it falls within 250 ms of now.
                if (Authorization.AccessTokenExpirationUtc <= compareTime)
                {
                    try
                    {
                        GetAccessToken();
                        return true;
                    }
                    catch (Exception)
                    { return false; }
                }
                else
                {
                    return true;
                }
            }
        }

        public static string GetApiResult(string API_URL, string HttpMethod,Dictionary<string,string> PostDict)
        {
            if (RefreshToken())
            {
                try
                {
                    // One client a call, released with its handler when the call returns.
                    using var client = new OAuthHttpClient(Authorization.AccessToken);
                    // The two parts are joined as plain strings, so the separating slash must sit
                    // in one of them: "a/" plus "b" gives "a/b", and the empty request URI below
                    // resolves to this address.
                    client.BaseAddress = new Uri(Api_URL + API_URL);
                    System.Net.Http.HttpResponseMessage response = null;
                    // An exact, case-sensitive match selects a form-encoded POST of PostDict, and
                    // any other value sends a GET; a null method or dictionary throws and lands in
                    // the catch.
                    if (HttpMethod.Equals(q3uifC6dT931xg0UY6.KYJngMCOCJNSf8T7gH.Ushn1vyok(5356)))
                    {
                        System.Net.Http.HttpContent content = new System.Net.Http.FormUrlEncodedContent(PostDict);
                        response = client.PostAsync("", content).Result;
                    }
                    else
                    {
                        response = client.GetAsync("").Result;
                    }
                    // Only status 200 counts as success, so 201 or 204 also return the error
                    // string.
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        return response.Content.ReadAsStringAsync().Result;
                    }
                    else
                    {
                        return q3uifC6dT931xg0UY6.KYJngMCOCJNSf8T7gH.Ushn1vyok(13896);
                    }
                }
                catch
                {
                    return q3uifC6dT931xg0UY6.KYJngMCOCJNSf8T7gH.Ushn1vyok(13938);
                }
            }
            // Reached when the token request threw inside RefreshToken.
            return q3uifC6dT931xg0UY6.KYJngMCOCJNSf8T7gH.Ushn1vyok(14012);
        }
    }
}

using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using DotNetOpenAuth.OAuth2;
using Xunit;

namespace Exam.Tests
{
    public class OAuthClientTests
    {
        // Answers one request on a free 127.0.0.1 port with the given status and body, and hands
        // back what the client sent: "<method> <Authorization> <body>".
        private static Task<string> ServeOnce(out Uri tokenUrl, int status, string reply)
        {
            int port = ExamServerFixture.FreePort();
            tokenUrl = new Uri("http://127.0.0.1:" + port + "/token");
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            return Task.Run(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                string seen = ctx.Request.HttpMethod + " " + ctx.Request.Headers["Authorization"] + " " + new StreamReader(ctx.Request.InputStream).ReadToEnd();
                byte[] body = Encoding.UTF8.GetBytes(reply);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
                listener.Stop();
                return seen;
            });
        }

        private static WebServerClient Client(Uri tokenUrl)
        {
            var server = new AuthorizationServerDescription { TokenEndpoint = tokenUrl, ProtocolVersion = ProtocolVersion.V20 };
            return new WebServerClient(server, "user", "secret");
        }

        // The login's client-credentials grant: the user name and password go as HTTP Basic
        // credentials, and the reply's expires_in (a string here) sets the expiry.
        [Fact]
        public async Task ClientCredentialsGrantReturnsTokenAndExpiry()
        {
            Task<string> served = ServeOnce(out Uri url, 200, "{\"access_token\":\"tok123\",\"token_type\":\"bearer\",\"expires_in\":\"3600\"}");
            DateTime before = DateTime.UtcNow;
            IAuthorizationState state = Client(url).GetClientAccessToken();
            string basic = Convert.ToBase64String(Encoding.UTF8.GetBytes("user:secret"));
            Assert.Equal("POST Basic " + basic + " grant_type=client_credentials", await served);
            Assert.Equal("tok123", state.AccessToken);
            Assert.InRange(state.AccessTokenExpirationUtc.Value, before.AddSeconds(3600), DateTime.UtcNow.AddSeconds(3600));
        }

        // Wrong credentials: the server refuses with 401 and no token is returned.
        [Fact]
        public async Task RefusedTokenRequestThrows()
        {
            Task<string> served = ServeOnce(out Uri url, 401, "{\"error\":\"invalid_client\"}");
            Assert.Throws<WebException>(() => Client(url).GetClientAccessToken());
            await served;
        }
    }
}

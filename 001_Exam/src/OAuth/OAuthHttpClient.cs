namespace Exam.OAuth
{
    public partial class OAuthHttpClient
    {
        /// <summary>
        /// Every request sent through this client carries accessToken in its Authorization header.
        /// </summary>
        public OAuthHttpClient(string accessToken)
            : base(new OAuthTokenHandler(accessToken))
        {
        }
    }
}

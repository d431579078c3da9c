namespace Exam.OAuth
{
    /// <summary>
    /// 接口路径与请求方式
    /// </summary>
    public static class OAuthConfig
    {
        /// <summary>读取题目笔记</summary>
        public const string GETProblem = "API/Exam/GetProblem";

        /// <summary>提交题目笔记</summary>
        public const string PostProblem = "API/Exam/PostProblem";

        /// <summary>GetApiResult 以表单提交字典的请求方式</summary>
        public static readonly string APP_METHOD_POST = q3uifC6dT931xg0UY6.KYJngMCOCJNSf8T7gH.Ushn1vyok(5356);
    }
}

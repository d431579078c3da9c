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

        public const string APP_METHOD_POST = "POST";
    }
}

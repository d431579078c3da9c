namespace Exam.App_Code
{
    /// <summary>
    /// 公共常量
    /// </summary>
    public static class PublicConstant
    {
        /// <summary>
        /// 查找整数的正则：一串连续数字，取第一处。
        /// </summary>
        public const string FindInteger = @"\d+";
    }
}

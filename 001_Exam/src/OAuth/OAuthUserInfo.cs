using System.Data;

namespace Exam.OAuth
{
    /// <summary>
    /// 当前登录用户。UserInfo 由登录返回的 JSON 转成，Rows[0] 为该用户。
    /// </summary>
    public static class OAuthUserInfo
    {
        public static DataTable UserInfo { get; set; }

        /// <summary>
        /// 用户是否已绑定班级
        /// </summary>
        public static bool IsLoadClass { get; set; }
    }
}

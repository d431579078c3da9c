namespace Exam.Resource
{
    /// <summary>
    /// 提示文字
    /// </summary>
    public static class StringResource
    {
        /// <summary>
        /// RTB_InsertImg.InsertLink passes it to the one-string ArgumentOutOfRangeException
        /// constructor, which takes a parameter name, so it names the checked argument.
        /// </summary>
        public static string ArgumentOutOf
        {
            get { return "position"; }
        }
    }
}

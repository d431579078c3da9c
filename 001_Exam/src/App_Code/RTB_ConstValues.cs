namespace Exam.App_Code
{
    /// <summary>
    /// RichEdit 消息与 CHARFORMAT2 标志 (Windows SDK richedit.h)
    /// </summary>
    public static class RTB_ConstValues
    {
        /// <summary>WM_USER + 68</summary>
        public const int EM_SETCHARFORMAT = 0x0444;

        /// <summary>格式只作用于选中文本</summary>
        public const int SCF_SELECTION = 0x0001;

        /// <summary>dwMask bits</summary>
        public enum CFM : uint
        {
            LINK = 0x00000020,
        }

        /// <summary>dwEffects bits</summary>
        public enum CFE : uint
        {
            LINK = 0x00000020,
        }
    }
}

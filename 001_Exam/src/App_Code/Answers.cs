/*
 * Two string properties for one answer option; the type has no logic of its own.
 */
namespace Exam.App_Code
{
    /// <summary>
    /// 作答的一个选项：选项内容与是否被选中 ("true"/"false")，随进度一起提交。
    /// </summary>
    public class Answers
    {
        public string AnswerSubject { get; set; }

        public string RightAnswer { get; set; }
    }
}

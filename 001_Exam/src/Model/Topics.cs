/*
 * Holds one exam question: its id, text, explanation, score, type code, image path, category id,
 * owning paper id and a list of answers. The DataAnnotations attributes give each property a
 * display name, and Required marks the fields that validation rejects when missing. The full
 * constructor copies id, subject, resolve, scorevalue, specialtype, imagespath, subjectclassid and
 * exampaparid into the matching properties. Answers is set separately through its property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace Exam.Model
{
    /// <summary>
    /// 实体类Topics 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Topics
    {
        /// <summary>
        /// Leaves every field null, so callers can fill properties one at a time.
        /// </summary>
        public Topics()
        { }
        public Topics(string id, string subject, string resolve, string answers, double? scorevalue, short? specialtype, string imagespath, string subjectclassid, string exampaparid, string subjectold, string resolveold, string daan)
        {
            ID = id;
            Subject = subject;
            Resolve = resolve;
            ScoreValue = scorevalue;
            SpecialType = specialtype;
            ImagesPath = imagespath;
            SubjectClassID = subjectclassid;
            ExamPaparID = exampaparid;
        }
        #region Model
        /// <summary>
        /// Answer rows for this question; the constructor does not touch this list, so it stays
        /// null until assigned.
        /// </summary>
        private System.Collections.Generic.List<Exam.App_Code.Answers> _answers;

        public System.Collections.Generic.List<Exam.App_Code.Answers> Answers
        {
            get { return _answers; }
            set { _answers = value; }
        }
        private string _id;
        private string _subject;
        private string _resolve;
        private double? _scorevalue;
        private short? _specialtype;
        private string _imagespath;
        private string _subjectclassid;
        private string _exampaparid;
        [DisplayName("ID")]
        public string ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// In validation messages, {0} is replaced with the display name, so an empty Subject
        /// reports the display name followed by the not-empty text.
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [DisplayName("题目")]
        public string Subject
        {
            set { _subject = value; }
            get { return _subject; }
        }
        [DisplayName("解析")]
        public string Resolve
        {
            set { _resolve = value; }
            get { return _resolve; }
        }
        /// <summary>
        /// Nullable, so a missing score can be held as null and then flagged by Required instead of
        /// silently becoming 0.
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [DisplayName("分数")]
        public double? ScoreValue
        {
            set { _scorevalue = value; }
            get { return _scorevalue; }
        }
        /// <summary>
        /// The display name itself lists the codes: 1 for single choice, 2 for multiple choice and
        /// 3 for fill-in.
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [DisplayName("1.单选|2.多选|3.填空|")]
        public short? SpecialType
        {
            set { _specialtype = value; }
            get { return _specialtype; }
        }
        [DisplayName("存储路径")]
        public string ImagesPath
        {
            set { _imagespath = value; }
            get { return _imagespath; }
        }
        [Required(ErrorMessage = "{0}不能为空。")]
        [DisplayName("题目分类ID")]
        public string SubjectClassID
        {
            set { _subjectclassid = value; }
            get { return _subjectclassid; }
        }
        [Required(ErrorMessage = "{0}不能为空。")]
        [DisplayName("属于哪个试卷")]
        public string ExamPaparID
        {
            set { _exampaparid = value; }
            get { return _exampaparid; }
        }
        #endregion Model
    }
}

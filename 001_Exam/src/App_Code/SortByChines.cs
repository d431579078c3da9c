/*
 * Compares objects by Name for sorting, taking numbers into account, in ascending or descending
 * order as set by IncreasingSort. CompareTo first rewrites formal Chinese numerals in both names
 * as plain ones. It then walks the length of the shorter name, at each step comparing the integers
 * isNumberic pulls from the whole names and then the codes PublicFunction.GetSpellByOneChar gives
 * for the chars at that index. The first difference decides, with its sign set by _SortNumber; if
 * there is none, length decides.
 */
using System;
using System.Text.RegularExpressions;

namespace Exam.App_Code
{
    public class SortByChines : IComparable
    {

        /// <summary>
        /// 1 for ascending and -1 for descending; each nonzero result of CompareTo takes its sign
        /// from this value.
        /// </summary>
        private int _SortNumber = 1;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }


        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }


        public bool IncreasingSort
        {
            get 
            {
                if (_SortNumber > 0)
                    return true;
                else
                    return false;
            }
            set 
            { 
                if (value)
                    _SortNumber = 1;
                else
                {
                    _SortNumber = -1;
                }
            }
        }


        //特殊字符替换
        private string[] formalNumerals = new string[] { "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖", "拾" };
        /// <summary>
        /// Paired by index with formalNumerals and replaced one char for one char, so name lengths
        /// do not change.
        /// </summary>
        private string[] plainNumerals = new string[] { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };
        private string _name;
        private object _tag;

        /// <summary>
        /// Returns the first match of PublicConstant.FindInteger in the whole message, parsed as
        /// Int32. If there is no match, or Int32.Parse rejects the value, result is -2 and the
        /// method returns false.
        /// </summary>
        protected bool isNumberic(string message,out int result)
        {
            try
            {
                Regex rex = new Regex(PublicConstant.FindInteger);
                Match match = rex.Match(message);

                if (match.Success)
                {
                    result = System.Int32.Parse(match.Value);
                    return true;
                }
            }
            catch { }
            result = -2;
            return false;
        }

        public int CompareTo(object obj)
        {
            // If obj is not a SortByChines, other is null and the next line throws
            // NullReferenceException.
            SortByChines other = obj as SortByChines;

            string otherName = other.Name;
            string thisName = Name;


            for (int i = 0; i < formalNumerals.Length; ++i)
            {
                otherName = otherName.Replace(formalNumerals[i], plainNumerals[i]);
                thisName = thisName.Replace(formalNumerals[i], plainNumerals[i]);
            }


            //先比较最短字符的
            int minLength = Math.Min(otherName.Length, thisName.Length);
            int otherNumber = -2, thisNumber = -2;

            for (int i = 0; i < minLength; ++i)
            {
                bool otherHasNumber, thisHasNumber;
                otherHasNumber = isNumberic(otherName, out otherNumber);
                thisHasNumber = isNumberic(thisName, out thisNumber);
                // The numbers come from the whole names rather than from position i, so this check
                // gives the same outcome on every pass. Example: 2 in this name and 10 in other
                // returns -_SortNumber, which is -1 when ascending and puts this first. Equal
                // numbers fall through to the char comparison.
                if (otherHasNumber && thisHasNumber)
                {
                    if (otherNumber > thisNumber)
                    {
                        return -_SortNumber;
                    }
                    else if (thisNumber > otherNumber)
                    {
                        return _SortNumber;
                    }
                }

                int otherCode = PublicFunction.GetSpellByOneChar(otherName[i]);
                int thisCode = PublicFunction.GetSpellByOneChar(thisName[i]);
                if (otherCode > thisCode)
                    return -_SortNumber;
                else if(thisCode > otherCode)
                {
                    return _SortNumber;
                }
            }


            // When the shared prefix ties, the shorter name sorts first; names that tie whole
            // are equal.
            if (other.Name.Length > Name.Length)
                return -_SortNumber;
            else if (other.Name.Length < Name.Length)
                return _SortNumber;
            else
                return 0;
        }
    }
} 

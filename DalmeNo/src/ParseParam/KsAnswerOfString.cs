/*
 * Holds the result of one search on a document: the found text or a list of found values, an
 * optional description and an error message. GetKsAnswerInfo merges these into one display string.
 */
using System;
using System.Collections.Generic;

namespace DalmeNo.ParseParam 
{
    public class KsAnswerOfString
    {
        private string _KsAnswerTxt;

        /// <summary>
        /// 查找到的结果——字符串格式
        /// </summary>
        public string KsAnswerTxt
        {
            get { return _KsAnswerTxt; }
            set { _KsAnswerTxt = value; }
        }

        /// <summary>
        /// 答案内容的补充 描述性文字
        /// </summary>
        private string _KsAnswerDescription = null;
        /// <summary>
        /// 答案内容的补充 描述性文字
        /// </summary>
        public string KsAnswerDescription
        {
            get { return _KsAnswerDescription; }
            set { _KsAnswerDescription = value; }
        }


        private string _ErrInfo;

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrInfo
        {
            get { return _ErrInfo; }
            set { _ErrInfo = value; }
        }

        private List<String> _LstResult;

        public List<String> LstResult
        {
            get { return _LstResult; }
            set { _LstResult = value; }
        }

        /// <summary>
        /// 获取答案内容的补充 描述性文字
        /// </summary>
        /// <returns></returns>
        public string GetKsAnswerDesc()
        {
            return _KsAnswerDescription;
        }

        /// <summary>
        /// 照搬扫描到的内容
        /// </summary>
        /// <returns></returns>
        public string GetKsAnswerInfo()
        {
            String rtnVal = "";

            // A non-empty LstResult takes precedence, and KsAnswerTxt is used only when the list
            // is null or empty. For example, LstResult of a and b with description x gives a ||
            // b【x】. With no list or text and description x, the result is just 【x】.
            if (_LstResult != null && _LstResult.Count > 0)
            {
                rtnVal = string.Join(" || ", _LstResult.ToArray());
            }
            else if (!string.IsNullOrEmpty(_KsAnswerTxt))
            {
                rtnVal = _KsAnswerTxt;
            }
            if (!string.IsNullOrEmpty(_KsAnswerDescription))
            {
                rtnVal += "【" + _KsAnswerDescription + "】";
            }

            return rtnVal;
        }
    }
}

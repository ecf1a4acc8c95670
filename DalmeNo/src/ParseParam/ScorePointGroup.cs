/*
 * Gathers what is needed to score one file: its path, the DetermineFile and JudgeAnswerFolder
 * values, integer codes for question, parse and Office type, an optional document password, and
 * the list of scoring points. Each list entry is a ScorePointDefine carrying its own MarkRule.
 */
using System.Collections.Generic;

namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 1个评分对象的1组评分点和扫描评分规则
    /// </summary>
    public class ScorePointGroup
    {
        /// <summary>
        /// 对于Word来说是DocFilePath
        /// </summary>
        private string _FileName;

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        private string _DetermineFile;

        public string DetermineFile
        {
            get { return _DetermineFile; }
            set { _DetermineFile = value; }
        }

        private string _JudgeAnswerFolder;

        public string JudgeAnswerFolder
        {
            get { return _JudgeAnswerFolder; }
            set { _JudgeAnswerFolder = value; }
        }

        private int _QuestType;

        public int QuestType
        {
            get { return _QuestType; }
            set { _QuestType = value; }
        }

        private int _ParseType;

        public int ParseType
        {
            get { return _ParseType; }
            set { _ParseType = value; }
        }

        private int _OfficeType;

        public int OfficeType
        {
            get { return _OfficeType; }
            set { _OfficeType = value; }
        }

       

        /// <summary>
        /// 文档密码
        /// </summary>
        private string _PassWord;
        /// <summary>
        /// No default is set, so PassWord is null until assigned.
        /// </summary>
        public string PassWord
        {
            get { return _PassWord; }
            set { _PassWord = value; }
        }

        /// <summary>
        /// The list starts empty, so scoring points can be added without creating it first.
        /// </summary>
        private List<ScorePointDefine> lstScorePointDefineLst = new List<ScorePointDefine>();
        /// <summary>
        /// 1组扫描评分规则
        /// </summary>
        public List<ScorePointDefine> ScorePointDefineLst
        {
            get { return lstScorePointDefineLst; }
            set { lstScorePointDefineLst = value; }
        }
    }
}

/*
 * Answers table-relationship checks on an Access file. GetKsAnswer confirms the file exists and
 * maps PropKey case-insensitively onto AccessRelationEnum. It then hands RelTable, RelForeignTable
 * and the chosen value to AccessParserUtils.GetTableRelations, whose string becomes the answer
 * unchanged. Unsupported keys and failures come back in ErrInfo; a parser AccessResultException
 * keeps its own message and other exceptions are reduced to a generic one.
 */
using System;
using System.IO;

namespace ZenvoVia.ParseParam
{
    class AccessParseParamOfRelation : IFindParseParam
    {
        #region IFindParseParam 成员
        /// <summary>
        /// 检测项目属性key值
        /// </summary>
        public string PropKey { get; set; }

        public string PropKeyDesc { get; set; }

        public string PropKeyParam { get; set; }
        public string ReturnDataType { get; set; }

        public string Define1 { get; set; }

        public string Define2 { get; set; }

        public string Define3 { get; set; }

        public string Define4 { get; set; }

        public string Define5 { get; set; }

        public string Define6 { get; set; }

        public string Define7 { get; set; }

        public string Define8 { get; set; }
        
        public string RelTable { get; set; }

        public string RelForeignTable { get; set; }

        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            if (!File.Exists(FilePathName))
            {
                ksResult.ErrInfo = "文件不存在!";
                return ksResult;
            }
            //变量声明
            AccessRelationEnum accessEnuTmp = AccessRelationEnum.NotSupport;
            // A null or unrecognised PropKey makes Enum.Parse throw. Catching it turns the key
            // into NotSupport, so it is rejected below.
            try
            {
                accessEnuTmp = (AccessRelationEnum)Enum.Parse(typeof(AccessRelationEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                accessEnuTmp = AccessRelationEnum.NotSupport;
            }
            if (accessEnuTmp == AccessRelationEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }
            AccessParserUtils accParser = new AccessParserUtils(FilePathName);
            string ksResultTmp = string.Empty;
            try
            {
                // There is no switch here: every supported value is passed to the same parser call
                // along with both table names.
                ksResultTmp = accParser.GetTableRelations(this.RelTable,this.RelForeignTable,accessEnuTmp);
                ksResult.KsAnswerTxt = ksResultTmp;
            }
            catch (AccessResultException arex)
            {
                // The parser's message is shown as it is.
                ksResult.ErrInfo = arex.Message;
            }
            catch (Exception)
            {
                ksResult.ErrInfo = "获取信息或执行失败";
            }
            return ksResult;
        }

        public string GetFindParseParamToString()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}

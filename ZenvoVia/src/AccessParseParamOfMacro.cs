/*
 * Answers macro checks on an Access file. After confirming the file exists and mapping PropKey
 * case-insensitively onto AccessMacroEnum, it opens the file through AccessParserUtils. It then
 * either tests whether MacroName exists or judges whether OldMacroName was renamed to MacroName.
 * The verdict is the text "True" or "False" in KsAnswerTxt, with a readable explanation in
 * KsAnswerDescription for renames, and errors go to ErrInfo.
 */
using System;
using System.IO;

namespace ZenvoVia.ParseParam
{
    class AccessParseParamOfMacro : IFindParseParam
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

        public string MacroName { get; set; }
        /// <summary>
        /// 原宏名称
        /// </summary>
        public string OldMacroName { get; set; }

        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            if (!File.Exists(FilePathName))
            {
                ksResult.ErrInfo = "文件不存在!";
                return ksResult;
            }
            //变量声明
            AccessMacroEnum accessMacroEnuTmp = AccessMacroEnum.NotSupport;
            // Unknown or null keys end up as NotSupport, which is rejected below with the
            // unsupported-type message.
            try
            {
                accessMacroEnuTmp = (AccessMacroEnum)Enum.Parse(typeof(AccessMacroEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                accessMacroEnuTmp = AccessMacroEnum.NotSupport;
            }
            if (accessMacroEnuTmp == AccessMacroEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }
            try
            {
                // The parser is created inside the try, so an exception from its constructor is
                // also reported through ErrInfo.
                AccessParserUtils accParser = new AccessParserUtils(FilePathName);
                switch (accessMacroEnuTmp)
                {
                    case AccessMacroEnum.ReName:
                        // The new name is looked up once and reused by both branches below.
                        bool isExsit_New = accParser.IsExistOfSysObj(AccessSysObjTypeEnu.Macro, this.MacroName);
                        // A rename counts only when the old macro is gone and the new one exists.
                        // For example, old absent and new present gives True. New absent gives
                        // False whatever the old state. Both present gives False with the
                        // both-exist message.
                        if (!accParser.IsExistOfSysObj(AccessSysObjTypeEnu.Macro, this.OldMacroName) && isExsit_New)
                        {
                            ksResult.KsAnswerTxt = "True";
                            ksResult.KsAnswerDescription = "将宏‘" + this.OldMacroName + "’重命名为‘" + this.MacroName + "’";
                        }
                        else if (!isExsit_New)
                        {
                            ksResult.KsAnswerTxt = "False";
                            ksResult.KsAnswerDescription = "不存在宏‘" + this.MacroName + "’";
                        }
                        else
                        {
                            ksResult.KsAnswerTxt = "False";
                            ksResult.KsAnswerDescription = "未将宏‘" + this.OldMacroName + "’重命名为‘" + this.MacroName + "’，宏‘" + this.OldMacroName + "’、‘" + this.MacroName + "’同时存在";
                        }
                        break;
                    case AccessMacroEnum.IsExistMacro:
                        {
                            // Boolean.ToString yields "True" or "False", the same text the rename
                            // branch writes.
                            ksResult.KsAnswerTxt = accParser.IsExistOfSysObj(AccessSysObjTypeEnu.Macro, this.MacroName).ToString();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (AccessResultException arex)
            {
                // Parser errors keep their own message, and anything else becomes the generic
                // failure text.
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

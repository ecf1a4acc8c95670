/*
 * Answers a control check on an Access file. It checks that the file exists, maps PropKey
 * case-insensitively onto AccessControlEnum and, for VBSourceCode, asks AccessParserUtils for the
 * VB code between BeginFlag and EndFlag. Failures come back in ErrInfo rather than as exceptions.
 * An AccessResultException message is passed through as is, and any other exception is replaced by
 * a generic message.
 */
using System;
using System.IO;

namespace ZenvoVia.ParseParam
{
    class AccessParseParamOfControl : IFindParseParam
    {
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
        
        public string BeginFlag { get; set; }

        public string EndFlag { get; set; }

        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            if (!File.Exists(FilePathName))
            {
                ksResult.ErrInfo = "文件不存在!";
                return ksResult;
            }
            //变量声明
            AccessControlEnum accessCtlEnuTmp = AccessControlEnum.NotSupport;
            // A PropKey that is null or names no member makes Enum.Parse throw. The catch folds
            // that into NotSupport, so both cases share the unsupported-type error below.
            try
            {
                accessCtlEnuTmp = (AccessControlEnum)Enum.Parse(typeof(AccessControlEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                accessCtlEnuTmp = AccessControlEnum.NotSupport;
            }
            if (accessCtlEnuTmp == AccessControlEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }
            AccessParserUtils accParser = new AccessParserUtils(FilePathName);
            try
            {
                {
                    // Only VBSourceCode is handled here. Any other parsed value returns the result
                    // with no answer text and no error.
                    if (accessCtlEnuTmp == AccessControlEnum.VBSourceCode)
                    {
                        //获取指定开始、结束标识间代码
                        ksResult.KsAnswerTxt = accParser.GetVBSourceCode(this.BeginFlag, this.EndFlag);
                    }
                }
            }
            catch (AccessResultException arex)
            {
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
    }
}

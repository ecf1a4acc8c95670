/*
 * Answers macro questions about an Access database file: the caller fills PropKey and the macro
 * names, then calls GetKsAnswer with the file path. GetKsAnswer checks that the file exists, maps
 * PropKey to an AccessMacroEnum value, and asks AccessParserUtils whether the named macros exist
 * as system objects. Problems are reported in ErrInfo instead of thrown, and finished checks put
 * "True" or "False" in KsAnswerTxt.
 */
using AccessPing.AccessMode;
using System;
using System.IO;

namespace AccessPing.ParseParam
{
    /// <summary>
    /// Acccess 宏参数类
    /// </summary>
    class AccessParseParamOfMacro : IFindParseParam
    {
        //属性键
        public string PropKey { get; set; }
        //属性键描述
        public string PropKeyDesc { get; set; }
        //属性键带的参数
        public string PropKeyParam { get; set; }
        //属性关键字返回数据类型
        public string ReturnDataType { get; set; }
        //自定义字符1
        public string Define1 { get; set; }
        //自定义字符2
        public string Define2 { get; set; }
        //自定义字符3
        public string Define3 { get; set; }
        //自定义字符4
        public string Define4 { get; set; }
        //自定义字符5
        public string Define5 { get; set; }
        //自定义字符6
        public string Define6 { get; set; }
        //自定义字符7
        public string Define7 { get; set; }
        //自定义字符8
        public string Define8 { get; set; }
        //宏名称
        public string MacroName { get; set; }
        //旧宏的名称
        public string OldMacroName { get; set; }
        public KsAnswerOfString GetKsAnswer(String FilePathName)
        {
            KsAnswerOfString mKsAnswer = new KsAnswerOfString();
            //判断文件是否存在
            if (!File.Exists(FilePathName))
            {
                mKsAnswer.ErrInfo = "文件不存在!";
                return mKsAnswer;
            }
            AccessMacroEnum mAccessMacroEnum = AccessMacroEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "rename" maps to ReName; a null, empty or unknown
                // PropKey throws and is turned into NotSupport.
                mAccessMacroEnum = (AccessMacroEnum)Enum.Parse(typeof(AccessMacroEnum), PropKey, true);
            }
            catch (Exception)
            {
                mAccessMacroEnum = AccessMacroEnum.NotSupport;
            }

            // This also rejects a PropKey that names NotSupport itself.
            if (mAccessMacroEnum == AccessMacroEnum.NotSupport)
            {
                mKsAnswer.ErrInfo = "不支持的属性类型！";
                return mKsAnswer;
            }

            try
            {
                // Creating the parser inside the try sends any failure to read the file into
                // ErrInfo.
                AccessParserUtils mAccessParserUtils = new AccessParserUtils(FilePathName);
                switch (mAccessMacroEnum)
                {
                    case AccessMacroEnum.ReName:
                        // b records whether the new name exists: old absent and new present gives
                        // True, new absent gives False whatever the old one is, and both present
                        // gives False naming both macros.
                        Boolean b = mAccessParserUtils.IsExistOfSysObj(AccessSysObjTypeEnu.Macro, MacroName);//检查新增的宏是否存在
                        //检查旧宏是否存在
                        if (mAccessParserUtils.IsExistOfSysObj(AccessSysObjTypeEnu.Macro, OldMacroName) == false && b != false)
                        {
                            mKsAnswer.KsAnswerTxt = "True";
                            mKsAnswer.KsAnswerDescription = "将宏‘" + OldMacroName + "’重命名为‘" + MacroName + "’";
                        }
                        else if (b == false)
                        {
                            mKsAnswer.KsAnswerTxt = "False";
                            mKsAnswer.KsAnswerDescription = "不存在宏‘" + MacroName + "’";
                        }
                        else
                        {
                            mKsAnswer.KsAnswerTxt = "False";
                            mKsAnswer.KsAnswerDescription = "未将宏‘" + OldMacroName + "’重命名为‘" + MacroName + "’，宏‘" + OldMacroName + "’、‘" + MacroName + "’同时存在";
                        }
                        break;
                    // Only ReName and IsExistMacro are handled; any other parsed value leaves
                    // KsAnswerTxt unset.
                    case AccessMacroEnum.IsExistMacro:
                        // Boolean.ToString yields "True" or "False", the same strings the rename
                        // branch writes.
                        mKsAnswer.KsAnswerTxt = mAccessParserUtils.IsExistOfSysObj(AccessSysObjTypeEnu.Macro, MacroName).ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                mKsAnswer.ErrInfo = ex.Message;
            }
            return mKsAnswer;
        }



        public string GetFindParseParamToString()
        {
            // This class has no string form of its parameters, so every call throws.
            throw new NotSupportedException();
        }
    }
}

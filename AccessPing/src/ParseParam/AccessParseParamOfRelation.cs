/*
 * Answers a query about the relationship between two tables in an Access database file.
 * GetKsAnswer checks that the file exists and maps PropKey to an AccessRelationEnum case. It then
 * passes RelTable, RelForeignTable and that case to AccessParserUtils.GetTableRelations. Each
 * outcome goes into one KsAnswerOfString: the result text in KsAnswerTxt, an AccessResultException
 * message in KsAnswerDescription, and other failures or unsupported keys in ErrInfo. The Define
 * properties are not read by this class.
 */
using System;
using System.IO;

namespace AccessPing.ParseParam
{
    /// <summary>
    /// 针对Relation查询的参数类
    /// </summary>
    class AccessParseParamOfRelation : IFindParseParam
    {
        #region IFindParseParam 成员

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

        #endregion

        /// <summary>
        /// 关系的定义的来源表
        /// </summary>
        public string RelTable { get; set; }

        /// <summary>
        /// 关系的定义的目标表
        /// </summary>
        public string RelForeignTable { get; set; }

        /// <summary>
        /// 获取KsAnwer结果
        /// </summary>
        /// <param name="FilePathName"></param>
        /// <returns></returns>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString ksa = new KsAnswerOfString();
            if (!File.Exists(FilePathName))
            {
                ksa.ErrInfo = "文件不存在!";
            }
            else
            {
                AccessRelationEnum accessRelEnum = AccessRelationEnum.NotSupport;
                try
                {
                    // Parsing ignores case, so "abc" and "ABC" map to the same member. A null or
                    // unknown key throws, and the catch turns that into NotSupport, which becomes
                    // the "unsupported property type" error.
                    accessRelEnum = (AccessRelationEnum)Enum.Parse(typeof(AccessRelationEnum), this.PropKey, true);//枚举，类型，忽略大小写
                }
                catch (System.Exception)
                {
                    accessRelEnum = AccessRelationEnum.NotSupport;
                }

                if (AccessRelationEnum.NotSupport == accessRelEnum)
                {
                    ksa.ErrInfo = "不支持的属性类型！";
                }
                else
                {
                    AccessParserUtils apu = new AccessParserUtils(FilePathName);
                    string strCaption = string.Empty;
                    try
                    {
                        // The file path is given to the AccessParserUtils constructor before this
                        // try, so only the relation lookup itself is covered by the two catches
                        // below.
                        strCaption = apu.GetTableRelations(this.RelTable, this.RelForeignTable, accessRelEnum);
                        ksa.KsAnswerTxt = strCaption;
                    }
                    catch (AccessResultException arexp)
                    {
                        // An AccessResultException is kept apart from errors: its message becomes
                        // the answer description and ErrInfo stays untouched.
                        ksa.KsAnswerDescription = arexp.Message;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is reported as ErrInfo, with the exception message
                        // added after a fixed prefix.
                        ksa.ErrInfo = "按照指定条件未得到Relation信息，" + ex.Message;
                    }
                }
            }

            return ksa;
        }
    }
}

/*
 * Extracts the expected answer from an Access database file, or from text files next to it, for a
 * rule's PropKey. Each of the three IFindParseParam classes checks that the file exists, parses
 * PropKey case-insensitively into its own enum and maps any parse failure to NotSupport. It then
 * dispatches to AccessParserUtils calls and stores the outcome in a KsAnswerOfString as text,
 * list, description or ErrInfo. Most failures come back through ErrInfo rather than as exceptions,
 * so callers must check it before using the answer. The Define1–Define8 slots are plain extra
 * settings; only Define1 is read, by the default-value case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace ZenvoVia.ParseParam
{
    #region 文本文件操作

    /// <summary>
    /// access
    /// </summary>
    class AccessParseParamOfText : IFindParseParam
    {
        #region 标准字段
        /// <summary>
        /// 属性键  解析的属性
        /// </summary>
        public string PropKey { get; set; }
        /// <summary>
        /// 属性键描述 属性的说明
        /// </summary>
        public string PropKeyDesc { get; set; }
        /// <summary>
        /// 属性键参数 如果PropKey是表字段属性或分组属性，则是字段名或序号
        /// </summary>
        public string PropKeyParam { get; set; }
        /// <summary>
        /// 返回数据类型 b 布尔模式 s 字符串 i 整型 ls 列表类型
        /// </summary>
        public string ReturnDataType { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define1 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define2 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define3 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define4 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define5 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define6 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define7 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define8 { get; set; }
        #endregion

        /// <summary>
        /// 文本文件名
        /// </summary>
        public string TextFileName { get; set; }

        /// <summary>
        /// 获取标准答案
        /// </summary>
        /// <param name="FilePathName">指定文件的完整名称</param>
        /// <returns></returns>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            // A fresh answer is built for each call, so nothing carries over between calls on the
            // same instance.
            KsAnswerOfString ksRet = new KsAnswerOfString();
            // FilePathName is checked for existence here and later also serves as the base
            // directory for TextFileName.
            if (!System.IO.File.Exists(FilePathName))
            {
                ksRet.ErrInfo = "文件不存在!";
            }
            else
            {
                AccessTextEnum prpEnum = AccessTextEnum.NotSupport;
                try
                {
                    // Parsing ignores case, so "linesequal" gives LinesEqual. A null or unknown
                    // PropKey throws inside Enum.Parse and is mapped to NotSupport. A numeric
                    // string such as "1" also parses, to LinesEqual.
                    prpEnum = (AccessTextEnum)Enum.Parse(typeof(AccessTextEnum), this.PropKey, true);
                }
                catch (Exception) { prpEnum = AccessTextEnum.NotSupport; }
                // A PropKey spelled "NotSupport" parses successfully but is rejected here just
                // like an unknown key.
                if (prpEnum == AccessTextEnum.NotSupport)
                {
                    ksRet.ErrInfo = "不支持的属性类型！";
                }
                else
                {
                    if (prpEnum == AccessTextEnum.LinesEqual)
                    {
                        try
                        {
                            // TextFileName is resolved against the folder of the examined file.
                            // For example, C:\data\HEP.accdb with "ans.txt" gives C:\data\ans.txt.
                            // If TextFileName is absolute, Path.Combine returns it unchanged.
                            string strFileDr = System.IO.Path.GetDirectoryName(FilePathName);
                            string strTxtFileName = System.IO.Path.Combine(strFileDr,this.TextFileName);
                            if (!System.IO.File.Exists(strTxtFileName))
                            {
                                ksRet.ErrInfo = "文件不存在!";
                            }
                            else
                            {
                                // The lines go into LstResult and KsAnswerTxt stays null, so
                                // GetKsAnswerInfo displays them joined with " || ".
                                List<string> retLst = ReadFileStringList(strTxtFileName);
                                ksRet.LstResult = retLst;
                            }
                        }
                        catch (AccessResultException accEx)
                        {
                            // An AccessResultException keeps its own message. Any other failure,
                            // including the plain Exception thrown by ReadFileStringList, becomes
                            // the generic message in the next handler.
                            ksRet.ErrInfo = accEx.Message;
                        }
                        catch (Exception)
                        {
                            ksRet.ErrInfo = "获取信息或执行失败";
                        }
                    }
                }
            }
            return ksRet;
        }

        /// <summary>
        /// 读取指定文件所有记录
        /// </summary>
        /// <param name="fileFullName">指定文件全名</param>
        private List<string> ReadFileStringList(string fileFullName)
        {
            // Collects the file's non-blank lines in file order.
            List<string> lstFileRead = new List<string>();
            FileInfo f = new FileInfo(fileFullName);
            // Repeats the caller's existence check; a file removed in between throws, and the
            // caller reports a generic failure.
            if (!f.Exists)
            {
                throw new Exception("目标文件'" + fileFullName + "'不存在");
            }

            // The answer text files are GBK (code page 936) whatever the machine's code page.
            using (System.IO.StreamReader sr = new System.IO.StreamReader(fileFullName, Encoding.GetEncoding(936)))
            {
                string strTmp = null;
                // ReadLine strips the line terminators, so a kept entry holds only the visible
                // text of its line.
                while ((strTmp = sr.ReadLine()) != null)
                {
                    if (!string.IsNullOrEmpty(strTmp))
                    {
                        // Blank and whitespace-only lines are skipped, but kept lines are not
                        // trimmed. For example, "  abc " is stored with its spaces, which matters
                        // if the comparison is exact.
                        if (strTmp.Trim().Length == 0)
                            continue;
                        lstFileRead.Add(strTmp);
                    }
                }
            }
            return lstFileRead;
        }
    }

    #endregion

    #region 表结构操作
    /// <summary>
    /// 表结构操作
    /// </summary>
    class AccessParseParamOfTableSchema : IFindParseParam
    {
        /// <summary>
        /// 获取标准答案
        /// </summary>
        /// <param name="FilePathName">指定文件的完整名称</param>
        /// <returns></returns>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            // Unlike the text class, this method returns early on each failed precondition instead
            // of nesting the rest in else blocks.
            KsAnswerOfString ksRet = new KsAnswerOfString();
            if (!System.IO.File.Exists(FilePathName))
            {
                ksRet.ErrInfo = "文件不存在!";
                return ksRet;
            }

            AccessTableSchemaEnum prpEnum = AccessTableSchemaEnum.NotSupport;
            try
            {
                // Same case-insensitive parse as the other classes, with every failure mapped to
                // NotSupport.
                prpEnum = (AccessTableSchemaEnum)Enum.Parse(typeof(AccessTableSchemaEnum), this.PropKey, true);
            }
            catch (Exception) { prpEnum = AccessTableSchemaEnum.NotSupport; }
            if (prpEnum == AccessTableSchemaEnum.NotSupport)
            {
                ksRet.ErrInfo = "不支持的属性类型！";
                return ksRet;
            }

            // Holds the property name passed to the helper; each case assigns its own value before
            // the call.
            string databSchemaType = "";//传值给atble方法，指明属性类型参数
            // One helper instance serves every case below. It is created outside the try, so a
            // failure in its constructor is not turned into ErrInfo.
            AccessParserUtils ksU = new AccessParserUtils(FilePathName);
            try
            {
                // This first switch handles the cases that return directly. Every other property
                // breaks out and falls to the second switch.
                switch (prpEnum)
                {
                    case AccessTableSchemaEnum.PrimaryKey:
                        List<string> strLstTmp = ksU.GetPrimaryKeyOfColumns(this.TableName);
                        // The key columns come back as a list, so the answer is compared item by
                        // item against LstResult.
                        ksRet.LstResult = strLstTmp;
                        return ksRet;
                    case AccessTableSchemaEnum.PrimaryKeyOne:
                        List<string> strLstTmp2 = ksU.GetPrimaryKeyOfColumns(this.TableName);
                        // Joins the key columns into one text with '+'. For example, ["ID","Code"]
                        // gives "ID+Code+", and Trim('+') then yields "ID+Code".
                        foreach (string s in strLstTmp2)
                        {
                            ksRet.KsAnswerTxt += s + "+";
                        }
                        ksRet.KsAnswerTxt = ksRet.KsAnswerTxt.Trim('+');
                        return ksRet;
                    case AccessTableSchemaEnum.IsUniqueKey:
                        databSchemaType = "IsUniqueKey";
                        // Here databSchemaType names the property the helper should test for the
                        // given column.
                        ksRet.KsAnswerTxt = ksU.GetUniqueKeyOfColumns(this.TableName, this.ColumnName, databSchemaType);
                        return ksRet;
                    case AccessTableSchemaEnum.QryCount:
                        try
                        {
                            // For this property, TableName carries SQL text rather than a table
                            // name. The inner catch keeps the exception detail in ErrInfo instead
                            // of the generic message.
                            ksRet.KsAnswerTxt = ksU.ExecuteScalarCount(this.TableName);
                        }
                        catch (Exception exTmp)
                        {
                            ksRet.ErrInfo = "执行Sql语句'" + this.TableName + "'时出错：" + exTmp.Message;
                        }
                        return ksRet;
                    case AccessTableSchemaEnum.ImageSize:
                        try
                        {
                            // As with QryCount, TableName holds the SQL to run, and the error text
                            // includes both the statement and the exception message.
                            ksRet.KsAnswerTxt = ksU.GetImageSize(this.TableName);
                        }
                        catch (Exception exc)
                        {
                            ksRet.ErrInfo = "执行Sql语句'" + this.TableName + "'时出错：" + exc.Message;
                        }
                        return ksRet;
                    case AccessTableSchemaEnum.IsExistColumnName:
                        // The answer is the literal text "true" or "false", plus a readable
                        // description naming the table and column.
                        if (ksU.IsExistsColumnsOfTable(this.TableName, this.ColumnName))
                        {
                            ksRet.KsAnswerTxt = "true";
                            ksRet.KsAnswerDescription = "表'" + this.TableName + "'存在列'" + this.ColumnName + "'";
                        }
                        else
                        {
                            ksRet.KsAnswerTxt = "false";
                            ksRet.KsAnswerDescription = "表'" + this.TableName + "'不存在'" + this.ColumnName + "'列";
                        }
                        return ksRet;

                    default:
                        break;
                }

                // Only properties not handled by the first switch reach here.
                switch (prpEnum)
                {
                    // These ten field-level properties share one helper call, which receives the
                    // enum itself to pick the property. The description is cleared so only the
                    // value is shown.
                    case AccessTableSchemaEnum.ValidationRule:
                    case AccessTableSchemaEnum.FieldPosition:
                    case AccessTableSchemaEnum.ValidationText:
                    case AccessTableSchemaEnum.BeforeField:
                    case AccessTableSchemaEnum.FieldDecimalPlaces:
                    case AccessTableSchemaEnum.FieldExpression:
                    case AccessTableSchemaEnum.FieldColumnWidth:
                    case AccessTableSchemaEnum.RowSourceType:
                    case AccessTableSchemaEnum.ColumnOrder:
                    case AccessTableSchemaEnum.FieldDescription:
                        //两个参数, 字段属性
                        ksRet.KsAnswerTxt = ksU.GetFieldPropInfo(this.TableName, this.ColumnName, prpEnum);
                        ksRet.KsAnswerDescription = "";
                        break;
                    default:
                        // Every remaining property is handled in this nested switch. Field-level
                        // values go through GetTableFieldPropVal with the column, and table-level
                        // values go through GetTablePropInfo with the property name and the enum.
                        switch (prpEnum)
                        {
                            #region 仅一个参数
                            case AccessTableSchemaEnum.FieldType:
                                ksRet.KsAnswerTxt = ksU.GetColumnsDataTypeOfTable(this.TableName, this.ColumnName);
                                ksRet.KsAnswerDescription = "";
                                break;
                            case AccessTableSchemaEnum.FieldSize:
                                databSchemaType = "Size";
                                ksRet.KsAnswerTxt = ksU.GetColumnsSizeOfTable(this.TableName, this.ColumnName, databSchemaType);
                                break;
                            case AccessTableSchemaEnum.RowSource:
                                // When PropKeyParam is "TableOrQry" (any case), the raw row source
                                // is returned as text. Otherwise it is turned into a list of
                                // values.
                                string strTmp = ksU.GetFieldPropInfo(this.TableName, this.ColumnName, prpEnum);
                                if(this.PropKeyParam.Equals("TableOrQry",StringComparison.OrdinalIgnoreCase))
                                {
                                    ksRet.KsAnswerTxt = strTmp;
                                    ksRet.KsAnswerDescription = "";
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(strTmp))
                                    {

                                        // Quotes are removed and the text is split on ';'. For
                                        // example, "\"A\";\"B\";\"C\"" gives [A,B,C], and a
                                        // trailing ';' yields an empty last item. An empty row
                                        // source leaves LstResult null.
                                        List<string> tmpResult = strTmp.Replace("\"", "").Split(';').ToList<string>();
                                        ksRet.LstResult = tmpResult;
                                    }
                                    return ksRet;
                                }
                                // This break is reached only on the "TableOrQry" branch; the list
                                // branch has already returned.
                                break;
                            case AccessTableSchemaEnum.InputMask:
                                databSchemaType = "InputMask";
                                ksRet.KsAnswerTxt = ksU.GetTableFieldPropVal(this.TableName, this.ColumnName, databSchemaType);
                                break;
                            case AccessTableSchemaEnum.TableDescription:
                                try
                                {
                                    databSchemaType = "Description";
                                    // Any failure reading the description gives an empty answer
                                    // rather than ErrInfo, so a table without a description
                                    // compares as "".
                                    ksRet.KsAnswerTxt = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                }
                                catch 
                                {
                                    ksRet.KsAnswerTxt = "";
                                }
                                break;
                            #endregion

                            //表结构
                            case AccessTableSchemaEnum.FieldDefaultValue:
                                databSchemaType = "DefaultValue";
                                // The stored default value is read first. The Define1 marker below
                                // can replace it with the value an SQL query yields for it.
                                ksRet.KsAnswerTxt = ksU.GetTableFieldPropVal(this.TableName, this.ColumnName, databSchemaType);
                                //说明是要用自定义SQL取得值
                                //=date()
                                if (this.Define1.Equals("通过SQL查询值"))
                                {
                                    try
                                    {
                                        string strTmpDefN = "(" + ksRet.KsAnswerTxt.Trim('=') + ")";
                                        ksRet.KsAnswerTxt = ksU.ExecuteScalarCount(this.SQLString.Replace("####", strTmpDefN));
                                    }
                                    catch
                                    {
                                        // On failure KsAnswerTxt still holds the raw default
                                        // value, which is why it can be quoted in the message.
                                        ksRet.ErrInfo = "SQL自定义读取默认值失败，请检查默认值设置:" + ksRet.KsAnswerTxt + "！";
                                    }
                                }
                                break;

                            case AccessTableSchemaEnum.LinkTable:
                                databSchemaType = "Attributes";
                                // The table's Attributes value is compared as text with the fixed
                                // string below. Only an exact match gives "true".
                                string linkStr = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                string linkStr2 = "1073741824";
                                ksRet.KsAnswerTxt = linkStr2.Equals(linkStr) ? "true" : "false";
                                break;
                            case AccessTableSchemaEnum.ConnectXls:
                                databSchemaType = "Connect";
                                // The Connect string is returned unchanged, so the standard answer
                                // must match it in full.
                                ksRet.KsAnswerTxt = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                break;
                            case AccessTableSchemaEnum.ColumnHidden:
                                databSchemaType = "ColumnHidden";
                                ksRet.KsAnswerTxt = ksU.GetTableFieldPropVal(this.TableName, this.ColumnName, databSchemaType);
                                break;
                            case AccessTableSchemaEnum.FieldCaption:
                                databSchemaType = "Caption";
                                ksRet.KsAnswerTxt = ksU.GetTableFieldPropVal(this.TableName, this.ColumnName, databSchemaType);
                                break;
                            case AccessTableSchemaEnum.DatasheetBackColor:
                                databSchemaType = "DatasheetBackColor";
                                ksRet.KsAnswerTxt = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                break;
                            case AccessTableSchemaEnum.DatasheetForeColor:
                                databSchemaType = "DatasheetForeColor";
                                ksRet.KsAnswerTxt = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                break;
                            case AccessTableSchemaEnum.DatasheetFontHeight: //整型 12
                                databSchemaType = "DatasheetFontHeight";
                                ksRet.KsAnswerTxt = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                break;
                            case AccessTableSchemaEnum.DatasheetFontName:
                                databSchemaType = "DatasheetFontName";
                                ksRet.KsAnswerTxt = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                break;
                            case AccessTableSchemaEnum.DatasheetCellsEffect:
                                databSchemaType = "DatasheetCellsEffect";
                                ksRet.KsAnswerTxt = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                break;

                            #region 数据库属性
                            case AccessTableSchemaEnum.DBOptions_EnableLayoutView:
                                databSchemaType = "DesignWithData";
                                // Database-wide options take no table or column; only the option
                                // name is passed.
                                ksRet.KsAnswerTxt = ksU.GetDatabaseOptionsInfo(databSchemaType);
                                break;
                            case AccessTableSchemaEnum.DBOptions_DocumentWindow:
                                databSchemaType = "UseMDIMode";
                                ksRet.KsAnswerTxt = ksU.GetDatabasePropVal(databSchemaType);
                                // "1" and "0" get readable descriptions. Any other value leaves
                                // the description unset while the raw value stays in KsAnswerTxt.
                                switch (ksRet.KsAnswerTxt)
                                {
                                    case "1":
                                        ksRet.KsAnswerDescription = "重叠窗口";
                                        break;
                                    case "0":
                                        ksRet.KsAnswerDescription = "卡片文档";
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            #endregion

                            case AccessTableSchemaEnum.Required:
                                databSchemaType = "Required";
                                ksRet.KsAnswerTxt = ksU.GetTableFieldPropVal(this.TableName, this.ColumnName, databSchemaType);
                                break;
                            case AccessTableSchemaEnum.DatasheetGridlinesColor:
                                databSchemaType = "DatasheetGridlinesColor";
                                ksRet.KsAnswerTxt = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                break;
                            case AccessTableSchemaEnum.TableValidationRule:
                                databSchemaType = "ValidationRule";
                                ksRet.KsAnswerTxt = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                break;
                            case AccessTableSchemaEnum.TableValidationText:
                                databSchemaType = "ValidationText";
                                ksRet.KsAnswerTxt = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                break;
                            case AccessTableSchemaEnum.RowHeight:
                                databSchemaType = "RowHeight";
                                ksRet.KsAnswerTxt = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                break;
                            case AccessTableSchemaEnum.FieldNumber:
                                // databSchemaType is not assigned in this case, so the helper is
                                // told which value to read only through the enum argument.
                                ksRet.KsAnswerTxt = ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum);
                                break;
                            case AccessTableSchemaEnum.ResultType:
                                databSchemaType = "ResultType";
                                // Maps the numeric result-type code to a Chinese type label. For
                                // example, "10" or "18" gives 文本 and "5" gives 货币. A code not
                                // listed leaves KsAnswerTxt unset.
                                string typeNum = ksU.GetTableFieldPropVal(this.TableName, this.ColumnName, databSchemaType);
                                switch (typeNum)
                                {
                                    case "10":
                                    case "18":
                                        ksRet.KsAnswerTxt = "文本";
                                        break;
                                    case "12":
                                        ksRet.KsAnswerTxt = "备注";
                                        break;
                                    case "2":
                                    case "3":
                                    case "4":
                                    case "6":
                                    case "7":
                                    case "15":
                                    case "19":
                                    case "20":
                                    case "21":
                                        ksRet.KsAnswerTxt = "数字";
                                        break;
                                    case "1":
                                        ksRet.KsAnswerTxt = "是/否";
                                        break;
                                    case "5":
                                        ksRet.KsAnswerTxt = "货币";
                                        break;
                                    case "8":
                                    case "22":
                                    case "23":
                                        ksRet.KsAnswerTxt = "日期/时间";
                                        break;
                                    case "11":
                                        ksRet.KsAnswerTxt = "OLE对象";
                                        break;
                                    case "101":
                                        ksRet.KsAnswerTxt = "附件";
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case AccessTableSchemaEnum.FieldFrozenColumns:
                                databSchemaType = "FrozenColumns";
                                // Convert.ToInt32 turns a null string into 0 and throws on
                                // non-numeric text, which the outer catch reports as a generic
                                // failure.
                                int frozenCount = Convert.ToInt32(ksU.GetTablePropInfo(this.TableName, databSchemaType, prpEnum));
                                if (frozenCount > 0)
                                {
                                    //针对所有字段
                                    if (string.IsNullOrEmpty(this.ColumnName))
                                    {
                                        ksRet.KsAnswerTxt = "" + frozenCount;
                                        ksRet.KsAnswerDescription = "共" + frozenCount + "个字段被冻结";
                                    }
                                    else
                                    {
                                        string columnOrderText = ksU.GetFieldPropInfo(this.TableName, this.ColumnName, AccessTableSchemaEnum.ColumnOrder);
                                        int columnOrder = Convert.ToInt32(columnOrderText);
                                        // A column counts as frozen when its display position is
                                        // within the frozen count. For example, with 2 frozen
                                        // columns, position 1 gives "1" and position 3 gives "0".
                                        if (frozenCount >= columnOrder)
                                        {
                                            ksRet.KsAnswerTxt = "1";
                                            ksRet.KsAnswerDescription = "'" + this.ColumnName + "'字段被冻结";
                                        }
                                        else
                                        {
                                            ksRet.KsAnswerTxt = "0";
                                            ksRet.KsAnswerDescription = "没有冻结'" + this.ColumnName + "'字段";
                                        }
                                    }
                                }
                                else
                                {
                                    ksRet.KsAnswerTxt = "0";
                                    ksRet.KsAnswerDescription = "没有冻结任何字段";
                                }
                                break;
                            case AccessTableSchemaEnum.FieldFormat:
                                // Access's named formats are translated to their Chinese labels.
                                // Any other format string passes through unchanged, except the
                                // euro pattern handled in the default branch.
                                string strTmp3 = ksU.GetFieldPropInfo(this.TableName, this.ColumnName, prpEnum);
                                switch (strTmp3)
                                {
                                    case "General Number":   //常规数字
                                        strTmp3 = "常规数字";
                                        break;
                                    case "Fixed":         //固定
                                        strTmp3 = "固定";
                                        break;
                                    case "Standard":      //标准
                                        strTmp3 = "标准";
                                        break;
                                    case "Percent":       // 百分比			
                                        strTmp3 = "百分比";
                                        break;
                                    case "Scientific":   // 科学记数			
                                        strTmp3 = "科学记数";
                                        break;
                                    case "General Date":   // 常规日期			
                                        strTmp3 = "常规日期";
                                        break;
                                    case "Long Date":   // 长日期			
                                        strTmp3 = "长日期";
                                        break;
                                    case "Medium Date":   // 中日期			
                                        strTmp3 = "中日期";
                                        break;
                                    case "Short Date":   // 短日期			
                                        strTmp3 = "短日期";
                                        break;
                                    case "Long Time":   // 长时间			
                                        strTmp3 = "长时间";
                                        break;
                                    case "Medium Time":   //中时间			
                                        strTmp3 = "中时间";
                                        break;
                                    case "Short Time":   // 短时间			
                                        strTmp3 = "短时间";
                                        break;
                                    case "True/False":   // 真/假			
                                        strTmp3 = "真/假";
                                        break;
                                    case "Yes/No":   // 是/否			
                                        strTmp3 = "是/否";
                                        break;
                                    case "On/Off":   // 开/关			
                                        strTmp3 = "开/关";
                                        break;
                                    default:
                                        // A custom format that begins with "€#" and also contains
                                        // "€-#" is reported as 欧元. For example,
                                        // "€#,##0.00;€-#,##0.00" becomes 欧元.
                                        if (strTmp3.IndexOf("€-#") != -1 && strTmp3.Substring(0, 2) == "€#" )
                                        {
                                            strTmp3 = "欧元";
                                        }
                                        break;
                                }
                                databSchemaType = "Format";
                                ksRet.KsAnswerTxt = strTmp3;
                                break;

                            //自定义属性
                            case AccessTableSchemaEnum.CustomFeildAttr:
                                // PropKeyParam names the custom field property to read, so any
                                // property name can be checked without a dedicated enum member.
                                ksRet.KsAnswerTxt = ksU.GetTableFieldPropVal(this.TableName, this.ColumnName, this.PropKeyParam);
                                break;

                            default:
                                break;
                        }

                        break;
                }
            }
            catch (AccessResultException accEx)
            {
                // An AccessResultException passes its message through. Every other exception
                // escaping the cases becomes the generic text, unlike the inner handlers, which
                // keep exception details.
                ksRet.ErrInfo = accEx.Message;
            }
            catch (Exception)
            {
                ksRet.ErrInfo = "获取信息或执行失败";
            }
            // A property that no case handles returns an answer with every field unset and no
            // ErrInfo.
            return ksRet;
        }

        #region 标准字段
        /// <summary>
        /// 属性键  解析的属性
        /// </summary>
        public string PropKey { get; set; }
        /// <summary>
        /// 属性键描述 属性的说明
        /// </summary>
        public string PropKeyDesc { get; set; }
        /// <summary>
        /// 属性键参数 如果PropKey是表字段属性或分组属性，则是字段名或序号
        /// </summary>
        public string PropKeyParam { get; set; }
        /// <summary>
        /// 返回数据类型 b 布尔模式 s 字符串 i 整型 ls 列表类型
        /// </summary>
        public string ReturnDataType { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define1 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define2 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define3 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define4 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define5 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define6 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define7 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define8 { get; set; }
        #endregion

        /// <summary>
        /// 表名称
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// 字段名称
        /// </summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// SQL语句
        /// </summary>
        public string SQLString { get; set; }
    }
    #endregion

    #region 表查询，Sql语句检查等操作

    /// <summary>
    /// access
    /// </summary>
    class AccessParseParamOfSqlQry : IFindParseParam
    {
        #region 标准字段
        /// <summary>
        /// 属性键  解析的属性
        /// </summary>
        public string PropKey { get; set; }
        /// <summary>
        /// 属性键描述 属性的说明
        /// </summary>
        public string PropKeyDesc { get; set; }
        /// <summary>
        /// 属性键参数 如果PropKey是表字段属性或分组属性，则是字段名或序号
        /// </summary>
        public string PropKeyParam { get; set; }
        /// <summary>
        /// 返回数据类型 b 布尔模式 s 字符串 i 整型 ls 列表类型
        /// </summary>
        public string ReturnDataType { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define1 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define2 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define3 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define4 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define5 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define6 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define7 { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public string Define8 { get; set; }
        #endregion

        /// <summary>
        /// SQL语句
        /// </summary>
        public string SQLString { get; set; }
        /// <summary>
        /// 标准SQL语句
        /// </summary>
        public string StdAnswerSQLString { get; set; }
        /// <summary>
        /// 获取标准答案
        /// </summary>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            // Same file check and PropKey parse as the schema class. Only the QryCount, ImageSize,
            // RecordEqual, RecordEqualOfQueryReplace and RecordEqualOfDao values produce an
            // answer.
            KsAnswerOfString ksRet = new KsAnswerOfString();
            if (!System.IO.File.Exists(FilePathName))
            {
                ksRet.ErrInfo = "文件不存在!";
                return ksRet;
            }

            AccessSqlQryEnum prpEnum = AccessSqlQryEnum.NotSupport;
            try
            {
                prpEnum = (AccessSqlQryEnum)Enum.Parse(typeof(AccessSqlQryEnum), this.PropKey, true);
            }
            catch (Exception) { prpEnum = AccessSqlQryEnum.NotSupport; }
            if (prpEnum == AccessSqlQryEnum.NotSupport)
            {
                ksRet.ErrInfo = "不支持的属性类型！";
                return ksRet;
            }

            try
            {
                // Here the helper is created inside the try, so a failure in its constructor is
                // reported through ErrInfo.
                AccessParserUtils ksU = new AccessParserUtils(FilePathName);

                switch (prpEnum)
                {
                    case AccessSqlQryEnum.QryCount:
                        try
                        {
                            // SQLString is run as a scalar query, and its result text is the
                            // answer.
                            ksRet.KsAnswerTxt = ksU.ExecuteScalarCount(this.SQLString);
                        }
                        catch (Exception exTmp)
                        {
                            ksRet.ErrInfo ="执行Sql语句'" + this.SQLString + "'时出错：" + exTmp.Message;
                        }
                        return ksRet;
        
                    case AccessSqlQryEnum.ImageSize:
                        try
                        {
                            ksRet.KsAnswerTxt = ksU.GetImageSize(this.SQLString);
                        }
                        catch (Exception exTmp)
                        {
                            ksRet.ErrInfo = "执行Sql语句'" + this.SQLString + "'时出错：" + exTmp.Message;
                        }
                        return ksRet;
                    
                    case AccessSqlQryEnum.RecordEqual:
                        try
                        {
                            // The standard SQL is passed first and the examined SQL second. Any
                            // failure is reported as a fixed message naming only the examined SQL,
                            // without the exception detail.
                            ksRet.KsAnswerTxt = ksU.CompareRecord(StdAnswerSQLString, SQLString);
                        }
                        catch
                        {
                            ksRet.ErrInfo ="[" + this.SQLString + "]执行Sql出错";
                        }
                        break;

                    case AccessSqlQryEnum.RecordEqualOfQueryReplace:
                        // The SQL text obtained for SQLString has its Access wildcards rewritten
                        // before comparison. This case has no inner catch, so its failures go to
                        // the outer handlers.
                        string currSqlTextQurey = ksU.GetQuerySQLString(this.SQLString);
                        string currSqlText2 = ReplacLikeOperator(currSqlTextQurey);
                        ksRet.KsAnswerTxt = ksU.CompareRecord(StdAnswerSQLString, currSqlText2);
                        break;

                    case AccessSqlQryEnum.RecordEqualOfDao:
                        try
                        {
                            // The standard SQL is run first into a DataTable, which is then
                            // compared with the result of SQLString.
                            DataTable dtTmp = ksU.QueryAccTableDataBySql(StdAnswerSQLString);
                            ksRet.KsAnswerTxt = ksU.GetAccessDaoRecordSet(dtTmp, this.SQLString);
                        }
                        catch (AccessResultException accEx)
                        {
                            // In this case an AccessResultException message goes into
                            // KsAnswerDescription rather than ErrInfo, so it reaches the caller as
                            // a description with no answer text. Other exceptions put their
                            // message in ErrInfo.
                            ksRet.KsAnswerDescription = accEx.Message;
                        }
                        catch (Exception exTmp)
                        {
                            ksRet.ErrInfo = exTmp.Message;
                        }
                        break;

                    // Other parsed values, such as QryOfCrossTab, reach here and return an empty
                    // answer with no ErrInfo.
                    default:
                        break;
                }
            }
            catch (AccessResultException accEx)
            {
                ksRet.ErrInfo = accEx.Message;
            }
            catch (Exception)
            {
                ksRet.ErrInfo = "获取信息或执行失败";
            }
            return ksRet;
        }

        /// <summary>
        /// 替换 * 及 ? 占位？改成 % 和  _ 下划线
        /// </summary>
        /// <param name="ksQuerySqlText">现用SQL的文本</param>
        /// <returns></returns>
        private string ReplacLikeOperator(string ksQuerySqlText)
        {
            string currSqlText = ksQuerySqlText;
            string likeKeyword = "like";
            // The search for "like" ignores case. Only text from its first occurrence onward is
            // rewritten; text before it is kept, so "SELECT *" stays intact.
            int likeIndex = ksQuerySqlText.IndexOf(likeKeyword, StringComparison.OrdinalIgnoreCase);
            if (likeIndex == -1)
            {
                currSqlText = ksQuerySqlText;
            }
            else
            {
                string thisTxt1 = ksQuerySqlText.Substring(0, likeIndex);
                // Every '*' becomes '%' and every '?' becomes '_' after that point, including
                // those in later clauses. For example, "SELECT * FROM T WHERE N LIKE 'A*?'"
                // becomes "SELECT * FROM T WHERE N LIKE 'A%_'".
                string thisTxt2 = ksQuerySqlText.Substring(likeIndex).Replace("*", "%");
                thisTxt2 = thisTxt2.Replace("?", "_");
                currSqlText = thisTxt1 + thisTxt2;
            }
            return currSqlText;
        }
    }
    #endregion
}

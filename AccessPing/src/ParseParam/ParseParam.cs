using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AccessPing.ParseParam
{
    // ZenvoVia (011) holds its own copies of these parser classes and builds only the enums of this file.
#if !ZENVOVIA
    /// <summary>
    /// One rule for reading a property from a database file; GetKsAnswer never throws for a missing
    /// file but reports it in ErrInfo.
    /// </summary>
    internal interface IFindParseParam
    {
        KsAnswerOfString GetKsAnswer(string FilePathName);

        string GetFindParseParamToString();
    }
#endif

    internal enum AccessControlEnum
    {
        /// <summary>
        /// 不支持的操作
        /// </summary>
        NotSupport = 0,

        /// <summary>
        /// VB源代码
        /// </summary>
        VBSourceCode,//1
    }

#if !ZENVOVIA
    /// <summary>
    /// Reads VBA code from the file; only the VBSourceCode kind is handled, every other PropKey
    /// ends as unsupported.
    /// </summary>
    internal class AccessParseParamOfControl : IFindParseParam
    {
        ///<summary>属性类型，整型5
        /// </summary>
        public string PropKey { get; set; }

        ///<summary>属性类型描述，字符串50
        /// </summary>
        public string PropKeyDesc { get; set; }

        ///<summary>属性类型参数，字符串50
        /// </summary>
        public string PropKeyParam { get; set; }

        ///<summary>返回数据类型，整型5【0 自动，1 文本，2 数字，3 YESNO--布尔】
        /// </summary>
        public string ReturnDataType { get; set; }

        ///<summary>定义1，字符串100
        /// </summary>
        public string Define1 { get; set; }

        ///<summary>定义2，字符串100
        /// </summary>
        public string Define2 { get; set; }

        ///<summary>定义3，字符串100
        /// </summary>
        public string Define3 { get; set; }

        ///<summary>定义4，字符串100
        /// </summary>
        public string Define4 { get; set; }

        ///<summary>定义5，字符串100
        /// </summary>
        public string Define5 { get; set; }

        ///<summary>定义6，字符串100
        /// </summary>
        public string Define6 { get; set; }

        ///<summary>定义7，字符串100
        /// </summary>
        public string Define7 { get; set; }

        ///<summary>定义8，字符串100
        /// </summary>
        public string Define8 { get; set; }

        /// <summary>
        /// 提取数据开始标记
        /// </summary>
        public string BeginFlag { get; set; }

        /// <summary>
        /// 提取数据结束标记
        /// </summary>
        public string EndFlag { get; set; }

        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString KsAnswer = new KsAnswerOfString();
            // Checked before building the parser so a missing file gives a readable message
            // instead of an exception from the parser.
            if (!File.Exists(FilePathName))
            {
                KsAnswer.ErrInfo = "文件不存在!";
                return KsAnswer;
            }

            AccessControlEnum controlType = AccessControlEnum.NotSupport;
            try
            {
                // Enum.Parse accepts a name (case ignored) or a numeric string, so "1" and
                // "vbsourcecode" both select VBSourceCode; a null or unknown key throws and falls
                // back to NotSupport.
                controlType = (AccessControlEnum)Enum.Parse(typeof(AccessControlEnum), PropKey, true);
            }
            catch (Exception)
            {
                controlType = AccessControlEnum.NotSupport;
            }

            if (controlType == AccessControlEnum.NotSupport)
            {
                KsAnswer.ErrInfo = "不支持的属性类型！";
                return KsAnswer;
            }
            AccessParserUtils parser = new AccessParserUtils(FilePathName);
            if (controlType == AccessControlEnum.VBSourceCode)
            {
                try
                {
                    KsAnswer.KsAnswerTxt = parser.GetVBSourceCode(this.BeginFlag, this.EndFlag);
                }
                catch (AccessResultException er2)
                {
                    KsAnswer.KsAnswerDescription = er2.Message;
                }
                catch (Exception e2)
                {
                    KsAnswer.ErrInfo = e2.Message;
                }
            }
            return KsAnswer;
        }

        public string GetFindParseParamToString()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Reads table, field and database settings; PropKey picks the property, TableName and
    /// ColumnName locate it.
    /// </summary>
    internal class AccessParseParamOfTableSchema : IFindParseParam
    {
        ///<summary>属性类型，整型5
        /// </summary>
        public string PropKey { get; set; }

        ///<summary>属性类型描述，字符串50
        /// </summary>
        public string PropKeyDesc { get; set; }

        ///<summary>属性类型参数，字符串50
        /// </summary>
        public string PropKeyParam { get; set; }

        ///<summary>返回数据类型，整型5【0 自动，1 文本，2 数字，3 YESNO--布尔】
        /// </summary>
        public string ReturnDataType { get; set; }

        ///<summary>定义1，字符串100
        /// </summary>
        public string Define1 { get; set; }

        ///<summary>定义2，字符串100
        /// </summary>
        public string Define2 { get; set; }

        ///<summary>定义3，字符串100
        /// </summary>
        public string Define3 { get; set; }

        ///<summary>定义4，字符串100
        /// </summary>
        public string Define4 { get; set; }

        ///<summary>定义5，字符串100
        /// </summary>
        public string Define5 { get; set; }

        ///<summary>定义6，字符串100
        /// </summary>
        public string Define6 { get; set; }

        ///<summary>定义7，字符串100
        /// </summary>
        public string Define7 { get; set; }

        ///<summary>定义8，字符串100
        /// </summary>
        public string Define8 { get; set; }

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 字段名
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 提取数据SQL定义
        /// </summary>
        public string SQLString { get; set; }

        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString KsAnswer = new KsAnswerOfString();
            if (!File.Exists(FilePathName))
            {
                KsAnswer.ErrInfo = "文件不存在!";
                return KsAnswer;
            }

            AccessTableSchemaEnum tableSchemaType = AccessTableSchemaEnum.NotSupport;
            try
            {
                // Same parsing rule as the control reader: a name or its number from
                // AccessTableSchemaEnum, otherwise NotSupport.
                tableSchemaType = (AccessTableSchemaEnum)Enum.Parse(typeof(AccessTableSchemaEnum), PropKey, true);
            }
            catch (Exception)
            {
                tableSchemaType = AccessTableSchemaEnum.NotSupport;
            }

            if (tableSchemaType == AccessTableSchemaEnum.NotSupport)
            {
                KsAnswer.ErrInfo = "不支持的属性类型！";
                return KsAnswer;
            }
            string propName = "";
            AccessParserUtils parser = new AccessParserUtils(FilePathName);
            // Any exception not caught inside a case ends in the outer catch below and becomes
            // ErrInfo, so cases that need a softer result catch their own errors.
            try
            {
                switch (tableSchemaType)
                {
                    // Returns immediately: the key columns are given as a list, not as text, and
                    // the description is left untouched.
                    case AccessTableSchemaEnum.PrimaryKey:
                        List<string> lstTableName = parser.GetPrimaryKeyOfColumns(this.TableName);
                        KsAnswer.LstResult = lstTableName;
                        return KsAnswer;

                    case AccessTableSchemaEnum.PrimaryKeyOne:
                        List<string> lstTab = parser.GetPrimaryKeyOfColumns(this.TableName);
                        foreach (string colName in lstTab)
                        {
                            // Joins the key columns with "+", then strips the trailing one.
                            // Example: ID and Code give "ID+Code"; no key columns leave the text
                            // null before Trim.
                            KsAnswer.KsAnswerTxt += colName + "+";
                        }

                        KsAnswer.KsAnswerTxt = KsAnswer.KsAnswerTxt.Trim('+');
                        return KsAnswer;

                    case AccessTableSchemaEnum.IsUniqueKey:
                        propName = "IsUniqueKey";
                        KsAnswer.KsAnswerTxt = parser.GetUniqueKeyOfColumns(this.TableName, this.ColumnName, propName);
                        return KsAnswer;

                    //字段基本属性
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
                        KsAnswer.KsAnswerTxt = parser.GetFieldPropInfo(this.TableName, this.ColumnName, tableSchemaType);
                        KsAnswer.KsAnswerDescription = "";
                        break;

                    // For QryCount TableName holds the SQL text, not a table name, which is why
                    // the error message quotes it as a statement.
                    case AccessTableSchemaEnum.QryCount:

                        try
                        {
                            KsAnswer.KsAnswerTxt = parser.ExecuteScalarCount(this.TableName);
                        }
                        catch (Exception er1)
                        {
                            KsAnswer.ErrInfo = "执行Sql语句'" + this.TableName + "'时出错：" + er1.Message;
                        }
                        break;

                    case AccessTableSchemaEnum.ImageSize:

                        try
                        {
                            KsAnswer.KsAnswerTxt = parser.GetImageSize(this.TableName);
                        }
                        catch (Exception er2)
                        {
                            KsAnswer.ErrInfo = "执行Sql语句'" + this.TableName + "'时出错：" + er2.Message;
                        }

                        break;

                    case AccessTableSchemaEnum.IsExistColumnName:

                        if (parser.IsExistsColumnsOfTable(this.TableName, this.ColumnName))
                        {
                            KsAnswer.KsAnswerTxt = "true";
                            KsAnswer.KsAnswerDescription = "表'" + this.TableName + "'存在列'" + this.ColumnName + "'";
                        }
                        else
                        {
                            KsAnswer.KsAnswerTxt = "false";
                            KsAnswer.KsAnswerDescription = "表'" + this.TableName + "'不存在'" + this.ColumnName + "'列";
                        }
                        break;

                    case AccessTableSchemaEnum.FieldType:
                        KsAnswer.KsAnswerTxt = parser.GetColumnsDataTypeOfTable(this.TableName, this.ColumnName);
                        KsAnswer.KsAnswerDescription = "";
                        break;

                    case AccessTableSchemaEnum.FieldSize:
                        propName = "Size";
                        KsAnswer.KsAnswerTxt = parser.GetColumnsSizeOfTable(this.TableName, this.ColumnName, propName);
                        break;

                    // PropKeyParam "TableOrQry" keeps the raw row source; any other value treats
                    // it as a value list. Example: "A";"B" becomes the list A, B. PropKeyParam
                    // must be set, or Equals throws.
                    case AccessTableSchemaEnum.RowSource:
                        string strRowSource = parser.GetFieldPropInfo(this.TableName, this.ColumnName, tableSchemaType);
                        if (this.PropKeyParam.Equals("TableOrQry", StringComparison.OrdinalIgnoreCase))
                        {
                            KsAnswer.KsAnswerTxt = strRowSource;
                            KsAnswer.KsAnswerDescription = "";
                            break;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(strRowSource))
                                KsAnswer.LstResult = strRowSource.Replace("\"", "").Split(';').ToList();
                        }

                        // The list branch returns here with LstResult, and an empty row source
                        // gives no list at all.
                        return KsAnswer;

                    case AccessTableSchemaEnum.InputMask:
                        propName = "InputMask";
                        KsAnswer.KsAnswerTxt = parser.GetTableFieldPropVal(this.TableName, this.ColumnName, propName);
                        break;

                    case AccessTableSchemaEnum.TableDescription:
                        try
                        {
                            propName = "Description";
                            KsAnswer.KsAnswerTxt = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        }
                        catch
                        {
                            KsAnswer.KsAnswerTxt = "";
                        }
                        break;

                    case AccessTableSchemaEnum.FieldDefaultValue:
                        propName = "DefaultValue";
                        KsAnswer.KsAnswerTxt = parser.GetTableFieldPropVal(this.TableName, this.ColumnName, propName);
                        // When Define1 asks for it, the default value is run through SQLString:
                        // each "####" is replaced by the value in brackets with "=" trimmed from
                        // both ends. Example: default "=Date()" becomes "(Date())".
                        if (this.Define1 == "通过SQL查询值")
                        {
                            try
                            {
                                string strParam = "(" + KsAnswer.KsAnswerTxt.Trim('=') + ")";
                                KsAnswer.KsAnswerTxt = parser.ExecuteScalarCount(this.SQLString.Replace("####", strParam));
                            }
                            catch
                            {
                                // Error text includes the raw default value so the failing
                                // expression can be seen.
                                KsAnswer.ErrInfo = "SQL自定义读取默认值失败，请检查默认值设置:" + KsAnswer.KsAnswerTxt + "！";
                            }
                        }
                        break;

                    case AccessTableSchemaEnum.LinkTable:
                        propName = "Attributes";//此为表属性值

                        // Linked table is judged only by exact equality of the Attributes text
                        // with 1073741824; a table whose Attributes carry that flag plus others
                        // reads as "false".
                        string strAttributesVal = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        string strResult = "1073741824";
                        KsAnswer.KsAnswerTxt = strResult.Equals(strAttributesVal) ? "true" : "false";
                        break;

                    case AccessTableSchemaEnum.ConnectXls:
                        propName = "Connect";
                        KsAnswer.KsAnswerTxt = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        break;

                    case AccessTableSchemaEnum.ColumnHidden:
                        propName = "ColumnHidden";
                        KsAnswer.KsAnswerTxt = parser.GetTableFieldPropVal(this.TableName, this.ColumnName, propName);
                        break;

                    case AccessTableSchemaEnum.FieldCaption:
                        propName = "Caption";
                        KsAnswer.KsAnswerTxt = parser.GetTableFieldPropVal(this.TableName, this.ColumnName, propName);
                        break;

                    case AccessTableSchemaEnum.DatasheetBackColor:
                        propName = "DatasheetBackColor";
                        KsAnswer.KsAnswerTxt = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        break;

                    case AccessTableSchemaEnum.DatasheetForeColor:
                        propName = "DatasheetForeColor";
                        KsAnswer.KsAnswerTxt = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        break;

                    case AccessTableSchemaEnum.DatasheetFontHeight:
                        propName = "DatasheetFontHeight";
                        KsAnswer.KsAnswerTxt = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        break;

                    case AccessTableSchemaEnum.DatasheetFontName:
                        propName = "DatasheetFontName";
                        KsAnswer.KsAnswerTxt = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        break;

                    case AccessTableSchemaEnum.DatasheetCellsEffect:
                        propName = "DatasheetCellsEffect";
                        KsAnswer.KsAnswerTxt = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        break;

                    case AccessTableSchemaEnum.DBOptions_EnableLayoutView:
                        propName = "DesignWithData";
                        KsAnswer.KsAnswerTxt = parser.GetDatabaseOptionsInfo(propName);
                        break;

                    case AccessTableSchemaEnum.DBOptions_DocumentWindow:

                        propName = "UseMDIMode";
                        KsAnswer.KsAnswerTxt = parser.GetDatabasePropVal(propName);
                        // Only "1" and "0" get a description; any other value leaves the
                        // description unset.
                        switch (KsAnswer.KsAnswerTxt)
                        {
                            case "1":
                                KsAnswer.KsAnswerDescription = "重叠窗口";
                                break;

                            case "0":
                                KsAnswer.KsAnswerDescription = "卡片文档";
                                break;
                        }
                        break;

                    case AccessTableSchemaEnum.Required:
                        propName = "Required";
                        KsAnswer.KsAnswerTxt = parser.GetTableFieldPropVal(this.TableName, this.ColumnName, propName);
                        break;

                    case AccessTableSchemaEnum.DatasheetGridlinesColor:
                        propName = "DatasheetGridlinesColor";
                        KsAnswer.KsAnswerTxt = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        break;

                    case AccessTableSchemaEnum.TableValidationRule:
                        propName = "ValidationRule";
                        KsAnswer.KsAnswerTxt = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        break;

                    case AccessTableSchemaEnum.TableValidationText:
                        propName = "ValidationText";
                        KsAnswer.KsAnswerTxt = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        break;

                    case AccessTableSchemaEnum.RowHeight:
                        propName = "RowHeight";
                        KsAnswer.KsAnswerTxt = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        break;

                    case AccessTableSchemaEnum.FieldNumber:
                        // propName is still "" here, so the property is selected by
                        // tableSchemaType alone.
                        KsAnswer.KsAnswerTxt = parser.GetTablePropInfo(this.TableName, propName, tableSchemaType);
                        break;

                    case AccessTableSchemaEnum.ResultType:
                        propName = "ResultType";
                        // Maps a numeric result type to the Chinese type name; any code not listed
                        // leaves the answer text null.
                        string strVal = parser.GetTableFieldPropVal(this.TableName, this.ColumnName, propName);
                        switch (strVal)
                        {
                            case "10":
                            case "18":
                                KsAnswer.KsAnswerTxt = "文本";
                                break;

                            case "12":
                                KsAnswer.KsAnswerTxt = "备注";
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
                                KsAnswer.KsAnswerTxt = "数字";
                                break;

                            case "1":
                                KsAnswer.KsAnswerTxt = "是/否";
                                break;

                            case "5":
                                KsAnswer.KsAnswerTxt = "货币";
                                break;

                            case "8":
                            case "22":
                            case "23":
                                KsAnswer.KsAnswerTxt = "日期/时间";
                                break;

                            case "11":
                                KsAnswer.KsAnswerTxt = "OLE对象";
                                break;

                            case "101":
                                KsAnswer.KsAnswerTxt = "附件";
                                break;
                        }
                        break;

                    case AccessTableSchemaEnum.FieldFrozenColumns:
                        propName = "FrozenColumns";
                        // FrozenColumns is the count of leftmost frozen columns; a non-number
                        // throws and lands in the outer catch.
                        int intFrozenColumnsVal = Convert.ToInt32(parser.GetTablePropInfo(this.TableName, propName, tableSchemaType));
                        if (intFrozenColumnsVal > 0)
                        {
                            if (!string.IsNullOrEmpty(this.ColumnName))
                            {
                                int intColumnOrderVal = Convert.ToInt32(parser.GetFieldPropInfo(this.TableName, this.ColumnName, AccessTableSchemaEnum.ColumnOrder));//字段顺序
                                // A field counts as frozen when its column order is within the
                                // frozen count. Example: 2 frozen columns and order 2 gives "1",
                                // order 3 gives "0".
                                if (intFrozenColumnsVal >= intColumnOrderVal)
                                {
                                    KsAnswer.KsAnswerTxt = "1";
                                    KsAnswer.KsAnswerDescription = "'" + this.ColumnName + "'字段被冻结";
                                }
                                else
                                {
                                    KsAnswer.KsAnswerTxt = "0";
                                    KsAnswer.KsAnswerDescription = "没有冻结'" + this.ColumnName + "'字段";
                                }
                            }
                            else
                            {
                                // Without a column name the answer is the frozen count itself.
                                KsAnswer.KsAnswerTxt = intFrozenColumnsVal.ToString();
                                KsAnswer.KsAnswerDescription = "共" + intFrozenColumnsVal + "个字段被冻结";
                            }
                        }
                        else
                        {
                            KsAnswer.KsAnswerTxt = "0";
                            KsAnswer.KsAnswerDescription = "没有冻结任何字段";
                        }

                        break;

                    // Known English format names are turned into their Chinese names so they match
                    // answers written in Chinese; other formats pass through unchanged.
                    case AccessTableSchemaEnum.FieldFormat:
                        string sFormat = parser.GetFieldPropInfo(this.TableName, this.ColumnName, tableSchemaType);
                        switch (sFormat)
                        {
                            case "General Number":
                                sFormat = "常规数字";
                                break;

                            case "Fixed":
                                sFormat = "固定";
                                break;

                            case "Standard":
                                sFormat = "标准";
                                break;

                            case "Percent":
                                sFormat = "百分比";
                                break;

                            case "Scientific":
                                sFormat = "科学记数";
                                break;

                            case "General Date":
                                sFormat = "常规日期";
                                break;

                            case "Long Date":
                                sFormat = "长日期";
                                break;

                            case "Medium Date":
                                sFormat = "中日期";
                                break;

                            case "Short Date":
                                sFormat = "短日期";
                                break;

                            case "Long Time":
                                sFormat = "长时间";
                                break;

                            case "Medium Time":
                                sFormat = "中时间";
                                break;

                            case "Short Time":
                                sFormat = "短时间";
                                break;

                            case "True/False":
                                sFormat = "真/假";
                                break;

                            case "Yes/No":
                                sFormat = "是/否";
                                break;

                            case "On/Off":
                                sFormat = "开/关";
                                break;

                            default:

                                // Euro is recognised only when the text contains "€-#" and starts
                                // with "€#"; a format shorter than two characters that holds "€-#"
                                // cannot occur, so Substring is in range.
                                if (sFormat.IndexOf("€-#") != -1)
                                {
                                    if (sFormat.Substring(0, 2) == "€#")
                                    {
                                        sFormat = "欧元";
                                    }
                                }
                                break;
                        }

                        propName = "Format";
                        KsAnswer.KsAnswerTxt = sFormat;

                        break;
                    case AccessTableSchemaEnum.CustomFeildAttr:
                        // PropKeyParam is used directly as the field property name, so any field
                        // property can be read by name.
                        KsAnswer.KsAnswerTxt = parser.GetTableFieldPropVal(this.TableName, this.ColumnName, this.PropKeyParam);
                        break;
                }
            }
            catch (Exception e2)
            {
                KsAnswer.ErrInfo = "按题目要求未得到指定的属性信息。错误信息：" + e2.Message;
            }
            return KsAnswer;
        }

        public string GetFindParseParamToString()
        {
            throw new NotImplementedException();
        }
    }
#endif

    /// <summary>
    /// The names here are the PropKey values accepted by the table reader; the numbers in the
    /// trailing comments match the enum values, so reordering members changes what numeric keys
    /// select.
    /// </summary>
    internal enum AccessTableSchemaEnum
    {
        /// <summary>
        /// 不支持的操作
        /// </summary>
        NotSupport = 0,

        /// <summary>
        /// 主键字段
        /// </summary>
        PrimaryKey,//1

        /// <summary>
        /// 判断是否存在字段
        /// </summary>
        IsExistColumnName,//2

        /// <summary>
        /// 字段属性
        /// </summary>
        ValidationRule,//3

        /// <summary>
        /// 字段类型
        /// </summary>
        FieldType,//4

        RowSource,//5

        /// <summary>
        /// 输入掩码【在此属性行键入此消息，再次打开表时，此消息会显示在表的状态栏中。】
        /// </summary>
        InputMask,//6

        /// <summary>
        /// 说明【在此属性行键入此消息，说明此表的用途。】
        /// </summary>
        TableDescription,//7

        /// <summary>
        /// 默认值【控制默认值在该字段中出现。此设计允许默认值在ACCESS引擎外部设置。】
        /// </summary>
        FieldDefaultValue,//8

        /// <summary>
        /// 字段位置
        /// </summary>
        FieldPosition,//9

        /// <summary>
        /// 链接表
        /// </summary>
        LinkTable,//10

        /// <summary>
        /// ODBC连接
        /// </summary>
        ConnectXls,//11

        /// <summary>
        /// 列隐藏
        /// </summary>
        ColumnHidden,//12

        /// <summary>
        /// 字段标签
        /// </summary>
        FieldCaption,//13

        /// <summary>
        /// 背景
        /// </summary>
        DatasheetBackColor,//14

        /// <summary>
        /// 表字体颜色
        /// </summary>
        DatasheetForeColor,//15

        /// <summary>
        /// 表字体大小
        /// </summary>
        DatasheetFontHeight,//16

        /// <summary>
        /// 有效性文本
        /// </summary>
        ValidationText,//17

        /// <summary>
        ///  双向编辑
        /// </summary>
        DBOptions_EnableLayoutView,//18

        /// <summary>
        /// 测试SQL
        /// </summary>
        QryCount,//19

        /// <summary>
        /// 读取二进制图片大小
        /// </summary>
        ImageSize,//20

        /// <summary>
        /// 字段大小
        /// </summary>
        FieldSize,//21

        /// <summary>
        /// 必需
        /// </summary>
        Required,//22

        /// <summary>
        /// 表格网线颜色
        /// </summary>
        DatasheetGridlinesColor,//23

        /// <summary>
        /// 表有效性规则
        /// </summary>
        TableValidationRule,//24

        /// <summary>
        /// 位置【在此属性行键入一个字段名称显示于“表名称”对话框的指定域名】
        /// </summary>
        BeforeField,//25

        /// <summary>
        /// 字段格式
        /// </summary>
        FieldFormat,//26

        /// <summary>
        /// 字段小数位数
        /// </summary>
        FieldDecimalPlaces,//27

        /// <summary>
        /// 表达式生成器
        /// </summary>
        FieldExpression,//28

        /// <summary>
        /// 字段列宽度
        /// </summary>
        FieldColumnWidth,//29

        /// <summary>
        /// 字段冻结
        /// </summary>
        FieldFrozenColumns,//30

        /// <summary>
        /// 值列表
        /// </summary>
        RowSourceType,//31

        /// <summary>
        /// 字段列顺序
        /// </summary>
        ColumnOrder,//32

        /// <summary>
        /// 字段顺序
        /// </summary>
        FieldNumber,//33

        /// <summary>
        /// 窗口选项：文档窗口
        /// </summary>
        DBOptions_DocumentWindow,//34

        /// <summary>
        /// 行高
        /// </summary>
        RowHeight,//35

        /// <summary>
        /// 表格自定义验证文本
        /// </summary>
        TableValidationText,//36

        /// <summary>
        /// 表格字体名称
        /// </summary>
        DatasheetFontName,//37

        /// <summary>
        /// 表格样式
        /// </summary>
        DatasheetCellsEffect,//38

        /// <summary>
        /// 说明备注
        /// </summary>
        FieldDescription,//39

        /// <summary>
        /// 主键字符单一化
        /// </summary>
        PrimaryKeyOne,//40

        /// <summary>
        /// 检测唯一性
        /// </summary>
        IsUniqueKey,//41

        /// <summary>
        ///  结果类型
        /// </summary>
        ResultType,//42

        /// <summary>
        /// 自定义字段属性
        /// </summary>
        CustomFeildAttr,//43
    }

    internal enum AccessFormEnum
    {
        /// <summary>
        /// 不支持的操作
        /// </summary>
        NotSupport = 0,

        /// <summary>
        /// 获取CmdButton控件的OnClick事件
        /// </summary>
        CmdButtonOnClick,//1

        /// <summary>
        /// 判断是否存在控件
        /// </summary>
        IsExistsCtl,//2

        /// <summary>
        /// 获取控件所在（窗体、页眉页脚、主体部分）
        /// </summary>
        GetSectionOfCtl,//3

        /// <summary>
        /// 获取控件文本
        /// </summary>
        GetCtlText,//4

        /// <summary>
        /// 获取字体名称
        /// </summary>
        GetFontName,//5

        /// <summary>
        /// 获取字体字号
        /// </summary>
        GetFontSize,//6

        /// <summary>
        /// 滚动条状态
        /// </summary>
        ScrollbarStatus,//7

        /// <summary>
        /// 最大最小化按钮状态
        /// </summary>
        MaxMinButtonStatus,//8

        /// <summary>
        /// 窗体TabIndex
        /// </summary>
        FormTabIndex,//9

        /// <summary>
        /// 窗体标题
        /// </summary>
        FormCaption,//10

        /// <summary>
        /// 窗体边框
        /// </summary>
        FormBorderStyle,//11

        /// <summary>
        /// 记录选择器
        /// </summary>
        FormRecordSelectors,//12

        /// <summary>
        /// 导航按钮
        /// </summary>
        FormNavigationButtons,//13

        /// <summary>
        /// 分割线
        /// </summary>
        FormDividingLines,//14

        /// <summary>
        /// 控件前景色
        /// </summary>
        FormCtlForeColor,//15

        /// <summary>
        /// 控件背景色
        /// </summary>
        FormCtlBackColor,//16

        /// <summary>
        /// 控件字体粗细
        /// </summary>
        FormCtlFontWeight,//17

        /// <summary>
        /// 控制框
        /// </summary>
        FormControlBox,//18

        /// <summary>
        /// 字体下划线状态
        /// </summary>
        FormCtlFontUnderline,//19

        /// <summary>
        ///  记录源
        /// </summary>
        FormRecordSource,//20

        /// <summary>
        /// 筛选
        /// </summary>
        FormFilter,//21

        FormAllowAdd,//22

        FormAllowEdit,//23

        FormAllowDelete,//24

        FormAllowFilter,//25

        /// <summary>
        /// 控件距窗体顶端距离
        /// </summary>
        FormCtlTop,//26

        /// <summary>
        /// 控件距窗体左端距离
        /// </summary>
        FormCtlLeft,//27

        /// <summary>
        /// 控件宽度
        /// </summary>
        FormCtlWidth,//28

        /// <summary>
        /// 控件高度
        /// </summary>
        FormCtlHeight,//29

        FormCtlBorderColor,//30

        /// <summary>
        /// 控件数据源
        /// </summary>
        FormBodyPropControlSource,//31

        FormCloseButton,//32

        /// <summary>
        /// 控件行源
        /// </summary>
        FormCtlRowSource,//33

        /// <summary>
        /// 组合框行源类型
        /// </summary>
        FormCtlRowSourceType,//34

        /// <summary>
        /// 窗体图片
        /// </summary>
        FormPicture,//35

        /// <summary>
        /// 图片平铺
        /// </summary>
        FormPictureTiling,//36

        /// <summary>
        /// 默认值属性
        /// </summary>
        DefaultValue,//37

        /// <summary>
        /// 字形
        /// </summary>
        FormCtlFontBold,//38

        /// <summary>
        /// 控件是否可用
        /// </summary>
        FormCtlEnabled,//39

        /// <summary>
        /// 控件特殊效果
        /// </summary>
        FormCtlSpecialEffect,//40

        /// <summary>
        /// 控件输入掩码
        /// </summary>
        FormCtlInputMask,//41

        /// <summary>
        /// 控件是否可锁定
        /// </summary>
        FormCtlLocked,//42

        /// <summary>
        /// 窗体特殊效果
        /// </summary>
        FormSpecialEffect,//43
    }

    internal enum AccessMacroEnum
    {
        /// <summary>
        /// 不支持的操作
        /// </summary>
        NotSupport = 0,

        /// <summary>
        /// 宏改名
        /// </summary>
        ReName,//1

        /// <summary>
        /// 宏存在
        /// </summary>
        IsExistMacro,//2
    }

    internal enum AccessQueryEnum
    {
        /// <summary>
        /// 不支持的操作
        /// </summary>
        NotSupport = 0,

        /// <summary>
        /// 字段个数
        /// </summary>
        FieldNumber,//1

        /// <summary>
        /// 查询的表
        /// </summary>
        SourceTable,//2

        /// <summary>
        /// 查询的字段
        /// </summary>
        SourceField,//3

        /// <summary>
        /// SQL语句
        /// </summary>
        SQLString,//4

        /// <summary>
        /// 执行查询
        /// </summary>
        ExecuteQuery,//5

        /// <summary>
        /// 字段格式
        /// </summary>
        FieldFormat,//6

        /// <summary>
        /// 字段小数位数
        /// </summary>
        DecimalPlaces,//7

        /// <summary>
        /// 表达式生成
        /// </summary>
        Expression,//8
    }

    internal enum AccessRelationEnum
    {
        /// <summary>
        /// 不支持的操作
        /// </summary>
        NotSupport = 0,

        /// <summary>
        /// 表关系
        /// </summary>
        TableRelations,//1

        /// <summary>
        /// 表关系属性
        /// </summary>
        RelAttributes,//2
    }

    internal enum AccessReportEnum
    {
        /// <summary>
        /// 不支持的操作
        /// </summary>
        NotSupport = 0,

        /// <summary>
        /// 判断是否存在控件
        /// </summary>
        IsExistsCtlOfReport,//1

        /// <summary>
        /// 获取控件所在（窗体、页眉页脚、主体部分）
        /// </summary>
        GetSectionOfCtlReport,//2

        /// <summary>
        /// 获取控件类型
        /// </summary>
        GetCtlType,//3

        /// <summary>
        /// 获取报表中文本框控制源
        /// </summary>
        ReportBodyPropControlSource,//4

        /// <summary>
        /// 获取报表中控件距离上端的大小
        /// </summary>
        ReportControlTop,//5

        /// <summary>
        /// 获取报表中控件距离左端的大小
        /// </summary>
        ReportControlLeft,//6

        /// <summary>
        /// 判断是否存在控件标签《Label》
        /// </summary>
        IsExistsLabelCtlOfReport,//7

        /// <summary>
        /// 获取报表控件文本
        /// </summary>
        GetReportCtlText,//8

        /// <summary>
        /// 获取报表分组级别
        /// </summary>
        ReportGroupLevel,//9

        /// <summary>
        /// 控件前景色
        /// </summary>
        ReportCtlForeColor,//10

        /// <summary>
        /// 控件背景色
        /// </summary>
        ReportCtlBackColor,//11

        /// <summary>
        /// 控件字体名称
        /// </summary>
        ReportCtlFontName,//12

        /// <summary>
        /// 控件字体大小
        /// </summary>
        ReportCtlFontSize,//13

        /// <summary>
        /// 粗细(0正常，1加粗)
        /// </summary>
        ReportCtlFontWeight,//14

        /// <summary>
        /// 斜体(0正常，1倾斜)
        /// </summary>
        ReportCtlFontItalic,//15

        /// <summary>
        /// 记录源
        /// </summary>
        ReportRecordSource,//16

        /// <summary>
        /// 指定分组级别数据
        /// </summary>
        GroupInterval,//17

        /// <summary>
        /// 报表标题
        /// </summary>
        ReportCaption,//18

        /// <summary>
        /// 报表排序方式
        /// </summary>
        ReportSortOrder,//19

        /// <summary>
        /// 获取报表中文本框格式
        /// </summary>
        ReportBodyPropFormat,//20

        /// <summary>
        /// 按控件类型获取对应控件格式属性
        /// </summary>
        ReportPropValueByTypeProp,//21
    }

    internal enum AccessSqlQryEnum
    {
        /// <summary>
        /// 不支持的操作
        /// </summary>
        NotSupport = 0,

        /// <summary>
        /// 记录条数
        /// </summary>
        QryCount,//1

        /// <summary>
        /// 记录数相当
        /// </summary>
        RecordEqual,//2

        /// <summary>
        /// 记录数相当【采用内置SQL查询】
        /// </summary>
        RecordEqualOfQueryReplace,//3

        /// <summary>
        /// 记录数相当【采用DAO】
        /// </summary>
        RecordEqualOfDao,//4

        /// <summary>
        /// 二进制图片大小
        /// </summary>
        ImageSize,//5
    }

    /// <summary>
    /// Order gives the values 0 to 5; code that stores these numbers depends on it.
    /// </summary>
    internal enum AccessSysObjTypeEnu
    {
        /// <summary>
        /// 查询
        /// </summary>
        Query,//0

        /// <summary>
        /// 窗体
        /// </summary>
        Form,//1

        /// <summary>
        /// 表
        /// </summary>
        Table,//2

        /// <summary>
        /// 报表
        /// </summary>
        Report,//3

        /// <summary>
        /// 模块
        /// </summary>
        Module,//4

        /// <summary>
        /// 宏
        /// </summary>
        Macro,//5
    }

    internal enum AccessTextEnum
    {
        /// <summary>
        /// 不支持的操作
        /// </summary>
        NotSupport = 0,

        /// <summary>
        /// 总行数相等
        /// </summary>
        LinesEqual,//1
    }
}

/*
 * Answers one grading check against a form in an Access database file. The PropKey picks an
 * AccessFormEnum value, and FormName, ColumnName, PropKeyDesc and PropKeyParam say which form,
 * which controls and which comparison to use. GetKsAnswer first confirms the file exists and the
 * key parses. It then builds one AccessParserUtils for the file and sends the key to one of three
 * groups: control properties through GetFormCtrlPropInfo, form properties through GetFormPropInfo,
 * or tab order through GetFormTabIndex. All properties must be set before the call, and the
 * outcome comes back in a KsAnswerOfString split into answer text, description and error text.
 */
using System;
using System.IO;

namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// Each instance holds the settings of one check in its properties, and GetKsAnswer reads them
    /// at call time, so changing a property between calls changes the check that is answered.
    /// </summary>
    class AccessParseParamOfForm : IFindParseParam
    {
        #region IFindParseParam 成员
        /// <summary>
        /// 检测项目属性key值
        /// </summary>
        public string PropKey { get; set; }

        /// <summary>
        /// In the control-property group this names the second control for EqualValue and for the
        /// two spacing modes. For Middle it holds two control names joined by "##", e.g.
        /// "Btn1##Btn2".
        /// </summary>
        public string PropKeyDesc { get; set; }

        /// <summary>
        /// Selects the comparison in the control-property group: EqualValue, TwoButtonUpperSpacing,
        /// TwoButtonLevelSpacing or Middle, matched without regard to case. Any other non-null
        /// value returns the plain property value of ColumnName.
        /// </summary>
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

        /// <summary>
        /// Form whose properties or controls are read; it is passed to every parser call in
        /// GetKsAnswer.
        /// </summary>
        public string FormName { get; set; }

        /// <summary>
        /// Control under test in the control-property and tab-index groups; in the comparison modes
        /// it is the control measured against the one or two controls named in PropKeyDesc.
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// Builds the answer in stages, returning early on the first failure. These stages are the
        /// file check, then key parsing, then one parser lookup group chosen by the key. Errors are
        /// reported through the returned object rather than thrown, except where the two outer
        /// catches cannot reach them.
        /// </summary>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            // A missing file returns before the key is parsed or the parser is built, with only
            // ErrInfo set.
            if (!File.Exists(FilePathName))
            {
                ksResult.ErrInfo = "文件不存在!";
                return ksResult;
            }
            //变量声明
            AccessFormEnum accessFormEnuTmp = AccessFormEnum.NotSupport;
            try
            {
                // Parsing ignores case; null, empty or unknown keys end up as NotSupport and stop
                // below with an error text.
                accessFormEnuTmp = (AccessFormEnum)Enum.Parse(typeof(AccessFormEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                accessFormEnuTmp = AccessFormEnum.NotSupport;
            }
            // An explicit key of "NotSupport" is rejected the same way as an unparsable one, since
            // both end up with this value.
            if (accessFormEnuTmp == AccessFormEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }
            try
            {
                // One parser instance serves every lookup in this call. Any exception from its
                // constructor skips the switch and is handled by the outer catches, so ErrInfo
                // holds either the parser's message or the generic failure text.
                AccessParserUtils accParser = new AccessParserUtils(FilePathName);
                // A key that parses but matches none of the case labels, such as a numeric string
                // outside the defined members, passes through the switch with none of the result's
                // fields assigned here.
                switch (accessFormEnuTmp)
                {
                    // Control-level keys: the key both names the property read from each control
                    // and, in Middle, decides the axis of measurement.
                    case AccessFormEnum.CmdButtonOnClick:
                    case AccessFormEnum.IsExistsCtl:
                    case AccessFormEnum.GetSectionOfCtl:
                    case AccessFormEnum.GetCtlText:
                    case AccessFormEnum.GetFontName:
                    case AccessFormEnum.GetFontSize:
                    case AccessFormEnum.FormCtlFontBold:
                    case AccessFormEnum.FormCtlForeColor:
                    case AccessFormEnum.FormCtlBackColor:
                    case AccessFormEnum.FormCtlFontWeight:
                    case AccessFormEnum.FormCtlFontUnderline:
                    case AccessFormEnum.FormCtlTop:
                    case AccessFormEnum.FormCtlLeft:
                    case AccessFormEnum.FormCtlWidth:
                    case AccessFormEnum.FormCtlHeight:
                    case AccessFormEnum.FormCtlBorderColor:
                    case AccessFormEnum.FormBodyPropControlSource://窗体主体属性-控件来源
                    case AccessFormEnum.FormCtlRowSource:
                    case AccessFormEnum.FormCtlRowSourceType:
                    case AccessFormEnum.DefaultValue:
                    case AccessFormEnum.FormCtlEnabled:
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormCtlInputMask:
                    case AccessFormEnum.FormCtlLocked:
                    case AccessFormEnum.FormSpecialEffect:
                        {
                            // PropKeyParam must not be null here, or Equals throws and the message
                            // lands in ErrInfo via the inner catch.
                            try
                            {
                                //“PropKeyParam”参数包含以下值的情况处理
                                if (this.PropKeyParam.Equals("EqualValue", StringComparison.OrdinalIgnoreCase))
                                {
                                    //指定的控件属性值和指定的控件的属性值相同
                                    if (accParser.GetFormCtrlPropInfo(this.FormName, this.ColumnName, accessFormEnuTmp)
                                        == accParser.GetFormCtrlPropInfo(this.FormName, this.PropKeyDesc, accessFormEnuTmp))
                                    {
                                        // The verdict text differs from the other branches:
                                        // "True"/"False" here versus lowercase "true"/"false" in
                                        // the Middle branch, so comparers must match these exact
                                        // strings.
                                        ksResult.KsAnswerTxt = "True";
                                    }
                                    else
                                    {
                                        ksResult.KsAnswerTxt = "False";
                                    }
                                    ksResult.KsAnswerDescription = "";
                                }
                                else if (this.PropKeyParam.Equals("TwoButtonUpperSpacing", StringComparison.OrdinalIgnoreCase))
                                {
                                    //两个按钮上下间距=Button2-（Button1+Button1高度）
                                    ksResult.KsAnswerTxt = (Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, this.ColumnName, accessFormEnuTmp))
                                                            - (Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, this.PropKeyDesc, accessFormEnuTmp))
                                                            + Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, this.PropKeyDesc, AccessFormEnum.FormCtlHeight)))).ToString();
                                    // Gap = top of ColumnName − (top of PropKeyDesc + its height);
                                    // e.g. 2000 − (1000 + 500) = 500. A negative value means the
                                    // controls overlap.
                                    ksResult.KsAnswerDescription = "";
                                }
                                else if (this.PropKeyParam.Equals("TwoButtonLevelSpacing", StringComparison.OrdinalIgnoreCase))
                                {
                                    //两个按钮水平间距=Button2-（Button1+Button1宽度）
                                    ksResult.KsAnswerTxt = (Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, this.ColumnName, accessFormEnuTmp))
                                                            - (Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, this.PropKeyDesc, accessFormEnuTmp))
                                                            + Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, this.PropKeyDesc, AccessFormEnum.FormCtlWidth)))).ToString();
                                    // Same formula on the horizontal axis using left and width;
                                    // e.g. 3000 − (1000 + 1500) = 500.
                                    ksResult.KsAnswerDescription = "";
                                }
                                else if (this.PropKeyParam.Equals("Middle", StringComparison.OrdinalIgnoreCase))
                                {
                                    #region 判断控件在两个控件中间
                                    // PropKeyDesc must hold two control names joined by "##"; with
                                    // fewer, indexing throws and the error goes to ErrInfo.
                                    string[] TwoCtls = this.PropKeyDesc.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
                                    // Both reference positions are read with the same key as the
                                    // check, e.g. FormCtlTop for a vertical check or FormCtlLeft
                                    // for a horizontal one.
                                    double left1 = Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, TwoCtls[0], accessFormEnuTmp));
                                    double right1 = Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, TwoCtls[1], accessFormEnuTmp));
                                    double mid = Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, this.ColumnName, accessFormEnuTmp));

                                    // Orders the two reference controls so index 0 is the nearer
                                    // one; the arithmetic swap only exchanges the positions, and
                                    // the names are swapped to match.
                                    if (left1 > right1)
                                    {
                                        // Sum-and-difference swap; e.g. left1 = 3000 and right1 =
                                        // 1000 give left1 = 4000, then right1 = 3000, then left1 =
                                        // 1000.
                                        left1 = left1 + right1;
                                        right1 = left1 - right1;
                                        left1 = left1 - right1;
                                        string tmp = TwoCtls[0];
                                        TwoCtls[0] = TwoCtls[1];
                                        TwoCtls[1] = tmp;
                                    }

                                    // length is the size of the nearer reference control and
                                    // length1 the size of the tested control; the farther
                                    // control's size does not enter the calculation.
                                    double length = 0;
                                    double length1 = 0;
                                    // Only FormCtlLeft measures horizontally with widths; every
                                    // other key is treated as vertical and uses heights.
                                    if (accessFormEnuTmp == AccessFormEnum.FormCtlLeft)//左
                                    {
                                        length = Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, TwoCtls[0], AccessFormEnum.FormCtlWidth));
                                        length1 = Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, this.ColumnName, AccessFormEnum.FormCtlWidth));
                                    }
                                    else
                                    {
                                        length = Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, TwoCtls[0], AccessFormEnum.FormCtlHeight));
                                        length1 = Convert.ToDouble(accParser.GetFormCtrlPropInfo(this.FormName, this.ColumnName, AccessFormEnum.FormCtlHeight));
                                    }
                                    // tmpMid is the gap from the far edge of the nearer control to
                                    // the tested control, and tmpMid2 the gap from the tested
                                    // control's far edge to the farther control. E.g. left1 =
                                    // 1000, length = 500, mid = 2000, length1 = 400 and right1 =
                                    // 2900 give 500 and 500, so the answer is "true".
                                    double tmpMid = mid - (left1 + length);
                                    double tmpMid2 = right1 - (mid + length1);
                                    // Both gaps are truncated toward zero to one decimal before
                                    // comparing, so 12.34 and 12.38 both become 12.3 and count as
                                    // equal; differences in the second decimal are ignored.
                                    if ((int)(tmpMid * 10) / 10d == (int)(tmpMid2 * 10) / 10d)
                                    {
                                        // This branch sets only the answer text and does not
                                        // assign KsAnswerDescription.
                                        ksResult.KsAnswerTxt = "true";
                                    }
                                    else
                                    {
                                        ksResult.KsAnswerTxt = "false";
                                    }
                                    #endregion
                                }
                                else
                                {
                                    // Without a recognised PropKeyParam, the raw property value of
                                    // ColumnName is returned.
                                    ksResult.KsAnswerTxt = accParser.GetFormCtrlPropInfo(this.FormName, this.ColumnName, accessFormEnuTmp);
                                }
                            }
                            catch (AccessResultException arex)
                            {
                                // Access lookup failures count as an answer description, not an
                                // error, so the check can still be graded.
                                ksResult.KsAnswerDescription = arex.Message;
                            }
                            catch (Exception ex)
                            {
                                // Format, index or null errors from the comparison modes are
                                // recorded here with their own message, and the method still
                                // returns normally.
                                ksResult.ErrInfo = ex.Message;
                            }
                        }
                        // The break sits outside the braces, so every case in this group ends here
                        // once its try block finishes.
                        break;
                    // Form-level keys: one property of the whole form is read, with no control
                    // involved.
                    case AccessFormEnum.ScrollbarStatus:
                    case AccessFormEnum.MaxMinButtonStatus:
                    case AccessFormEnum.FormCaption:
                    case AccessFormEnum.FormBorderStyle:
                    case AccessFormEnum.FormRecordSelectors:
                    case AccessFormEnum.FormNavigationButtons:
                    case AccessFormEnum.FormDividingLines:
                    case AccessFormEnum.FormControlBox:
                    case AccessFormEnum.FormRecordSource:
                    case AccessFormEnum.FormFilter:
                    case AccessFormEnum.FormAllowAdd:
                    case AccessFormEnum.FormAllowEdit:
                    case AccessFormEnum.FormAllowDelete:
                    case AccessFormEnum.FormAllowFilter:
                    case AccessFormEnum.FormCloseButton:
                    case AccessFormEnum.FormPicture:
                    case AccessFormEnum.FormPictureTiling:
                        {
                            try
                            {
                                // Form-level properties need only the form name; ColumnName is
                                // ignored.
                                ksResult.KsAnswerTxt = accParser.GetFormPropInfo(this.FormName, accessFormEnuTmp);
                            }
                            catch (AccessResultException arex)
                            {
                                // As in the control group, parser messages become the description,
                                // so the answer text stays unset while the check still has a
                                // readable reason.
                                ksResult.KsAnswerDescription = arex.Message;
                            }
                            catch (Exception ex)
                            {
                                ksResult.ErrInfo = ex.Message;
                            }
                        }
                        break;
                    // The tab-order lookup is a separate parser call and takes no property key, so
                    // the enum value is only used for routing here.
                    case AccessFormEnum.FormTabIndex:
                        {
                            try
                            {
                                // Tab order is looked up for ColumnName within FormName.
                                ksResult.KsAnswerTxt = accParser.GetFormTabIndex(this.FormName, this.ColumnName);
                            }
                            catch (AccessResultException arex)
                            {
                                ksResult.KsAnswerDescription = arex.Message;
                            }
                            catch (Exception ex)
                            {
                                ksResult.ErrInfo = ex.Message;
                            }
                        }
                        break;
                }
            }
            catch (AccessResultException arex)
            {
                // Reached mainly when the parser constructor throws, since each case has its own
                // catch.
                ksResult.ErrInfo = arex.Message;
            }
            catch (Exception)
            {
                // Unlike the inner catches, this one replaces the exception text with a fixed
                // message, so the original message is not passed on.
                ksResult.ErrInfo = "获取信息或执行失败";
            }
            // Single exit for every path that got past the file and key checks, whether or not a
            // lookup succeeded.
            return ksResult;
        }

        public string GetFindParseParamToString()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}

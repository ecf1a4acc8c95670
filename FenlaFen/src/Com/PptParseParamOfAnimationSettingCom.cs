/*
 * Reads one animation property from one slide of an open PowerPoint presentation through COM
 * interop and returns it as text in a KsAnswerOfString for scoring. GetKsAnswer checks the input
 * type, parses the inherited property key into PptAnimationSettingEnum, picks the slide by
 * SlideNum, and then branches on the enum to read from that slide's main animation sequence. An
 * effect is chosen in one of four ways, depending on the branch: by the 1-based MainSequenceIndex,
 * by matching its shape's ZOrderPosition to TextFrame, by a display-name fragment in Define1, or
 * by text content plus an occurrence count in Define2. GetParseResult and
 * CheckAnimOrderByDisplayName are called only from GetKsAnswer, and they write into the same
 * result object. Problems are reported through ErrInfo rather than thrown, and any exception
 * raised during the lookup becomes one generic message.
 */
using System;
using System.Text;
using FenlaFen.ParseParam;
using FenlaFen.Utils;
using Microsoft.Office.Interop.PowerPoint;

namespace FenlaFen.Com
{
    /// <summary>
    /// Takes all its inputs (OpvbKey, SlideNum, MainSequenceIndex, TextFrame, Define1, Define2,
    /// Define8) from the base type, so they must be set before GetKsAnswer is called.
    /// </summary>
    class PptParseParamOfAnimationSettingCom : AbstractPptParseParamOfAnimationSetting
    {
        /// <summary>
        /// 根据考生标准信息进行评分
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath"></param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The result starts empty. Each branch fills KsAnswerTxt or ErrInfo, but a branch that
            // finds no matching effect can return with both still unset.
            KsAnswerOfString ksResult = new KsAnswerOfString();

            // The as-cast yields null both for a null argument and for any other type, so both
            // cases get the same type error.
            _Presentation presentation = obj as _Presentation;
            if (presentation == null)
            {
                ksResult.ErrInfo = "[PptParseParamOfAnimationSettingCom]不是要求的MSPowerPoint._Presentation类型！";
                return ksResult;
            }

            //把要取得属性的名称转化为枚举
            PptAnimationSettingEnum pptEnum = PptAnimationSettingEnum.NotSupport;
            try
            {
                // The key is parsed with ignoreCase true, so "hasanimeffect" maps to
                // HasAnimEffect. A null or unknown key throws, and the catch turns it into
                // NotSupport so the check below rejects it.
                pptEnum = (PptAnimationSettingEnum) Enum.Parse(typeof (PptAnimationSettingEnum), OpvbKey.PropKey,
                    true);
            }
            catch (Exception)
            {
                pptEnum = PptAnimationSettingEnum.NotSupport;
            }
            //不支持的属性类型
            if (pptEnum == PptAnimationSettingEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }

            #region 取相关属性值
            // The whole lookup sits in one try. A failing COM call, a bad index or an effect type
            // that lacks the requested property ends in the catch at the bottom, which sets
            // ErrInfo to a generic message.
            try
            {
                // Slides are 1-based: a SlideNum of 3 needs at least 3 slides. A SlideNum of 0 or
                // below passes this check, then the indexer fails and the outer catch reports it.
                if (presentation.Slides.Count < SlideNum)
                {
                    ksResult.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksResult;
                }
                Microsoft.Office.Interop.PowerPoint.Slide slide1 = presentation.Slides[SlideNum];
                int slideShapeNum = slide1.Shapes.Count;

                string errInfo = string.Empty;

                // The answer is "true" when the main sequence holds at least one effect, and the
                // description carries the count. For example, two effects give "true" and a
                // description ending in 2.
                if (pptEnum == PptAnimationSettingEnum.HasAnimEffect)
                {
                    int mainSequenceNum = slide1.TimeLine.MainSequence.Count;

                    if (mainSequenceNum > 0)
                    {
                        ksResult.KsAnswerTxt = "true";
                        ksResult.KsAnswerDescription = "动画效果数量大于零,数量为:" + mainSequenceNum;
                    }
                    else
                    {
                        ksResult.KsAnswerTxt = "false";
                        ksResult.KsAnswerDescription = "动画效果数量为:" + mainSequenceNum + "。";
                    }
                }

                else if (pptEnum == PptAnimationSettingEnum.AnimEffectNum)
                {
                    // Returns the raw effect count as text, so a slide with no animations gives
                    // "0" rather than an error.
                    ksResult.KsAnswerTxt = slide1.TimeLine.MainSequence.Count.ToString();
                    return ksResult;

                }

                else if (pptEnum == PptAnimationSettingEnum.MainSequence_Direction)
                {
                    int MainSequenceNum = slide1.TimeLine.MainSequence.Count;
                    // Rejects only an index above the count: with 3 effects, an index of 4 gets
                    // this error. An index of 0 or below passes and fails in the indexer, which
                    // lands in the outer catch. The same guard is repeated in every branch that
                    // reads one effect by MainSequenceIndex.
                    if (MainSequenceNum < MainSequenceIndex)
                    {
                        ksResult.ErrInfo = "动画个数小于指定的参数！";
                        return ksResult;
                    }
                    Microsoft.Office.Interop.PowerPoint.Effect effect = slide1.TimeLine.MainSequence[MainSequenceIndex];
                    // ToString on the interop enum yields the member name, not its number, so the
                    // expected answer must be written as a name.
                    ksResult.KsAnswerTxt=errInfo=effect.EffectParameters.Direction.ToString();
                }
                else if (pptEnum == PptAnimationSettingEnum.MainSequence_DisplayName)
                {
                    int MainSequenceNum = slide1.TimeLine.MainSequence.Count;
                    if (MainSequenceNum < MainSequenceIndex)
                    {
                        ksResult.ErrInfo = "动画个数小于指定的参数！";
                        return ksResult;
                    }
                    Microsoft.Office.Interop.PowerPoint.Effect effect = slide1.TimeLine.MainSequence[MainSequenceIndex];
                    ksResult.KsAnswerTxt=errInfo=effect.DisplayName;
                }
                else if (pptEnum == PptAnimationSettingEnum.MainSequence_EffectType ||
                         pptEnum == PptAnimationSettingEnum.MainSequence_RepeatCount)
                {
                   
                    int MainSequenceNum = slide1.TimeLine.MainSequence.Count;
                    if (MainSequenceNum < MainSequenceIndex)
                    {
                        ksResult.ErrInfo = "动画个数小于指定的参数！";
                        return ksResult;
                    }
                    Microsoft.Office.Interop.PowerPoint.Effect effect = slide1.TimeLine.MainSequence[MainSequenceIndex];

                    // The effect is already fetched and checked above, so this switch only decides
                    // which property of it becomes the answer.
                    switch (pptEnum)
                    {
                        case PptAnimationSettingEnum.MainSequence_EffectType:
                            ksResult.KsAnswerTxt = errInfo = effect.EffectType.ToString();
                            break;
                        case PptAnimationSettingEnum.MainSequence_RepeatCount:
                            // RepeatCount is a float, so the text follows the current culture's
                            // number formatting.
                            ksResult.KsAnswerTxt = effect.Timing.RepeatCount.ToString();
                            break;
                    }
                }
                else if (pptEnum == PptAnimationSettingEnum.AnimEffect ||
                         pptEnum == PptAnimationSettingEnum.AnimDuration ||
                         pptEnum == PptAnimationSettingEnum.AnimTriggerDelayTime)
                {
                    // Scans the effects in sequence order and stops at the first one whose shape's
                    // ZOrderPosition equals TextFrame, so TextFrame is used as a z-order position
                    // here. If no shape matches, the branch returns with neither an answer nor an
                    // error.
                    int MainSequenceNum = slide1.TimeLine.MainSequence.Count;
                    for (int j = 1; j <= MainSequenceNum; j++)
                    {
                        if (slide1.TimeLine.MainSequence[j].Shape.ZOrderPosition == TextFrame)
                        {
                            switch (pptEnum)
                            {
                                case PptAnimationSettingEnum.AnimEffect:
                                    errInfo = slide1.TimeLine.MainSequence[j].EffectType.ToString();
                                    break;
                                case PptAnimationSettingEnum.AnimDuration:
                                    errInfo = slide1.TimeLine.MainSequence[j].Timing.Duration.ToString();
                                    break;
                                case PptAnimationSettingEnum.AnimTriggerDelayTime:
                                    errInfo = slide1.TimeLine.MainSequence[j].Timing.TriggerDelayTime.ToString();
                                    break;
                            }
                            ksResult.KsAnswerTxt = errInfo;
                            return ksResult;
                        }
                    }
                }
                else if (pptEnum == PptAnimationSettingEnum.AnimEffect2 ||
                         pptEnum == PptAnimationSettingEnum.AnimDuration2 ||
                         pptEnum == PptAnimationSettingEnum.AnimTriggerDelayTime2 ||
                         pptEnum == PptAnimationSettingEnum.AnimTriggerType2 ||
                         pptEnum == PptAnimationSettingEnum.AnimDirection2 ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_BehaviorType ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_By ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_From ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_To ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_All ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ByX ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ByY ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_FromX ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_FromY ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ToX ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ToY ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_All ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectProps ||
                         pptEnum == PptAnimationSettingEnum.AnimEffectBehaviorsProps)
                {
                    // When Define1 is set, effects are matched by display name and
                    // MainSequenceIndex is ignored; otherwise only the effect at MainSequenceIndex
                    // is used. The first hit is handed to GetParseResult. If nothing matches,
                    // including an index outside 1 to Count, the not-found error is returned.
                    int MainSequenceNum = slide1.TimeLine.MainSequence.Count;
                    for (int j = 1; j <= MainSequenceNum; j++)
                    {
                        if (!string.IsNullOrEmpty(Define1))
                        {
                            // Spaces are stripped from both sides before the containment test, so
                            // a Define1 of "Title 1" matches a display name holding "Title1" and
                            // the other way round.
                            if (slide1.TimeLine.MainSequence[j].DisplayName.Replace(" ", "").Contains(Define1.Replace(" ","")))
                            {
                                GetParseResult(pptEnum,slide1.TimeLine.MainSequence[j],ksResult);
                                return ksResult;
                            }
                        }
                        else if (j==MainSequenceIndex)
                        {
                            GetParseResult(pptEnum, slide1.TimeLine.MainSequence[j], ksResult);
                            return ksResult;
                        }
                    }
                    ksResult.ErrInfo = "未找到指定的动画";
                    return ksResult;
                }
                else if (pptEnum == PptAnimationSettingEnum.AnimDirection ||
                         pptEnum == PptAnimationSettingEnum.AnimRotation ||
                         pptEnum == PptAnimationSettingEnum.AnimTriggerType ||
                         pptEnum == PptAnimationSettingEnum.AnimSpeed)
                {
                    // Uses the same first-match-by-ZOrderPosition scan as the AnimEffect group; no
                    // match leaves the result empty.
                    int MainSequenceNum = slide1.TimeLine.MainSequence.Count;

                    for (int j = 1; j <= MainSequenceNum; j++)
                    {
                        if (slide1.TimeLine.MainSequence[j].Shape.ZOrderPosition == TextFrame)//ZOrder为从里到外，最底下为1
                        {   
                            //在取属性时保存属性取值
                            ksResult.KsAnswerTxt = slide1.TimeLine.MainSequence[j].EffectType.ToString();
                            
                            // Exit effects are rejected for all four properties in this group.
                            // KsAnswerTxt still holds the effect type written just before,
                            // alongside the error.
                            if (slide1.TimeLine.MainSequence[j].Exit == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                ksResult.ErrInfo = "动画效果设置错误,未得到方向属性";
                                return ksResult;
                            }

                            switch (pptEnum)
                            {
                                case PptAnimationSettingEnum.AnimDirection:
                                    string dir = "";
                                    try
                                    {
                                        // Reading Direction throws for effects that have no
                                        // direction. The local catch keeps such failures away from
                                        // the outer catch, and dir stays empty unless the effect
                                        // is a wheel.
                                        dir = slide1.TimeLine.MainSequence[j].EffectParameters.Direction.ToString();
                                    }
                                    catch
                                    {
                                        //注：考虑msoAnimEffectWheel,msoAnimEffectCheckerboard,msoAnimEffectStretch等无设置方向的动画
                                        if (slide1.TimeLine.MainSequence[j].EffectType ==
                                            MsoAnimEffect.msoAnimEffectWheel)
                                        {
                                            // For a wheel effect, the value comes from the legacy
                                            // AnimationSettings.EntryEffect of the shape at index
                                            // TextFrame, reduced by a fixed offset. Shapes is
                                            // indexed here directly rather than through the
                                            // z-order match used above.
                                            dir = ((int)slide1.Shapes[TextFrame].AnimationSettings.EntryEffect - 3812).ToString();
                                        }

                                    }
                                    ksResult.KsAnswerTxt = dir;
                                    break;
                                case PptAnimationSettingEnum.AnimRotation:
                                    // Behaviors is 1-based, so this reads the rotation amount of
                                    // the effect's first behavior. An effect without a rotation
                                    // behavior throws into the outer catch, leaving the effect
                                    // type in KsAnswerTxt.
                                    ksResult.KsAnswerTxt = slide1.TimeLine.MainSequence[j].Behaviors[1].RotationEffect.By.ToString();
                                    break;
                                case PptAnimationSettingEnum.AnimTriggerType:
                                    ksResult.KsAnswerTxt = slide1.TimeLine.MainSequence[j].Timing.TriggerType.ToString();
                                    break;
                                case PptAnimationSettingEnum.AnimSpeed:
                                    ksResult.KsAnswerTxt = slide1.TimeLine.MainSequence[j].Timing.Speed.ToString();
                                    break;
                            }
                            return ksResult;
                        }
                    }
                }
                else if (pptEnum == PptAnimationSettingEnum.MainSequence_TriggerType)
                {
                    // Reads the trigger type of the effect at MainSequenceIndex, under the same
                    // index guard as the other MainSequence_ branches.
                    int MainSequenceNum = slide1.TimeLine.MainSequence.Count;
                    if (MainSequenceNum < MainSequenceIndex)
                    {
                        ksResult.ErrInfo = "动画个数小于指定的参数！";
                        return ksResult;
                    }
                    Microsoft.Office.Interop.PowerPoint.Effect effect = slide1.TimeLine.MainSequence[MainSequenceIndex];
                    ksResult.KsAnswerTxt = errInfo = effect.Timing.TriggerType.ToString();
                }
                else if (pptEnum == PptAnimationSettingEnum.MainSequence_ShapeText)
                {
                    int MainSequenceNum = slide1.TimeLine.MainSequence.Count;
                    if (MainSequenceNum < MainSequenceIndex)
                    {
                        ksResult.ErrInfo = "动画个数小于指定的参数！";
                        return ksResult;
                    }
                    Microsoft.Office.Interop.PowerPoint.Effect effect = slide1.TimeLine.MainSequence[MainSequenceIndex];
                    // "#" stands for "no text". It is kept when the shape's text is empty or
                    // whitespace, or when reading the text frame throws. The empty catch keeps
                    // such failures out of the outer catch.
                    string tmpValue = "#";
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(effect.Shape.TextFrame.TextRange.Text))
                        {
                            tmpValue = effect.Shape.TextFrame.TextRange.Text;
                        }
                    }
                    catch
                    {
                    }
                    ksResult.KsAnswerTxt = tmpValue;
                }

                else if (pptEnum == PptAnimationSettingEnum.MainSequence_SoundEffect
                         || pptEnum == PptAnimationSettingEnum.MainSequence_BuildByLevelEffect
                         || pptEnum == PptAnimationSettingEnum.MainSequence_TextUnitEffect
                         || pptEnum == PptAnimationSettingEnum.MainSequence_AnimateTextInReverse
                         || pptEnum == PptAnimationSettingEnum.MainSequence_Amount
                    || pptEnum == PptAnimationSettingEnum.MainSequence_AfterEffect)
                {
                    int MainSequenceNum = slide1.TimeLine.MainSequence.Count;
                    if (MainSequenceNum < MainSequenceIndex)
                    {
                        ksResult.ErrInfo = "动画个数小于指定的参数！";
                        return ksResult;
                    }
                    Microsoft.Office.Interop.PowerPoint.Effect effect = slide1.TimeLine.MainSequence[MainSequenceIndex];

                    switch (pptEnum)
                    {
                        case PptAnimationSettingEnum.MainSequence_SoundEffect:
                            // When the effect has no sound, KsAnswerTxt is left unset rather than
                            // given a placeholder.
                            SoundEffect soundEffect =
                                effect.EffectInformation.SoundEffect;
                            if (soundEffect != null)
                            {
                                ksResult.KsAnswerTxt = errInfo = soundEffect.Name;
                            }
                   
                            break;
                        case PptAnimationSettingEnum.MainSequence_BuildByLevelEffect:
                            ksResult.KsAnswerTxt = errInfo = effect.EffectInformation.BuildByLevelEffect.ToString();
                            break;
                        case PptAnimationSettingEnum.MainSequence_AfterEffect:
                            // The kind of answer depends on the after-effect. For a dim
                            // after-effect it is the dim colour's RGB integer as text; for any
                            // other after-effect it is the enum member name.
                            if (effect.EffectInformation.AfterEffect.Equals(MsoAnimAfterEffect.msoAnimAfterEffectDim))
                            {
                                ksResult.KsAnswerTxt = effect.EffectInformation.Dim.RGB.ToString();
                            }
                            else ksResult.KsAnswerTxt = effect.EffectInformation.AfterEffect.ToString();
                            break;
                        case PptAnimationSettingEnum.MainSequence_TextUnitEffect:
                            ksResult.KsAnswerTxt = effect.EffectInformation.TextUnitEffect.ToString();
                            break;
                        case PptAnimationSettingEnum.MainSequence_AnimateTextInReverse:
                            // Only msoTrue becomes "true"; msoFalse and any other tri-state value
                            // become "false".
                            ksResult.KsAnswerTxt = (effect.EffectInformation.AnimateTextInReverse ==
                                                                Microsoft.Office.Core.MsoTriState.msoTrue) ? "true" : "false";
                            break;
                        case PptAnimationSettingEnum.MainSequence_Amount:
                            ksResult.KsAnswerTxt = effect.EffectParameters.Amount.ToString();
                            break;
                    }
                }
                else if (pptEnum == PptAnimationSettingEnum.IsExistAnimOfTextFrame)
                {
                    // An empty main sequence is reported as an error, not as "false".
                    int MainSequenceNum = slide1.TimeLine.MainSequence.Count;
                    if (MainSequenceNum == 0)
                    {
                        ksResult.ErrInfo = "考生未设置动画！";
                    }
                    else
                    {
                        bool isExist = false;//存在动画
                        // Stops at the first effect whose shape's ZOrderPosition equals TextFrame;
                        // a single match is enough for "true".
                        for (int j = 1; j <= MainSequenceNum; j++)
                        {
                            if (slide1.TimeLine.MainSequence[j].Shape.ZOrderPosition == TextFrame)
                            {
                                isExist = true;
                                break;
                            }
                        }
                        if (isExist)
                        {
                            ksResult.KsAnswerDescription = "在指定的文本框'" + TextFrame + "'中考生设置了动画。";
                        }
                        else
                        {
                            ksResult.KsAnswerDescription = "考生在指定的文本框'" + TextFrame + "'中未设置动画。";
                        }
                        ksResult.KsAnswerTxt = isExist ? "true" : "false";
                    }
                }
                else if (pptEnum == PptAnimationSettingEnum.AnimationOrder)
                {
                    int MainSequenceNum = slide1.TimeLine.MainSequence.Count;
                    if (MainSequenceNum == 0)
                    {
                        ksResult.ErrInfo = "考生未设置动画！";
                    }
                    else //ZOrder为从里到外，最底下为1
                    {
                        // The loop has no break, so order ends on the last matching position in
                        // the sequence. For example, a shape at TextFrame animated at positions 2
                        // and 5 gives "5". The answer is "-1" when nothing matches.
                        int order = -1;
                        for (int j = 1; j <= MainSequenceNum; j++)
                        {
                            //动画对象找到了  
                            if (slide1.TimeLine.MainSequence[j].Shape.ZOrderPosition == TextFrame)
                            {
                                order = j;
                            }
                        }
                        if (order != -1)
                        {
                            ksResult.KsAnswerDescription = "在指定的文本框'" + TextFrame + "'中考生设置了动画次序为" + order + "。";
                        }
                        else
                        {
                            ksResult.KsAnswerDescription = "考生在指定的文本框'" + TextFrame + "'中未设置动画次序。";
                        }
                        ksResult.KsAnswerTxt = order.ToString();
                    }
                }
                else if (pptEnum == PptAnimationSettingEnum.AnimationDisplayNameOrder)
                {
                    // The helper writes into ksResult itself; its errors are caught by the
                    // surrounding try like the other branches.
                    CheckAnimOrderByDisplayName(ksResult, slide1);
                }
                else if (pptEnum == PptAnimationSettingEnum.HasAnimEffectOfFind ||
                         pptEnum == PptAnimationSettingEnum.IsQuitAnimEffectOfFind)
                {
                    int mainSequenceNum = slide1.TimeLine.MainSequence.Count;
                    if (mainSequenceNum == 0)
                    {
                        ksResult.ErrInfo = "考生未设置动画！";
                    }
                    else
                    {  
                        // Define2 selects which matching occurrence to return and defaults to 1. A
                        // non-numeric Define2 makes Convert.ToInt32 throw, which lands in the
                        // outer catch.
                        int idx = 1;
                        if (!String.IsNullOrEmpty(Define2))
                        {
                            idx = Convert.ToInt32(Define2);
                        }
                        int findIdx = 1;
                        bool isHasEffect = false;
                        Microsoft.Office.Interop.PowerPoint.Effect effect=null;
                        for (int i = 1; i <= mainSequenceNum; i++)
                        {
                            // Only effects whose shape has a text frame that contains text are
                            // considered, so picture or empty shapes never count as occurrences.
                            if (slide1.TimeLine.MainSequence[i].Shape.HasTextFrame==Microsoft.Office.Core.MsoTriState.msoTrue&&
                                slide1.TimeLine.MainSequence[i].Shape.TextFrame.HasText==Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                string text = slide1.TimeLine.MainSequence[i].Shape.TextFrame.TextRange.Text;
                                // Because && short-circuits, findIdx advances only for effects
                                // whose text contains Define1. With Define2 "2", the second such
                                // effect is chosen. A null Define1 makes Contains throw into the
                                // outer catch.
                                if (text.Contains(Define1)&&idx==findIdx++)
                                {
                                    effect = slide1.TimeLine.MainSequence[i];
                                    isHasEffect = true;
                                    break;
                                }
                            }
                        }
                        switch (pptEnum)
                        {
                            case PptAnimationSettingEnum.HasAnimEffectOfFind:
                                ksResult.KsAnswerTxt = isHasEffect? "true":"false";
                                break;
                            case PptAnimationSettingEnum.IsQuitAnimEffectOfFind:
                                // isHasEffect is tested first, so effect is never dereferenced
                                // while still null. The answer is "true" only for a found exit
                                // effect.
                                if (isHasEffect && effect.Exit==Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    ksResult.KsAnswerTxt = "true";
                                }
                                else
                                {
                                    ksResult.KsAnswerTxt = "false";
                                }
                                break;
                        }
                    }
                }

            }
            catch
            {
                ksResult.ErrInfo = "无效属性信息";
            }
            #endregion
            // Reached by every branch that does not return early, including the catch path.
            return ksResult;
        }

        /// <summary>
        /// 获得指定属性
        /// </summary>
        /// <param name="pptEnum"></param>
        /// <param name="eff"></param>
        /// Define8为要检测的属性路径
        /// <param name="ksResult"></param>
        void GetParseResult(PptAnimationSettingEnum pptEnum, Microsoft.Office.Interop.PowerPoint.Effect eff,KsAnswerOfString ksResult)
        {
            // Each case reads one property of the effect passed in. Any case that uses
            // Behaviors[1] throws when the effect has no behaviors, and that exception reaches
            // GetKsAnswer's catch.
            switch (pptEnum)
            {
                case PptAnimationSettingEnum.AnimEffect2:
                    ksResult.KsAnswerTxt =eff.EffectType.ToString();
                    break;
                case PptAnimationSettingEnum.AnimDuration2:
                    ksResult.KsAnswerTxt =eff.Timing.Duration.ToString();
                    break;
                case PptAnimationSettingEnum.AnimTriggerDelayTime2:
                    ksResult.KsAnswerTxt =eff.Timing.TriggerDelayTime.ToString();
                    break;
                case PptAnimationSettingEnum.AnimTriggerType2:
                    ksResult.KsAnswerTxt = eff.Timing.TriggerType.ToString();
                    break;
                case PptAnimationSettingEnum.AnimDirection2:
                    ksResult.KsAnswerTxt = eff.EffectParameters.Direction.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_BehaviorType:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].Type.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_By:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].RotationEffect.By.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_From:
                    ksResult.KsAnswerTxt =eff.Behaviors[1].RotationEffect.From.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_To:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].RotationEffect.To.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_All:
                    // Joins three rotation values as "By;From;To". For example, By 90, From 0 and
                    // To 90 give "90;0;90".
                    ksResult.KsAnswerTxt = string.Format("{0};{1};{2}", eff.Behaviors[1].RotationEffect.By.ToString(),
                        eff.Behaviors[1].RotationEffect.From.ToString(),
                        eff.Behaviors[1].RotationEffect.To.ToString());
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ByX:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].ScaleEffect.ByX.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ByY:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].ScaleEffect.ByY.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_FromX:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].ScaleEffect.FromX.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_FromY:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].ScaleEffect.FromY.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ToX:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].ScaleEffect.ToX.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ToY:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].ScaleEffect.ToY.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_All:
                    // Joins six values in the fixed order ByX;ByY;FromX;FromY;ToX;ToY, so expected
                    // answers must follow the same order.
                    ksResult.KsAnswerTxt = string.Format("{0};{1};{2};{3};{4};{5}",
                        eff.Behaviors[1].ScaleEffect.ByX.ToString(),
                        eff.Behaviors[1].ScaleEffect.ByY.ToString(),
                        eff.Behaviors[1].ScaleEffect.FromX.ToString(),
                        eff.Behaviors[1].ScaleEffect.FromY.ToString(),
                        eff.Behaviors[1].ScaleEffect.ToX.ToString(),
                        eff.Behaviors[1].ScaleEffect.ToY.ToString());
                    break;
                case PptAnimationSettingEnum.AnimEffectProps:
                    // Define8 is passed as a property path to
                    // ComReflectionUtils.GetPropertyByProps. A null return would make ToString
                    // throw, and that ends in the caller's catch.
                    ksResult.KsAnswerTxt = ComReflectionUtils.GetPropertyByProps(eff, Define8).ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectBehaviorsProps:
                    // Same lookup as the previous case, but it starts from the effect's first
                    // behavior instead of the effect itself.
                    ksResult.KsAnswerTxt = ComReflectionUtils.GetPropertyByProps((eff.Behaviors[1]), Define8).ToString();
                    break;
            }
        }

        /// <summary>
        /// Compares the effects' display names, in sequence order, with an "@@"-separated list in
        /// Define1. For each effect, the expected name is appended when the actual display name
        /// contains it, and a ";" is always appended.
        /// </summary>
        private void CheckAnimOrderByDisplayName(KsAnswerOfString ksResult, Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            // Splits on "@@" and drops empty entries, so "A@@@@B" yields ["A","B"]. A null Define1
            // throws here, and GetKsAnswer's catch reports it.
            string[] displayNames = Define1.Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);
            if (displayNames.Length==0)
            {
                // An empty list counts as satisfied and short-circuits to "true" before the
                // sequence is read.
                ksResult.KsAnswerTxt="true";
                return;
            }

            int mainSequenceNum = slide.TimeLine.MainSequence.Count;
            if (mainSequenceNum == 0)
            {
                ksResult.ErrInfo = "考生未设置动画！";
            }
            else
            {
                StringBuilder sb=new StringBuilder();
                // Pairs effect j with name j-1, so Define1 must list at least as many names as
                // there are effects; otherwise the index throws into GetKsAnswer's catch. For
                // example, names A and B with effects "A x" and "C" give "A;;".
                for (int j = 1; j <= mainSequenceNum; j++)
                {
                    //动画对象找到了  
                    Microsoft.Office.Interop.PowerPoint.Effect eff = slide.TimeLine.MainSequence[j];
                    string displayname = eff.DisplayName;
                    if (displayname.Contains(displayNames[j-1]))
                    {
                        sb.Append(displayNames[j - 1]);
                    }
                    sb.Append(";");
                }
                ksResult.KsAnswerTxt = sb.ToString();
            }
        }
    }
}

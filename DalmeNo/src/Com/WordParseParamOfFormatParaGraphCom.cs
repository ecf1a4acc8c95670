/*
 * Reads one paragraph-format value from a Word document through COM interop and returns it as text
 * in a KsAnswerOfString. GetKsAnswer checks that the object is a Word _Document, maps
 * OpvbKey.PropKey to a WordFormatParaGraphEnum, then branches on it. The two line-spacing-rule
 * keys find a paragraph by searching for FindWordString. The other keys address paragraphs by the
 * 1-based Para inherited from the base class, some averaging over Count paragraphs. The drop-cap
 * keys pick the DropCapNum-th paragraph that has a drop cap. Failures go into ErrInfo rather than
 * being thrown.
 */
using DalmeNo.ParseParam;
using Microsoft.Office.Interop.Word;
using System;
using System.Linq;

namespace DalmeNo.Com
{
	internal class WordParseParamOfFormatParaGraphCom : AbstractWordParseParamOfFormatParaGraph
	{
		/// <summary>
		/// Every path returns the answer object; a wrong input type, unknown key, too-short
		/// document or COM failure leaves a message in ErrInfo instead of KsAnswerTxt.
		/// </summary>
		public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
		{
			KsAnswerOfString ksAnswerOfString = new KsAnswerOfString();
			_Document _Document = obj as _Document;
			if (_Document == null)
			{
				ksAnswerOfString.ErrInfo = "[WordParseParamOfFormatParaGraphCom]不是要求的MSWord._Document类型";
				return ksAnswerOfString;
			}
			WordFormatParaGraphEnum wordFormatParaGraphEnum = WordFormatParaGraphEnum.NotSupport;
			try
			{
				// The parse ignores case; a key that is not an enum name throws, and the catch
				// maps it to NotSupport, so both cases get the same error below.
				wordFormatParaGraphEnum = (WordFormatParaGraphEnum)Enum.Parse(typeof(WordFormatParaGraphEnum), OpvbKey.PropKey, true);
			}
			catch (Exception)
			{
				wordFormatParaGraphEnum = WordFormatParaGraphEnum.NotSupport;
			}
			if (wordFormatParaGraphEnum == WordFormatParaGraphEnum.NotSupport)
			{
				ksAnswerOfString.ErrInfo = "不支持的属性类型！";
				return ksAnswerOfString;
			}
			try
			{
				// At most 2000 paragraphs are examined before the search gives up.
				int maxParagraphs = 2000;
				if (wordFormatParaGraphEnum == WordFormatParaGraphEnum.LineSpacingRule_1 || wordFormatParaGraphEnum == WordFormatParaGraphEnum.LineSpacingRule)
				{
					string text = string.Empty;
					int paragraphNo = 1;
					foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in _Document.Paragraphs)
					{
						string paragraphText = paragraph.Range.Text;
						// The first paragraph whose text contains FindWordString decides the
						// answer; later matches are ignored.
						if (paragraphText.IndexOf(this.FindWordString) > -1)
						{
							switch (wordFormatParaGraphEnum)
							{
							case WordFormatParaGraphEnum.LineSpacingRule_1:
								// LineSpacing is in points, and dividing by 12 gives lines, e.g.
								// 18 points becomes 1.5.
								text = (paragraph.LineSpacing / 12f).ToString();
								break;
							case WordFormatParaGraphEnum.LineSpacingRule:
								text = paragraph.LineSpacingRule.ToString();
								break;
							}
							break;
						}
						paragraphNo++;
						if (paragraphNo > maxParagraphs)
						{
							break;
						}
					}
					// An empty text means no paragraph matched, so the description explains the
					// empty KsAnswerTxt.
					if (string.IsNullOrEmpty(text))
					{
						ksAnswerOfString.KsAnswerDescription = "在指定的文档中未找到【" + this.FindWordString + "】。";
					}
					ksAnswerOfString.KsAnswerTxt = text;
				}
				else
				{
					int count = _Document.Paragraphs.Count;
					// Word paragraph indexes are 1-based, so Para may equal count; a larger Para
					// is rejected before any indexing.
					if (this.Para > count)
					{
						ksAnswerOfString.ErrInfo = "考生文档段落数量小于指定段落参数！";
						return ksAnswerOfString;
					}
					switch (wordFormatParaGraphEnum)
					{
					case WordFormatParaGraphEnum.LineUnitBefore:
					{
						float lineUnitBefore = _Document.Paragraphs[this.Para].LineUnitBefore;
						string ksAnswerTxt = lineUnitBefore.ToString();
						// When LineUnitBefore is zero, the value is taken from SpaceBefore in
						// points, divided by 12 and rounded to one decimal, e.g. 6 points gives
						// 0.5.
						if (this.IsEqualFloat(lineUnitBefore, 0f))
						{
							ksAnswerTxt = Math.Round((double)(_Document.Paragraphs[this.Para].SpaceBefore / 12f), 1).ToString();
						}
						ksAnswerOfString.KsAnswerTxt = ksAnswerTxt;
						break;
					}
					case WordFormatParaGraphEnum.LineUnitAfter:
					{
						float lineUnitAfter = _Document.Paragraphs[this.Para].LineUnitAfter;
						string ksAnswerTxt2 = lineUnitAfter.ToString();
						// Same fallback as the space-before case, using SpaceAfter.
						if (this.IsEqualFloat(lineUnitAfter, 0f))
						{
							ksAnswerTxt2 = Math.Round((double)(_Document.Paragraphs[this.Para].SpaceAfter / 12f), 1).ToString();
						}
						ksAnswerOfString.KsAnswerTxt = ksAnswerTxt2;
						break;
					}
					case WordFormatParaGraphEnum.ParaStyle:
						try
						{
							Microsoft.Office.Interop.Word.Style style = _Document.Paragraphs[this.Para].Style;
							if (style != null)
							{
								ksAnswerOfString.KsAnswerTxt = style.NameLocal;
							}
							else
							{
								ksAnswerOfString.KsAnswerDescription = "在指定的段落中没有找到样式。";
							}
						}
						catch
						{
							ksAnswerOfString.KsAnswerTxt = _Document.Paragraphs[this.Para].Style;
						}
						break;
					case WordFormatParaGraphEnum.CharacterFirstIndent:
						// With Count set, the result is the mean over paragraphs starting at Para,
						// e.g. Para 2 and Count 3 average paragraphs 2, 3 and 4; the loop stops at
						// the document's last paragraph.
						if (this.Count != 0)
						{
							float indentSum = 0f;
							for (int i = 0; i < this.Count; i++)
							{
								if (this.Para + i > count)
								{
									break;
								}
								indentSum += _Document.Paragraphs[this.Para + i].CharacterUnitFirstLineIndent;
							}
							ksAnswerOfString.KsAnswerTxt = (indentSum / (float)this.Count).ToString();
						}
						else
						{
							ksAnswerOfString.KsAnswerTxt = _Document.Paragraphs[this.Para].CharacterUnitFirstLineIndent.ToString();
						}
						break;
					case WordFormatParaGraphEnum.CharacterLeftIndent:
						// Same averaging as the first-line indent, applied to the left indent.
						if (this.Count != 0)
						{
							float indentSum = 0f;
							for (int j = 0; j < this.Count; j++)
							{
								if (this.Para + j > count)
								{
									break;
								}
								indentSum += _Document.Paragraphs[this.Para + j].CharacterUnitLeftIndent;
							}
							ksAnswerOfString.KsAnswerTxt = (indentSum / (float)this.Count).ToString();
						}
						else
						{
							ksAnswerOfString.KsAnswerTxt = _Document.Paragraphs[this.Para].CharacterUnitLeftIndent.ToString();
						}
						break;
					case WordFormatParaGraphEnum.CharacterRightIndent:
						// Same averaging again, applied to the right indent.
						if (this.Count != 0)
						{
							float indentSum = 0f;
							for (int k = 0; k < this.Count; k++)
							{
								if (this.Para + k > count)
								{
									break;
								}
								indentSum += _Document.Paragraphs[this.Para + k].CharacterUnitRightIndent;
							}
							ksAnswerOfString.KsAnswerTxt = (indentSum / (float)this.Count).ToString();
						}
						else
						{
							ksAnswerOfString.KsAnswerTxt = _Document.Paragraphs[this.Para].CharacterUnitRightIndent.ToString();
						}
						break;
					case WordFormatParaGraphEnum.LineSpacing:
					{
						float lineSpacing = 0f;
						if (this.Count == 0)
						{
							// Only multiple spacing is divided by 12 into lines; the other rules
							// keep the raw point value.
							lineSpacing = ((Convert.ToInt32(_Document.Paragraphs[this.Para].LineSpacingRule) == (int)WdLineSpacing.wdLineSpaceMultiple) ? (_Document.Paragraphs[this.Para].LineSpacing / 12f) : _Document.Paragraphs[this.Para].LineSpacing);
						}
						else
						{
							for (int l = 0; l < this.Count; l++)
							{
								if (this.Para + l > count)
								{
									break;
								}
								lineSpacing += ((Convert.ToInt32(_Document.Paragraphs[this.Para + l].LineSpacingRule) == (int)WdLineSpacing.wdLineSpaceMultiple) ? (_Document.Paragraphs[this.Para + l].LineSpacing / 12f) : _Document.Paragraphs[this.Para + l].LineSpacing);
							}
							lineSpacing /= (float)this.Count;
						}
						ksAnswerOfString.KsAnswerTxt = lineSpacing.ToString();
						break;
					}
					case WordFormatParaGraphEnum.DropCap_LinesToDrop:
					{
						int dropCapNo = 0;
						// Only paragraphs whose drop-cap position is not wdDropNone are counted;
						// DropCapNum is the 1-based rank among them, so 2 picks the second such
						// paragraph.
						foreach (Microsoft.Office.Interop.Word.Paragraph paragraph2 in _Document.Paragraphs)
						{
							// A paragraph whose DropCap cannot be read is skipped and the search
							// goes on.
							try
							{
								if (!WdDropPosition.wdDropNone.Equals(paragraph2.DropCap.Position))
								{
									dropCapNo++;
									if (dropCapNo == this.DropCapNum)
									{
										ksAnswerOfString.KsAnswerTxt = paragraph2.DropCap.LinesToDrop.ToString();
										return ksAnswerOfString;
									}
								}
							}
							catch
							{
							}
						}
						// Reached only when fewer than DropCapNum drop-cap paragraphs exist.
						ksAnswerOfString.ErrInfo = "未找到指定参数要求的'首字下沉'";
						break;
					}
					case WordFormatParaGraphEnum.DropCap_DistanceFromText:
					{
						int dropCapNo = 0;
						// Same search as LinesToDrop; the returned distance is multiplied by
						// 0.03527.
						foreach (Microsoft.Office.Interop.Word.Paragraph paragraph3 in _Document.Paragraphs)
						{
							try
							{
								if (!WdDropPosition.wdDropNone.Equals(paragraph3.DropCap.Position))
								{
									dropCapNo++;
									if (dropCapNo == this.DropCapNum)
									{
										ksAnswerOfString.KsAnswerTxt = (0.03527 * paragraph3.DropCap.DistanceFromText).ToString();
										return ksAnswerOfString;
									}
								}
							}
							catch
							{
							}
						}
						ksAnswerOfString.ErrInfo = "未找到指定参数要求的'首字下沉'";
						break;
					}
					case WordFormatParaGraphEnum.Alignment:
						// ToString gives the name of the alignment enum member.
						ksAnswerOfString.KsAnswerTxt = _Document.Paragraphs[this.Para].Alignment.ToString();
						break;
					}
				}
			}
			catch
			{
				// Any COM or indexing failure in the branches ends here, so the caller gets one
				// generic error.
				ksAnswerOfString.ErrInfo = "无效属性信息";
			}
			return ksAnswerOfString;
		}
		/// <summary>
		/// Compares with an absolute tolerance of 1E-06, so tiny float noise counts as zero.
		/// </summary>
		private bool IsEqualFloat(float f1, float f2)
		{
			float num = 1E-06f;
			return (double)Math.Abs(f1 - f2) < (double)num;
		}
	}
}

/*
 * Grades a directory of Open XML documents against a rule text and returns a score scaled to a
 * given total. Grade stores its inputs, checks the directory and has the subclass's SplitAppointer
 * cut the text into appointers. AnalyseAppointers fills in each appointer's name, file, weight and
 * error text. GradeImplement then runs them in list order: expression appointers read the
 * pass/fail results of earlier reference-only appointers, and every other appointer is sent by
 * reflection to an instance method named after its rule enum value. Documents opened along the way
 * are kept in Documents and closed at the end of Grade.
 */
using DocumentFormat.OpenXml.Drawing;
using Wellazo;
using Wellazo.Drawing;
using Wellazo.Exams.Scores;
using Wellazo.Exams.Scores.Commons;
using Wellazo.Exams.Scores.Offices;
using Wellazo.OpenXml.Drawing;
using Wellazo.Operations.Comparisons;
using Wellazo.Text;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Exams.Dratetra.Scores.Offices
{
    /// <summary>
    /// 基类
    /// </summary>
    /// <typeparam name="T">规则枚举类型</typeparam>
    /// <typeparam name="D">文档对象类型</typeparam>
    public abstract class BaseScore<T, D> : IScore where T : struct where D : DocumentFormat.OpenXml.Packaging.OpenXmlPackage
    {
        #region 属性

        /// <summary>
        /// 规则文本
        /// </summary>
        private string RuleText { get; set; }

        /// <summary>
        /// 评分目录
        /// </summary>
        protected string Path { get; set; }

        /// <summary>
        /// 正确信息
        /// </summary>
        protected string RightMessage { set; get; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message { set; get; }

        /// <summary>
        /// 评分开始的文档
        /// </summary>
        private bool GradeStartDoc { get; set; }

        /// <summary>
        /// 标记是否在调试运行中
        /// </summary>
        public bool IsDebugMode { get; set; }

        /// <summary>
        /// 总分
        /// </summary>
        private decimal TotalScore { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// 将规则体分割为评分器
        /// </summary>
        /// <param name="text"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected abstract IList<Appointer> SplitAppointer(string text, out string msg);
        #endregion

        #region 私有

        /// <summary>
        /// 过滤检查项目
        /// </summary>
        /// <typeparam name="W"></typeparam>
        /// <typeparam name="U"></typeparam>
        /// <param name="checkItems"></param>
        /// <returns></returns>
        protected IDictionary<W, CompareExpression> FilterCheckItem<W, U>(IDictionary<U, CompareExpression> checkItems)
        {
            // Keeps only entries whose key, read as an int, is at least the smallest int value of
            // W, and casts each kept key to W. Both enums must be int-backed for these casts to
            // succeed. For example, if W's smallest value is 100, a key of 40 is dropped and a key
            // of 120 becomes W 120. Only a lower bound is applied.
            int min = Enum.GetValues(typeof(W)).Cast<int>().Min();
            return checkItems.Where(o => (int)(object)o.Key >= min).ToDictionary(o => (W)(object)o.Key, o => o.Value);
        }

        /// <summary>
        /// 检查形状效果
        /// </summary>
        /// <param name="items"></param>
        /// <param name="sp"></param>
        /// <returns></returns>
        protected virtual bool CheckEffective(IDictionary<Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem, CompareExpression> items, EffectList sp)
        {
            // Only the items present in the dictionary are checked, and the first mismatch returns
            // false, so an empty dictionary passes. The nullable Compare overload returns false
            // when the document has no value for a requested item.
            if (items.ContainsKey(Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.InnerShandow)
                && !items[Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.InnerShandow].Compare<Direction>(sp.InnerShadow.Direction.ToDirection()))
            { return false; }

            if (items.ContainsKey(Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.OuterShandow)
              && !items[Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.OuterShandow].Compare<Direction>(sp?.OuterShadow?.Direction.ToDirection()))
            { return false; }

            if (items.ContainsKey(Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.Reflection)
                && !items[Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.Reflection].Compare<Direction>(sp?.Reflection?.Direction.ToDirection()))
            { return false; }

            if (items.ContainsKey(Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.Glow)
             && !items[Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.Glow].Compare<DocumentFormat.OpenXml.Drawing.PresetColorValues>(sp.Glow?.PresetColor?.Val?.Value))
            { return false; };
            // Perspective is judged from the direction of the outer shadow's horizontal skew.
            if (items.ContainsKey(Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.Perspectives)
                && !items[Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.Perspectives].Compare<Direction>(sp.OuterShadow?.HorizontalSkew?.ToDirection()))
            { return false; }

            // Soft edge is compared on its radius as a long value.
            if (items.ContainsKey(Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.SoftEdge) && !items[Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.SoftEdge].Compare<long>(sp.SoftEdge.Radius.Value))
            { return false; };
            // Reached only when no requested item failed.
            return true;
        }
        #endregion

        #region  虚方法
        /// <summary>
        /// Loads the document for a lowercased file name. ExecuteGrade treats a null return as a
        /// missing file, and reports it only if that name was not already in Documents before the
        /// call.
        /// </summary>
        protected abstract D Doucment(string filename);
        #endregion

        #region IScore Members
        /// <summary>
        /// 总权重
        /// </summary>
        private double TotalWeight { get { double w = 0; for (int i = 0; i < this.Appointers.Count; i++) { if (!this.Appointers[i].RefrenceIdWithNotScore.HasValue) { w += this.Appointers[i].Weight; } } return w; } }

        /// <summary>
        /// 获取结果文件
        /// </summary>
        /// <param name="ruleText"></param>
        /// <returns></returns>
        public IList<string> GetResultFiles(string ruleText)
        {
            // Returns the distinct file names the rules refer to, or null if the rule text is
            // empty or has syntax errors. As a side effect, this call replaces Appointers.
            return InitliazeAppPointList(ruleText);
        }

        /// <summary>
        /// 评分器
        /// </summary>
        public IList<Appointer> Appointers { get; private set; }

        /// <summary>
        /// 评分
        /// </summary>
        /// <returns></returns>
        public decimal Grade(string ruleText, string path, decimal totalscore, out string msg, bool gradeStart = false)
        {
            // The steps run in a fixed order: store state, check the directory, parse the rules,
            // grade, pick the message, then close documents. Any early return gives zero with msg
            // left empty, and the reason is placed in Message.
            this.GradeStartDoc = gradeStart;
            this.TotalScore = totalscore;
            this.Path = path;
            this.RuleText = ruleText;
            msg = "";
            // 检查目录
            if (!CheckDirectionaryExist(this.Path = path)) { return decimal.Zero; }

            // 初始化验证
            if (this.InitliazeAppPointList(this.RuleText = ruleText) == null) { return decimal.Zero; }

            // Runs only after the rules parsed without any error. If gradeStart is set, the caller
            // receives RightMessage, which holds only the start and end lines. Otherwise it
            // receives Message, which lists the failures.
            decimal result = this.GradeImplement();
            // 将消息输出

            if (!GradeStartDoc) { msg = this.Message; }
            else { msg = this.RightMessage; }

            // 将资源释放
            Dispose();
            // Returned after Dispose has closed every loaded document.
            return result;
        }
        /// <summary>
        /// 检查目录
        /// </summary>
        /// <returns></returns>
        private bool CheckDirectionaryExist(string path)
        {
            // An empty path or a directory that does not exist adds a message with the path in 【】,
            // and Grade then scores zero.
            if (string.IsNullOrEmpty(path) || !System.IO.Directory.Exists(path))
            {
                this.Message += Resource.DirectionaryNotExists + "【" + this.Path + "】";
                return false;
            }
            return true;
        }
        #endregion

        #region 处理规则相关
        /// <summary>
        /// 初始化需参加评分的文档
        /// </summary>
        private IList<string> InitliazeAppPointList(string ruletext)
        {
            // Null is the failure signal that Grade checks for.
            if (string.IsNullOrEmpty(ruletext))
            {
                this.Message += Resource.NotFoundRuleText;
                return null;
            }
            string msg;
            // Any non-empty syntax message from SplitAppointer rejects the whole rule text,
            // although Appointers has already been replaced by then.
            this.Appointers = this.SplitAppointer(ruletext, out msg);
            Message += msg;
            return string.IsNullOrEmpty(msg) ? this.AnalyseAppointers(this.Appointers) : null;

        }


        /// <summary>
        /// Removes CR, LF, tab, space and ideographic space from the text. It then alternately
        /// reads an operator and an int, appending whatever was read, in order, to Items.
        /// BooleanExpression.Execute later treats the ints as reference ids.
        /// </summary>
        BooleanExpression BuildBooleanExpression(string s)
        {
            BooleanExpression booleanExpression = new BooleanExpression();
            var reader = StringHelper.RemoveChars(s, "\r\n\t \u3000").CreateTypeReader();
            while (true)
            {
                var o = reader.Read<Expressions.GeneralOperator>();
                if (o == null) { break; }
                var n = reader.Read<int>();
                // The loop stops once neither an operator nor a number could be read, so text the
                // reader cannot parse ends the expression there.
                if ((o.ReadAny == false) && (n?.ReadAny != true)) { break; }
                if (o.ReadAny) { booleanExpression.Items.Add(o.Value); }
                if (n != null) { if (n.ReadAny) { booleanExpression.Items.Add(n.Value); } }
            }
            return booleanExpression;
        }

        /// <summary>
        /// 解析评分器
        /// </summary>
        protected virtual string AnalyseAppointer(Appointer apt)
        {
            //规则体
            if (apt.Name == "##")
            {
                // Splits the text after "##" on '#' into expression, weight and error text. For
                // example, "##X#5#msg" gives Weight 5, ErrorInfo "msg" and an expression built
                // from "X". With fewer than three parts or a non-numeric weight, the appointer
                // gets no Expression. An expression line never names a file, so the result is
                // null.
                string[] ss2 = apt.Lines[0].Trim().Substring(2).Split('#');
                if (ss2.Length >= 3 && double.TryParse(ss2[1], out var w))
                {
                    apt.Weight = w;
                    apt.ErrorInfo = ss2[2];
                    apt.Expression = BuildBooleanExpression(ss2[0]);
                }
                return null;
            }
            //检测
            //判断文件名是否存在
            var s = apt.Lines.FirstOrDefault(); if (s == null) { return null; }
            // The first line holds pipe-separated fields. For example, "R|a.docx|2|wrong|x|y"
            // gives Name R, FileName a.docx, Weight 2, ErrorInfo "wrong" and Attributes [x, y].
            var ss = s.Split('|');

            // With fewer than four fields, the appointer is left unparsed and contributes no file.
            if (ss.Length < 4) { return null; }
            apt.Name = ss[0].Trim();
            // The second field becomes the file name, unless one is already set, in which case it
            // becomes the object name.
            if (apt.FileName == null) { apt.FileName = ss[1].Trim(); }
            else { apt.ObjectName = ss[1].Trim(); }
            // A weight that cannot be parsed leaves the previous value in place, which starts at
            // 0.
            if (double.TryParse(ss[2].Trim(), out double ww)) { apt.Weight = ww; }
            apt.ErrorInfo = ss[3].Trim();
            for (int i = 4; i < ss.Length; i++)
            {
                apt.Attributes.Add(ss[i].Trim());
            }
            return apt.FileName;
        }

        /// <summary>
        /// 解析评分器
        /// </summary>
        private IList<string> AnalyseAppointers(IList<Appointer> apps)
        {
            // File names are collected once each, in the order they first appear.
            IList<string> filenames = new List<string>();
            for (int i = 0; i < apps.Count; i++)
            {
                Appointer apt = apps[i];
                apt.Index = i;
                // A plain appointer is analysed itself. A group is not analysed; only its children
                // are, and each child gets its index within the group and the group as Parent.
                if (apt.SubAppointers.Count == 0)
                {
                    string fs = AnalyseAppointer(apt); if (fs != null)
                    {
                        if (!filenames.Contains(fs)) { filenames.Add(fs); }
                    }
                }
                else
                {
                    for (int j = 0; j < apt.SubAppointers.Count; j++)
                    {
                        Appointer sapt = apt.SubAppointers[j];
                        sapt.Index = j;
                        sapt.Parent = apt;
                        string fs = AnalyseAppointer(sapt); if (fs != null)
                        {
                            if (!filenames.Contains(fs)) { filenames.Add(fs); }
                        }
                    }
                    // The group's weight is its first child's weight, so a group counts that
                    // weight once in TotalWeight.
                    apt.Weight = apt.SubAppointers[0].Weight;
                }
            }
            return filenames;
        }
        #endregion

        #region 计算相关
        #region 评分实现
        /// <summary>
        /// 评分实现
        /// </summary>
        /// <returns></returns>
        private decimal GradeImplement()
        {
            // Maps reference ids to the results of reference-only appointers, filled in list
            // order. An expression therefore sees only references listed before it.
            IDictionary<int, bool> vars = new Dictionary<int, bool>();
            decimal d = 0;
            // The header goes both into RightMessage and at the start of the failure text.
            string msg = string.Format("评分开始时间：{0} | 本题总分：{1}\r\n", DateTime.Now.ToLongTimeString(), this.TotalScore);
            RightMessage += msg;
            // With no appointers, TotalWeight is zero and the score comes out zero.
            if (this.Appointers.Count == 0) { msg += Resource.ZeroRule; }



            foreach (Appointer a in this.Appointers)
            {
                if (a.SubAppointers.Count == 0)
                {
                    // An expression appointer adds its weight when it evaluates true. It adds no
                    // failure text when false.
                    if (a.Expression != null)
                    {
                        if (a.Expression.Execute(vars)) { d += (decimal)a.Weight; }
                        continue;
                    }
                    string r;
                    if (this.ExecuteGrade(a, out r, vars))
                    {
                        // A reference-only appointer never adds score; it only records its result.
                        // Each reference id must be unique, because Dictionary.Add rejects a
                        // repeated key.
                        if (!a.RefrenceIdWithNotScore.HasValue)
                        {
                            d += (decimal)a.Weight;
                        }
                        else
                        {
                            vars.Add(a.RefrenceIdWithNotScore.Value, true);
                        }
                    }
                    else
                    {
                        // On failure: a null r means the rule method ran and returned false, so
                        // ErrorInfo is shown. A non-blank r is shown as it is. A blank r, as given
                        // for an already-reported missing file, adds nothing.
                        if (a.RefrenceIdWithNotScore.HasValue) { vars.Add(a.RefrenceIdWithNotScore.Value, false); }
                        else if (r == null)
                        {
                            msg += a.ErrorInfo + "\r\n";
                        }
                        else if (r.Trim() != string.Empty) { msg += r + "\r\n"; }

                    }
                }
                else
                {
                    // Children are tried in order, and the first one that passes adds the group
                    // weight once. If none pass, only the last failing child's message is kept,
                    // because each failure overwrites s.
                    string s = "";
                    foreach (Appointer sa in a.SubAppointers)
                    {
                        string r;
                        if (this.ExecuteGrade(sa, out r, null)) { d += (decimal)a.Weight; break; }
                        else if (r == null) { s = sa.ErrorInfo + "\r\n"; }
                        else if (r.Trim() != string.Empty) { s = r + "\r\n"; }
                    }
                    msg += s;
                }
            }

            // TotalWeight leaves out reference-only appointers. For example, weights 2, 3 and 5
            // with 2 and 5 passing give d = 7, and with a total score of 20 that yields 7 / 10 ×
            // 20 = 14. Math.Round on a decimal rounds halves to even, so 2.5 becomes 2.
            decimal score = this.TotalWeight == 0 ? decimal.Zero : Math.Round(d / (decimal)this.TotalWeight * this.TotalScore);
            // 输出通知
            this.Message = msg += string.Format("评分结束时间：{0} | 总计得分：{1}  ", DateTime.Now.ToLongTimeString(), score);
            // RightMessage ends up with just the start and end lines.
            this.RightMessage += (string.Format("评分结束时间：{0} | 总计得分：{1}  ", DateTime.Now.ToLongTimeString(), score));

            // 结果
            return score;
        }




        /// <summary>
        /// 释放资源
        /// </summary>
        protected void Dispose()
        {
            // Calls Close on each loaded document and skips null entries.
            foreach (KeyValuePair<string, D> pair in this.Documents)
            {
                pair.Value?.Close();
            }
        }
        #endregion

        #region 具体运行模块
        /// <summary>
        /// 所有读取成功的文档
        /// </summary>
        protected IDictionary<string, D> Documents { get; private set; } = new Dictionary<string, D>();

        /// <summary>
        /// 检测形状是否满足要求
        /// </summary>
        /// <returns></returns>
        protected bool CheckEffective(IDictionary<Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem, CompareExpression> items, DocumentFormat.OpenXml.Drawing.Pictures.ShapeProperties sp)
        {
            //三维旋转
            if (items.ContainsKey(Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.Shape3DType)
                && !items[Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.Shape3DType].Compare(sp.Shape3DType()))
            { return false; };
            //阴影
            if (items.ContainsKey(Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.Scene3DType)
             && !items[Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems.EffectiveItem.Scene3DType].Compare(sp.Scene3DType()))
            { return false; };
            // The 3D shape and scene types are checked first, then the effect list through the
            // other overload.
            return CheckEffective(items, sp.EffectList());
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="apt"></param>
        /// <returns></returns>
        protected bool ExecuteGrade(Appointer apt, out string msg, IDictionary<int, bool> vars = null)
        {
            // msg stays null only when the rule method itself ran and returned false.
            msg = null;
            // The rule name is parsed case-insensitively into the enum T, and an unknown name
            // fails with NotExistRule.
            if (!Enum.TryParse(apt.Name, true, out T rule))
            {
                msg = Resource.NotExistRule ?? ""; return false;
            }
            Enum re = (Enum)(object)rule;
            // Looks for an instance method, public or not, named exactly like the enum value and
            // taking (D, P). P is the type in the enum member's TypeAttribute, or
            // AppointerParamter when there is none.
            var md = this.GetType().GetMethod(re.ToString(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, Type.DefaultBinder, new Type[] { typeof(D),
                Wellazo.Attributes.AttributeHelper.Attribute<Wellazo.Attributes.TypeAttribute>(re)?.Type?? typeof(Wellazo.Dratetra.Exams.Scores.Offices.Paramters.AppointerParamter) }, null);
            if (md == null) { msg = Resource.NotExistRule ?? ""; return false; }
            try
            {
                // Records whether the file was already cached, so a missing file is reported only
                // the first time. Later appointers get a blank msg, which GradeImplement does not
                // print.
                bool wasCached = this.Documents.ContainsKey(apt.FileName.ToLower());
                D pro = this.Doucment(apt.FileName.ToLower());
                if (pro == null)
                {
                    if (!wasCached)
                    {
                        msg = apt.FileName + ":" + Resource.TargetFileNotExist;
                    }
                    else
                    {
                        msg += "";
                    }
                    return false;
                }
                // The parameter type is built from the appointer itself. Its constructor can throw
                // on missing attributes, and that exception ends in the catch below.
                object ps = Activator.CreateInstance(Wellazo.Attributes.AttributeHelper.Attribute<Wellazo.Attributes.TypeAttribute>(re)?.Type ?? typeof(Wellazo.Dratetra.Exams.Scores.Offices.Paramters.AppointerParamter), apt);
                return (bool)md.Invoke(this, new object[] { pro, ps });
            }
            catch (Exception)
            {
                // Any exception, whether from loading, building parameters or the rule method,
                // fails the rule and reports its ErrorInfo.
                msg += apt.ErrorInfo;
                return false;
            }
        }
        #endregion
        #endregion
    }
}

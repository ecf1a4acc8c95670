/*
 * Grades fill-in-the-blank answers against an XML rule document that is deserialized into Rules,
 * with one score slot per answer. Score resets the shared per-call state under a lock, then walks
 * the rule entries in document order. An Item scores one blank through its Match list, while a
 * Group spreads its Match list over several blanks by Choice, Xor or Sequence. Each Match compares
 * the current blank's answer with its expected values by MatchType, optionally after splitting the
 * answer on a separator or filtering the values through star patterns, and a passing Match can
 * score nested Items. Together lists can then fail whole sets of blanks, and the mark is
 * TotalScore scaled by the share of passing weight.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Wellazo.Exams.QuestionTypes.FillQuestion.Scores
{
    public class Scorer
    {
        public string Message
        {
            get;
            private set;
        }

        /// <summary>
        /// Answers of the current Score call, indexed by zero-based blank position.
        /// </summary>
        private IList<string> Answers
        {
            get;
            set;
        }

        /// <summary>
        /// Zero-based blank being matched; ProcessMatch reads Answers at this index, and
        /// ProcessItem with No 0 advances it by one.
        /// </summary>
        private int CurrentItemIndex
        {
            get;
            set;
        }

        /// <summary>
        /// One slot per answer: a positive weight means passed, a negative weight means failed, and
        /// 0 means no rule scored that blank.
        /// </summary>
        private int[] Scores
        {
            get;
            set;
        }

        private int TotalScore
        {
            get;
            set;
        }

        /// <summary>
        /// Entries are handled in document order, which matters because an Item with No 0 takes the
        /// blank after the previous one; entries of any other type are ignored.
        /// </summary>
        private void ProcessRules(Rules rules)
        {
            foreach (var item in rules.Items)
            {
                var i = item as Item;
                if (i != null)
                {
                    ProcessItem(i);
                    continue;
                }

                var g = item as Group;
                if (g != null)
                {
                    ProcessGroup(g);
                    continue;
                }
            }
        }

        /// <summary>
        /// Lists the 1-based positions of failed blanks, so [1,-1,0,-2] gives "2,4"; it returns
        /// null when nothing failed.
        /// </summary>
        private string getErrorNos(int[] nos)
        {
            string s = "";
            for (int i = 0; i < nos.Length; i++)
            {
                if (nos[i] < 0)
                {
                    s += (i + 1).ToString() + ",";
                }
            }
            if (s != "")
                return s.Substring(0, s.Length - 1);
            else
                return null;
        }
        /// <summary>
        /// Returns 0 with a Message for missing answers, an empty or blank rule, or XML that fails
        /// to deserialize; otherwise Message names the failed blanks, or is null when none failed.
        /// </summary>
        public int Score(string rule, IList<string> answers, int score = 100, bool defaultUseRuleScore = true)
        {
            // All the properties above are per-call state, so concurrent calls on one instance are
            // serialized here.
            lock (this)
            {
                if (answers == null)
                {
                    Message = "该题未作答。";
                    return 0;
                }
                Answers = answers;
                // Starts at -1 so that a leading Item with No 0 lands on blank 0.
                CurrentItemIndex = -1;
                Scores = new int[answers.Count];
                var profileSerializer = new XmlSerializer(typeof(Rules));
                Rules profileRules = null;

                if (string.IsNullOrEmpty(rule))
                {
                    Message = "本题不能评分。";
                    return 0;
                }
                else
                {
                    try
                    {
                        if (string.IsNullOrEmpty(rule.Trim()))
                        {
                            Message = "约定不存在。";
                            return 0;
                        }
                        profileRules = profileSerializer.Deserialize(new StringReader(rule)) as Rules;
                    }
                    catch
                    {
                        Message = "约定不正确。";
                        return 0;
                    }

                }
                // Score is 0 when the rule omits it, so the caller's score is used then, or
                // whenever defaultUseRuleScore is false.
                TotalScore = defaultUseRuleScore && profileRules.Score != 0 ? profileRules.Score : score;
                ProcessRules(profileRules);
                if (profileRules.Together != null)
                {
                    foreach (var together in profileRules.Together)
                    {
                        for (int i = 0; i < together.Nos.Length; i++)
                        {
                            var index = (int)together.Nos[i] - 1;
                            // Nos are 1-based and values outside the answers are skipped. When one
                            // member has failed, every passing member is turned negative and the
                            // scan of that set stops, so Nos [1,2] with Scores [3,-1] becomes
                            // [-3,-1].
                            if (index >= 0 && index < Scores.Length && Scores[index] < 0)
                            {
                                for (int j = 0; j < together.Nos.Length; j++)
                                {
                                    var other = (int)together.Nos[j] - 1;
                                    if (other >= 0 && other < Scores.Length && Scores[other] > 0) Scores[other] = -Scores[other];
                                }
                                break;
                            }
                        }
                    }
                }
                // neg is zero or negative, so pos - neg is the total weight of every scored blank.
                var pos = Scores.Where(o => o > 0).Sum();
                var neg = Scores.Where(o => o < 0).Sum();
                var errorNos = getErrorNos(Scores);
                Message = errorNos != null ? "第" + errorNos + "题不正确。" : null;
                // Integer arithmetic truncates: Scores [2,-1,1] give pos 3 and neg -1, so 100 * 3
                // / 4 = 75; if no blank was scored the result is 0.
                return (pos - neg) == 0 ? 0 : TotalScore * pos / (pos - neg);
            }
        }

        private void ProcessCombineChoiceValues(Group g)
        {
        }

        /// <summary>
        /// Copies the field references only, so the clone shares its arrays with the source, but
        /// setting a property on the clone leaves the source's property unchanged.
        /// </summary>
        private Match Clone(Match m)
        {
            return new Match()
            {
                EscapeChar = m.EscapeChar,
                Concats = m.Concats,
                Expression = m.Expression,
                IgnoreCase = m.IgnoreCase,
                Item = m.Item,
                MatchType = m.MatchType,
                Patterns = m.Patterns,
                UseVar = m.UseVar,
                Value = m.Value,
                Values = m.Values,
                Variant=m.Variant
            };
        }

        /// <summary>
        /// Expands each Match's Values into separate Matches so that a Group can hand one expected
        /// value to each blank.
        /// </summary>
        private void ProcessCombineValues(Group g)
        {
            IList<Match> matches = new List<Match>();
            foreach (var match in g.Match)
            {
                if (match.Values != null)
                {
                    // With a separator the Values stay together for ProcessConcat, and Value is
                    // cleared so that the clone cannot also pass on the whole answer.
                    if (match.Concats != null)
                    {
                        var t = Clone(match);
                        t.Value = null;
                        matches.Add(t);
                    }
                    else
                    {
                        foreach (var value in match.Values)
                        {
                            var t = Clone(match);
                            t.Value = value;
                            t.Values = null;
                            matches.Add(t);
                        }
                    }
                }
                // In a Sequence group a Match that has Values contributes only its expanded
                // clones, so its Value is dropped. Otherwise a non-null Value is added as the
                // Match itself, after its Values are cleared on the shared object.
                if (g.MatchType != GroupMatchType.Sequence || match.Values == null)
                {
                    if (match.Value != null)
                    {
                        match.Values = null;
                        matches.Add(match);
                    }
                }
            }
            ProcessNoCombineValues(g, matches.ToArray());
        }

        /// <summary>
        /// A blank passes if any Match accepts its answer, and the same Match may serve several
        /// blanks. Weights[i] applies to the i-th blank, defaulting to 1 when missing.
        /// </summary>
        private void ProcessChoiceValues(Group g, Match[] matches)
        {
            for (int i = 0; i < g.Nos.Length; i++)
            {
                var no = g.Nos[i];
                var ok = false;
                if (no <= Answers.Count)
                {
                    CurrentItemIndex = (int)no - 1;
                    foreach (var m in matches)
                    {
                        // Once ok is true the remaining Matches are not tried, so their nested
                        // Items are not scored.
                        ok = ok || ProcessMatch(m);
                    }
                    SetScore((int)no - 1, ok, (int)((g.Weights == null || g.Weights.Length <= i) ? 1 : g.Weights[i]));
                }
            }
        }

        /// <summary>
        /// Each Match can be used by one blank only: the first unused Match that passes is
        /// consumed. With Matches "a","b" and answers "a","a", blank 1 takes "a" and blank 2 can
        /// only try "b", so it fails.
        /// </summary>
        private void ProcessXorValues(Group g, Match[] matches)
        {
            IList<Match> matched = new List<Match>();
            for (int i = 0; i < g.Nos.Length; i++)
            {
                var no = g.Nos[i];
                var ok = false;
                if (no <= Answers.Count)
                {
                    CurrentItemIndex = (int)no - 1;
                    foreach (var m in matches)
                    {
                        // Matches that were tried here and failed stay available to later blanks.
                        if (!matched.Contains(m))
                        {
                            if (ok = ProcessMatch(m))
                            {
                                matched.Add(m);
                                break;
                            }
                        }
                    }
                    SetScore((int)no - 1, ok, (int)((g.Weights == null || g.Weights.Length <= i) ? 1 : g.Weights[i]));
                }
            }
        }

        /// <summary>
        /// The i-th blank is checked against the i-th Match only.
        /// </summary>
        private void ProcessSequenceValues(Group g, Match[] matches)
        {
            if (g.Nos == null) return;
            for (int i = 0; i < g.Nos.Length; i++)
            {
                var no = g.Nos[i];
                if (no <= Answers.Count)
                {
                    CurrentItemIndex = (int)no - 1;
                    // Blanks beyond the number of Matches are left unscored at 0.
                    if (matches.Length > i)
                    {
                        SetScore((int)no - 1, ProcessMatch(matches[i]), (int)((g.Weights == null || g.Weights.Length <= i) ? 1 : g.Weights[i]));
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches on the group's match kind.
        /// </summary>
        private void ProcessNoCombineValues(Group g, Match[] matches)
        {
            switch (g.MatchType)
            {
                case GroupMatchType.Choice:
                    ProcessChoiceValues(g, matches);
                    break;
                case GroupMatchType.Xor:
                    ProcessXorValues(g, matches);
                    break;
                case GroupMatchType.Sequence:
                    ProcessSequenceValues(g, matches);
                    break;
                // Any other kind, OnlyOne included, leaves the group's blanks unscored.
                default:
                    break;
            }
        }

        /// <summary>
        /// CombineValues is true unless the XML sets it to false, so by default the Values are
        /// expanded first.
        /// </summary>
        private void ProcessGroup(Group g)
        {
            if (g.CombineValues)
            {
                ProcessCombineValues(g);
            }
            else
            {
                ProcessNoCombineValues(g, g.Match);
            }
        }

        /// <summary>
        /// Order-independent match of a separated answer: with separator "," and expected
        /// ["x","y"], the answer "y,x" passes because each expected value claims the first
        /// unclaimed part it matches, while "x,x" leaves "y" unmatched and fails.
        /// </summary>
        private bool ProcessConcat(string answer, string[] matches, string concat, Match match)
        {
            var answers = answer.Split(new string[] { concat }, StringSplitOptions.None);
            bool[] matched = new bool[answers.Length];
            int n = 0;
            // The answer must split into exactly as many parts as there are expected values.
            if (answers.Length != matches.Length) return false;
            for (int i = 0; i < matches.Length; i++)
            {
                for (int j = 0; j < answers.Length; j++)
                {
                    if (!matched[j])
                    {
                        var a = answers[j];
                        if (ProcessMatchString(a, match, matches[i]))
                        {
                            matched[j] = true;
                            n++;
                            break;
                        }
                    }
                }
            }
            return n == matches.Length;
        }

        /// <summary>
        /// Rebuilds the text a pattern matched from its literal characters and its captures: the
        /// slots ["a", null, "c"] with capture "bb" give "abbc".
        /// </summary>
        private string ReplaceMatchString(IList<string> matchString, System.Text.RegularExpressions.Group[] reg, string replaceChar = "*")
        {
            StringBuilder repString = new StringBuilder();
            int regIndex = 0;
            foreach (var ms in matchString)
            {
                // A null entry marks a wildcard slot and takes the next captured group in order.
                repString.Append(ms == null ? (reg[regIndex++].Value) : ms);
            }
            return repString.ToString();
        }

        /// <summary>
        /// Turns each pattern into a regex and keeps only the expected values it matches; the
        /// answer is then compared with those values and with their rebuilt forms under the Match's
        /// MatchType. If no value fits a pattern, nothing can pass.
        /// </summary>
        private bool ProcessPatterns(string answer, Match match)
        {
            List<string> matches = new List<string>();
            for (int i = 0; i < match.Patterns.Length; i++)
            {
                IList<string> matchString = new List<string>();
                var rs = new Wellazo.Text.RegularExpressions.RegexString(null);
                for (int j = 0; j < match.Patterns[i].Length; j++)
                {
                    // A star becomes a capture group and a null slot that ReplaceMatchString later
                    // fills.
                    if (match.Patterns[i][j] == '*')
                    {
                        rs.AddRegexString("(.*)");
                        matchString.Add(null);
                        continue;
                    }
                    // The escape prefix, a double quote unless EscapeChar is set, is skipped, and
                    // the character after it goes in through AddRawString even if it is a star.
                    if (match.Patterns[i].Substring(j).StartsWith(match.EscapeChar ?? "\""))
                    {
                        var p = (match.EscapeChar ?? "\"").Length;
                        rs.AddRawString(match.Patterns[i][j + p].ToString());
                        j += p;
                        matchString.Add(match.Patterns[i][j].ToString());
                    }
                    else
                    {
                        rs.AddRawString(match.Patterns[i][j].ToString());
                        matchString.Add(match.Patterns[i][j].ToString());
                    }
                }
                // Values and Value are both checked against every pattern, so one value may be
                // added more than once.
                if (match.Values != null)
                {
                    foreach (var value in match.Values)
                    {
                        if (rs.Regex.IsMatch(value))
                        {
                            matches.Add(value);
                            matches.Add(ReplaceMatchString(matchString, rs.Regex.Match(value).Groups.OfType<System.Text.RegularExpressions.Group>().Skip(1).ToArray()));
                        }
                    }
                }
                if ((match.Value != null) && (rs.Regex.IsMatch(match.Value)))
                {
                    matches.Add(match.Value);
                    matches.Add(ReplaceMatchString(matchString, rs.Regex.Match(match.Value).Groups.OfType<System.Text.RegularExpressions.Group>().Skip(1).ToArray()));
                }
            }
            // Clearing Patterns stops the call below from coming back into this method; the Match
            // object keeps it cleared afterwards.
            match.Patterns = null;
            return ProcessMatchString(answer, match, matches.ToArray());
        }

        /// <summary>
        /// Patterns take precedence over the listed values; otherwise true as soon as any non-null
        /// value passes under MatchType, and Custom or any unlisted type never passes.
        /// </summary>
        private bool ProcessMatchString(string answer, Match match, params string[] matches)
        {
            var matched = false;
            if (match.Patterns != null)
            {
                return ProcessPatterns(answer, match);
            }
            else
            {
                foreach (var m in matches)
                {
                    if (m != null)
                    {
                        switch (match.MatchType)
                        {
                            case MatchType.Full:
                                // Only leading and trailing whitespace is ignored here.
                                matched = string.Compare(answer.Trim(), m.Trim(), match.IgnoreCase) == 0;
                                break;
                            case MatchType.Trim:
                                // Carriage returns, line feeds, tabs, spaces and full-width spaces
                                // are removed anywhere in both strings, so "a b" equals "ab".
                                matched = String.Compare(Wellazo.Text.StringHelper.RemoveChars(answer, "\r\n\t 　"), Wellazo.Text.StringHelper.RemoveChars(m, "\r\n\t 　"), match.IgnoreCase) == 0;
                                break;
                            case MatchType.SubOf:
                                // SubOf passes when the answer occurs inside the expected value,
                                // not the other way round; an empty answer does not pass.
                                matched = !string.IsNullOrWhiteSpace(answer) && m.IndexOf(answer, 0, match.IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) >= 0;
                                break;
                            case MatchType.Wildcard:
                                // Case is ignored by upper-casing both sides before the
                                // comparison.
                                matched = match.IgnoreCase ? Wellazo.Text.StringHelper.Like(answer.ToUpper(), m.ToUpper(), '*', '?') : Wellazo.Text.StringHelper.Like(answer, m, '*', '?');
                                break;
                            case MatchType.Regex:
                                // The expected value is the pattern, and IsMatch passes on a match
                                // anywhere in the answer unless the pattern is anchored.
                                matched = new Regex(m, match.IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None).IsMatch(answer);
                                break;
                            default:
                                matched = false;
                                break;
                        }
                        if (matched) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the current blank's answer against one Match and, only if it passes, scores the
        /// Match's nested Items.
        /// </summary>
        private bool ProcessMatch(Match m)
        {
            var ok = false;
            // With a separator, Values go through ProcessConcat, and Value is a fallback compared
            // with the whole answer.
            if (m.Concats != null)
            {
                ok = ProcessConcat(Answers[CurrentItemIndex], m.Values, m.Concats, m) || (m.Value != null && ProcessMatchString(Answers[CurrentItemIndex], m, m.Value));
            }
            else
            {
                // Value is appended even when null; ProcessMatchString skips null entries.
                ok = ProcessMatchString(Answers[CurrentItemIndex], m, (m.Values ?? new string[] { }).Concat(new string[] { m.Value }).ToArray());
            }
            // Nested Items are scored only when their parent Match succeeded. They move
            // CurrentItemIndex, so the caller scores its own blank by the index it kept.
            if (ok && m.Item != null)
            {
                foreach (var i in m.Item)
                {
                    ProcessItem(i);
                }
            }
            return ok;
        }

        /// <summary>
        /// A positive score is never overwritten, so a pass from one rule survives later failures,
        /// while a failure can still be turned into a pass: -1 followed by a pass of weight 2 gives
        /// 2, but 3 followed by a fail stays 3.
        /// </summary>
        private void SetScore(int index, bool ok, int weight)
        {
            if (Scores[index] <= 0)
                Scores[index] = ok ? weight : -weight;
        }

        /// <summary>
        /// Scores a single blank: it passes if any of the Item's Matches passes.
        /// </summary>
        private void ProcessItem(Item item)
        {
            // Items with No 0, 0, 5, 0 land on blanks 0, 1, 4 and 5; indices past the answers are
            // skipped.
            int index = CurrentItemIndex = item.No == 0 ? CurrentItemIndex + 1 : (int)item.No - 1;
            if (index < Scores.Length)
            {
                bool ok = false;
                foreach (var m in item.Match)
                {
                    // Short-circuits after the first passing Match, so later Matches and their
                    // nested Items are not run.
                    ok = ok || ProcessMatch(m);
                }
                SetScore(index, ok, item.Weight);
            }
        }
    }
}

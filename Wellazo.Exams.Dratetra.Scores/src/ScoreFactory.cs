/*
 * Picks the grader for a question. Create(qt, ...) looks up the question type number in a fixed
 * table and builds the matching IScore with the exam path. It passes the configured debug flag to
 * some graders and programPath to BaseGradeAdapter and PythonGradeAdapter, and numbers not in the
 * table get ProgramGrade. The other Create builds a grader from a type name by reflection. Both
 * return null when an exception occurs.
 */
using Wellazo.Configuration;
using Wellazo.DesignPatterns;
using Wellazo.Exams.Dratetra.Scores.Programs;
using Wellazo.Exams.Dratetra.Scores.Windows;
using Wellazo.Dratetra.Exam.Configuration;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace Wellazo.Exams.Dratetra.Scores
{
    public class ScoreFactory : Singleton<ScoreFactory>
    {
        /// <summary>
        /// Several numbers share one type. ScoreType.Program never appears here; it is only the
        /// fallback for numbers not in the table.
        /// </summary>
        private static IDictionary<int,ScoreType> ScoreTypes=new Dictionary<int, ScoreType>
        {
            {1101,ScoreType.Fill},
            {1102,ScoreType.Fill},
            {18,ScoreType.PowerPointer},
            {10,ScoreType.Word},
            {11,ScoreType.Excel},
            {12,ScoreType.Windows},
            {1412,ScoreType.Windows}, 
            {30,ScoreType.Fill},
            {31,ScoreType.Fill},
            {3101,ScoreType.Fill},
            {3102,ScoreType.Fill},
            {3001,ScoreType.Fill},
            {70,ScoreType.Python },
            {71,ScoreType.Python },
            {78,ScoreType.Python },
            {13,ScoreType.Outlook },
            {2801,ScoreType.Access },
            {2802,ScoreType.Access },
            {2803,ScoreType.Access },
            {1413,ScoreType.Outlook },
            {1418,ScoreType.PowerPointer },
            {1410,ScoreType.WpsWord},
            {1411,ScoreType.WpsExcel},
            {6718,ScoreType.PowerPointer },
            {6710,ScoreType.Word},
            {6711,ScoreType.Excel},
        };
        private enum ScoreType
        {
            Fill,
            PowerPointer,
            Word,
            Excel,
            Windows,
            Python,
            Outlook,
            Access,
            WpsWord,
            WpsExcel,
            Program
        };
        public IScore Create(Exams.DataAccess.QuestionType qt, string exampath,string programPath=null)
        {
            try
            {
                // A missing configuration section counts as non-debug.
                var debug=ConfigurationManager.GetSection<SpecialVersionSectionConfiguration>()?.DebugVersion ?? false;
                Trace.WriteLine(qt.No);
                ScoreType type = ScoreTypes.ContainsKey(qt.No) ? ScoreTypes[qt.No] : ScoreType.Program;
                switch (type)
                {
                    case ScoreType.Fill:
                        return new FillPingAdapter {ExamPath=exampath};
                    case ScoreType.PowerPointer:
                    case ScoreType.Word:
                    case ScoreType.Excel:
                        return new WordPingAdapter { ExamPath = exampath ,IsDebugMode=debug};
                    case ScoreType.WpsWord:
                    case ScoreType.WpsExcel:
                        return new WpsWordPingAdapter{ ExamPath = exampath, IsDebugMode = debug};
                    case ScoreType.Windows:
                        return new WindowsGrade {ExamPath=exampath};
                    case ScoreType.Outlook:
                            return new BaseGradeAdapter  { ExamPath = exampath , ProgramPath=programPath};
                    case ScoreType.Python:
                            return new PythonGradeAdapter { ExamPath = exampath, ProgramPath = programPath };
                    case ScoreType.Access:
                        return new AccessPingAdapter { ExamPath = exampath };
                    case ScoreType.Program:
                        // ProgramGrade receives exampath as both ExamPath and ProgramPath.
                        return new ProgramGrade {ExamPath = exampath, IsDebugMode = debug, ProgramPath = exampath };
                }
            }
            catch (Exception ex)
            {
            }
            // Reached only after a caught exception, since every ScoreType value returns from the
            // switch above.
            return null;
        }

        /// <summary>
        /// A null name gives FillPingAdapter, and a name that parses as an int gives null.
        /// Otherwise Type.GetType resolves the name, which needs assembly qualification for types
        /// outside this assembly and the core library, and the type needs a public parameterless
        /// constructor. A type that is not IScore makes result null, so setting ExamPath throws
        /// into the catch and the method also returns null.
        /// </summary>
        public IScore Create(string type, bool wrapper, string exampath)
        {
            try
            {
                if (type == null)
                {
                    return new FillPingAdapter { ExamPath = exampath };
                }
                if (int.TryParse(type, out int id))
                {
                    return null;
                }
                var ret = Type.GetType(type);
                if (ret == null) return null;
                var result = ret.InvokeMember(null, BindingFlags.CreateInstance, null, null, null) as IScore;
                result.ExamPath = exampath;
                return result;
            }
            catch (Exception ex)
            {
                return null;
            }


        }
    }
}

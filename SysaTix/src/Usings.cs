// The WPS presentation grader shares DalmeNo's rule model and comparers: its rules, operators, standard
// answers and candidate answers are DalmeNo's, and so is the comparison of an answer with the standard one.
global using IFindParseParam = DalmeNo.ParseParam.IFindParseParam;
global using KsAnswerOfString = DalmeNo.ParseParam.KsAnswerOfString;
global using MarkRule = DalmeNo.ParseParam.MarkRule;
global using OperatorParam = DalmeNo.ParseParam.OperatorParam;
global using StdAnswer = DalmeNo.ParseParam.StdAnswer;
global using OfficePropValueBase = DalmeNo.ParseParam.OfficePropValueBase;
global using ScorePointDefine = DalmeNo.ParseParam.ScorePointDefine;
global using ScorePointGroup = DalmeNo.ParseParam.ScorePointGroup;
global using StringUtils = DalmeNo.Utils.StringUtils;

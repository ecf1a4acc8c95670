// The PowerPoint grader shares DalmeNo's rule model and comparers: its rules, operators, standard answers
// and candidate answers are DalmeNo's, and its checks read DalmeNo's string and unit helpers.
global using IFindParseParam = DalmeNo.ParseParam.IFindParseParam;
global using KsAnswerOfString = DalmeNo.ParseParam.KsAnswerOfString;
global using MarkRule = DalmeNo.ParseParam.MarkRule;
global using OperatorParam = DalmeNo.ParseParam.OperatorParam;
global using StdAnswer = DalmeNo.ParseParam.StdAnswer;
global using OfficePropValueBase = DalmeNo.ParseParam.OfficePropValueBase;
global using StringUtils = DalmeNo.Utils.StringUtils;
global using ScoringConst = DalmeNo.Utils.ScoringConst;
global using PingException = DalmeNo.Utils.PingException;
global using OfficeAddin = DalmeNo.Utils.OfficeAddin;

// The Python grader shares DalmeNo's rule model: its check classes answer with DalmeNo's
// KsAnswerOfString and read row ranges with DalmeNo's BetweenValue.
global using KsAnswerOfString = DalmeNo.ParseParam.KsAnswerOfString;
global using BetweenValue = DalmeNo.Utils.BetweenValue;

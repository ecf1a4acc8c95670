// The WPS Writer grader shares DalmeNo's rule model and comparers (DalmeNo.ParseParam, imported in the project
// file); of DalmeNo.Utils it names these, and ScoringConst is its own MinoNex.Utils.ScoringConst on DalmeNo's.
global using StringUtils = DalmeNo.Utils.StringUtils;
global using PingException = DalmeNo.Utils.PingException;

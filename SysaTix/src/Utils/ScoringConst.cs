namespace SysaTix.Utils
{
    /// <summary>
    /// 评分用的查找参数与单位换算：取自共享评分核心（DalmeNo.Utils）
    /// </summary>
    class ScoringConst
    {
        /// <summary>
        /// 约定中的序号参数转为整数（见 DalmeNo.Utils.ScoringConst.SetFindParam）
        /// </summary>
        public static int SetFindParam(string strSrc)
        {
            return DalmeNo.Utils.ScoringConst.SetFindParam(strSrc);
        }

        /// <summary>
        /// 磅转为厘米、毫米或英寸（见 DalmeNo.Utils.ScoringConst.PointsToCm_Mm_Inch）
        /// </summary>
        public static double PointsToCm_Mm_Inch(float PointsNumb, string transType)
        {
            return DalmeNo.Utils.ScoringConst.PointsToCm_Mm_Inch(PointsNumb, transType);
        }

        /// <summary>
        /// strSrc 是否含有 strDest（见 DalmeNo.Utils.StringUtils.IsContainsString）
        /// </summary>
        public static bool IsContainsString(string strSrc, string strDest)
        {
            return DalmeNo.Utils.StringUtils.IsContainsString(strSrc, strDest);
        }
    }
}

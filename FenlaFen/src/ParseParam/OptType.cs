namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 评分点组的解析方式（约定中的 ParseType）：1 通过 COM 打开演示文稿，其余直接解析文件（OpenXML）
    /// </summary>
    enum OptType
    {
        Com = 1
    }
}

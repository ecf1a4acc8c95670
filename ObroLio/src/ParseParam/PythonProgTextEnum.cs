namespace ObroLio.ParseParam
{
    /// <summary>
    /// Python 程序评分的检查类型（约定 FindParams 的 PropKey）
    /// </summary>
    public enum PythonProgTextEnum
    {
        /// <summary>
        /// 不支持的
        /// </summary>
        NotSupport = 0,
        /// <summary>
        /// 程序能否执行成功（返回码 0）
        /// </summary>
        IsCompiledSuccessByPython = 1,
        /// <summary>
        /// 执行程序（无输入、Define2 文本输入或 Define3 文件输入），取输出
        /// </summary>
        PythonInputTxtOutputString = 2,
        /// <summary>
        /// 程序写出的文件（Define1）与标准文件（Define2）比较
        /// </summary>
        PythonOutDataCompare = 3,
        /// <summary>
        /// 在程序文本或输出中查找文本
        /// </summary>
        FindText = 4,
        /// <summary>
        /// 用正则表达式从程序文本或输出中取值
        /// </summary>
        GetBlankByRegex = 5,
        /// <summary>
        /// 用正则表达式查找指定文件的内容
        /// </summary>
        FindTargetFileByRegex = 6,
        /// <summary>
        /// 在指定文件中查找文本
        /// </summary>
        FindTargetFileByText = 7,
        /// <summary>
        /// 统计指定文件中文本出现的行数
        /// </summary>
        FindTargetFileByCount = 8,
        /// <summary>
        /// 指定文件的总行数
        /// </summary>
        FindTargetFileTotalRow = 9,
        /// <summary>
        /// 指定文件的全部行
        /// </summary>
        PythonFileCompareByLine = 10,
        /// <summary>
        /// 取保留的上次输出结果
        /// </summary>
        FindCompileOldOutput = 11
    }
}

using System.CodeDom.Compiler;

namespace Wellazo.CodeDom
{
    /// <summary>
    /// 动态编译类.
    /// </summary>
    public interface IDynamicCodeBuilder
    {
        /// <summary>
        /// 创建要编译的源代码.
        /// </summary>
        /// <returns>返回当前要编译的源代码.</returns>
        string CreateCode();
    }
}

namespace Wellazo.Data
{
    /// <summary>
    /// 书签管理接口
    /// </summary>
    /// <typeparam name="B">书签的类型,支持自定义</typeparam>
    public interface IBookmark<B,T>
    {
        /// <summary>
        /// 设置书签
        /// </summary>
        /// <param name="mark">书签</param>
        void Set(B mark, T obj);

        /// <summary>
        /// 获取书签
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="defaultMark">当前对象没有书签的时候返回默认值</param>
        /// <returns>书签</returns>
        B Get(T obj,B defaultMark = default(B));
    }
}

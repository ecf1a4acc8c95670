namespace Wellazo.Data.Entity.Core
{
    /// <summary>
    ///  实体对象
    /// </summary>
    public interface IBaseObject<Key>
    {
        /// <summary>
        /// 获取或设置主键编号
        /// </summary>
        Key Id { get; set; }
    }

}

namespace Wellazo.Collections
{
    /// <summary>
    /// 元祖，有三项组成，这些项之间可能具有一定的关系，但并不是必须的
    /// </summary>
    /// <typeparam name="U">第一项的类型</typeparam>
    /// <typeparam name="V">第二项的类型</typeparam>
    /// <typeparam name="W">第三项的类型</typeparam>
    /// <remarks>
    /// 经常用于一个表单行列的结构值
    /// 在图表中经常用于行标识，列标识，和实际值，在这种情况下他们会构成一张二维的表
    /// 也可用于树中节点，父节点和子节点的值之间的关系
    /// </remarks>
    public class Tuple3<U, V, W>
    { 
        /// <summary>
        /// 一般是行标识，或者树中的子节点标识
        /// </summary>
        public U RowId { get; set; }
        /// <summary>
        /// 一般是列标识，或者是树的父节点的标识
        /// </summary>
        public V ColumnIdentity { get; set; }
        /// <summary>
        /// 标识的实际值
        /// </summary>
        public W Value { get; set; }
        /// <summary>
        /// 初始化元祖值
        /// </summary>
        /// <param name="rowid">行标识</param>
        /// <param name="columnName">列标识</param>
        /// <param name="value">表本身的值</param>
        public Tuple3(U rowid, V columnName, W value)
        {
            // The three items are stored as given; no relation between them is checked.
            RowId = rowid;
            ColumnIdentity = columnName;
            Value = value;
        }
    }
}

namespace Wellazo.Data.TupleData
{
    /// <summary>
    /// 元组+数据基类
    /// </summary>
    /// <typeparam name="D">数据类型</typeparam>
    public class TupleData<D>
    { /// <summary>
        /// 数据
        /// </summary>
        public D Data { get; set; }
    }
    /// <summary>
    /// 数据基类
    /// </summary>
    /// <typeparam name="V">数据类型</typeparam>
    /// <typeparam name="D">数据类型</typeparam>
    public class TupleData<V, D> : TupleData<D>
    { /// <summary>
        /// 数据
        /// </summary>
        public V Vector1 { get; set; }
    }
    /// <summary>
    /// 数据基类
    /// </summary>
    /// <typeparam name="V1">数据类型</typeparam>
    /// <typeparam name="V2">数据类型</typeparam>
    /// <typeparam name="D">数据类型</typeparam>
    public class TupleData<V1, V2, D> : TupleData<V1, D>
    {/// <summary>
        /// 数据
        /// </summary>
        public V2 Vector2 { get; set; }
    }
    /// <summary>
    /// 数据基类
    /// </summary>
    /// <typeparam name="V1">数据类型</typeparam>
    /// <typeparam name="V2">数据类型</typeparam>
    /// <typeparam name="V3">数据类型</typeparam>
    /// <typeparam name="D">数据类型</typeparam>
    public class TupleData<V1, V2, V3, D> : TupleData<V1, V2, D>
    {/// <summary>
        /// 数据
        /// </summary>
        public V3 Vector3 { get; set; }
    }
    /// <summary>
    /// 数据基类
    /// </summary>
    /// <typeparam name="V1">数据类型</typeparam>
    /// <typeparam name="V2">数据类型</typeparam>
    /// <typeparam name="V3">数据类型</typeparam>
    /// <typeparam name="V4">数据类型</typeparam>
    /// <typeparam name="D">数据类型</typeparam>
    public class TupleData<V1, V2, V3, V4, D> : TupleData<V1, V2, V3, D>
    {
        /// <summary>
        /// 数据
        /// </summary>
        public V4 Vector4 { get; set; }
    }
    /// <summary>
    /// 数据基类
    /// </summary>
    /// <typeparam name="V1">数据类型</typeparam>
    /// <typeparam name="V2">数据类型</typeparam>
    /// <typeparam name="V3">数据类型</typeparam>
    /// <typeparam name="V4">数据类型</typeparam>
    /// <typeparam name="V5">数据类型</typeparam>
    /// <typeparam name="D">数据类型</typeparam>
    public class TupleData<V1, V2, V3, V4, V5, D> : TupleData<V1, V2, V3, V4, D>
    {/// <summary>
        /// 数据
        /// </summary>
        public V5 Vector5 { get; set; }
    }
    /// <summary>
    /// 数据基类
    /// </summary>
    /// <typeparam name="V1">数据类型</typeparam>
    /// <typeparam name="V2">数据类型</typeparam>
    /// <typeparam name="V3">数据类型</typeparam>
    /// <typeparam name="V4">数据类型</typeparam>
    /// <typeparam name="V5">数据类型</typeparam>
    /// <typeparam name="V6">数据类型</typeparam>
    /// <typeparam name="D">数据类型</typeparam>
    public class TupleData<V1, V2, V3, V4, V5, V6, D> : TupleData<V1, V2, V3, V4, V5, D>
    {
        /// <summary>
        /// 数据
        /// </summary>
        public V6 Vector6 { get; set; }
    }
    /// <summary>
    /// 数据基类
    /// </summary>
    /// <typeparam name="V1">数据类型</typeparam>
    /// <typeparam name="V2">数据类型</typeparam>
    /// <typeparam name="V3">数据类型</typeparam>
    /// <typeparam name="V4">数据类型</typeparam>
    /// <typeparam name="V5">数据类型</typeparam>
    /// <typeparam name="V6">数据类型</typeparam>
    /// <typeparam name="V7">数据类型</typeparam>
    /// <typeparam name="D">数据类型</typeparam>
    public class TupleData<V1, V2, V3, V4, V5, V6, V7, D> : TupleData<V1, V2, V3, V4, V5, V6, D>
    {/// <summary>
        /// 数据
        /// </summary>
        public V7 Vector7 { get; set; }
    }
    /// <summary>
    /// 数据基类
    /// </summary>
    /// <typeparam name="V1">数据类型</typeparam>
    /// <typeparam name="V2">数据类型</typeparam>
    /// <typeparam name="V3">数据类型</typeparam>
    /// <typeparam name="V4">数据类型</typeparam>
    /// <typeparam name="V5">数据类型</typeparam>
    /// <typeparam name="V6">数据类型</typeparam>
    /// <typeparam name="V7">数据类型</typeparam>
    /// <typeparam name="V8">数据类型</typeparam>
    /// <typeparam name="D">数据类型</typeparam>
    public class TupleData<V1, V2, V3, V4, V5, V6, V7, V8, D> : TupleData<V1, V2, V3, V4, V5, V6, V7, D>
    {/// <summary>
        /// 数据
        /// </summary>
        public V8 Vector8 { get; set; }
    }
    /// <summary>
    /// 数据基类
    /// </summary>
    /// <typeparam name="V1">数据类型</typeparam>
    /// <typeparam name="V2">数据类型</typeparam>
    /// <typeparam name="V3">数据类型</typeparam>
    /// <typeparam name="V4">数据类型</typeparam>
    /// <typeparam name="V5">数据类型</typeparam>
    /// <typeparam name="V6">数据类型</typeparam>
    /// <typeparam name="V7">数据类型</typeparam>
    /// <typeparam name="V8">数据类型</typeparam>
    /// <typeparam name="V9">数据类型</typeparam>
    /// <typeparam name="D">数据类型</typeparam>
    public class TupleData<V1, V2, V3, V4, V5, V6, V7, V8, V9, D> : TupleData<V1, V2, V3, V4, V5, V6, V7, V8, D>
    {/// <summary>
        /// 数据
        /// </summary>
        public V9 Vector9 { get; set; }
    }
    /// <summary>
    /// 数据基类
    /// </summary>
    /// <typeparam name="V1">数据类型</typeparam>
    /// <typeparam name="V2">数据类型</typeparam>
    /// <typeparam name="V3">数据类型</typeparam>
    /// <typeparam name="V4">数据类型</typeparam>
    /// <typeparam name="V5">数据类型</typeparam>
    /// <typeparam name="V6">数据类型</typeparam>
    /// <typeparam name="V7">数据类型</typeparam>
    /// <typeparam name="V8">数据类型</typeparam>
    /// <typeparam name="V9">数据类型</typeparam>
    /// <typeparam name="V10">数据类型</typeparam>
    /// <typeparam name="D">数据类型</typeparam>
    public class TupleData<V1, V2, V3, V4, V5, V6, V7, V8, V9, V10, D> : TupleData<V1, V2, V3, V4, V5, V6, V7, V8, V9, D>
    {/// <summary>
        /// 数据
        /// </summary>
        public V10 Vector10 { get; set; }
    }
    /// <summary>
    /// 数据基类
    /// </summary>
    /// <typeparam name="V1">数据类型</typeparam>
    /// <typeparam name="V2">数据类型</typeparam>
    /// <typeparam name="V3">数据类型</typeparam>
    /// <typeparam name="V4">数据类型</typeparam>
    /// <typeparam name="V5">数据类型</typeparam>
    /// <typeparam name="V6">数据类型</typeparam>
    /// <typeparam name="V7">数据类型</typeparam>
    /// <typeparam name="V8">数据类型</typeparam>
    /// <typeparam name="V9">数据类型</typeparam>
    /// <typeparam name="V10">数据类型</typeparam>
    /// <typeparam name="VRest">数据类型</typeparam>
    /// <typeparam name="D">数据类型</typeparam>
    public class TupleData<V1, V2, V3, V4, V5, V6, V7, V8, V9, V10, VRest, D> : TupleData<V1, V2, V3, V4, V5, V6, V7, V8, V9, D> where VRest : TupleData<D>
    {/// <summary>
        /// 数据
        /// </summary>
        public V10 Vector10 { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public VRest VectorRest { get; set; }
    }
}

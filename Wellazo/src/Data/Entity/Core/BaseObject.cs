/*
 * Base entity with a struct Id that a shared, replaceable generator fills on construction, plus
 * property-change notification. The generator gives a new Guid for Guid ids, the current local
 * time for DateTime ids, and default(T), for example 0 for int, for any other type.
 */
using Wellazo.DesignPatterns;
using System;
using System.ComponentModel.DataAnnotations;

namespace Wellazo.Data.Entity.Core
{
    /// <summary>
    /// 基础数据库实体类
    /// </summary>
    /// <typeparam name="Key">Id类型</typeparam>
    public abstract class BaseObject<Key> : IBaseObject<Key>, System.ComponentModel.INotifyPropertyChanged
        where Key:struct
    {
        /// <summary>
        /// 触发属性变更事件
        /// </summary>
        /// <param name="e"><see cref="System.ComponentModel.PropertyChangedEventArgs"/></param>
        protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A null argument is replaced by an empty property name, which INotifyPropertyChanged
            // listeners read as "all properties changed".
            e = e ?? new System.ComponentModel.PropertyChangedEventArgs("");
            PropertyChanged?.Invoke(this, e);
        }
        /// <summary>
        /// 实体类编号
        /// </summary>
        [Key]
        public virtual Key Id { get; set; } = DefaultValueGenerator.Create();

        /// <summary>
        /// 获取或者设置Id号生成器
        /// </summary>
        protected static DefaultValueGenerator<Key> DefaultValueGenerator { get; set; } = new DefaultValueGenerator<Key>();

        /// <summary>
        /// 属性变更事件
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// 泛型Id号实例生成器
    /// </summary>
    /// <typeparam name="T">Id号类型</typeparam>
    public class DefaultValueGenerator<T>:IFactoryMethod<T>
        where T:struct
    {
        /// <summary>
        /// 默认实例
        /// </summary>
        public static DefaultValueGenerator<T> Instance { get; } = new DefaultValueGenerator<T>();
        public virtual T Create()
        {
            // default(T) of a struct boxes to its own type, so this compares T itself. The double
            // cast through object is needed because T cannot be cast to Guid directly.
            if (default(T).GetType() == typeof(Guid)) return (T)(object)Guid.NewGuid();
            if (default(T).GetType() == typeof(DateTime)) return (T)(object)DateTime.Now;
            return default(T);
        }
    }
}

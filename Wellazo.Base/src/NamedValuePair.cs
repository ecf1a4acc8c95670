namespace Wellazo
{
    /// <summary>
    /// 命名的值。名称可以为null。
    /// </summary>
    public class NamedValuePair<T>
    {
        public NamedValuePair(string name, T value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public T Value { get; set; }
    }
}

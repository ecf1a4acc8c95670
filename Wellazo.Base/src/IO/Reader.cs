/*
 * Result holders for typed reading: Value is what was read and ReadAny whether anything was read;
 * the generic subclass hides Value, casting the stored object and giving default(T) for null.
 */
namespace Wellazo.IO
{
    public abstract class TypeReaderMatch
    {
        internal TypeReaderMatch()
        {
        }

        public System.Type Type { get; protected set; }
    }

    public class TypeReadResult : ITypeReadResult<object>
    {
        public object Value { get; set; }

        public bool ReadAny { get; set; }
    }

    public class TypeReadResult<T> : TypeReadResult, ITypeReadResult<T>
    {
        public new T Value
        {
            get => base.Value != null ? (T)base.Value : default;
            set => base.Value = value;
        }
    }
}

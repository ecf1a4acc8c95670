using Wellazo.IO;

namespace Wellazo.Text
{
    /// <summary>
    /// Typed match built from a function that reads a value from the start of the text and returns
    /// how many chars it consumed; 0 means no match.
    /// </summary>
    public class FuncTypeStringMatch<T> : TypeStringMatch<T>
    {
        public OFunc<string, T, int> Func { get; private set; }

        public FuncTypeStringMatch(OFunc<string, T, int> func)
        {
            Func = func;
        }

        public override TypeReadResult<T> Match(string str, out int len)
        {
            len = Func(str, out T value);
            if (len <= 0)
            {
                len = 0;
                return new TypeReadResult<T> { ReadAny = false };
            }
            return new TypeReadResult<T> { ReadAny = true, Value = value };
        }
    }
}

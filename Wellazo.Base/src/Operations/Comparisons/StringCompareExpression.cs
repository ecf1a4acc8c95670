/*
 * Holds a fixed string and matches candidates against it with an ExtensionStringComparer built for
 * the given method; a null candidate never matches, and a match means the comparer returns 0.
 */
namespace Wellazo.Operations.Comparisons;

using Text;

public class StringCompareExpression
{
    public string Value { get; set; }

    private ExtensionStringComparer ExtensionStringComparer { get; set; }

    public StringCompareExpression(string v, StringCompareMethod stringCompareMethod) {
        Value = v;
        this.ExtensionStringComparer = new ExtensionStringComparer(stringCompareMethod, null);
    }

    
    public bool Compare(string u)
    {
        if(u == null) return false;
        return this.ExtensionStringComparer.Compare(Value, u) == 0;
    }
}

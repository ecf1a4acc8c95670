/*
 * Creates a TypeStringMatch for a given runtime type.
 */
namespace Wellazo.Text
{
    public interface ITypeStringMatchFactory
    {
        TypeStringMatch CreateTypeStringMatch(System.Type t);
    }
}

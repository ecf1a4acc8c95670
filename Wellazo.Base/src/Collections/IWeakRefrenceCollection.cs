/*
 * Collection contract with a method that purges null references and a boolean setting.
 */
namespace Wellazo.Collections
{
    public interface IWeakRefrenceCollection
    {
        bool SuppendRemoveNull { get; set; }
        void RemoveNullRefrences();
    }
}

/*
 * Attribute carrying one string Id, set by its constructor and read-only afterwards.
 */
using Wellazo;
namespace Wellazo.Attributes
{
    public class UniqueIdAttribute:System.Attribute
    {
        public string Id { get; private set; }
        public UniqueIdAttribute(string id)
        {
            Id = id;
        }
    }
}

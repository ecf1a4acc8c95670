/*
 * Two positions, Start and End, used by serializer attributes.
 */
namespace Wellazo.Text.Serializers.Attributes
{
    public enum PositionType
    {
        Start,
        End,
    }
}

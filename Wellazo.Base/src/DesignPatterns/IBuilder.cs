/*
 * Contract for an object that hands back a built T through Get.
 */
namespace Wellazo.DesignPatterns
{
    public interface IBuilder<T>
    {
        T Get();
    }
}

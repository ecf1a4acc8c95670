/*
 * Contravariant tree operations that only take nodes: parent insertion and an ancestry test.
 */
namespace Wellazo.Collections.Trees
{
    public interface ITreeIn<in T>
    {
        void InsertParent(T curNode, T parentNode);

        bool IsAncestor(T first, T second);
    }
}

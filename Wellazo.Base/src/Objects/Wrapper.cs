/*
 * Pairs an object with an attached value; both are set once in the constructor.
 */
namespace Wellazo.Objects;

public class Wrapper<A, O>
{
    public A Attachment { get; private set; }
    public O WrapperObject { get; private set; }
    public Wrapper(A attach, O obj)
    {
        Attachment = attach;
        WrapperObject = obj;
    }
}

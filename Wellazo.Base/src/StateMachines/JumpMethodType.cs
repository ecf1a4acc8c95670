/*
 * Enum of four jump methods for the state machine, numbered 0 to 3.
 */
namespace Wellazo.StateMachines
{
    public enum JumpMethodType
    {

        JumpSelfAndJeqNext,
        JumpNextAndNoJumpSelf,
        JeqNextAndNoJumpSelf,
        JeqSelfAndJumpNext
    }
}

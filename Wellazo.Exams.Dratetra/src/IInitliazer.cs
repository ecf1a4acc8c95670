/*
 * Initializer contract for a GlobalVar subtype that returns a bool.
 */
namespace Wellazo.Exams.Dratetra
{ 
    public interface IInitliazer<T> where T : GlobalVar
    {
        bool Initliaze(T t);
    }

}

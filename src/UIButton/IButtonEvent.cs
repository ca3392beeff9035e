/*
 * Lets a component react to the pointer event it is given.
 */
namespace UIButton
{
    public interface IButtonEvent
    {
        void OnEvent(TypeEvent typeEvent);
    }
}

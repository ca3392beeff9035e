/// <summary>
/// The item GetObject drags: it follows the pointer (OnDrag) and acts where it is dropped.
/// </summary>
public interface IAddition
{
    void Action();
    void OnDrag();
    void Cancel();
}

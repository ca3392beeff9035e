/// <summary>
/// A shop tab that BoardShop caches once and tells when it opens.
/// </summary>
public interface ITab
{
    void RunCache();
    void OnOpenTab();
}

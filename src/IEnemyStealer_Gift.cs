/// <summary>
/// What a gem stealer drops; BonusAction grants it.
/// </summary>
public interface IEnemyStealer_Gift
{
    void BonusAction();
}

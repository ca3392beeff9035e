/// <summary>
/// A tower built on a plot.
/// </summary>
public interface ITower
{
}

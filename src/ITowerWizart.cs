/// <summary>
/// A wizard tower; its energy speeds up the soldiers of its plot.
/// </summary>
public interface ITowerWizart
{
    bool HasEnergy { get; }
}

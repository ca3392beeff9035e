using System.Collections.Generic;

public interface ITowerLand
{
    /// <summary>
    /// The towers built on the plot.
    /// </summary>
    List<ITower> listTower { get; }
    /// <summary>
    /// The plot's towers stop for time seconds.
    /// </summary>
    void DisableTower(float time);
}

using System.Collections.Generic;
using UnityEngine;

public interface IRoad
{
    TypeCharacterMove typeMove { get; }
    /// <summary>
    /// One list of points per lane.
    /// </summary>
    List<Vector3>[] ListPoint { get; }
}

// The debug tools a build may hold in a scene: the FPS text, the file browser and the analytics test button.
using UnityEngine;
using static Host;

public static partial class Scenes
{
    /// <summary>Placed in GameData for now (the code implies GamePlay), where the first launch waits for Accept.</summary>
    static void DebugTools()
    {
        Set(Add<LogGame>(Obj("LogGame")), "textMesh", Text(Obj("FPS", null, -8, 4.6f)));
        Add<FileBrowsers>(Obj("FileBrowsers"));
        Add<LogEventTest>(Obj("LogEventTest"));
    }
}

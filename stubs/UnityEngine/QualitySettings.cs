// Stand-in for UnityEngine.QualitySettings: only the setting the code writes.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }
}

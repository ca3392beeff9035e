// Stand-in for UnityEngine.SystemInfo: answers from the machine the start runs on.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceName { get { return System.Environment.MachineName; } }

        public static string deviceModel { get { return System.Environment.OSVersion.ToString(); } }

        // Megabytes of memory, read from /proc/meminfo; 0 where that file is missing.
        public static int systemMemorySize
        {
            get
            {
                try
                {
                    foreach (string line in System.IO.File.ReadAllLines("/proc/meminfo"))
                    {
                        if (!line.StartsWith("MemTotal:")) continue;
                        string kb = line.Substring("MemTotal:".Length).Trim().Split(' ')[0];
                        return (int)(long.Parse(kb) / 1024);
                    }
                }
                catch (System.Exception) { }
                return 0;
            }
        }
    }
}

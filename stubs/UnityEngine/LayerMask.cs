// Stand-in for UnityEngine.LayerMask; the layer names come from a table the start sets.
namespace UnityEngine
{
    public struct LayerMask
    {
        // Index = layer number (0..31). The start fills in the project's layers ("Wall", "TowerLand", ...).
        public static string[] layerNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        int mask;

        public int value { get { return mask; } set { mask = value; } }

        public static implicit operator int(LayerMask m) { return m.mask; }
        public static implicit operator LayerMask(int i) { LayerMask m = new LayerMask(); m.mask = i; return m; }

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < layerNames.Length && layerNames[layer] != null ? layerNames[layer] : "";
        }

        // -1 when no layer has that name.
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            return System.Array.IndexOf(layerNames, layerName);
        }

        public static int GetMask(params string[] names)
        {
            int result = 0;
            foreach (string name in names)
            {
                int layer = NameToLayer(name);
                if (layer != -1) result |= 1 << layer;
            }
            return result;
        }
    }
}

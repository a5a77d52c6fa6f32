// Stand-in for Unity's LayerMask (UnityEngine): layer names from Resources/Settings/Layers.txt ("index name" a line).
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's LayerMask, this struct holds no mask value, int conversion or GetMask; it
    /// only looks up layer names, which it reads from Settings/Layers.txt under the resources path.
    /// </summary>
    public struct LayerMask
    {
        static string[] s_Names;

        static string[] Names
        {
            get
            {
                if (s_Names == null) LoadLayers();
                return s_Names;
            }
        }

        internal static void LoadLayers()
        {
            var names = new string[32];
            names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
            string root = EngineHost.resourcesPath;
            string file = root == null ? null : Path.Combine(root, "Settings", "Layers.txt");
            if (file != null && File.Exists(file))
            {
                foreach (string raw in File.ReadAllLines(file))
                {
                    string line = raw.Trim();
                    if (line.Length == 0 || line[0] == '#') continue;
                    int sp = line.IndexOf(' ');
                    int index;
                    if (sp <= 0 || !int.TryParse(line.Substring(0, sp), out index) || index < 0 || index > 31) continue;
                    names[index] = line.Substring(sp + 1).Trim();
                }
            }
            s_Names = names;
        }

        public static int NameToLayer(string layerName)
        {
            string[] names = Names;
            for (int i = 0; i < 32; i++) if (names[i] != null && names[i] == layerName) return i;
            return -1;
        }

        public static string LayerToName(int layer)
        {
            if (layer < 0 || layer > 31) return "";
            return Names[layer] ?? "";
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BallCue3D.Tests
{
    /// <summary>
    /// One run of the game as the player starts it, in an assembly load context of its own, so that every
    /// test starts from a fresh engine and fresh game statics. Its data folder is deleted with it.
    /// </summary>
    public sealed class GameSession : IDisposable
    {
        /// <summary>
        /// Replaced on every Restart. Only the current context's copies of the game assemblies are
        /// used by the other members.
        /// </summary>
        private AssemblyLoadContext m_Context;
        private object m_Shell;
        /// <summary>
        /// Both Console.Out and the writer given to the game's Start land here, so Log holds
        /// everything the game printed in this session.
        /// </summary>
        private readonly StringWriter m_Output = new StringWriter();
        /// <summary>
        /// Taken when the session is built, so Dispose can put back the console the test runner
        /// had.
        /// </summary>
        private readonly TextWriter m_Console = Console.Out;

        public string DataPath { get; }

        private GameSession(string dataPath)
        {
            DataPath = dataPath;
            // Set before Load so that output printed while the game starts is also captured.
            Console.SetOut(m_Output);
            Load();
        }

        private void Load()
        {
            string bin = AppContext.BaseDirectory;
            m_Context = new GameLoadContext(bin);
            var shellType = m_Context.LoadFromAssemblyPath(Path.Combine(bin, "player.dll")).GetType("BallCue3D.Player.Shell");
            // The shell type lives in the game's own load context, so the test reaches Start,
            // Execute and Show only through reflection.
            m_Shell = shellType.GetMethod("Start").Invoke(null, new object[] { DataPath, m_Output });
        }

        /// <summary>Starts the game again on the same data folder (after a quit, as a user opens it again).</summary>
        public void Restart()
        {
            // Unloading drops the engine and game statics, but the data folder stays, so the next
            // Load reads the save the game wrote before.
            m_Context.Unload();
            Load();
        }

        /// <summary>Starts the game on a data folder (a new empty one when none is given).</summary>
        public static GameSession Start(string dataPath = null)
        {
            // A folder passed in is deleted by Dispose just like a new one.
            return new GameSession(dataPath ?? Directory.CreateTempSubdirectory("ballcue3d-").FullName);
        }

        /// <summary>
        /// A new data folder holding a save (plca.txt, in the game's own form) with these levels passed (id, stars);
        /// the highest passed level is the last one, and continueLevel (a level record in JSON) is a level left part-way.
        /// </summary>
        public static string DataWithSave(IEnumerable<(int id, int stars)> passed, int coins = 500, int energy = 5, string continueLevel = null)
        {
            // passed is enumerated twice (here and for Max), so it must give the same items both
            // times.
            string passInfos = string.Join(",", passed.Select(p => "{\"PassLvID\":" + p.id + ",\"PassLvStar\":" + p.stars + "}"));
            // Coins go in mPlayerHealth. Max throws on an empty sequence, so passed needs at least
            // one level. PlayerPassLvMax is the largest id, whatever the order.
            string save = "{\"mPlayerHealth\":" + coins + ",\"mPlayerEnergy\":" + energy + ",\"mNextEnergyTime\":0,\"mGameLanguage\":1,"
                + "\"mPassInfoList\":[" + passInfos + "],\"mLogicCountKeys\":[],\"mLogicCountValues\":[],\"PlayerPassLvMax\":" + passed.Max(p => p.id) + ","
                + "\"IsExistContinueLv\":" + (continueLevel != null ? "true" : "false") + ",\"mPlayerSaveLevelInfo\":" + (continueLevel ?? "null") + "}";
            string data = Directory.CreateTempSubdirectory("ballcue3d-").FullName;
            File.WriteAllText(Path.Combine(data, "plca.txt"), save);
            return data;
        }

        /// <summary>The save (plca.txt) as the game last wrote it.</summary>
        public string Save { get { return File.ReadAllText(Path.Combine(DataPath, "plca.txt")); } }

        /// <summary>Runs player commands, one a line.</summary>
        public void Do(params string[] commands)
        {
            foreach (var command in commands)
                m_Shell.GetType().GetMethod("Execute").Invoke(m_Shell, new object[] { command });
        }

        /// <summary>What the screen shows, as the player's show command prints it.</summary>
        public string Show()
        {
            return (string)m_Shell.GetType().GetMethod("Show").Invoke(m_Shell, null);
        }

        /// <summary>Everything the game printed so far.</summary>
        public string Log { get { return m_Output.ToString(); } }

        /// <summary>A static call into the running game (for what only a test may do, such as a paid purchase).</summary>
        public object CallStatic(string typeName, string method, params object[] args)
        {
            // Resolved by name inside this session's context, so the type and its statics are
            // those of the running game, not of a copy loaded by the test.
            var type = m_Context.LoadFromAssemblyName(new AssemblyName("BallCue3D")).GetType(typeName, true);
            // NonPublic is included so that private static methods can be called too.
            return type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        /// <summary>Where the active objects that carry the game's component typeName stand (their world positions).</summary>
        public List<string> Positions(string typeName)
        {
            var type = m_Context.LoadFromAssemblyName(new AssemblyName("BallCue3D")).GetType(typeName, true);
            // FindObjectsOfType is looked up on the engine assembly the component's base type
            // comes from. A Type from another context's engine would not match.
            var find = type.BaseType.Assembly.GetType("UnityEngine.Object").GetMethod("FindObjectsOfType", new[] { typeof(Type) });
            var positions = new List<string>();
            foreach (var component in (Array)find.Invoke(null, new object[] { type }))
            {
                var transform = component.GetType().GetProperty("transform").GetValue(component);
                positions.Add(transform.GetType().GetProperty("position").GetValue(transform).ToString());
            }
            return positions;
        }

        public void Dispose()
        {
            // Restored first so that nothing written after the context is gone lands in the dead
            // session's writer.
            Console.SetOut(m_Console);
            m_Context.Unload();
            // The folder and the save in it go with the session, so no test sees another test's
            // data.
            Directory.Delete(DataPath, true);
        }

        /// <summary>Loads the game, its engine and its player afresh; shares the rest.</summary>
        private sealed class GameLoadContext : AssemblyLoadContext
        {
            /// <summary>
            /// Only these assembly names are loaded again from the test's bin folder for each
            /// context. For every other name Load returns null, and the default context supplies
            /// the shared copy.
            /// </summary>
            private static readonly string[] s_Own = { "player", "BallCue3D", "UnityEngine", "DOTween" };
            private readonly string m_Bin;

            /// <summary>
            /// isCollectible is what lets Restart and Dispose unload the context.
            /// </summary>
            public GameLoadContext(string bin) : base("game", isCollectible: true)
            {
                m_Bin = bin;
            }

            protected override Assembly Load(AssemblyName name)
            {
                return Array.IndexOf(s_Own, name.Name) >= 0 ? LoadFromAssemblyPath(Path.Combine(m_Bin, name.Name + ".dll")) : null;
            }
        }
    }
}

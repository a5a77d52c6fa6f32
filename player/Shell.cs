// The player's commands (wait, click, drag, touch, key, show, quit) over the stand-in engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Game;
using Game.Scene;
using Game.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BallCue3D.Player
{
    /// <summary>
    /// Start builds the only instance after configuring EngineHost. Each later Execute call turns
    /// one text command into queued input plus engine frames, or into a screen dump. HasQuit reads
    /// EngineHost.hasQuit, so quitting through the engine also ends the command loop.
    /// </summary>
    public class Shell
    {
        /// <summary>
        /// These values are passed to EngineHost.Configure as the screen size in pixels; the x and
        /// y given to the touch command are points on this screen.
        /// </summary>
        public const int ScreenWidth = 1280;
        public const int ScreenHeight = 720;

        private readonly TextWriter m_Output;

        private Shell(TextWriter output)
        {
            m_Output = output;
        }

        public bool HasQuit { get { return EngineHost.hasQuit; } }

        /// <summary>Sets the phone up as Unity would and loads scene Enter.</summary>
        public static Shell Start(string dataPath, TextWriter output)
        {
            // The data folder is created before Configure receives its full path; CreateDirectory
            // does nothing if the folder already exists.
            Directory.CreateDirectory(dataPath);
            string bin = AppContext.BaseDirectory;
            EngineHost.Configure(Path.GetFullPath(dataPath), Path.Combine(bin, "StreamingAssets"), Path.Combine(bin, "Resources"), ScreenWidth, ScreenHeight);
            // The scene builder has to be in place before LoadScene, so that the Enter scene gets
            // its root object. One frame then runs before the shell is returned.
            EngineHost.sceneBuilder = BuildScene;
            SceneManager.LoadScene("Enter");
            EngineHost.Frame();
            return new Shell(output);
        }

        /// <summary>Every scene has one root with the game's SceneDriver; GamePlay also has the table.</summary>
        private static void BuildScene(string sceneName)
        {
            // Only GamePlay gets the table. If the Table prefab cannot be loaded it is skipped,
            // and the scene still gets its SceneDriver root.
            if (sceneName == "GamePlay")
            {
                var table = Resources.Load<GameObject>("Prefabs/Table");
                if (table != null)
                    UnityEngine.Object.Instantiate(table).name = "Table";
            }
            new GameObject(sceneName).AddComponent<SceneDriver>();
        }

        public void Execute(string line)
        {
            // A null separator array splits on any whitespace, and empty entries are dropped.
            // Blank lines and lines whose first word starts with # are ignored.
            var words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                return;
            try
            {
                // A missing argument raises IndexOutOfRangeException, a bad number raises
                // FormatException, and an unknown key name makes Enum.Parse raise
                // ArgumentException. These are reported as "cannot <line>: message" and the loop
                // goes on; any other exception type propagates to the caller.
                switch (words[0])
                {
                    case "wait": EngineHost.Run(Number(words[1])); break;
                    case "click": Click(words[1]); break;
                    // The optional fifth word of drag is the step count, truncated to an int; it
                    // defaults to 10.
                    case "drag": Drag(words[1], Number(words[2]), Number(words[3]), words.Length > 4 ? (int)Number(words[4]) : 10); break;
                    case "touch": Touch(words); break;
                    case "key": EngineHost.QueueKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); EngineHost.Frame(); break;
                    case "show": m_Output.Write(Show()); break;
                    case "quit": EngineHost.Quit(); break;
                    default: m_Output.WriteLine("unknown command: " + words[0]); break;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is InvalidOperationException)
            {
                m_Output.WriteLine("cannot " + line.Trim() + ": " + e.Message);
            }
            // Output is flushed after every command, so each command's reply is written before the
            // next line is read.
            m_Output.Flush();
        }

        private static float Number(string word)
        {
            // The invariant culture makes "0.5" parse with a dot whatever the system locale is.
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        private void Click(string path)
        {
            Vector2 point = ScreenPointOf(path);
            // A click is a stroke with zero steps: a Began frame and an Ended frame at the same
            // point, with no movement.
            Play(Stroke(point, Vector2.zero, 0));
        }

        private void Drag(string path, float dx, float dy, int steps)
        {
            Vector2 point = ScreenPointOf(path);
            // Steps is raised to at least 1, so a drag always has at least one Moved frame and
            // really reaches the offset.
            Play(Stroke(point, new Vector2(dx, dy), Math.Max(1, steps)));
        }

        private void Touch(string[] words)
        {
            // The arguments are x1 y1 [x2 y2 [steps]]. With fewer than five words the end point
            // equals the start, and the stroke is a tap with 0 steps unless a step count is given.
            // Steps are not clamped here, so 0 steps with two different points begins and ends at
            // the start point.
            var from = new Vector2(Number(words[1]), Number(words[2]));
            var to = words.Length > 4 ? new Vector2(Number(words[3]), Number(words[4])) : from;
            int steps = words.Length > 5 ? (int)Number(words[5]) : (to == from ? 0 : 10);
            Play(Stroke(from, to - from, steps));
        }

        /// <summary>One finger: down, moved in equal steps, up.</summary>
        private static List<UnityEngine.Touch[]> Stroke(Vector2 from, Vector2 offset, int steps)
        {
            // Example: from (100,200), offset (40,0), 4 steps gives Began at 100, Moved at 110,
            // 120, 130 and 140, each with delta (10,0), then Ended at 140. That is steps + 2
            // frames in all. The division only runs when steps ≥ 1.
            var frames = new List<UnityEngine.Touch[]>();
            frames.Add(new[] { new UnityEngine.Touch { fingerId = 0, position = from, phase = TouchPhase.Began, tapCount = 1 } });
            Vector2 last = from;
            for (int i = 1; i <= steps; i++)
            {
                Vector2 next = from + offset * ((float)i / steps);
                frames.Add(new[] { new UnityEngine.Touch { fingerId = 0, position = next, deltaPosition = next - last, phase = TouchPhase.Moved, tapCount = 1 } });
                last = next;
            }
            // Ended uses the last moved position, so a stroke with no steps ends where it began.
            frames.Add(new[] { new UnityEngine.Touch { fingerId = 0, position = last, phase = TouchPhase.Ended, tapCount = 1 } });
            return frames;
        }

        private static void Play(List<UnityEngine.Touch[]> frames)
        {
            // Every touch frame is queued before any engine frame runs. Then frames.Count + 1
            // engine frames run; for example, a click's 2 touch frames lead to 3 engine frames.
            foreach (var frame in frames)
                EngineHost.QueueTouches(frame);
            for (int i = 0; i <= frames.Count; i++)
                EngineHost.Frame();
        }

        /// <summary>The screen point of an active UI object: a path under UI Root, or the name (or path end) of one active clickable object.</summary>
        private static Vector2 ScreenPointOf(string path)
        {
            // The UI is found by the object name "UI Root". Without it, an
            // InvalidOperationException is thrown, which Execute reports.
            var root = GameObject.Find("UI Root");
            if (root == null)
                throw new InvalidOperationException("no UI Root");
            // An exact path below the root is tried first. If it is missing or inactive, enabled
            // BoxColliders on active children are matched by name or by path suffix. Distinct
            // merges several colliders on one transform. Exactly one match is required; otherwise
            // the count is reported.
            Transform target = root.transform.Find(path);
            if (target == null || !target.gameObject.activeInHierarchy)
            {
                var found = root.GetComponentsInChildren<BoxCollider>(false)
                    .Where(c => c.enabled && (c.name == path || PathOf(c.transform, root.transform).EndsWith("/" + path)))
                    .Select(c => c.transform).Distinct().ToList();
                if (found.Count != 1)
                    throw new InvalidOperationException(found.Count == 0 ? "no active object " + path : found.Count + " active objects " + path);
                target = found[0];
            }
            // The point aimed at is the collider's centre in world space, or the transform
            // position if there is no collider. It is projected with the Camera on the UICamera
            // object below the root.
            var box = target.GetComponent<BoxCollider>();
            Vector3 world = box != null ? target.TransformPoint(box.center) : target.position;
            Camera camera = root.GetComponentInChildren<UICamera>().GetComponent<Camera>();
            return camera.WorldToScreenPoint(world);
        }

        private static string PathOf(Transform t, Transform root)
        {
            // This builds "/A/B" from the child just below root down to t, leaving out the root's
            // own name; t equal to root gives "/". For example, UI Root > Panel > Button gives
            // "/Panel/Button", so both "Button" and "Panel/Button" match the EndsWith test.
            var names = new List<string>();
            for (; t != null && t != root; t = t.parent)
                names.Insert(0, t.name);
            return "/" + string.Join("/", names);
        }

        /// <summary>What the screen shows: each shown window with its active labels and sprites, then the balls on the table.</summary>
        public string Show()
        {
            // Windows are listed in MinPanelDepth order, and only active ones are shown. Each
            // enabled, active UILabel or UISprite below a window prints its path relative to the
            // window, without the leading slash, and its text or sprite name.
            var text = new StringBuilder();
            var ui = MonoSingleton<UIManager>.InstanceNotAutoCreate;
            if (ui != null && ui.GetAllShownWindows() != null)
            {
                foreach (var window in ui.GetAllShownWindows().OrderBy(w => w.MinPanelDepth))
                {
                    if (window.gameObject == null || !window.gameObject.activeInHierarchy)
                        continue;
                    text.AppendLine("window " + window.GetType().Name);
                    foreach (var widget in window.gameObject.GetComponentsInChildren<UIWidget>(false))
                    {
                        if (!widget.enabled)
                            continue;
                        var label = widget as UILabel;
                        var sprite = widget as UISprite;
                        if (label != null)
                            text.AppendLine("  label " + PathOf(widget.transform, window.transform).Substring(1) + ": " + label.text);
                        else if (sprite != null)
                            text.AppendLine("  sprite " + PathOf(widget.transform, window.transform).Substring(1) + ": " + sprite.spriteName);
                    }
                }
            }
            // Active balls not marked ballIsOut are listed in id order, with positions to two
            // decimals in the invariant culture. The aim line is printed only when there are
            // balls, an active BallAimLineWindow and a table collisionSphere. It prints the
            // sphere's x and z, followed by " red" when the circle/fg ring is active and its
            // colour equals Color.red exactly.
            var balls = UnityEngine.Object.FindObjectsOfType<BallController>().Where(b => b.gameObject.activeInHierarchy && !b.ballIsOut).OrderBy(b => b.id).ToList();
            if (balls.Count > 0)
            {
                text.AppendLine("balls");
                foreach (var ball in balls)
                {
                    Vector3 p = ball.transform.position;
                    text.AppendLine(string.Format(CultureInfo.InvariantCulture, "  ball {0} ({1:F2}, {2:F2}, {3:F2})", ball.id, p.x, p.y, p.z));
                }
                var aimLine = ui == null ? null : ui.GetWindow<BallAimLineWindow>(false, false);
                var table = UnityEngine.Object.FindObjectOfType<CueControllerData>();
                if (aimLine != null && aimLine.gameObject.activeInHierarchy && table != null && table.collisionSphere != null)
                {
                    Vector3 c = table.collisionSphere.position;
                    var ring = aimLine.transform.Find("circle/fg");
                    bool red = ring != null && ring.gameObject.activeInHierarchy && ring.GetComponent<UIWidget>().color == Color.red;
                    text.AppendLine(string.Format(CultureInfo.InvariantCulture, "  aim ({0:F2}, {1:F2}){2}", c.x, c.z, red ? " red" : ""));
                }
            }
            return text.ToString();
        }
    }
}

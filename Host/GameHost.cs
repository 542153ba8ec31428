/*
 * Drives the game from a text script of commands. Start launches a GameServer and publishes its
 * URL in the environment variable named by WebAPI.ServerUrlSetting, unless that variable is
 * already set. It then resets the engine, fills the tables, loads the first scene and runs one
 * frame. Run passes each input line to Execute, which splits it into words, resolves PATH
 * arguments with Find, delivers touches or messages through UICamera and advances the engine by
 * frames. Show prints the active hierarchy with the same NAME[n] indices that Find accepts, and
 * Stop undoes only what Start set up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The program's start: fills the engine's tables, loads the first scene and runs the player loop, taking
    /// typed commands (see Help) so that a run can be scripted.
    /// </summary>
    public class GameHost
    {
        public const string FirstScene = "Title";

        /// <summary>
        /// Execute's usage message is the line here that starts with the failing command's name, so
        /// every command that reads arguments needs a line beginning with that name.
        /// </summary>
        public const string Help =
            "frames N              run N frames (1/30 s each)\n" +
            "wait SECONDS          run frames for that much game time\n" +
            "show [PATH]           the active hierarchy (or the part under PATH) with label texts and sprite names\n" +
            "click PATH            a tap on that object (OnPress, OnClick), then one frame\n" +
            "press PATH            OnPress(true) to that object, then one frame\n" +
            "release PATH          OnPress(false) to that object (NGUI clicks when a finger lifts), then one frame\n" +
            "drag PATH DX DY       OnDragStart, OnDrag(DX,DY), OnDragEnd to that object, then one frame\n" +
            "type PATH TEXT        sets that input's value and submits it (a popup list's item: picks it), then one frame\n" +
            "send PATH METHOD [ARG] the message a prefab-wired button would send, then one frame\n" +
            "back                  the Android back key, then two frames\n" +
            "member NAME           another player, NAME, logs in and joins this realtime room (in the lobby: opens a room)\n" +
            "help                  this list\n" +
            "quit                  ends the program\n" +
            "A PATH names active objects from a root, separated by '/'; quote a part that holds spaces.\n" +
            "A part NAME[n] is the n-th active object of that name there, counted from 1 (NAME alone: the first);\n" +
            "show numbers the names that repeat so.";

        /// <summary>The game's master data as the build ships it.</summary>
        public static readonly string MasterDataFolder = Path.Combine(AppContext.BaseDirectory, "data", "MasterData");

        /// <summary>Where the server stand-in keeps its users and characters between starts (the working folder).</summary>
        public const string ServerStateFile = "GameServer.json";

        readonly TextWriter output;
        /// <summary>
        /// Set only when Start launched the server, and null otherwise and after Stop; that is how
        /// Stop tells whether there is anything to shut down.
        /// </summary>
        GameServer.GameServer server;

        /// <summary>The server stand-in this host started (null when the URL setting names a server).</summary>
        public GameServer.GameServer Server
        {
            get { return server; }
        }

        public GameHost(TextWriter output)
        {
            this.output = output;
        }

        /// <summary>Starts the program: the server stand-in (unless the URL setting names a server), the
        /// tables, then the first scene and its first frame.</summary>
        public void Start()
        {
            // An unset or empty variable means no server is named. The one started here serves the
            // shipped master data and keeps its state in the working folder, and its URL goes into
            // the same variable before the first scene loads, so that scene's first frame can
            // already reach it.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(WebAPI.ServerUrlSetting)))
            {
                server = GameServer.GameServer.Start(MasterDataFolder, ServerStateFile);
                Environment.SetEnvironmentVariable(WebAPI.ServerUrlSetting, server.Url);
            }
            // The first scene loads only after the engine is reset and the tables are filled. One
            // frame runs before Start returns, so Run's first command meets a scene that has
            // already run a frame.
            Engine.Reset();
            Tables.Fill();
            Engine.LoadScene(FirstScene);
            Engine.Frame();
        }

        /// <summary>Stops the server stand-in this host started, and forgets its URL.</summary>
        public void Stop()
        {
            // A host that found the URL variable already set started nothing, so it leaves that
            // variable alone; otherwise clearing it lets a later Start launch a fresh server.
            if (server == null) return;
            server.Stop();
            server = null;
            Environment.SetEnvironmentVariable(WebAPI.ServerUrlSetting, null);
        }

        /// <summary>Reads commands until quit or the end of the input.</summary>
        public void Run(TextReader input)
        {
            string line;
            // QuitRequested is checked before each read, so a quit the game asks for during one
            // command ends the loop without consuming another line.
            while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
            {
                if (!Execute(line)) break;
            }
        }

        /// <summary>Runs one command; false once the program should end.</summary>
        public bool Execute(string line)
        {
            List<string> words = Split(line);
            // A blank line, or one whose first word starts with '#', is skipped as a comment and
            // keeps the loop going.
            if (words.Count == 0 || words[0].StartsWith("#")) return true;
            // Only the command word is lowercased; arguments keep their case because paths and
            // names are compared exactly.
            string command = words[0].ToLowerInvariant();
            List<string> args = words.Skip(1).ToList();
            // A HostException prints just its message. A FormatException from a number parse, or
            // an ArgumentOutOfRangeException from a missing argument, prints the command's usage
            // instead: "frames" alone fails on args[0] and "frames ten" fails in int.Parse, and
            // both print the frames line of Help.
            try
            {
                switch (command)
                {
                    case "quit":
                    case "exit":
                        return false;
                    case "help":
                        output.WriteLine(Help);
                        break;
                    case "frames":
                        Engine.RunFrames(int.Parse(args[0], CultureInfo.InvariantCulture));
                        break;
                    case "wait":
                        Engine.RunSeconds(float.Parse(args[0], CultureInfo.InvariantCulture));
                        break;
                    case "show":
                        // Without a PATH every active root is shown; with one, an unresolved path
                        // raises HostException before anything is written.
                        output.Write(Show(args.Count == 0 ? null : Find(args[0])));
                        break;
                    case "click":
                        Touch(UICamera.Tap(Find(args[0])), args[0]);
                        break;
                    case "press":
                        Touch(UICamera.Press(Find(args[0])), args[0]);
                        break;
                    case "release":
                        Touch(UICamera.Release(Find(args[0])), args[0]);
                        break;
                    case "drag":
                        Touch(UICamera.Drag(Find(args[0]), new Vector2(float.Parse(args[1], CultureInfo.InvariantCulture), float.Parse(args[2], CultureInfo.InvariantCulture))), args[0]);
                        break;
                    case "type":
                        // The words after PATH are rejoined with single spaces, so "type Name
                        // hello   world" sets "hello world"; quote the text to keep runs of
                        // spaces.
                        TypeText(Find(args[0]), string.Join(" ", args.Skip(1)));
                        Engine.Frame();
                        break;
                    case "send":
                        Send(Find(args[0]), args[1], args.Count > 2 ? string.Join(" ", args.Skip(2)) : null);
                        Engine.Frame();
                        break;
                    case "member":
                        output.WriteLine(StandInMember.Join(string.Join(" ", args)));
                        break;
                    case "back":
                        Input.Tap(KeyCode.Escape);
                        Engine.RunFrames(2);
                        break;
                    default:
                        output.WriteLine("unknown command: " + command + " (help lists the commands)");
                        break;
                }
            }
            catch (HostException e)
            {
                output.WriteLine(e.Message);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentOutOfRangeException)
            {
                // Example: "drag Panel 5" lacks DY, so args[2] throws and the output is the Help
                // line that begins "drag PATH DX DY".
                output.WriteLine("usage: " + Help.Split('\n').First(l => l.StartsWith(command)));
            }
            // A command that makes the game request quitting also returns false here, which stops
            // Run.
            return !Engine.QuitRequested;
        }

        /// <summary>
        /// Splits at whitespace outside double quotes. A quote toggles quoting and is dropped, so
        /// it may sit mid-word: a"b c"d gives the single word ab cd. The any flag lets "" yield an
        /// empty word, and an unclosed quote runs to the end of the line.
        /// </summary>
        static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            StringBuilder word = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line.Trim())
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    any = true;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any) words.Add(word.ToString());
                    word.Clear();
                    any = false;
                }
                else
                {
                    word.Append(c);
                    any = true;
                }
            }
            if (any) words.Add(word.ToString());
            return words;
        }

        /// <summary>An active object by its path of names from a root.</summary>
        public static GameObject Find(string path)
        {
            // Leading and trailing '/' are ignored. Without an index, every active root of the
            // first name is tried in turn and the first one whose remaining path resolves wins;
            // NAME[n] tries only the n-th such root. Below the root, each part takes the n-th
            // active child of that name, or the first when no index is given. Example: "UI
            // Root/Grid/Card[2]" reaches the second active Card under the first active Grid of any
            // UI Root.
            string[] parts = path.Trim('/').Split('/');
            int index;
            string rootName = NameAndIndex(parts[0], out index);
            IEnumerable<GameObject> roots = Engine.Roots().Where(r => r.activeInHierarchy && r.name == rootName);
            if (index > 0) roots = roots.Skip(index - 1).Take(1);
            foreach (GameObject root in roots)
            {
                Transform t = root.transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                {
                    string name = NameAndIndex(parts[i], out index);
                    t = t.Cast<Transform>().Where(c => c.gameObject.activeInHierarchy && c.name == name).Skip(Math.Max(index, 1) - 1).FirstOrDefault();
                }
                if (t != null) return t.gameObject;
            }
            throw new HostException("no active object at " + path);
        }

        /// <summary>A PATH part's name and its index n of "NAME[n]" (the n-th active object of that name,
        /// counted from 1); 0 when the part has no index.</summary>
        static string NameAndIndex(string part, out int index)
        {
            // open > 0 keeps a part that starts with '[' as a plain name. NumberStyles.None
            // accepts digits only and the index must be positive, so "Card[3]" gives Card and 3,
            // while "Card[0]" and "Card[x]" stay whole names with index 0. LastIndexOf makes
            // "A[1][2]" the name A[1] with index 2.
            int open = part.LastIndexOf('[');
            if (open > 0 && part.EndsWith("]") && int.TryParse(part.Substring(open + 1, part.Length - open - 2), NumberStyles.None, CultureInfo.InvariantCulture, out index) && index > 0)
            {
                return part.Substring(0, open);
            }
            index = 0;
            return part;
        }

        /// <summary>The active hierarchy under the object (or every root), one object a line.</summary>
        public static string Show(GameObject top)
        {
            StringBuilder sb = new StringBuilder();
            // The whole-scene view starts with the loaded level's name. A view under an object
            // prints that object by its plain name, with no index, even when its siblings share
            // that name.
            if (top == null)
            {
                sb.AppendLine("scene " + Application.loadedLevelName);
                Show(Engine.Roots().Where(r => r.activeInHierarchy).ToList(), 0, sb);
            }
            else
            {
                Show(top, top.name, 0, sb);
            }
            return sb.ToString();
        }

        /// <summary>Siblings in the order a PATH's index counts them; a name that repeats among them shows
        /// each one's index, NAME[n].</summary>
        static void Show(List<GameObject> siblings, int depth, StringBuilder sb)
        {
            // Indices count within the list given: active roots, or a parent's activeSelf
            // children. Under an active parent, activeSelf equals being active in the hierarchy,
            // so these numbers match what Find counts. Three siblings named Card print as Card[1],
            // Card[2] and Card[3]; a lone name prints bare.
            foreach (GameObject go in siblings)
            {
                List<GameObject> same = siblings.Where(s => s.name == go.name).ToList();
                Show(go, same.Count > 1 ? go.name + "[" + (same.IndexOf(go) + 1) + "]" : go.name, depth, sb);
            }
        }

        static void Show(GameObject go, string name, int depth, StringBuilder sb)
        {
            sb.Append(new string(' ', depth * 2)).Append(name);
            foreach (Component c in go.GetComponents<Component>())
            {
                string text = Describe(c);
                if (text != null) sb.Append("  ").Append(text);
            }
            sb.AppendLine();
            Show(go.transform.Cast<Transform>().Select(c => c.gameObject).Where(c => c.activeSelf).ToList(), depth + 1, sb);
        }

        /// <summary>A label's text, a sprite's name or a texture's name.</summary>
        static string Describe(Component c)
        {
            UILabel label = c as UILabel;
            // Newlines are escaped so that each object stays on one line, and a null text shows as
            // an empty quoted string; a texture without a main texture adds nothing.
            if (label != null) return "\"" + (label.text ?? string.Empty).Replace("\n", "\\n") + "\"";
            UISprite sprite = c as UISprite;
            if (sprite != null) return "[" + sprite.spriteName + "]";
            UITexture texture = c as UITexture;
            if (texture != null && texture.mainTexture != null) return "<" + texture.mainTexture.name + ">";
            return null;
        }

        /// <summary>The touch went to the object as NGUI's camera delivers it; one frame follows.</summary>
        void Touch(bool delivered, string path)
        {
            if (!delivered) output.WriteLine(path + " does not take touches now");
            Engine.Frame();
        }

        static void TypeText(GameObject go, string text)
        {
            // A popup list takes the text as the item picked.
            UIPopupList popup = go.GetComponent<UIPopupList>();
            // The popup branch returns before any OnSubmit is sent. Otherwise the object needs a
            // UIInput, whose value is set before OnSubmit goes out, as when pressing return;
            // Execute runs the frame that follows.
            if (popup != null)
            {
                popup.value = text;
                return;
            }
            UIInput input = go.GetComponent<UIInput>();
            if (input == null) throw new HostException("no input at " + go.name);
            input.value = text;
            UICamera.Notify(go, "OnSubmit", null);
        }

        static void Send(GameObject go, string method, string arg)
        {
            int number;
            // An argument that parses as an integer is sent as a boxed int, anything else as the
            // string, and no argument as null. "send X SetPage 3" sends 3, while "send X SetPage
            // 3.5" sends the string.
            object value = arg == null ? null : int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? (object)number : arg;
            UICamera.Notify(go, method, value);
        }
    }

    /// <summary>
    /// Errors that Execute reports by their message alone, without a usage line.
    /// </summary>
    public class HostException : Exception
    {
        public HostException(string message) : base(message)
        {
        }
    }
}

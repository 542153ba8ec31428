using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GameServer;
using Host;
using IxreLix.Network;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxreLix.Tests
{
    static class TestModule
    {
        /// <summary>Takes the statics' snapshot before any test runs.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            GameRun.Prepare();
        }
    }
}

namespace IxreLix.Tests
{
    /// <summary>
    /// The program as the host starts it, in a working folder of its own (a new user, unless the folder is
    /// reused), with its own server stand-in. Each run starts as a fresh process would: every static of the
    /// game and the stand-ins back to its initial value.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        readonly StringWriter output = new StringWriter();
        readonly string previousFolder = Directory.GetCurrentDirectory();

        public GameHost Host { get; private set; }
        public string Folder { get; private set; }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ixrelix-tests", Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Starts the program in the folder (a new one by default) and runs it until the main menu
        /// has finished booting (the loading overlay closed), unless onlyStart.</summary>
        public static GameRun Start(string folder = null, bool onlyStart = false)
        {
            GameRun run = new GameRun();
            run.Folder = folder ?? NewFolder();
            Directory.SetCurrentDirectory(run.Folder);
            FreshProcess();
            run.Host = new GameHost(run.output);
            run.Host.Start();
            if (!onlyStart)
            {
                run.UntilLoaded("MainMenu");
            }
            return run;
        }

        /// <summary>Runs one host command and returns what it printed.</summary>
        public string Do(string command)
        {
            int start = output.GetStringBuilder().Length;
            Host.Execute(command);
            return output.GetStringBuilder().ToString(start, output.GetStringBuilder().Length - start);
        }

        /// <summary>Runs frames until the condition holds; fails after maxFrames.</summary>
        public void Until(Func<bool> condition, int maxFrames = 300)
        {
            Frames(condition, maxFrames);
        }

        public void Dispose()
        {
            Host.Stop();
            Directory.SetCurrentDirectory(previousFolder);
        }

        internal static void Prepare()
        {
            initialStatics = Snapshot();
        }

        /// <summary>The engine alone, with the host's tables, as a fresh process has it.</summary>
        public static void Bare()
        {
            FreshProcess();
            Tables.Fill();
        }

        /// <summary>The engine alone as in Bare, reaching a server stand-in of its own through the URL setting;
        /// disposing stops the server.</summary>
        public static OwnServer BareWithServer()
        {
            Bare();
            return new OwnServer();
        }

        /// <summary>Runs the game's call as WebAPI runs it and returns its answer; fails when the call fails.</summary>
        public static T Call<T>(Solleren.IteratorTasks.Task<T> task)
        {
            WebAPIManager.GetInstance().WebAPI.StartTask(task);
            Frames(() => task.IsDone);
            Assert.True(task.IsCompleted, "the call failed: " + task.Error);
            return task.Result;
        }

        /// <summary>Runs the game's call as WebAPI runs it, until WebAPI has handled its refusal, and returns it; fails when the call succeeds.</summary>
        public static IxreLix.Network.RpcException Refused<T>(Solleren.IteratorTasks.Task<T> task)
        {
            WebAPIManager.GetInstance().WebAPI.StartTask(task);
            Frames(() => task.IsCompleted || (task.IsDone && WebAPIManager.GetInstance().WebAPI.LastError == task.Error));
            Assert.False(task.IsCompleted);
            return Assert.IsType<IxreLix.Network.RpcException>(task.Error);
        }

        /// <summary>Runs frames until the condition holds; fails after maxFrames.</summary>
        public static void Frames(Func<bool> condition, int maxFrames = 300)
        {
            for (int i = 0; i < maxFrames && !condition(); i++) Engine.Frame();
            Assert.True(condition(), "the condition did not come true in " + maxFrames + " frames; errors: " + string.Join(" | ", Engine.Errors.Take(5)));
        }

        /// <summary>Builds a one-object scene as the engine builds a scene file's objects.</summary>
        public static T Build<T>(string name) where T : Component
        {
            Engine.Scenes["Test " + name] = () => new GameObject(name, typeof(T));
            Engine.LoadScene("Test " + name);
            return GameObject.Find(name).GetComponent<T>();
        }

        /// <summary>Runs the program until the title start has logged in.</summary>
        public void UntilLoggedIn()
        {
            Until(() => WebAPIManager.GetInstance().IsLoggedIn());
        }

        /// <summary>Runs until the scene is loaded and its loading has finished (the overlay closed).</summary>
        public void UntilLoaded(string scene)
        {
            Until(() => Application.loadedLevelName == scene && !Eagle.SceneSelector.NowLoading() && GameObject.Find("LoadingParamObject") == null, 900);
        }

        /// <summary>Loads the main menu again through the loading scene and runs until it has booted.</summary>
        public void ReloadMainMenu()
        {
            Eagle.SceneSelector.LoadMainMenu();
            Until(() => GameObject.Find("LoadingParamObject") != null);
            UntilLoaded("MainMenu");
        }

        /// <summary>From the main menu through the Golf Play menu's button to the scene it loads.</summary>
        public void GolfPlay(string button, string scene)
        {
            Do("click \"Main Menu HUD(Clone)/Camera/Golf Play Button\"");
            Do("click \"Main Menu HUD(Clone)/Camera/Golf Play Menu/" + button + "\"");
            UntilLoaded(scene);
        }

        /// <summary>The path of the object, quoted as the host's commands take it.</summary>
        public static string PathOf(Component c)
        {
            List<string> names = new List<string>();
            for (Transform t = c.transform; t != null; t = t.parent) names.Insert(0, t.name);
            return "\"" + string.Join("/", names) + "\"";
        }

        /// <summary>Changes the record of the playing character on the server stand-in the host started.</summary>
        public void OnServer(Action<ServerState, CharacterRecord> change)
        {
            lock (Host.Server.SyncRoot)
            {
                change(Host.Server.State, Host.Server.State.FindCharacter(WebAPIManager.GetInstance().CharacterInfo.Id));
            }
        }

        /// <summary>Where the golf course's HUD parts are.</summary>
        public const string CourseHud = "GolfCourseHUD(Clone)/2D UI Objects/2D UI Camera/";

        /// <summary>A tap on the debug HUD's nice shot button.</summary>
        public const string NiceShot = "click \"GolfCourseDebugHUD(Clone)/2D UI Objects/2D UI Camera/Nice Shot Button UI(Clone)\"";

        public static GolfCourseController CourseController
        {
            get { return GameObject.Find("Controller").GetComponent<GolfCourseController>(); }
        }

        /// <summary>The player addresses the ball on a loaded course.</summary>
        public static bool IsAtAddress()
        {
            CameraSelector camera = UnityEngine.Object.FindObjectOfType<CameraSelector>();
            return Application.loadedLevelName == "GolfCourse" && GolfEngine.Player != null && !Eagle.SceneSelector.NowLoading()
                && camera != null && camera.Mode == CameraSelector.CameraMode.PlayerAddress;
        }

        /// <summary>Runs until the player addresses the ball, or the result object is shown.</summary>
        public void UntilAddressOr(string result)
        {
            Until(() => GameObject.Find(result) != null || IsAtAddress(), 3600);
        }

        /// <summary>A nice shot: until the ball is hit, then until the next address or the result object.</summary>
        public void Shoot(string result)
        {
            Do(NiceShot);
            Until(() => GameObject.Find(result) != null || !IsAtAddress());
            UntilAddressOr(result);
        }

        /// <summary>Nice shots until the hole ends (its result object is shown).</summary>
        public void PlayOut(string result)
        {
            for (int shot = 0; GameObject.Find(result) == null; shot++)
            {
                Assert.True(shot < 20, "no result after 20 shots");
                Shoot(result);
            }
        }

        /// <summary>The statics of the game and the stand-ins as the test process found them.</summary>
        static List<Tuple<FieldInfo, object, bool>> initialStatics;

        static List<Tuple<FieldInfo, object, bool>> Snapshot()
        {
            List<Tuple<FieldInfo, object, bool>> statics = new List<Tuple<FieldInfo, object, bool>>();
            foreach (Assembly assembly in new[] { typeof(TitleController).Assembly, typeof(Engine).Assembly })
            {
                foreach (Type type in assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
                {
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsLiteral) continue;
                        object value = f.GetValue(null);
                        PropertyInfo count = value == null ? null : value.GetType().GetProperty("Count");
                        bool startedEmpty = count != null && count.PropertyType == typeof(int) && (int)count.GetValue(value) == 0;
                        statics.Add(Tuple.Create(f, value, startedEmpty));
                    }
                }
            }
            return statics;
        }

        /// <summary>As a fresh process: every static back to its initial value, and collections that started
        /// empty emptied again.</summary>
        static void FreshProcess()
        {
            foreach (Tuple<FieldInfo, object, bool> initial in initialStatics)
            {
                if (!initial.Item1.IsInitOnly) initial.Item1.SetValue(null, initial.Item2);
                MethodInfo clear = initial.Item3 ? initial.Item2.GetType().GetMethod("Clear", Type.EmptyTypes) : null;
                if (clear != null) clear.Invoke(initial.Item2, null);
            }
            Engine.Reset();
            PhotonNetwork.ResetStandIn();
            Debug.Output = null;
        }
    }

    /// <summary>
    /// A server stand-in of the test's own, so that the test sets its clock and its data; the program started
    /// inside the block reaches it through the URL setting.
    /// </summary>
    public sealed class OwnServer : IDisposable
    {
        public readonly GameServer.GameServer Server = GameServer.GameServer.Start(GameHost.MasterDataFolder);

        public OwnServer()
        {
            Environment.SetEnvironmentVariable(WebAPI.ServerUrlSetting, Server.Url);
        }

        public ServerState State
        {
            get { return Server.State; }
        }

        /// <summary>The playing user's record.</summary>
        public UserRecord User
        {
            get { return State.FindUser(WebAPIManager.GetInstance().UserInfo.Id); }
        }

        /// <summary>The playing character's record.</summary>
        public CharacterRecord Character
        {
            get { return State.FindCharacter(WebAPIManager.GetInstance().CharacterInfo.Id); }
        }

        /// <summary>Sets the user's balances on the server (CP cannot be bought here) and in the game's user
        /// info, as the login would have read them.</summary>
        public void Give(int gachaPoints, int cp, int boxTickets)
        {
            lock (Server.SyncRoot)
            {
                User.GachaPoints = gachaPoints;
                User.Cp = cp;
                User.BoxGachaTickets = boxTickets;
            }
            UserInfo info = WebAPIManager.GetInstance().UserInfo;
            info.GachaPoints = gachaPoints;
            info.Cp = cp;
            info.BoxGachaTickets = boxTickets;
        }

        /// <summary>The server's clock stands at that Japan time (the time of the game's schedules).</summary>
        public void SetJapanTime(DateTime japanTime)
        {
            DateTime local = DateTime.SpecifyKind(japanTime.AddHours(-9), DateTimeKind.Utc).ToLocalTime();
            State.Clock = () => local;
        }

        /// <summary>A new guild whose master is the character.</summary>
        public GuildRecord AddGuild(string name, string comment, CharacterRecord master)
        {
            lock (Server.SyncRoot)
            {
                GuildRecord guild = State.CreateGuild(name, comment, true, true);
                GuildHandlers.Join(State, master, guild, GuildHandlers.Master, GuildHandlers.FoundedAlert);
                return guild;
            }
        }

        /// <summary>A message of the character in its guild's chat, dated by the server's clock.</summary>
        public void Post(CharacterRecord character, string message)
        {
            lock (Server.SyncRoot)
            {
                State.AddGuildMessage(character.GuildId.Value, character.Id, message, false, false);
            }
        }

        /// <summary>A character of another user, in the guild when one is given.</summary>
        public CharacterRecord AddCharacter(string name, GuildRecord guild = null)
        {
            lock (Server.SyncRoot)
            {
                CharacterRecord character = State.CreateCharacter(State.CreateUser(name + " device"), name, CharacterHandlers.Male, new int[0]);
                if (guild != null) GuildHandlers.Join(State, character, guild, GuildHandlers.General, GuildHandlers.JoinedAlert);
                return character;
            }
        }

        public void Dispose()
        {
            Server.Stop();
            Environment.SetEnvironmentVariable(WebAPI.ServerUrlSetting, null);
        }
    }
}

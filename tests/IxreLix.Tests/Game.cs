using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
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
                run.Until(() => Application.loadedLevelName == "MainMenu" && !Eagle.SceneSelector.NowLoading() && GameObject.Find("LoadingParamObject") == null, 900);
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
        }

        /// <summary>The engine alone, with the host's tables, as a fresh process has it.</summary>
        public static void Bare()
        {
            FreshProcess();
            Tables.Fill();
        }

        /// <summary>The engine alone as in Bare, reaching a server stand-in of its own through the URL setting;
        /// disposing stops the server.</summary>
        public static IDisposable BareWithServer()
        {
            Bare();
            GameServer.GameServer server = GameServer.GameServer.Start(GameHost.MasterDataFolder);
            Environment.SetEnvironmentVariable(WebAPI.ServerUrlSetting, server.Url);
            return new Stopper(() =>
            {
                server.Stop();
                Environment.SetEnvironmentVariable(WebAPI.ServerUrlSetting, null);
            });
        }

        sealed class Stopper : IDisposable
        {
            readonly Action stop;

            public Stopper(Action stop)
            {
                this.stop = stop;
            }

            public void Dispose()
            {
                stop();
            }
        }

        /// <summary>Runs the game's call as WebAPI runs it and returns its answer; fails when the call fails.</summary>
        public static T Call<T>(Solleren.IteratorTasks.Task<T> task)
        {
            WebAPIManager.GetInstance().WebAPI.StartTask(task);
            Frames(() => task.IsDone);
            Assert.True(task.IsCompleted, "the call failed: " + task.Error);
            return task.Result;
        }

        /// <summary>Runs the game's call as WebAPI runs it and returns the server's refusal; fails when the call succeeds.</summary>
        public static IxreLix.Network.RpcException Refused<T>(Solleren.IteratorTasks.Task<T> task)
        {
            WebAPIManager.GetInstance().WebAPI.StartTask(task);
            Frames(() => task.IsDone);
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

        /// <summary>The statics of the game and the stand-ins as the test process found them.</summary>
        static readonly List<Tuple<FieldInfo, object, bool>> initialStatics = Snapshot();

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
}

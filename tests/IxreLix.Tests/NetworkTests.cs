/*
 * Tests the client network layer against the game server, a local HttpListener, and the dummy API.
 * It covers login that persists across starts, answers and error callbacks, classification of bad
 * replies, the retry dialog, task calls with retry, and record copies. Drive runs the API's
 * iterator coroutines to the end on the test thread, so these calls need no frame loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using IxreLix.Network;
using Solleren.IteratorTasks;
using UnityEngine;
using Xunit;

namespace IxreLix.Tests
{
    public class NetworkTests
    {
        /// <summary>
        /// Nested iterators are kept on a stack. When the top one yields another IEnumerator, that
        /// one is pushed and run first, and a finished iterator is popped so its parent resumes.
        /// Any other yielded value is simply stepped past. Returns only when the outermost iterator
        /// ends.
        /// </summary>
        static void Drive(IEnumerator call)
        {
            Stack<IEnumerator> stack = new Stack<IEnumerator>();
            stack.Push(call);
            while (stack.Count > 0)
            {
                if (!stack.Peek().MoveNext()) stack.Pop();
                else if (stack.Peek().Current is IEnumerator) stack.Push((IEnumerator)stack.Peek().Current);
            }
        }

        [Fact]
        public void ANewUserStartsLogsInAndASecondStartLogsInAsTheSameUser()
        {
            string folder;
            int userId;
            string name;
            using (GameRun run = GameRun.Start(onlyStart: true))
            {
                folder = run.Folder;
                run.UntilLoggedIn();
                WebAPIManager manager = WebAPIManager.GetInstance();
                userId = manager.UserInfo.Id;
                name = manager.CharacterInfo.Name;
                Assert.False(string.IsNullOrEmpty(name));
                Assert.Equal(manager.CharacterInfo.Id, manager.UserInfo.SelectedCharacterId);
                string shown = run.Do("show");
                Assert.Contains("userIdLabel  \"ID " + userId + "\"", shown);
                Assert.Contains("characterNameLabel  \"" + name + "\"", shown);
            }
            // A second start over the same folder must log in as the same user with the same
            // character.
            using (GameRun again = GameRun.Start(folder, onlyStart: true))
            {
                again.UntilLoggedIn();
                Assert.Equal(userId, WebAPIManager.GetInstance().UserInfo.Id);
                Assert.Equal(name, WebAPIManager.GetInstance().CharacterInfo.Name);
            }
        }

        [Fact]
        public void ACallPostsItsArgumentsAndReadsTheAnswerOrTheError()
        {
            GameServer.GameServer server = GameServer.GameServer.Start(Host.GameHost.MasterDataFolder);
            try
            {
                API api = new API(server.Url, server.Url);
                CheckVersionResponse version = null;
                // The callback stores the response, which Drive has delivered by the time it
                // returns.
                Drive(api.CheckVersion((int)OS_TYPE.ANDROID, 1, r => version = r));
                Assert.Equal(server.Url, version.ApiUrl);

                string[] error = null;
                // An unknown login id goes to the error callback with type, code and message; the
                // success callback stays unused.
                Drive(api.LoginLogin("no such login id", "1", null, null, r => { }, (type, code, message, scene) => error = new[] { type, code.ToString(), message }, null, null));
                // The server's 404 is classified as RETENTION.
                Assert.Equal(API.RETENTION, error[0]);
                Assert.Equal("404", error[1]);
                Assert.False(string.IsNullOrEmpty(error[2]));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void AReplyThatIsNotJsonIsReportedAsRestartMinus100()
        {
            HttpListener listener = new HttpListener();
            int port = GameServer.GameServer.FindFreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Answers exactly one request with an HTML body instead of JSON, then ends.
            Thread answer = new Thread(() =>
            {
                HttpListenerContext context = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes("<html>maintenance</html>");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            answer.Start();
            try
            {
                API api = new API("http://127.0.0.1:" + port, null);
                string[] error = null;
                Drive(api.CheckVersion(null, 1, r => { }, (type, code, message, scene) => error = new[] { type, code.ToString(), message }, null, null));
                // A body that is not JSON becomes RESTART with code -100, and the message carries
                // the body text.
                Assert.Equal(new[] { API.RESTART, "-100" }, error.Take(2));
                Assert.Contains("maintenance", error[2]);
            }
            finally
            {
                // Waits at most five seconds for the answering thread before the listener stops.
                answer.Join(5000);
                listener.Stop();
            }
        }

        [Fact]
        public void AFailedCallShowsItsMessageAndTheDialogsButtonRetriesItUntilTheMainMenuButOnlyClosesARefusal()
        {
            // Before the server stand-in sits a proxy that answers an HTML page while the server is "down".
            GameServer.GameServer server = GameServer.GameServer.Start(Host.GameHost.MasterDataFolder);
            HttpListener proxy = new HttpListener();
            int port = GameServer.GameServer.FindFreePort();
            proxy.Prefixes.Add("http://127.0.0.1:" + port + "/");
            proxy.Start();
            // Shared between the test thread and the proxy thread, so both read and write it
            // through Volatile.
            bool down = true;
            Thread serve = new Thread(() =>
            {
                System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
                while (proxy.IsListening)
                {
                    HttpListenerContext context;
                    // Stopping the listener makes GetContext throw, which ends the thread.
                    try { context = proxy.GetContext(); } catch (HttpListenerException) { return; }
                    byte[] body = Encoding.UTF8.GetBytes("<html>maintenance</html>");
                    if (!Volatile.Read(ref down))
                    {
                        // Once the server is up, the request is replayed as a POST on the same
                        // path, with its body, content type and X- headers, and the server's bytes
                        // are returned.
                        System.Net.Http.HttpRequestMessage forward = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, server.Url + context.Request.RawUrl);
                        forward.Content = new System.Net.Http.StreamContent(context.Request.InputStream);
                        forward.Content.Headers.TryAddWithoutValidation("Content-Type", context.Request.ContentType);
                        foreach (string header in context.Request.Headers.AllKeys.Where(h => h.StartsWith("X-"))) forward.Headers.TryAddWithoutValidation(header, context.Request.Headers[header]);
                        body = client.Send(forward).Content.ReadAsByteArrayAsync().Result;
                    }
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            serve.Start();
            // The game reads the server URL from this variable. The finally block clears it so
            // later tests use the default.
            Environment.SetEnvironmentVariable(WebAPI.ServerUrlSetting, "http://127.0.0.1:" + port);
            try
            {
                using (GameRun run = GameRun.Start(onlyStart: true))
                {
                    run.Until(() => GameObject.Find("YesNo Dialog Panel(Clone)") != null);
                    string shown = run.Do("show \"UI Root (2D)/Camera/YesNo Dialog Panel(Clone)\"");
                    Assert.Contains("Json parse Error", shown);
                    // The failed call leaves the game on the title scene.
                    Assert.Equal("Title", Application.loadedLevelName);

                    Volatile.Write(ref down, false);
                    run.Do("click \"UI Root (2D)/Camera/YesNo Dialog Panel(Clone)/rightButton\"");
                    // With the proxy now forwarding, the dialog's button retries the call and the
                    // game reaches the main menu.
                    run.Until(() => Application.loadedLevelName == "MainMenu", 900);
                    Assert.Null(GameObject.Find("YesNo Dialog Panel(Clone)"));

                    // A refusal (RETENTION: a new user's team is not found) shows its message too, but the button
                    // only closes it: no retry, the team screen stays, its pending load ended so that it can be left.
                    run.UntilLoaded("MainMenu");
                    run.Do("wait 1");
                    run.Do("click \"Main Menu Avatar List(Clone)/avatarRoot/Main Menu Avatar(Clone)\"");
                    run.Do("click \"Main Menu HUD(Clone)/Camera/Mini Profile Window/Profile Button\"");
                    run.Until(() => GameObject.Find("Profile HUD(Clone)") != null);
                    run.Do("wait 2");
                    run.Do("click \"UI Root (2D)/Camera/Profile HUD(Clone)/Top Panel/Team Button\"");
                    run.Until(() => GameObject.Find("YesNo Dialog Panel(Clone)") != null, 900);
                    Assert.Contains("messageLabel  \"This team was not found.\"", run.Do("show \"UI Root (2D)/Camera/YesNo Dialog Panel(Clone)\""));
                    // For a RETENTION error the button only closes the dialog; no retry follows.
                    run.Do("click \"UI Root (2D)/Camera/YesNo Dialog Panel(Clone)/rightButton\"");
                    run.Do("wait 3");
                    Assert.Null(GameObject.Find("YesNo Dialog Panel(Clone)"));
                    Assert.Equal("Guild", Application.loadedLevelName);
                    run.Do("click \"UI Root (2D)/Camera/Return Button\"");
                    run.UntilLoaded("MainMenu");
                }
            }
            finally
            {
                // The proxy is stopped before the join so the serve loop can end.
                Environment.SetEnvironmentVariable(WebAPI.ServerUrlSetting, null);
                proxy.Stop();
                serve.Join(5000);
                server.Stop();
            }
        }

        [Fact]
        public void ATaskGivesItsResultFaultsOnAServerErrorAndTheOfferedRetryReissuesTheCall()
        {
            using (GameRun.BareWithServer())
            {
                WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;

                Task<CheckVersionResponse> ok = webAPI.Interface.CheckVersionAsync((int)OS_TYPE.ANDROID, 1);
                webAPI.StartTask(ok);
                // Steps frames until the task is done; IsCompleted then means it finished without
                // error.
                GameRun.Frames(() => ok.IsDone);
                Assert.True(ok.IsCompleted);
                Assert.StartsWith("http://127.0.0.1:", ok.Result.ApiUrl);

                int calls = 0;
                Task<CheckVersionResponse> last = null;
                Action call = null;
                // The closure passes itself as the retry action. Its first call sends version 0,
                // which faults with RESTART, and the retry sends 1, which succeeds.
                call = () =>
                {
                    calls++;
                    last = webAPI.Interface.CheckVersionAsync((int)OS_TYPE.ANDROID, calls == 1 ? 0 : 1);
                    webAPI.StartTask(last, call);
                };
                call();
                // The failure shows up as LastError, with the retry kept in OfferedRetry.
                GameRun.Frames(() => webAPI.LastError != null);
                Assert.False(last.IsCompleted);
                RpcException error = Assert.IsType<RpcException>(last.Error);
                Assert.Equal(API.RESTART, error.ErrorType);
                Assert.NotNull(webAPI.OfferedRetry);

                // Retry runs the offered action, which issues the second call.
                webAPI.Retry();
                GameRun.Frames(() => last.IsDone);
                Assert.Equal(2, calls);
                Assert.True(last.IsCompleted);
            }
        }

        [Fact]
        public void TheDummyServerAnswersFromASetHookAndPassesOtherCallsOnWithTheSharedErrorHandler()
        {
            APIDummy inner = new APIDummy();
            APIDummyServer server = new APIDummyServer(inner);
            server.CheckVersionLogic = request =>
            {
                // The hook answers at once and returns an empty iterator, so Drive ends
                // immediately.
                request.Success(new CheckVersionResponse { ApiUrl = "hooked " + request.Version });
                return Enumerable.Empty<object>().GetEnumerator();
            };
            CheckVersionResponse answer = null;
            Drive(server.CheckVersion(null, 3, r => answer = r));
            Assert.Equal("hooked 3", answer.ApiUrl);

            string reported = null;
            server.ErrorHandler = (type, code, message, scene) => reported = message;
            // Login has no hook, so it goes to the inner dummy. The inner dummy's error reaches
            // the handler set on the outer server.
            inner.SetDummyError(new RpcError(API.RETENTION, 1, "from the inner api", null));
            Drive(server.Login("token", r => { }));
            Assert.Equal("from the inner api", reported);
        }

        [Fact]
        public void RecordsCopyEveryFieldThroughTheirJson()
        {
            CharacterInfo character = new CharacterInfo();
            // Every writable property gets a value: a string with quotes to exercise JSON
            // escaping, true for bools, and 7 for number types (nullables unwrapped first).
            foreach (System.Reflection.PropertyInfo p in typeof(CharacterInfo).GetProperties().Where(p => p.CanWrite))
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                p.SetValue(character, t == typeof(string) ? "Name \"quoted\"" : t == typeof(bool) ? (object)true : Convert.ChangeType(7, t));
            }
            CharacterInfo copy = character.DeepCopy();
            Assert.NotSame(character, copy);
            // Equal ToString output shows every field survived the copy.
            Assert.Equal(character.ToString(), copy.ToString());
            Assert.Equal("Name \"quoted\"", copy.Name);
            Assert.Equal(7, copy.GuildId);

            // Nested objects, the main item with its skill level and an empty sub-item list, must
            // survive Parse and DeepCopy.
            CharacterEquipmentInfo equipment = CharacterEquipmentInfo.Parse(
                "{\"head\":{\"characterId\":1,\"attachPoint\":1,\"mainCharacterItem\":{\"id\":5,\"masterItemCode\":101002000,\"skillLevel\":2},\"subCharacterItems\":[]}}");
            CharacterEquipmentInfo equipmentCopy = equipment.DeepCopy();
            Assert.Equal(equipment.ToString(), equipmentCopy.ToString());
            Assert.Equal(101002000, equipmentCopy.Head.MainCharacterItem.MasterItemCode);
            Assert.Equal(2, equipmentCopy.Head.MainCharacterItem.SkillLevel);
        }
    }
}

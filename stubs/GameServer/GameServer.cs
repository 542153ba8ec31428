// Stand-in for the game's server (not the real server): an HTTP server on 127.0.0.1 that answers the
// game's API calls from a small in-memory state. This file holds the listener and the dispatch.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
	/// <summary>
	/// Listens on a free port of 127.0.0.1, takes POST {Url}/v1{path} with a JSON object body, runs the
	/// path's handler from the EndpointTable and answers HTTP 200 with a JSON object (the answer, or
	/// {"rpcError":{...}}). An unknown path answers 404. Each request is served on a pool thread; the
	/// handlers run one at a time under a lock, so the state needs no locking of its own.
	/// </summary>
	public class GameServer
	{
		/// <summary>The path prefix the game's API puts before every call's path.</summary>
		public const string VersionPrefix = "/v1";

		/// <summary>The header in which the game sends the token that the login answer gave.</summary>
		public const string SessionTokenHeader = "X-Session-Token";

		private const int PortAttempts = 10;

		private readonly object sync = new object();
		private readonly HttpListener listener;
		private readonly Thread acceptThread;
		private readonly EndpointTable endpoints;
		private readonly ServerState state;
		private readonly MasterData masterData;
		private readonly string url;
		private readonly string stateFile;
		private volatile bool running;

		/// <summary>The server's address without "/v1", e.g. "http://127.0.0.1:54321".</summary>
		public string Url
		{
			get { return this.url; }
		}

		/// <summary>The in-memory users, characters and guilds (lock on SyncRoot while using them from outside).</summary>
		public ServerState State
		{
			get { return this.state; }
		}

		/// <summary>The lock the handlers run under.</summary>
		public object SyncRoot
		{
			get { return this.sync; }
		}

		/// <summary>
		/// Starts a server whose master data is read from dataFolder (ItemTable.csv, HoleTable.csv ...); a
		/// null folder or a missing file gives a server without those rows. With a stateFile, the users,
		/// characters and guilds saved there are read back, and every answered call saves them again.
		/// </summary>
		public static GameServer Start(string dataFolder, string stateFile = null)
		{
			MasterData masterData = MasterData.Load(dataFolder);
			Exception lastError = null;
			for (int attempt = 0; attempt < PortAttempts; attempt++)
			{
				int port = FindFreePort();
				HttpListener listener = new HttpListener();
				listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
				try
				{
					listener.Start();
				}
				catch (HttpListenerException e)
				{
					// Another process took the port between the probe and the bind: try another one.
					lastError = e;
					listener.Close();
					continue;
				}
				return new GameServer(listener, "http://127.0.0.1:" + port, masterData, stateFile);
			}
			throw new InvalidOperationException("The game server stand-in found no free port on 127.0.0.1.", lastError);
		}

		private GameServer(HttpListener listener, string url, MasterData masterData, string stateFile)
		{
			this.listener = listener;
			this.url = url;
			this.masterData = masterData;
			this.stateFile = stateFile;
			this.state = ServerState.Load(stateFile);
			// Characters saved before the server gave starting kits get theirs now.
			foreach (CharacterRecord character in this.state.Characters)
			{
				StarterKit.Give(this.state, masterData, character);
			}
			this.endpoints = new EndpointTable();
			Endpoints.Register(this.endpoints);
			this.running = true;
			this.acceptThread = new Thread(AcceptLoop);
			this.acceptThread.IsBackground = true;
			this.acceptThread.Name = "GameServer stand-in";
			this.acceptThread.Start();
		}

		/// <summary>Stops listening; requests in flight may still finish.</summary>
		public void Stop()
		{
			if (!this.running)
			{
				return;
			}
			this.running = false;
			try
			{
				this.listener.Stop();
				this.listener.Close();
			}
			catch (ObjectDisposedException)
			{
			}
			if (Thread.CurrentThread != this.acceptThread)
			{
				this.acceptThread.Join(2000);
			}
		}

		/// <summary>A loopback port that nothing listens on now.</summary>
		public static int FindFreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		private void AcceptLoop()
		{
			while (this.running)
			{
				HttpListenerContext context;
				try
				{
					context = this.listener.GetContext();
				}
				catch (HttpListenerException)
				{
					break;
				}
				catch (ObjectDisposedException)
				{
					break;
				}
				catch (InvalidOperationException)
				{
					break;
				}
				ThreadPool.QueueUserWorkItem(Serve, context);
			}
		}

		private void Serve(object contextObject)
		{
			HttpListenerContext context = (HttpListenerContext)contextObject;
			try
			{
				ServeRequest(context);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("[GameServer stand-in] " + context.Request.Url.AbsolutePath + ": " + e);
				try
				{
					WriteText(context.Response, 500, "text/plain", "internal error in the game server stand-in: " + e.Message);
				}
				catch (Exception)
				{
					// The connection is gone; nothing more to tell.
				}
			}
		}

		private void ServeRequest(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string path = request.Url.AbsolutePath;
			if (!path.StartsWith(VersionPrefix + "/", StringComparison.Ordinal))
			{
				WriteText(context.Response, 404, "text/plain", "unknown path " + path);
				return;
			}
			path = path.Substring(VersionPrefix.Length);
			Endpoint endpoint = this.endpoints.Find(path);
			if (endpoint == null)
			{
				WriteText(context.Response, 404, "text/plain", "unknown path " + path);
				return;
			}
			if (request.HttpMethod != "POST")
			{
				WriteText(context.Response, 405, "text/plain", "only POST is served");
				return;
			}

			string body;
			using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
			{
				body = reader.ReadToEnd();
			}
			// The token comes in the header, or as the "token" common parameter in the query.
			string token = request.Headers[SessionTokenHeader] ?? request.QueryString["token"];

			JsonData answer;
			lock (this.sync)
			{
				answer = Dispatch(endpoint, path, body, token);
				// The game keeps its clock (event periods ...) from this header: it tells the server's clock.
				context.Response.Headers.Set("Date", this.state.Now.ToUniversalTime().ToString("r", CultureInfo.InvariantCulture));
				if (this.stateFile != null)
				{
					this.state.Save(this.stateFile);
				}
			}
			WriteText(context.Response, 200, "application/json", answer.ToJson());
		}

		/// <summary>Runs one call: parses the arguments, checks the session, runs the handler.</summary>
		private JsonData Dispatch(Endpoint endpoint, string path, string body, string token)
		{
			try
			{
				JsonData args = ParseArgs(body);
				UserRecord user = null;
				if (endpoint.NeedsSession)
				{
					user = this.state.FindUserByToken(token);
					if (user == null)
					{
						throw RpcErrorException.Restart(ErrorCodes.InvalidSession, "Your session has expired. Please restart the game.");
					}
				}
				ServerRequest request = new ServerRequest(args, user, this.state, this.masterData, this.url);
				JsonData answer = endpoint.Handler(request);
				if (answer == null)
				{
					answer = Json.NewObject();
				}
				return answer;
			}
			catch (RpcErrorException e)
			{
				return e.ToJson();
			}
		}

		private static JsonData ParseArgs(string body)
		{
			if (string.IsNullOrEmpty(body) || body.Trim().Length == 0)
			{
				return Json.NewObject();
			}
			JsonData args;
			try
			{
				args = JsonMapper.ToObject(body);
			}
			catch (JsonException)
			{
				throw RpcErrorException.Retention(ErrorCodes.BadArgument, "The request body is not JSON.");
			}
			if (args == null || !args.IsObject)
			{
				throw RpcErrorException.Retention(ErrorCodes.BadArgument, "The request body is not a JSON object.");
			}
			return args;
		}

		private static void WriteText(HttpListenerResponse response, int status, string contentType, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			response.StatusCode = status;
			response.ContentType = contentType;
			response.ContentLength64 = bytes.Length;
			response.OutputStream.Write(bytes, 0, bytes.Length);
			response.OutputStream.Close();
		}
	}
}

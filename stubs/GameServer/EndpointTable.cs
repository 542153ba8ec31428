// Stand-in for the game's server (not the real server): the table from a call's path to its handler.
using System;
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
	/// <summary>Answers one call: returns the answer object, or throws RpcErrorException.</summary>
	public delegate JsonData EndpointHandler(ServerRequest request);

	/// <summary>One served path (without "/v1").</summary>
	public class Endpoint
	{
		public Endpoint(string path, bool needsSession, EndpointHandler handler)
		{
			this.Path = path;
			this.NeedsSession = needsSession;
			this.Handler = handler;
		}

		public string Path { get; private set; }

		/// <summary>True when the call must carry a valid X-Session-Token (else rpcError RESTART 401).</summary>
		public bool NeedsSession { get; private set; }

		public EndpointHandler Handler { get; private set; }
	}

	/// <summary>Path -> handler. Paths are matched exactly, e.g. "/login/login".</summary>
	public class EndpointTable
	{
		private readonly Dictionary<string, Endpoint> endpoints = new Dictionary<string, Endpoint>(StringComparer.Ordinal);

		/// <summary>A call that works before login (version check, login itself).</summary>
		public void AddPublic(string path, EndpointHandler handler)
		{
			Add(new Endpoint(path, false, handler));
		}

		/// <summary>A call for a logged-in user: the handler gets request.User.</summary>
		public void AddWithSession(string path, EndpointHandler handler)
		{
			Add(new Endpoint(path, true, handler));
		}

		public void Add(Endpoint endpoint)
		{
			if (this.endpoints.ContainsKey(endpoint.Path))
			{
				throw new ArgumentException("The path " + endpoint.Path + " is registered twice.");
			}
			this.endpoints.Add(endpoint.Path, endpoint);
		}

		/// <summary>The endpoint for path, or null.</summary>
		public Endpoint Find(string path)
		{
			Endpoint endpoint;
			return this.endpoints.TryGetValue(path, out endpoint) ? endpoint : null;
		}
	}
}

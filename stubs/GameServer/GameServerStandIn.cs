// Stand-in for the game's own server (the PHP endpoints of DHGlobal.GetURL under
// http://game-server.example/db_bloodwarrior/), which can't be had and is not rebuilt: a small HTTP server on
// 127.0.0.1 that the host and the tests start. The Unity stand-in's WWW sends the game-server.example host here.
// This file: start/stop, the listener, dispatch by path and reading the posted form. The endpoints are in
// GameServerEndpoints.cs, the state they keep and its file in GameServerState.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
	public sealed partial class GameServerStandIn : IDisposable
	{
		readonly HttpListener listener;
		readonly Dictionary<string, Func<Form, string>> endpoints;
		// Every request is answered under this lock, so the state needs no other guard.
		readonly object gate = new object();

		/// <summary>Base URL, e.g. "http://127.0.0.1:12345"; the game's paths (/db_bloodwarrior/...) go after it.</summary>
		public string Url { get; }

		GameServerStandIn(HttpListener listener, string url, string stateFile)
		{
			this.listener = listener;
			Url = url;
			endpoints = Endpoints();
			LoadState(stateFile);
		}

		/// <summary>Starts listening on 127.0.0.1 at the given port (0 = a free one), keeping its state in the given
		/// file (null = in memory only, starting empty).</summary>
		public static GameServerStandIn Start(int port = 0, string stateFile = null)
		{
			for (int attempt = 0; ; attempt++)
			{
				int p = port != 0 ? port : FreePort();
				string url = "http://127.0.0.1:" + p;
				var l = new HttpListener();
				l.Prefixes.Add(url + "/");
				try
				{
					l.Start();
				}
				catch (HttpListenerException) when (port == 0 && attempt < 5)
				{
					// The free port was taken between the probe and the start: try another.
					l.Close();
					continue;
				}
				var server = new GameServerStandIn(l, url, stateFile);
				Task.Run(server.Serve);
				return server;
			}
		}

		static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public void Dispose()
		{
			if (listener.IsListening)
				listener.Stop();
			listener.Close();
		}

		async Task Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
				{
					return; // stopped
				}
				_ = Task.Run(() => Answer(context));
			}
		}

		void Answer(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			try
			{
				string reply = null;
				Func<Form, string> endpoint;
				if (endpoints.TryGetValue(context.Request.Url.AbsolutePath, out endpoint))
				{
					Form form = ReadForm(context.Request);
					lock (gate)
					{
						reply = endpoint(form);
						SaveState();
					}
				}
				response.StatusCode = reply == null ? 404 : 200;
				byte[] body = Encoding.UTF8.GetBytes(reply ?? "not found");
				response.ContentType = "text/plain; charset=utf-8";
				response.ContentLength64 = body.Length;
				response.OutputStream.Write(body, 0, body.Length);
			}
			catch (ObjectDisposedException)
			{
				// The listener has already answered this request itself (e.g. 411 for a body-less POST).
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("GameServerStandIn: " + context.Request.Url.AbsolutePath + ": " + e);
				response.StatusCode = 500;
			}
			finally
			{
				response.Close();
			}
		}

		/// <summary>The fields the game posted (WWWForm: url-encoded or multipart), plus any query string.</summary>
		sealed class Form : Dictionary<string, string>
		{
			public string S(string key)
			{
				string value;
				return TryGetValue(key, out value) ? value : string.Empty;
			}

			public int I(string key)
			{
				int value;
				return int.TryParse(S(key), out value) ? value : 0;
			}
		}

		static Form ReadForm(HttpListenerRequest request)
		{
			var form = new Form();
			AddUrlEncoded(form, request.Url.Query.TrimStart('?'));
			if (!request.HasEntityBody)
				return form;
			string body;
			using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
				body = reader.ReadToEnd();
			string type = request.ContentType ?? string.Empty;
			int b = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
			if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) && b >= 0)
				AddMultipart(form, body, type.Substring(b + 9).Trim('"'));
			else
				AddUrlEncoded(form, body);
			return form;
		}

		static void AddUrlEncoded(Form form, string text)
		{
			foreach (string pair in text.Split('&'))
			{
				if (pair.Length == 0)
					continue;
				int eq = pair.IndexOf('=');
				string key = eq < 0 ? pair : pair.Substring(0, eq);
				string value = eq < 0 ? string.Empty : pair.Substring(eq + 1);
				form[WebUtility.UrlDecode(key)] = WebUtility.UrlDecode(value);
			}
		}

		static void AddMultipart(Form form, string body, string boundary)
		{
			foreach (string part in body.Split(new[] { "--" + boundary }, StringSplitOptions.None))
			{
				int headEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
				if (headEnd < 0)
					continue;
				string head = part.Substring(0, headEnd);
				int n = head.IndexOf(" name=", StringComparison.OrdinalIgnoreCase);
				if (n < 0)
					continue;
				n += 6;
				// The name may be quoted (name="uuid") or not (name=uuid).
				int end = head[n] == '"' ? head.IndexOf('"', ++n) : head.IndexOfAny(new[] { ';', '\r', '\n' }, n);
				string name = head.Substring(n, (end < 0 ? head.Length : end) - n);
				string value = part.Substring(headEnd + 4);
				if (value.EndsWith("\r\n", StringComparison.Ordinal))
					value = value.Substring(0, value.Length - 2);
				form[name] = value;
			}
		}
	}
}

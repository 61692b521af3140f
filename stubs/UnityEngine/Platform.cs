// Stand-in of the engine's bridges to the phone (AndroidJavaClass, AndroidJavaObject) and of its
// network (Network, NetworkView, RPC): enough for the scripts to run on this machine.
// An object's Call without a result prints itself: startActivity prints the intent's action and address.
// The game's phone plugin (class PluginTest) keeps Wi-Fi (on at start) and hotspot state
// per Player; a hotspot it makes is a file in the folder WORDGAME_HOTSPOTS names (default:
// wordgame-hotspots in the temp dir), which the other Players' scans see until it is turned off or
// its Player exits. The network is plain TCP with lines of text: the server listens on the code's
// port at the address WORDGAME_NETWORK_HOST names (default 127.0.0.1), and Network.Connect dials
// that address in place of the ones the code gives. What arrives is handled on the main thread,
// once a frame (Engine.Step calls Network.Poll).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;
		/// <summary>What the object's setters were given (an intent's action and data), or the text a
		/// static factory parsed (a Uri's address).</summary>
		internal string text;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public T Call<T>(string method, params object[] args)
		{
			if (method.StartsWith("set") && args.Length == 1) text += (text == null ? "" : ", ") + method.Substring(3) + ": " + args[0];
			return this is T self ? self : default;
		}
		public void Call(string method, params object[] args) => Debug.Log(className + "." + method + "(" + string.Join(", ", args) + ")");
		/// <summary>A named object for an object field (the activity), the field's name for a string one.</summary>
		public T GetStatic<T>(string field) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + field)
			: typeof(T) == typeof(string) ? (T)(object)field : default;
		public override string ToString() => className + (text == null ? "" : " { " + text + " }");
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() => 0;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T CallStatic<T>(string method, params object[] args) => Phone.Is(className) ? (T)Phone.Call(method, args)
			: typeof(T) == typeof(AndroidJavaObject) && args.Length == 1 ? (T)(object)new AndroidJavaObject(className) { text = args[0].ToString() } : default;
		public void CallStatic(string method, params object[] args) { if (Phone.Is(className)) Phone.Call(method, args); }
	}

	/// <summary>The game's phone plugin: Wi-Fi, the hotspot, the scan and joining a hotspot.</summary>
	static class Phone
	{
		internal static bool Is(string className) => className.EndsWith(".PluginTest");
		static bool wifi = true;
		static string hotspot;

		static string Folder
		{
			get
			{
				string f = Environment.GetEnvironmentVariable("WORDGAME_HOTSPOTS");
				return string.IsNullOrEmpty(f) ? Path.Combine(Path.GetTempPath(), "wordgame-hotspots") : f;
			}
		}

		/// <summary>The hotspots on: files whose Player still runs.</summary>
		static string[] Hotspots() => !Directory.Exists(Folder) ? new string[0] : Directory.GetFiles(Folder).Where(f =>
		{
			try { using (Process.GetProcessById(int.Parse(File.ReadAllText(f)))) return true; }
			catch (Exception) { return false; }
		}).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();

		internal static object Call(string method, object[] args)
		{
			switch (method)
			{
				case "checkWifiState": return wifi;
				case "isApOn": return hotspot != null;
				case "TurnOFF": wifi = false; return null;
				case "TurnOn": wifi = true; return null;
				case "configApState":
					// Turning the hotspot on turns Wi-Fi off, as on the phone.
					ApOff();
					wifi = false;
					Directory.CreateDirectory(Folder);
					hotspot = Path.Combine(Folder, (string)args[0]);
					File.WriteAllText(hotspot, Environment.ProcessId.ToString());
					AppDomain.CurrentDomain.ProcessExit -= OnExit;
					AppDomain.CurrentDomain.ProcessExit += OnExit;
					return true;
				case "TurnApOFF": ApOff(); return null;
				case "GetScanResult": return wifi ? Hotspots() : new string[0];
				case "connect": return wifi && Hotspots().Contains((string)args[0]);
			}
			Debug.Log("PluginTest has no method " + method);
			return null;
		}

		static void OnExit(object sender, EventArgs e) => ApOff();

		static void ApOff()
		{
			if (hotspot != null) File.Delete(hotspot);
			hotspot = null;
		}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute { }

	public enum RPCMode { Server, Others, OthersBuffered, All, AllBuffered }
	public enum NetworkPeerType { Disconnected, Server, Client, Connecting }
	public enum NetworkConnectionError { NoError, CreateSocketOrThreadFailure, AlreadyConnectedToAnotherServer }

	public class NetworkView : Behaviour
	{
		/// <summary>The same on every peer for the copies of one Network.Instantiate.</summary>
		internal int viewID;
		/// <summary>Runs the [RPC] method of that name on this object on the peers the mode names.</summary>
		public void RPC(string name, RPCMode mode, params object[] args) => Network.Send(this, name, mode, args);
	}

	public static class Network
	{
		/// <summary>A connection to another peer: the clients on the server, the server on a client.</summary>
		sealed class Peer
		{
			internal readonly TcpClient tcp;
			StreamWriter writer;
			internal Peer(TcpClient tcp) { this.tcp = tcp; }

			internal void Send(string line)
			{
				try
				{
					writer ??= new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
					writer.WriteLine(line);
				}
				catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
			}

			/// <summary>Queues each line that arrives, then null when the connection ends.</summary>
			internal void Read() => new Thread(() =>
			{
				try
				{
					var reader = new StreamReader(tcp.GetStream(), Encoding.UTF8);
					for (string line; (line = reader.ReadLine()) != null;) inbox.Enqueue((this, line));
				}
				catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
				inbox.Enqueue((this, null));
			}) { IsBackground = true }.Start();
		}

		static readonly ConcurrentQueue<(Peer peer, string line)> inbox = new ConcurrentQueue<(Peer, string)>();
		static readonly List<Peer> peers = new List<Peer>();
		/// <summary>On the server, what a client that joins later is sent first: instantiations and buffered RPCs.</summary>
		static readonly List<string> buffered = new List<string>();
		static TcpListener listener;
		static int player, players, lastView;
		const string Joined = "\0joined", Connected = "\0connected";

		public static NetworkPeerType peerType { get; private set; }

		static IPAddress Host
		{
			get
			{
				string host = Environment.GetEnvironmentVariable("WORDGAME_NETWORK_HOST");
				return Dns.GetHostAddresses(string.IsNullOrEmpty(host) ? "127.0.0.1" : host)[0];
			}
		}

		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			if (peerType != NetworkPeerType.Disconnected)
			{
				Debug.Log("Failed to initialize network interface. Is the listen port already in use?");
				return NetworkConnectionError.CreateSocketOrThreadFailure;
			}
			var server = new TcpListener(Host, listenPort);
			try { server.Start(); }
			catch (SocketException e)
			{
				Debug.Log("Failed to initialize network interface. Is the listen port already in use? (" + e.Message + ")");
				return NetworkConnectionError.CreateSocketOrThreadFailure;
			}
			listener = server;
			peerType = NetworkPeerType.Server;
			player = players = 0;
			new Thread(() =>
			{
				try { while (true) inbox.Enqueue((new Peer(server.AcceptTcpClient()), Joined)); }
				catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
			}) { IsBackground = true }.Start();
			return NetworkConnectionError.NoError;
		}

		public static NetworkConnectionError Connect(string host, int remotePort) => Connect(remotePort);
		public static NetworkConnectionError Connect(string[] hosts, int remotePort) => Connect(remotePort);

		static NetworkConnectionError Connect(int port)
		{
			if (peerType != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			peerType = NetworkPeerType.Connecting;
			var server = new Peer(new TcpClient());
			peers.Add(server);
			var host = Host;
			server.tcp.ConnectAsync(host, port).ContinueWith(t =>
			{
				if (t.IsFaulted) Debug.Log("The connection request to " + host + ":" + port + " failed. Are you sure the server can be connected to?");
				inbox.Enqueue((server, t.IsFaulted ? null : Connected));
			});
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect()
		{
			listener?.Stop();
			listener = null;
			peers.ForEach(p => p.tcp.Close());
			peers.Clear();
			buffered.Clear();
			peerType = NetworkPeerType.Disconnected;
		}

		/// <summary>Makes the prefab here and on every other peer, those that join later too.</summary>
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			if (peerType != NetworkPeerType.Server && peerType != NetworkPeerType.Client)
			{
				Debug.Log("Failed Network.Instantiate because we are not connected.");
				return null;
			}
			string line = string.Join("\t", "inst", player * 100000 + ++lastView, Engine.PrefabPath((GameObject)prefab),
				F(position.x), F(position.y), F(position.z), F(rotation.x), F(rotation.y), F(rotation.z), F(rotation.w));
			Post(null, line, RPCMode.OthersBuffered);
			return Spawn(line.Split('\t'));
		}

		static string F(float f) => f.ToString("R", CultureInfo.InvariantCulture);
		static float P(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		static GameObject Spawn(string[] f)
		{
			var go = (GameObject)Object.Instantiate(Engine.Prefab(f[2]), new Vector3(P(f[3]), P(f[4]), P(f[5])), new Quaternion(P(f[6]), P(f[7]), P(f[8]), P(f[9])));
			go.GetComponent<NetworkView>().viewID = int.Parse(f[1]);
			return go;
		}

		internal static void Send(NetworkView view, string name, RPCMode mode, object[] args)
		{
			if (peerType != NetworkPeerType.Server && peerType != NetworkPeerType.Client)
			{
				Debug.Log("Can't send RPC function since no connection was started.");
				return;
			}
			string line = string.Join("\t", new[] { "rpc", view.viewID.ToString(), mode.ToString(), name }.Concat(args.Select(a => a switch
			{
				int i => "i" + i,
				float f => "f" + F(f),
				_ => "s" + Uri.EscapeDataString(a.ToString()),
			})));
			Post(null, line, mode);
			if (mode == RPCMode.All || mode == RPCMode.AllBuffered || (mode == RPCMode.Server && peerType == NetworkPeerType.Server)) Run(line.Split('\t'));
		}

		/// <summary>Sends a line from here, or relays one that came from a client, to the peers the mode names.</summary>
		static void Post(Peer from, string line, RPCMode mode)
		{
			if (peerType == NetworkPeerType.Client)
			{
				if (from == null) peers.ForEach(p => p.Send(line));
				return;
			}
			if (mode == RPCMode.Server) return;
			if (mode == RPCMode.AllBuffered || mode == RPCMode.OthersBuffered) buffered.Add(line);
			foreach (var p in peers.Where(p => p != from)) p.Send(line);
		}

		static void Run(string[] f)
		{
			var view = Engine.Objects.SelectMany(g => g.components.OfType<NetworkView>()).FirstOrDefault(v => v.viewID == int.Parse(f[1]) && !v.destroyed);
			if (view == null)
			{
				Debug.Log("Could't invoke RPC function '" + f[3] + "' because the networkView '" + f[1] + "' doesn't exist");
				return;
			}
			object[] args = f.Skip(4).Select(a => a[0] switch
			{
				'i' => (object)int.Parse(a.Substring(1)),
				'f' => P(a.Substring(1)),
				_ => Uri.UnescapeDataString(a.Substring(1)),
			}).ToArray();
			var calls = view.gameObject.components.OfType<MonoBehaviour>().Select(b => (b, m: b.GetType().GetMethod(f[3], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)))
				.Where(c => c.m?.GetCustomAttribute<RPC>() != null).ToList();
			if (calls.Count == 0) Debug.Log("RPC call failed because the function '" + f[3] + "' does not exist in any script attached to'" + view.name + "'");
			foreach (var (b, m) in calls)
			{
				try { m.Invoke(b, args); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			}
		}

		/// <summary>Handles what has arrived since the last frame, on the main thread.</summary>
		internal static void Poll()
		{
			while (inbox.TryDequeue(out var m))
			{
				var (peer, line) = m;
				if (line == Joined)
				{
					if (peerType != NetworkPeerType.Server) { peer.tcp.Close(); continue; }
					peers.Add(peer);
					peer.Send("player\t" + ++players);
					buffered.ForEach(peer.Send);
					peer.Read();
					continue;
				}
				if (!peers.Contains(peer)) continue;
				if (line == null)
				{
					peers.Remove(peer);
					peer.tcp.Close();
					if (peerType != NetworkPeerType.Server) peerType = NetworkPeerType.Disconnected;
					continue;
				}
				if (line == Connected)
				{
					peerType = NetworkPeerType.Client;
					peer.Read();
					continue;
				}
				var f = line.Split('\t');
				if (f[0] == "player") player = int.Parse(f[1]);
				else if (f[0] == "inst")
				{
					Post(peer, line, RPCMode.OthersBuffered);
					Spawn(f);
				}
				else if (f[0] == "rpc")
				{
					// The server runs every RPC a client sends (it is among the peers of each mode) and
					// relays it to the others the mode names.
					Post(peer, line, Enum.Parse<RPCMode>(f[2]));
					Run(f);
				}
			}
		}
	}
}

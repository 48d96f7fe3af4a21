// Stand-in for Unity's legacy networking (Network, NetworkView, NetworkPlayer, RPCs, the state
// synchronization of observed Transforms) and its master server, carried over TCP on loopback
// between host processes. The server relays the clients' RPCs and states, keeps the buffered RPCs
// for peers that join later, and numbers no views itself: a level's scene views are numbered in
// creation order, so every peer agrees. The master server's host list is a folder of entry files
// on this machine (MasterServer.registryFolder).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace UnityEngine
{
	public enum RPCMode
	{
		Server = 0,
		Others = 1,
		OthersBuffered = 5,
		All = 2,
		AllBuffered = 6
	}

	public enum NetworkPeerType
	{
		Disconnected,
		Server,
		Client,
		Connecting
	}

	public enum NetworkConnectionError
	{
		NoError = 0,
		CreateSocketOrThreadFailure = -2,
		ConnectionFailed = 15,
		TooManyConnectedPlayers = 18,
		InvalidPassword = 23
	}

	public enum NetworkDisconnection
	{
		LostConnection = 20,
		Disconnected = 19
	}

	public enum ConnectionTesterStatus
	{
		Error = -2,
		Undetermined = -1,
		PublicIPIsConnectable = 2,
		PublicIPPortBlocked = 3,
		PublicIPNoServerStarted = 4,
		LimitedNATPunchthroughPortRestricted = 5,
		LimitedNATPunchthroughSymmetric = 6,
		NATpunchthroughFullCone = 7,
		NATpunchthroughAddressRestrictedCone = 8
	}

	public enum MasterServerEvent
	{
		RegistrationFailedGameName,
		RegistrationFailedGameType,
		RegistrationFailedNoServer,
		RegistrationSucceeded,
		HostListReceived
	}

	public struct NetworkPlayer
	{
		internal int id;

		public string externalIP
		{
			// Always loopback here, whereas Unity gives the player's actual address.
			get { return "127.0.0.1"; }
		}

		public override string ToString()
		{
			return id.ToString();
		}
	}

	public class HostData
	{
		public string gameType;
		public string gameName;
		public string[] ip;
		public int port;
		public int connectedPlayers;
		public int playerLimit;
		public bool passwordProtected;
	}

	public class NetworkView : Behaviour
	{
		public int group;
		/// <summary>What the owner synchronizes to the other peers; a Transform sends its position and rotation.</summary>
		public Component observed;
		internal int owner;
		internal int viewID;

		public bool isMine
		{
			get { return owner == Network.player.id; }
		}

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			Network.Send(this, name, mode, args);
		}
	}

	/// <summary>One connection to another peer: a reader thread fills the inbox, writes are locked.</summary>
	class Peer
	{
		public TcpClient socket;
		public BinaryWriter writer;
		public int id = -1;

		public Peer(TcpClient socket, ConcurrentQueue<KeyValuePair<Peer, object[]>> inbox)
		{
			this.socket = socket;
			writer = new BinaryWriter(socket.GetStream());
			Thread reader = new Thread(() =>
			{
				BinaryReader r = new BinaryReader(socket.GetStream());
				try
				{
					while (true)
						inbox.Enqueue(new KeyValuePair<Peer, object[]>(this, Read(r)));
				}
				catch (Exception)
				{
					inbox.Enqueue(new KeyValuePair<Peer, object[]>(this, new object[] { "closed" }));
				}
			});
			reader.IsBackground = true;
			reader.Start();
		}

		public void Write(object[] message)
		{
			try
			{
				lock (writer)
				{
					writer.Write(message.Length);
					foreach (object o in message)
						WriteValue(o);
					writer.Flush();
				}
			}
			catch (Exception)
			{
			}
		}

		void WriteValue(object o)
		{
			if (o is int i)
			{
				writer.Write('i');
				writer.Write(i);
			}
			else if (o is float f)
			{
				writer.Write('f');
				writer.Write(f);
			}
			else if (o is bool b)
			{
				writer.Write('b');
				writer.Write(b);
			}
			else if (o is string s)
			{
				writer.Write('s');
				writer.Write(s);
			}
			else if (o is Vector3 v)
			{
				writer.Write('v');
				writer.Write(v.x);
				writer.Write(v.y);
				writer.Write(v.z);
			}
			else if (o is Quaternion q)
			{
				writer.Write('q');
				writer.Write(q.x);
				writer.Write(q.y);
				writer.Write(q.z);
				writer.Write(q.w);
			}
			else
				throw new ArgumentException("RPC argument of type " + o.GetType().Name + " cannot be sent");
		}

		static object[] Read(BinaryReader r)
		{
			object[] message = new object[r.ReadInt32()];
			for (int n = 0; n < message.Length; n++)
			{
				switch (r.ReadChar())
				{
					case 'i': message[n] = r.ReadInt32(); break;
					case 'f': message[n] = r.ReadSingle(); break;
					case 'b': message[n] = r.ReadBoolean(); break;
					case 's': message[n] = r.ReadString(); break;
					case 'v': message[n] = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle()); break;
					default: message[n] = new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle()); break;
				}
			}
			return message;
		}

		public void Close()
		{
			socket.Close();
		}
	}

	public static class Network
	{
		public static NetworkPeerType peerType = NetworkPeerType.Disconnected;
		public static NetworkPlayer player;
		public static string incomingPassword = string.Empty;
		public static bool isMessageQueueRunning = true;
		internal static int listenPort;
		internal static int maxConnections;
		static readonly ConcurrentQueue<KeyValuePair<Peer, object[]>> inbox = new ConcurrentQueue<KeyValuePair<Peer, object[]>>();
		static readonly List<string> pending = new List<string>();
		static readonly List<Peer> clients = new List<Peer>();
		static readonly List<object[]> buffer = new List<object[]>();
		static readonly bool[] sending = { true, true, true, true, true, true, true, true };
		static readonly List<object[]> held = new List<object[]>();
		static TcpListener listener;
		static Peer server;
		static string password = string.Empty;
		static int nextPlayer;
		static int nextView;

		public static bool isServer
		{
			get { return peerType == NetworkPeerType.Server; }
		}

		public static bool isClient
		{
			get { return peerType == NetworkPeerType.Client; }
		}

		public static NetworkPlayer[] connections
		{
			get
			{
				List<NetworkPlayer> players = new List<NetworkPlayer>();
				if (isServer)
					foreach (Peer c in clients)
						players.Add(new NetworkPlayer { id = c.id });
				else if (isClient)
					players.Add(new NetworkPlayer());
				return players.ToArray();
			}
		}

		static NetworkView View(int viewID, bool inactiveToo = false)
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy || inactiveToo)
					foreach (Component c in go.components)
						if (c is NetworkView v && v.viewID == viewID)
							return v;
			return null;
		}

		/// <summary>An RPC from this peer: run here where the mode includes this peer, and send it on.</summary>
		internal static void Send(NetworkView view, string name, RPCMode mode, object[] args)
		{
			if (peerType == NetworkPeerType.Disconnected)
			{
				Debug.Log("Can't send RPC function since no connection was started");
				return;
			}
			if (mode == RPCMode.All || mode == RPCMode.AllBuffered || mode == RPCMode.Server && isServer)
				Engine.Send(view.gameObject, name, args);
			if (mode == RPCMode.Server && isServer)
				return;
			object[] message = new object[args.Length + 6];
			message[0] = "rpc";
			message[1] = view.viewID;
			message[2] = name;
			message[3] = (int)mode;
			message[4] = player.id;
			message[5] = view.group;
			Array.Copy(args, 0, message, 6, args.Length);
			Out(message, view.group);
		}

		static void Out(object[] message, int group)
		{
			if (group >= 0 && group < sending.Length && !sending[group])
			{
				held.Add(message);
				return;
			}
			if (isServer)
			{
				if (IsBuffered(message))
					buffer.Add(message);
				foreach (Peer c in clients.ToArray())
					c.Write(message);
			}
			else if (server != null)
				server.Write(message);
		}

		static bool IsBuffered(object[] message)
		{
			string kind = (string)message[0];
			return kind == "inst" || kind == "rpc" && ((RPCMode)message[3] == RPCMode.AllBuffered || (RPCMode)message[3] == RPCMode.OthersBuffered);
		}

		internal static void Poll()
		{
			string[] events = pending.ToArray();
			pending.Clear();
			foreach (string e in events)
				if (e == "HostList")
					Engine.Broadcast("OnMasterServerEvent", MasterServerEvent.HostListReceived);
				else
					Engine.Broadcast("OnFailedToConnect", (NetworkConnectionError)int.Parse(e));
			// An instantiation ends the frame's batch, so the new object starts before its RPCs arrive.
			KeyValuePair<Peer, object[]> next;
			while (isMessageQueueRunning && inbox.TryDequeue(out next))
			{
				Receive(next.Key, next.Value);
				if ((string)next.Value[0] == "inst")
					break;
			}
			SendStates();
		}

		/// <summary>The frames between two state updates: about 15 a second, Unity's default send rate.</summary>
		const int syncFrames = 3;

		/// <summary>The owner of each active view that observes a Transform sends its position and rotation, while its group sends.</summary>
		static void SendStates()
		{
			if (!isServer && !isClient || Time.frameCount % syncFrames != 0)
				return;
			// Only an observed Transform is sent here, whereas Unity also synchronizes an observed
			// Animation, Rigidbody or script, whose OnSerializeNetworkView writes the state.
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is NetworkView view && view.isMine && view.observed is Transform t && sending[view.group])
							Out(new object[] { "state", view.viewID, t.position, t.rotation }, view.group);
		}

		internal static void Later(string e)
		{
			pending.Add(e);
		}

		static void Receive(Peer from, object[] m)
		{
			switch ((string)m[0])
			{
				case "hello":
					if (clients.Count >= maxConnections)
						Refuse(from, NetworkConnectionError.TooManyConnectedPlayers);
					else if (incomingPassword != string.Empty && (string)m[1] != incomingPassword)
						Refuse(from, NetworkConnectionError.InvalidPassword);
					else
					{
						from.id = ++nextPlayer;
						clients.Add(from);
						from.Write(new object[] { "welcome", from.id });
						foreach (object[] b in buffer.ToArray())
							from.Write(b);
						MasterServer.Update(clients.Count + 1);
						Engine.Broadcast("OnPlayerConnected", new NetworkPlayer { id = from.id });
					}
					break;
				case "welcome":
					player.id = (int)m[1];
					peerType = NetworkPeerType.Client;
					Engine.Broadcast("OnConnectedToServer");
					break;
				case "refuse":
					Close();
					Engine.Broadcast("OnFailedToConnect", (NetworkConnectionError)(int)m[1]);
					break;
				case "rpc":
					Relay(from, m);
					NetworkView view = View((int)m[1]);
					if (view != null && ((RPCMode)m[3] != RPCMode.Server || isServer))
					{
						object[] args = new object[m.Length - 6];
						Array.Copy(m, 6, args, 0, args.Length);
						Engine.Send(view.gameObject, (string)m[2], args);
					}
					break;
				case "state":
					Relay(from, m);
					// A hidden object follows too, as the server's copy of a player's build markers must.
					NetworkView synced = View((int)m[1], true);
					if (synced != null && !synced.isMine && synced.observed is Transform moved)
					{
						moved.position = (Vector3)m[2];
						moved.rotation = (Quaternion)m[3];
					}
					break;
				case "inst":
					Relay(from, m);
					Spawn(Engine.FindPrefab((string)m[1]), (Vector3)m[2], (Quaternion)m[3], (int)m[4], (int)m[5]);
					break;
				case "destroy":
					Relay(from, m);
					buffer.RemoveAll(b => (string)b[0] == "inst" && (int)b[5] == (int)m[1] || (string)b[0] == "rpc" && (int)b[1] == (int)m[1]);
					NetworkView gone = View((int)m[1]);
					if (gone != null)
						Object.Destroy(gone.gameObject);
					break;
				case "destroyplayer":
					Relay(from, m);
					buffer.RemoveAll(b => (string)b[0] == "inst" && (int)b[4] == (int)m[1]);
					foreach (GameObject go in Engine.objects.ToArray())
					{
						List<NetworkView> views = Views(go);
						if (go.transform.parent == null && views.Count > 0 && views[0].owner == (int)m[1] && views[0].viewID >= 1000000)
							Object.Destroy(go);
					}
					break;
				case "bye":
				case "closed":
					if (isServer && clients.Contains(from))
					{
						clients.Remove(from);
						from.Close();
						MasterServer.Update(clients.Count + 1);
						Engine.Broadcast("OnPlayerDisconnected", new NetworkPlayer { id = from.id });
					}
					else if (isClient && from == server)
					{
						Close();
						Engine.Broadcast("OnDisconnectedFromServer", NetworkDisconnection.LostConnection);
					}
					break;
			}
		}

		/// <summary>The server hands a client's message on to the other clients, and keeps it if buffered.</summary>
		static void Relay(Peer from, object[] m)
		{
			if (!isServer || (string)m[0] == "rpc" && (RPCMode)m[3] == RPCMode.Server)
				return;
			if (IsBuffered(m))
				buffer.Add(m);
			foreach (Peer c in clients.ToArray())
				if (c != from)
					c.Write(m);
		}

		static void Refuse(Peer peer, NetworkConnectionError error)
		{
			peer.Write(new object[] { "refuse", (int)error });
		}

		/// <summary>After a level is built: its scene views get numbers from its build index, in creation order.</summary>
		internal static void LevelLoaded(int levelIndex, List<GameObject> built)
		{
			int n = 0;
			foreach (GameObject go in built)
				foreach (Component c in go.components)
					if (c is NetworkView view)
						view.viewID = (levelIndex + 1) * 10000 + ++n;
		}

		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			try
			{
				// Listens on loopback only and ignores useNat, whereas Unity's server also takes
				// connections from other machines and can use NAT punchthrough.
				listener = new TcpListener(IPAddress.Loopback, listenPort);
				listener.Start();
			}
			catch (SocketException)
			{
				listener = null;
				return NetworkConnectionError.CreateSocketOrThreadFailure;
			}
			Network.listenPort = listenPort;
			maxConnections = connections;
			peerType = NetworkPeerType.Server;
			player.id = 0;
			nextPlayer = 0;
			TcpListener l = listener;
			Thread accept = new Thread(() =>
			{
				try
				{
					while (true)
						new Peer(l.AcceptTcpClient(), inbox);
				}
				catch (Exception)
				{
				}
			});
			accept.IsBackground = true;
			accept.Start();
			Engine.Broadcast("OnServerInitialized");
			return NetworkConnectionError.NoError;
		}

		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			return Connect(IP, remotePort, string.Empty);
		}

		public static NetworkConnectionError Connect(string IP, int remotePort, string password)
		{
			try
			{
				TcpClient socket = new TcpClient();
				socket.Connect(IP, remotePort);
				server = new Peer(socket, inbox);
				peerType = NetworkPeerType.Connecting;
				server.Write(new object[] { "hello", password });
			}
			catch (SocketException)
			{
				Later(((int)NetworkConnectionError.ConnectionFailed).ToString());
			}
			return NetworkConnectionError.NoError;
		}

		public static NetworkConnectionError Connect(HostData hostData)
		{
			return Connect(hostData.ip[0], hostData.port);
		}

		public static NetworkConnectionError Connect(HostData hostData, string password)
		{
			return Connect(hostData.ip[0], hostData.port, password);
		}

		static void Close()
		{
			foreach (Peer c in clients)
				c.Close();
			clients.Clear();
			if (server != null)
				server.Close();
			server = null;
			if (listener != null)
				listener.Stop();
			listener = null;
			if (peerType == NetworkPeerType.Server)
				MasterServer.UnregisterHost();
			buffer.Clear();
			held.Clear();
			peerType = NetworkPeerType.Disconnected;
			player.id = 0;
		}

		public static void Disconnect()
		{
			if (peerType == NetworkPeerType.Disconnected)
				return;
			foreach (Peer c in clients)
				c.Write(new object[] { "bye" });
			if (server != null)
				server.Write(new object[] { "bye" });
			Close();
			Engine.Broadcast("OnDisconnectedFromServer", NetworkDisconnection.Disconnected);
		}

		/// <summary>
		/// sendDisconnectionNotification is ignored here and the client is always sent a goodbye,
		/// whereas Unity skips that notice when it is false.
		/// </summary>
		public static void CloseConnection(NetworkPlayer target, bool sendDisconnectionNotification)
		{
			Peer peer = clients.Find(c => c.id == target.id);
			if (peer == null)
				return;
			peer.Write(new object[] { "bye" });
			Receive(peer, new object[] { "bye" });
		}

		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			int first = 1000000 + player.id * 100000 + nextView + 1;
			GameObject go = Spawn(prefab, position, rotation, player.id, first);
			nextView += Views(go).Count;
			if (peerType != NetworkPeerType.Disconnected)
				Out(new object[] { "inst", prefab.name, position, rotation, player.id, first, group }, group);
			return prefab is GameObject ? (Object)go : go.GetComponent(prefab.GetType());
		}

		static GameObject Spawn(Object prefab, Vector3 position, Quaternion rotation, int owner, int firstView)
		{
			Object made = Engine.Clone(prefab, position, rotation, go =>
			{
				foreach (NetworkView view in Views(go))
				{
					view.owner = owner;
					view.viewID = firstView++;
				}
			});
			return made as GameObject ?? ((Component)made).gameObject;
		}

		static List<NetworkView> Views(GameObject root)
		{
			List<NetworkView> views = new List<NetworkView>();
			foreach (GameObject member in Engine.Hierarchy(root))
				foreach (Component c in member.components)
					if (c is NetworkView view)
						views.Add(view);
			return views;
		}

		public static void Destroy(GameObject gameObject)
		{
			NetworkView view = gameObject.GetComponent<NetworkView>();
			Object.Destroy(gameObject);
			if (view != null && peerType != NetworkPeerType.Disconnected)
			{
				object[] message = { "destroy", view.viewID };
				if (isServer)
					Receive(null, message);
				else
					server.Write(message);
			}
		}

		/// <summary>Destroys on every peer what Network.Instantiate made for the player, wherever in it the views are.</summary>
		public static void DestroyPlayerObjects(NetworkPlayer playerID)
		{
			object[] message = { "destroyplayer", playerID.id };
			Receive(null, message);
			if (isClient)
				server.Write(message);
		}

		public static void RemoveRPCs(NetworkPlayer playerID)
		{
			buffer.RemoveAll(b => (string)b[0] == "rpc" && (int)b[4] == playerID.id);
		}

		public static void RemoveRPCsInGroup(int group)
		{
			buffer.RemoveAll(b => (string)b[0] == "rpc" && (int)b[5] == group);
		}

		public static void SetSendingEnabled(int group, bool enabled)
		{
			sending[group] = enabled;
			if (!enabled)
				return;
			foreach (object[] m in held.ToArray())
				if ((string)m[0] == "rpc" && (int)m[5] == group || (string)m[0] == "inst" && (int)m[6] == group)
				{
					held.Remove(m);
					Out(m, group);
				}
		}

		/// <summary>
		/// Empty here, whereas Unity prefixes view IDs and messages with it, so that those sent
		/// under another prefix during a level change are dropped.
		/// </summary>
		public static void SetLevelPrefix(int prefix)
		{
		}

		/// <summary>Whether this machine can listen on the default server port.</summary>
		public static ConnectionTesterStatus TestConnection()
		{
			// Answers at once by trying to listen on local port 25000, whereas Unity's tester
			// contacts a connection test server and returns Undetermined until its result arrives.
			try
			{
				TcpListener test = new TcpListener(IPAddress.Loopback, 25000);
				test.Start();
				test.Stop();
				return ConnectionTesterStatus.PublicIPIsConnectable;
			}
			catch (SocketException)
			{
				return ConnectionTesterStatus.PublicIPPortBlocked;
			}
		}

		public static ConnectionTesterStatus TestConnectionNAT()
		{
			// Same test as TestConnection here, whereas Unity's version tests NAT punchthrough
			// specifically.
			return TestConnection();
		}
	}

	public static class MasterServer
	{
		/// <summary>The folder that holds the registered hosts, one file each.</summary>
		public static string registryFolder = Path.Combine(Path.GetTempPath(), "masterserver");
		static string registered;
		static string[] entry;
		static HostData[] received = new HostData[0];

		public static void RegisterHost(string gameTypeName, string gameName)
		{
			// Writes an entry even when no server was initialized and raises no
			// OnMasterServerEvent, whereas Unity reports RegistrationSucceeded, or
			// RegistrationFailedNoServer when no server runs.
			Directory.CreateDirectory(registryFolder);
			registered = Path.Combine(registryFolder, gameTypeName + "." + Environment.ProcessId + ".host");
			entry = new[] { gameTypeName, gameName, "127.0.0.1", Network.listenPort.ToString(), "1", (Network.maxConnections + 1).ToString(), (Network.incomingPassword != string.Empty).ToString() };
			File.WriteAllLines(registered, entry);
		}

		/// <summary>The server's entry follows its player count.</summary>
		internal static void Update(int players)
		{
			if (registered == null)
				return;
			entry[4] = players.ToString();
			File.WriteAllLines(registered, entry);
		}

		public static void UnregisterHost()
		{
			if (registered != null && File.Exists(registered))
				File.Delete(registered);
			registered = null;
		}

		public static void RequestHostList(string gameTypeName)
		{
			List<HostData> hosts = new List<HostData>();
			if (Directory.Exists(registryFolder))
				foreach (string file in Directory.GetFiles(registryFolder, gameTypeName + ".*.host"))
				{
					if (!Alive(file))
						continue;
					string[] l = File.ReadAllLines(file);
					hosts.Add(new HostData { gameType = l[0], gameName = l[1], ip = new[] { l[2] }, port = int.Parse(l[3]), connectedPlayers = int.Parse(l[4]), playerLimit = int.Parse(l[5]), passwordProtected = bool.Parse(l[6]) });
				}
			received = hosts.ToArray();
			Network.Later("HostList");
		}

		/// <summary>An entry is dropped when the process that registered it has ended.</summary>
		static bool Alive(string file)
		{
			string[] parts = Path.GetFileName(file).Split('.');
			try
			{
				return !System.Diagnostics.Process.GetProcessById(int.Parse(parts[parts.Length - 2])).HasExited;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		public static HostData[] PollHostList()
		{
			return received;
		}

		public static void ClearHostList()
		{
			received = new HostData[0];
		}
	}
}

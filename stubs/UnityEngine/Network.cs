// Stand-in for Unity's legacy networking (Network, NetworkView, NetworkPlayer, RPCs) and its
// master server. This peer works alone: InitializeServer makes it the server, RPCs meant for it
// run on the [RPC] methods of the view's object by name, Network.Instantiate clones locally owned
// by this peer. The master server's host list is a folder of entry files on this machine
// (MasterServer.registryFolder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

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
		internal int owner;

		public bool isMine
		{
			get { return owner == Network.player.id; }
		}

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			if (Network.peerType == NetworkPeerType.Disconnected)
			{
				Debug.Log("Can't send RPC function since no connection was started");
				return;
			}
			if (mode == RPCMode.All || mode == RPCMode.AllBuffered || mode == RPCMode.Server && Network.isServer)
				Network.Run(this, name, args);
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
		static readonly List<string> pending = new List<string>();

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
			get { return new NetworkPlayer[0]; }
		}

		internal static void Run(NetworkView view, string name, object[] args)
		{
			foreach (Component c in view.gameObject.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				MethodInfo m = mb == null ? null : Engine.Find(mb.GetType(), name, args.Length);
				if (m == null)
					continue;
				try
				{
					m.Invoke(mb, args);
				}
				catch (TargetInvocationException e)
				{
					Engine.Report(mb, name, e.InnerException);
				}
				catch (ArgumentException e)
				{
					Engine.Report(mb, name, e);
				}
			}
		}

		internal static void Poll()
		{
			string[] events = pending.ToArray();
			pending.Clear();
			foreach (string e in events)
			{
				if (e == "HostList")
					Engine.Broadcast("OnMasterServerEvent", MasterServerEvent.HostListReceived);
				else
					Engine.Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
			}
		}

		internal static void Later(string e)
		{
			pending.Add(e);
		}

		internal static void LevelLoaded()
		{
		}

		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			peerType = NetworkPeerType.Server;
			Network.listenPort = listenPort;
			Network.maxConnections = connections;
			Engine.Broadcast("OnServerInitialized");
			return NetworkConnectionError.NoError;
		}

		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			Later("Failed");
			return NetworkConnectionError.NoError;
		}

		public static NetworkConnectionError Connect(HostData hostData)
		{
			return Connect(hostData.ip[0], hostData.port);
		}

		public static NetworkConnectionError Connect(HostData hostData, string password)
		{
			return Connect(hostData.ip[0], hostData.port);
		}

		public static void Disconnect()
		{
			if (peerType == NetworkPeerType.Server)
				MasterServer.UnregisterHost();
			peerType = NetworkPeerType.Disconnected;
		}

		public static void CloseConnection(NetworkPlayer target, bool sendDisconnectionNotification)
		{
		}

		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			Object made = Object.Instantiate(prefab, position, rotation);
			GameObject go = made as GameObject ?? ((Component)made).gameObject;
			foreach (GameObject member in Engine.Hierarchy(go))
				foreach (Component c in member.components)
					if (c is NetworkView view)
						view.owner = player.id;
			return made;
		}

		public static void Destroy(GameObject gameObject)
		{
			Object.Destroy(gameObject);
		}

		public static void DestroyPlayerObjects(NetworkPlayer playerID)
		{
		}

		public static void RemoveRPCs(NetworkPlayer playerID)
		{
		}

		public static void RemoveRPCsInGroup(int group)
		{
		}

		public static void SetSendingEnabled(int group, bool enabled)
		{
		}

		public static void SetLevelPrefix(int prefix)
		{
		}

		/// <summary>Whether this machine can listen on the default server port.</summary>
		public static ConnectionTesterStatus TestConnection()
		{
			try
			{
				TcpListener listener = new TcpListener(IPAddress.Loopback, 25000);
				listener.Start();
				listener.Stop();
				return ConnectionTesterStatus.PublicIPIsConnectable;
			}
			catch (SocketException)
			{
				return ConnectionTesterStatus.PublicIPPortBlocked;
			}
		}

		public static ConnectionTesterStatus TestConnectionNAT()
		{
			return TestConnection();
		}
	}

	public static class MasterServer
	{
		/// <summary>The folder that holds the registered hosts, one file each.</summary>
		public static string registryFolder = Path.Combine(Path.GetTempPath(), "masterserver");
		static string registered;
		static HostData[] received = new HostData[0];

		public static void RegisterHost(string gameTypeName, string gameName)
		{
			Directory.CreateDirectory(registryFolder);
			registered = Path.Combine(registryFolder, gameTypeName + "." + Environment.ProcessId + ".host");
			File.WriteAllLines(registered, new[] { gameTypeName, gameName, "127.0.0.1", Network.listenPort.ToString(), "1", (Network.maxConnections + 1).ToString(), (Network.incomingPassword != string.Empty).ToString() });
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
					string[] l = File.ReadAllLines(file);
					hosts.Add(new HostData { gameType = l[0], gameName = l[1], ip = new[] { l[2] }, port = int.Parse(l[3]), connectedPlayers = int.Parse(l[4]), playerLimit = int.Parse(l[5]), passwordProtected = bool.Parse(l[6]) });
				}
			received = hosts.ToArray();
			Network.Later("HostList");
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

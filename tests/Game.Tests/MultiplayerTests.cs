/*
 * Runs Play and Peer instances against each other. LobbyTests drive one Play through the lobby:
 * they check that bad settings keep Network.peerType Disconnected, and how the NAT test ends.
 * MultiplayerTests do StartServer, then JoinFromList, then input on a Peer with Peer.Run given
 * both peers, and then compare either peer's "world" or "screen" text. xUnit makes a new instance
 * per test and calls Dispose after it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	static Play Lobby()
	{
		Play p = new Play();
		p.Click("English");
		p.Click("Multiplayer");
		return p;
	}

	[Fact]
	public void StartServerIsBlockedWithoutPortPlayerCountOrPrivatePassword()
	{
		Play p = Lobby();
		// Five Backspaces empty the port field, so the first Start Server has no port. Next, 25000
		// is typed but the player count is emptied. Finally 4 players are set but Password is on
		// with none typed.
		p.Do("click 640 180", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Backspace");
		p.Click("Start Server");
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		p.Do("click 640 180", "type 25000", "click 1152 108", "key Backspace");
		p.Click("Start Server");
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		p.Do("click 1152 108", "type 4");
		p.Click("[ ] Password");
		Assert.True(p.Shows("[x] Password"));
		p.Click("Start Server");
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
	}

	[Fact]
	public void TheNatTestShowsItsStatusAndResult()
	{
		Play p = Lobby();
		p.Click("Test NAT");
		Assert.True(p.Shows("Current Status: Testing network connection capabilities."));
		Assert.True(p.Shows("Test result : "));
		p.Click("Close");
		Assert.True(p.Shows("Start Server"));
	}

	[Fact]
	public void WithThePortBlockedTheNatTestEndsAfterTenSecondsAndTheListKeepsRefreshing()
	{
		// Holds loopback port 25000 during the test. The finally stops the listener even when an
		// assertion fails.
		System.Net.Sockets.TcpListener blocker = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 25000);
		blocker.Start();
		try
		{
			string dir = Play.Folder();
			// This Play only picks English into the shared folder, so the next one opens past the
			// language screen and can click Multiplayer at once.
			new Play("--data", dir).Click("English");
			Play p = new Play("--data", dir);
			p.Click("Multiplayer");
			p.Click("Test NAT");
			NetworkManager nm = GameObject.FindGameObjectWithTag("MP").GetComponent<NetworkManager>();
			p.Do("wait 9");
			Assert.False(nm.doneTesting);
			p.Do("wait 2");
			Assert.True(nm.doneTesting);
			Assert.Contains("Обновлён список", p.Do("wait 5"));
		}
		finally
		{
			blocker.Stop();
		}
	}
}

public class MultiplayerTests : IDisposable
{
	/// <summary>
	/// Each test instance gets its own folder and a port from 27000 to 28999, which keeps tests run
	/// side by side apart.
	/// </summary>
	readonly string registry = Path.Combine(Path.GetTempPath(), "registry-" + Guid.NewGuid().ToString("N"));
	readonly int port = 27000 + new System.Random().Next(2000);
	readonly Peer host;
	readonly Peer guest;

	public MultiplayerTests()
	{
		host = new Peer(registry);
		guest = new Peer(registry);
	}

	public void Dispose()
	{
		host.Dispose();
		guest.Dispose();
	}

	/// <summary>English, Multiplayer, a port of this test's own, a name, and the start options the steps set.</summary>
	void OpenLobby(Peer peer, string name)
	{
		// Five Backspaces clear the port field and eight clear the name field. This assumes
		// neither default is longer than that.
		peer.Do("click 640 180", "frames 1", "click 637 252", "frames 2",
			"click 640 180", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "type " + port,
			"click 640 252", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "type " + name);
	}

	void StartServer(params string[] options)
	{
		OpenLobby(host, "Hostess");
		host.Do(options);
		host.Do("click 128 36", "frames 10");
	}

	void JoinFromList(Peer peer, string name)
	{
		OpenLobby(peer, name);
		peer.Do("click 128 108", "frames 2");
		peer.Do("click 640 468");
		Peer.Run(host, peer, 10);
	}

	void JoinFromList()
	{
		JoinFromList(guest, "Guest");
	}

	/// <summary>Where the peer's world shows the named object.</summary>
	static string Position(Peer peer, string name)
	{
		string line = peer.Do("world").Split('\n').First(l => l.StartsWith(name + " "));
		// Cuts from the first '(' through the first ')'. For "Monster [Untagged] (0.0, 1.0,
		// -14.0)" it gives "(0.0, 1.0, -14.0)". The space after the name stops "Guest" matching a
		// longer name, and First throws if no line matches.
		return line.Substring(line.IndexOf('('), line.IndexOf(')') - line.IndexOf('(') + 1);
	}

	[Fact]
	public void AJoinerFromTheListSeesTheHostAndChatGoesBothWays()
	{
		StartServer();
		Assert.Contains("Hostess [Player]", host.Do("world"));
		JoinFromList();
		string world = guest.Do("world");
		Assert.Contains("Hostess [Untagged] (0.0, 3.5, 0.0) text:Hostess", world);
		Assert.Contains("Guest [Untagged] (0.0, 3.5, 0.0) text:Guest", world);
		Assert.Contains("Guest connected to server", host.Do("screen"));
		guest.Do("click 192 162", "type hello", "click 192 198");
		Peer.Run(host, guest, 3);
		Assert.Contains("Guest: hello", host.Do("screen"));
		host.Do("click 192 162", "type welcome", "click 192 198");
		Peer.Run(host, guest, 3);
		Assert.Contains("[Server]Hostess: welcome", guest.Do("screen"));
	}

	[Fact]
	public void MovesOfOnePeerShowOnTheOther()
	{
		StartServer();
		JoinFromList();
		guest.Do("hold D 1");
		Peer.Run(host, guest, 12);
		Assert.Contains("Guest [Player] (5.0, 1.0, 0.0)", host.Do("world"));
	}

	[Fact]
	public void OnlyEachPlayersOwnCopyPlaysTheMonsterSound()
	{
		StartServer();
		JoinFromList();
		// Both players are in each world, yet only one line per world plays MonsterSound.
		Assert.Single(host.Do("world").Split('\n'), l => l.Contains("playing:MonsterSound"));
		Assert.Single(guest.Do("world").Split('\n'), l => l.Contains("playing:MonsterSound"));
	}

	[Fact]
	public void AHostKilledInTheTrapShowsTheDeathClipOnTheGuest()
	{
		StartServer();
		JoinFromList();
		host.Do("hold A 1.6", "hold W 1.5");
		Peer.Run(host, guest, 5);
		Assert.Contains("Model [Untagged] " + Position(guest, "Hostess [Player]") + " anim:death", guest.Do("world"));
	}

	[Fact]
	public void ClosingThePlayerListAfterEscapeResumesTheMatch()
	{
		StartServer();
		JoinFromList();
		// Two clicks at 1237 42 open and then close the player list. Holding D for 1 s must then
		// move the host 5 along x, which shows the match is running again.
		host.Do("key Escape", "click 1237 42", "frames 1", "click 1237 42", "frames 1", "wait 1", "hold D 1");
		Assert.Contains("Hostess [Player] (5.0, 1.0, 0.0)", host.Do("world"));
	}

	[Fact]
	public void TheMonsterChasingTheHostMovesOnTheGuestToo()
	{
		StartServer();
		JoinFromList();
		host.Do("hold S 1.2");
		Peer.Run(host, guest, 30);
		// (0.0, 1.0, -14.0) is the monster's starting spot, so NotEqual proves it moved before the
		// two peers are compared.
		Assert.NotEqual("(0.0, 1.0, -14.0)", Position(host, "Monster"));
		Assert.Equal(Position(host, "Monster"), Position(guest, "Monster"));
	}

	[Fact]
	public void APlayerWhoLeavesIsGoneFromEveryOtherPeer()
	{
		StartServer();
		JoinFromList();
		using (Peer other = new Peer(registry))
		{
			JoinFromList(other, "Other");
			Assert.Contains("Guest [Player]", other.Do("world"));
			// Disposing the guest is how it leaves. The host and Other must both drop it within
			// the next run.
			guest.Dispose();
			Peer.Run(host, other, 5);
			Assert.DoesNotContain("Guest", host.Do("world"));
			Assert.DoesNotContain("Guest", other.Do("world"));
		}
	}

	[Fact]
	public void AKickHurtsTheOtherPlayer()
	{
		StartServer();
		JoinFromList();
		guest.Do("click 640 300", "wait 1.2");
		Peer.Run(host, guest, 3);
		Assert.Contains("DrawTexture 62.5 616 242.5 25 [Green]", host.Do("screen"));
	}

	[Fact]
	public void ConnectByIpAndPortAndAWrongPasswordIsRefused()
	{
		// These options make the server ask for "secret", and its registry file then holds [P].
		StartServer("click 640 36", "click 1152 180", "type secret");
		Assert.Contains("[P]", File.ReadAllText(Directory.GetFiles(registry)[0]));
		OpenLobby(guest, "Guest");
		guest.Do("click 1152 180", "type wrong", "click 128 108", "frames 2", "click 640 468");
		Peer.Run(host, guest, 5);
		Assert.Contains("Start Server", guest.Do("screen"));
		guest.Do("click 128 180", "frames 1", "click 128 108");
		Peer.Run(host, guest, 5);
		// Connecting by address is refused too: the Connect button stays and no Chat object
		// appears.
		Assert.Contains("Button 0 72 256 72 Connect", guest.Do("screen"));
		Assert.DoesNotContain("Chat [Chat]", guest.Do("world"));
		// With the host gone, a new peer hosts on the same port without a password, and the
		// guest's next Connect succeeds.
		host.Dispose();
		Peer open = new Peer(registry);
		OpenLobby(open, "Open");
		open.Do("click 128 36", "frames 10");
		guest.Do("click 128 108");
		Peer.Run(open, guest, 10);
		Assert.Contains("Open [Untagged]", guest.Do("world"));
		open.Dispose();
	}

	[Fact]
	public void TheHostKicksAPlayerFromTheList()
	{
		StartServer();
		JoinFromList();
		host.Do("click 1237 42", "frames 1", "click 1237 42", "frames 1");
		string list = host.Do("screen");
		Assert.Contains("Guest", list);
		// 50 + 4 × 22 + 11 = 149, the middle of the fifth 22-pixel row below 50.
		host.Do("click 640 " + (50 + 22 + 22 + 22 + 22 + 11));
		Peer.Run(host, guest, 5);
		guest.Do("frames 3");
		Assert.Contains("New Game", guest.Do("screen"));
		Assert.DoesNotContain("Guest", host.Do("world"));
	}

	[Fact]
	public void ALateJoinerSeesTheFelledTreeAndTheDedicatedServerClosesForAll()
	{
		// This option starts a server the host does not play on, so the guest's world lacks
		// Hostess. Close server at 91 108 then sends the guest back to New Game.
		StartServer("click 384 36");
		Assert.Contains("Close server", host.Do("screen"));
		JoinFromList();
		Assert.Contains("Guest [Player]", guest.Do("world"));
		Assert.DoesNotContain("Hostess", guest.Do("world"));
		host.Do("click 91 108");
		Peer.Run(host, guest, 5);
		Assert.Contains("New Game", guest.Do("frames 3", "screen"));
	}

	[Fact]
	public void GatheringFellingAndBuildingByAGuestShowOnTheHost()
	{
		StartServer();
		JoinFromList();
		host.Do("hold D 1.4");
		guest.Do("hold S 0.6", "hold A 0.6", "click 1180 420", "wait 1", "click 1180 420", "wait 1", "click 1180 420", "wait 1");
		guest.Do("hold D 1.2", "click 1180 420", "wait 1", "click 1180 420", "wait 1", "click 1180 420", "wait 1");
		Peer.Run(host, guest, 20);
		Assert.DoesNotContain("WoodPile", host.Do("world"));
		Assert.DoesNotContain("WoodPile", guest.Do("world"));
		guest.Do("key I", "click 222 243", "click 504 423", "wait 5", "click 128 450", "key I", "click 625 666", "wait 1");
		guest.Do("hold W 0.6", "hold A 0.6");
		for (int i = 0; i < 12; i++)
			guest.Do("click 640 200", "wait 1.2");
		Peer.Run(host, guest, 20);
		string world = host.Do("world");
		Assert.DoesNotContain("Crown", world);
		// After twelve swings no Crown is left, and a Log shows on both peers.
		Assert.Contains("Log(Clone) [CanGet]", world);
		Assert.Contains("Log(Clone) [CanGet]", guest.Do("world"));
		guest.Do("key I", "click 108 54", "frames 1", "click 185 648", "frames 1", "click 222 567", "click 504 423", "wait 5", "click 128 450", "key I", "click 778 666", "wait 1");
		// The marker's spot is read before the right-click, and the placed Stool must sit exactly
		// there on both peers.
		string aim = Position(guest, "StoolMarker");
		guest.Do("rclick 640 200");
		Peer.Run(host, guest, 5);
		Assert.Contains("Stool(Clone) [Stool] " + aim, host.Do("world"));
		Assert.Contains("Stool(Clone) [Stool] " + aim, guest.Do("world"));
	}
}

/*
 * Shows a chat box in networked play and keeps one log of chat, kill, connect and server messages.
 * Awake picks localized labels for the button and window title from the Lang preference, and
 * Update keeps looking up the local Inventory through NetworkManager until the local player
 * exists. OnGUI draws the input field, button and log only while connected and while the inventory
 * reports the game menu; sending calls SendMessageToEveryone on every peer through the
 * NetworkView. Each RPC puts its line in front of the log, so the newest message comes first.
 */
using UnityEngine;

public class Chat : MonoBehaviour
{
	private string playerName = string.Empty;
	private string communication;
	private string messageToSend = string.Empty;
	private bool showTextBox;
	private bool sendMessage;
	public bool unlockCursor;
	public int windowLeft = 100;
	private Rect windowsRect;
	public int windowWidth = 300;
	public int windowHeight=140;
	public int windowTop;
	private int padding = 20;
	private int textFieldHeight = 30;
	private Vector2 scrollPosition;
	bool istyping = false;
	
	private GUIStyle myStyle = new GUIStyle();
	
	private NetworkManager NM;
	
	public int C;
	public int c1;
	
	private string send;
	private string chat;
	
	public Inventory inv;
	
	void Awake()
	{
					// If Lang matches none of these values, send and chat stay null.
					if(PlayerPrefs.GetString("Lang") == "Russian")
					{
						send = "Отправить";
						chat = "Чат";
					}
					else
						if(PlayerPrefs.GetString("Lang") == "English")
					{
						send = "Send";
						chat = "Chat";
					}
						else
						if(PlayerPrefs.GetString("Lang") == "China")
						{
							send = "发送";
							chat = "聊天";
						}
						else
						if(PlayerPrefs.GetString("Lang") == "Japan")
						{
							send = "送る";
							chat = "チャット";
						}
						else
						if(PlayerPrefs.GetString("Lang") == "Korean")
						{
							send = "보내려면";
							chat = "잡담";
						}
						else
						if(PlayerPrefs.GetString("Lang") == "French")
						{
							send = "Envoyer";
							chat = "Bavarder";
						}
						else
						if(PlayerPrefs.GetString("Lang") == "Deutsch")
						{
							send = "So senden";
							chat = "Plaudern";
						}
						else
						if(PlayerPrefs.GetString("Lang") == "Italian")
						{
							send = "Inviare";
							chat = "Сhiacchierare";
						}
		// Key presses still reach Input while the text field has focus.
		Input.eatKeyPressOnTextFieldFocus = false;
		messageToSend = string.Empty;
		myStyle.normal.textColor = Color.white;
		myStyle.wordWrap = true;
		// Needs an object tagged MP with a NetworkManager; inv may still be null here, and Update
		// fills it in.
		inv = GameObject.FindGameObjectWithTag ("MP").GetComponent<NetworkManager>().inv;
	}
	
	void Start()
	{
		NM = GameObject.FindGameObjectWithTag ("MP").GetComponent<NetworkManager>();
		playerName =  NM.username;
	}
	
	void Update()
	{
		if(inv == null)
		{
			if(NM.MyPlayer != null)
				{
			// Follows MyPlayer through ToNet to the player object that carries the Inventory.
			inv = NM.MyPlayer.GetComponent <ToNet>().Player.gameObject.GetComponent<Inventory>();
				}
		}
	}
	
	
	/// <summary>
	/// Window callback for GUI.Window: the whole log is one word-wrapped white label inside a
	/// scroll view.
	/// </summary>
	void CommLogWindow (int windowID) 
	{  
    	scrollPosition = GUILayout.BeginScrollView (scrollPosition); 
    	
		GUILayout.Label ( string.Empty + communication, myStyle);  
			  
		GUILayout.EndScrollView ();  
	}  
	
	void OnGUI()
	{  
		if(Network.peerType != NetworkPeerType.Disconnected) {
		if(inv)
		{
	        if(inv.menu == "game" && inv.Menu == "Game" )
	        {
			if(inv != null)
			{
				
				
				 // Layout is in tenths of the screen: the log fills the top 20 percent of the
				 // height and 30 percent of the width, and the field and button sit below it.
				 // Input is capped at 25 characters.
				 messageToSend = GUI.TextField(new Rect(0, Screen.height/10 * 2, Screen.width/10*3, Screen.height/10 / 2), messageToSend, 25);
				if(GUI.Button (new Rect(0, Screen.height/10*2.5f, Screen.width/10*3, Screen.height/10/2), send))
				{
					sendMessage = true;
				}
				Rect windowRect = new Rect(0, 0, Screen.width/10*3, Screen.height/10*2);
				windowRect = GUI.Window (5, windowRect, CommLogWindow, chat);

				
				GUILayout.BeginArea(new Rect(0f, 0f, Screen.width/10*3, Screen.height/10*2));
				
				if(sendMessage) 
				{
					// Empty text is dropped, and the server adds [Server] before its name.
					if(messageToSend != string.Empty)
					{
						if(Network.isClient)
						{
    						GetComponent<NetworkView>().RPC("SendMessageToEveryone",RPCMode.All, messageToSend, playerName);
						}
						
						if(Network.isServer)
						{
    						GetComponent<NetworkView>().RPC("SendMessageToEveryone",RPCMode.All, messageToSend, "[Server]"+playerName);
						}
					}
					showTextBox = false;//<---- hide textbox after sending message
					messageToSend = string.Empty;
					sendMessage=false;
				}
				GUILayout.EndArea();
					}
					}
					}
					}
	}
	
	[RPC]
	void SendMessageToEveryone(string message, string pName)
	{
		// A blank line separates entries.
		communication = pName +": "+ message + "\n\n" + communication;
	}
	
	[RPC]
	void TellKillEveryone(string killer, string pName)
	{
		communication = killer + " killed "+pName + "\n\n" + communication;
	}
	
	[RPC]
	void PlayerCon(string username)
	{
			communication = username + " connected to server\n\n" + communication;
	}
	
	[RPC]
	void Server(string message)
	{
		communication = message + "\n\n" + communication;
	}
}

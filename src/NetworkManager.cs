/*
 * Drives the multiplayer lobby and in-match menus on Unity's legacy networking. Awake reads the
 * saved language and username from PlayerPrefs. Update rebuilds layout rectangles, refreshes
 * localized labels in the "Menu" scene, re-requests the master-server host list every five seconds
 * and toggles pause on Escape. OnGUI draws the screen chosen by the menu string and calls
 * StartServer, JoinServer and a repeatedly polled TestConnection. StartServer sends a buffered
 * LoadLevel RPC, so the host and every later joiner run loadLevel, which pauses network traffic
 * across the scene change and then spawns a player unless dedicated.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

/// <summary>
/// Awake, StartServer and the LoadLevel RPC all fetch a NetworkView from this object, so Unity is
/// made to add one if it is missing.
/// </summary>
[RequireComponent(typeof(NetworkView))]
public class NetworkManager : MonoBehaviour
{
    /// <summary>
    /// The lobby Close button sets this object's menu field to "Menu" before deactivating the
    /// manager.
    /// </summary>
    public Menu m;
    public Texture2D PlayerList;
    /// <summary>
    /// Label of the admin "close server" button; filled per language in Update.
    /// </summary>
    string closes;
    /// <summary>
    /// Appended after the localized ver label in the name registered with the master server.
    /// </summary>
    public float Version;
    public GUISkin Servers;
    public GUISkin Box;
    public GUISkin Buttons;
    public GUISkin Game;
    public Camera MenuCam;
    public int speed;
    /// <summary>
    /// Screen state that both Update and OnGUI branch on: "game" (lobby form, or normal play in a
    /// match), "game2" (connect by IP), "nat" (test results), "menu" (pause), "options" and
    /// "playerList".
    /// </summary>
    public string menu;
    /// <summary>
    /// Scene loaded when Death is set during a match.
    /// </summary>
    public string level;
    public Texture Pause;
    public Texture black;
    public GUISkin text;
    string mainmenu;
    string resume;
    string exit;
    string options;
    string close;
    string setinput;
    string inputtype;
    string inputtype1;
    int inp;
    string lang;
    public Inventory inv;
    /// <summary>
    /// Both are recomputed every Update from the screen size. The pause buttons stack at multiples
    /// of s3.y, and s7 holds the options Close button.
    /// </summary>
    public Rect s3;
    public Rect s7;
    /// <summary>
    /// Starts as the loopback address and is edited on the connect-by-IP screen.
    /// </summary>
    private string IP = "127.0.0.1";
    public GameObject Player;
    /// <summary>
    /// When true, StartServer refuses to start without a password and prefixes the registered name
    /// with "[P]".
    /// </summary>
    public bool privateServer;
    /// <summary>
    /// When true, loadLevel skips spawn, and OnServerInitialized turns on the admin menu.
    /// </summary>
    public bool dedicated;
	public bool showAdminMenu = false;
    /// <summary>
    /// Stays null until the first HostListReceived event, and OnGUI skips the server list while it
    /// is null.
    /// </summary>
    private HostData[] hostList;
    public Transform[] spawnZones;
    public GameObject playerObject;
    Vector2 scrollPosition;
    /// <summary>
    /// Not assigned anywhere in this class, so it keeps its default of 0 and StartServer passes a
    /// level prefix of 1.
    /// </summary>
    private int lastLevelPrefix;
    /// <summary>
    /// Element 0 is the match scene name. Update and OnGUI compare Application.loadedLevelName
    /// against it to tell lobby from match.
    /// </summary>
    public string[] MatchMap;
    /// <summary>
    /// Set by spawn. A non-null value together with the match scene enables the in-match GUI and
    /// hides the loading label.
    /// </summary>
    public GameObject MyPlayer;
    public Chat Chat;
    /// <summary>
    /// While false and not connected, OnGUI calls TestConnection on every GUI pass to keep polling
    /// the test.
    /// </summary>
    public bool doneTesting = false;
    bool probingPublicIP = false;
    /// <summary>
    /// Last username saved to PlayerPrefs; Update compares it with username to detect edits. Inside
    /// this class it hides the inherited Object.name, so name here means this field.
    /// </summary>
    string name;
    /// <summary>
    /// Its position and rotation are used for every player that spawn creates.
    /// </summary>
    public GameObject SpawnPoint;
    bool find;
    GameObject Cam;
    bool screen;
    bool loading;
    /// <summary>
    /// Next Time.timeSinceLevelLoad value at which the host list is refreshed. The default of 0
    /// makes the first Menu frame refresh at once.
    /// </summary>
    float timer;
    /// <summary>
    /// End time of the 10-second NAT probe in TestConnection.
    /// </summary>
    float natTimer;
    /// <summary>
    /// When true while a player exists in the match, Update disconnects, loads level and destroys
    /// this manager.
    /// </summary>
    public bool Death;
    string NatT;
    string ConnetTO;
    public Menu Menu;
    /// <summary>
    /// The game name (should be a unique identifier for your game).
    /// </summary>
    public string gameName = "IslandLightCydevioStudioMultiplayerCode"; // Server gameName

    /// <summary>
    /// Server name.
    /// </summary>
    private string serverName = string.Empty;

    /// <summary>
    /// Server port.
    /// </summary>
	public string serverPort = "25000";

    /// <summary>
    /// Username.
    /// </summary>
    public string username = string.Empty;

    /// <summary>
    /// Server password.
    /// </summary>
    public string password = string.Empty;

    /// <summary>
    /// Server maxPlayers.
    /// </summary>
    public string maxPlayers = "4";

    /// <summary>
    /// Test status label. Great for troubleshooting.
    /// </summary>
    private string testStatus = string.Empty;

    /// <summary>
    /// Test message string.
    /// </summary>
    private string testMessage = string.Empty;

    /// <summary>
    /// NAT advice message.
    /// </summary>
    private string shouldEnableNatMessage = string.Empty;

    /// <summary>
    /// Connection testing class result.
    /// </summary>
    private ConnectionTesterStatus connectionTestResult = ConnectionTesterStatus.Undetermined; // Default

    /// <summary>
    /// Whether NAT punchthrough is used.
    /// </summary>
    private bool useNat = true; // Default

    /// <summary>
    /// Whether the match scene objects still need to be looked up.
    /// </summary>
    public bool finds = true;

    /// <summary>
    /// Spawns the player over the network.
    /// </summary>
    void spawn()
    {
        // Network.Instantiate creates the player on every peer in group 0. Its buffered creation
        // also reaches clients that join later.
        MyPlayer = (GameObject)Network.Instantiate(Player, SpawnPoint.transform.position, SpawnPoint.transform.rotation, 0); // Instantiates the GameObject over the network.
        // Caches the ToNet component; its Player member carries the inventory and the username
        // RPC.
        TN = MyPlayer.GetComponent<ToNet>();
        inv = TN.Player.gameObject.GetComponent<Inventory>();
        // AllBuffered means peers that connect later still receive this player's name.
        TN.Player.RPC("SetUsername", RPCMode.AllBuffered, username);    
        if (Network.isServer)
        {
            // On the host the localized created text goes to the server itself through the Chat
            // object's NetworkView.
            Chat.gameObject.GetComponent<NetworkView>().RPC("Server", RPCMode.Server, created);
        }
        if (Network.isClient)
        {
            // Clients announce their username to every peer, including themselves, through the
            // Chat object.
            Chat.gameObject.GetComponent<NetworkView>().RPC("PlayerCon", RPCMode.All, username);
        }
    }
    
    private ToNet TN;
    private void Awake()
    {
        // An empty or unrecognized language leaves testStatus and testMessage at their empty
        // defaults.
        lang = PlayerPrefs.GetString("Lang");
        if (lang == "English")
        {
            testStatus = "Testing network connection capabilities.";
        }
        else if (lang == "Russian")
        {
            testStatus = "Тестирование интернет соединения.";
        }
        else if (lang == "French")
        {
            testStatus = "Capacités de connexion de réseau de test.";
        }
        else if (lang == "Deutsch")
        {
            testStatus = "Testen Internetverbindung.";
        }
        else if (lang == "Italian")
        {
            testStatus = "Test di connessione a Internet.";
        }
        else if (lang == "Japan")
        {
            testStatus = "テストインターネット接続。";
        }
        else if (lang == "Korean")
        {
            testStatus = "인터넷 연결을 테스트합니다.";
        }
        else if (lang == "China")
        {
            testStatus = "测试互联网连接。";
        }

        // Putting this view in group 1 ties its RPCs, including LoadLevel, to the groups that
        // StartServer clears and loadLevel pauses.
        GetComponent<NetworkView>().group = 1;
        // loadLevel runs as a coroutine across Application.LoadLevel. Without this the manager
        // would be destroyed with the old scene, the coroutine would stop and spawn would never
        // run.
        DontDestroyOnLoad(transform.gameObject); // Doesn't destory the GameObject when loading a new level.
        MasterServer.ClearHostList(); // Clears all hosts on the HostList.
        name = PlayerPrefs.GetString("Name");
        if (name == string.Empty)
        {
            // The int overload of Random.Range excludes its upper bound, so a missing name becomes
            // "Player0" to "Player98", for example "Player42".
            username = "Player" + Random.Range(0, 99);
        }
        else
        {
            username = name;
        }
        // Matching name to username here stops Update from writing the generated name back to
        // PlayerPrefs until the user edits it.
        name = username;
        // Default server name, for example "Player42's server".
        serverName = username + "'s server";

		inp = 0;
		inp = PlayerPrefs.GetInt("Input");

		if (lang == "Russian") 
		{
			testMessage = "Идёт тестирование.";
		}
		else if (lang == "English") 
		{
			testMessage = "Test in progress.";
		}
		else if (lang == "French") 
		{
			testMessage = "Test en cours.";
		}
		else if (lang == "Deutsch") 
		{
			testMessage = "Aktuelle Tests.";
		}
        else if (lang == "Italian")
        {
            testMessage = "Test Aktuell";
        }
        else if (lang == "China")
        {
            testMessage = "目前的测试。";
        }
        else if (lang == "Japan")
        {
            testMessage = "最近のテスト。";
        }
        else if (lang == "Korean")
        {
            testMessage = "최근 테스트합니다.";
        }
    }
    Rect St;
    Rect Big;
    string servername;
    string port;
    string mplayer;
    string usern;
    string servpass;
    string dedicaded;
    string starts;
    string refresh;
    string serverL;
    string Password;
    string ver;
    string ip;
    string con;
    string load;
    string created;
    Rect List;
    Rect ServerL;
    void Update()
    {
        // One layout cell: at 1920x1080 it sits at y 108 and is 384 by 108. Most lobby widgets are
        // placed at multiples of its size.
        List = new Rect(0, Screen.height / 10, Screen.width / 5, Screen.height / 10);
        // Server-list area below the form: it starts at List.y * 5, which is 540 at 1080 high, and
        // fills the rest of the screen.
        ServerL = new Rect(0, List.y * 5, Screen.width, Screen.height - List.y * 5);

        St = new Rect(Screen.width / 10 * 8, Screen.height / 10, Screen.width / 10 * 8, Screen.height / 10 * 8);
        Big = new Rect(Screen.width / 10, Screen.height / 10, Screen.width / 10, Screen.height / 10 * 8);
        // Integer division sets the column: at 1920 wide, 1920 / 7 is 274, so x is 822 and width
        // is 274.
        s3 = new Rect(Screen.width / 7 * 3, Screen.height / 10, Screen.width / 7, Screen.height / 10);
        s7 = new Rect(Screen.width / 7 * 6, Screen.height / 10, Screen.width / 7, Screen.height / 10);
        // Labels are re-read every frame in the Menu scene, so a language saved to PlayerPrefs
        // shows on the next frame. Outside that scene they keep their last values.
        if (Application.loadedLevelName == "Menu")
        {
            lang = PlayerPrefs.GetString("Lang");

            inp = PlayerPrefs.GetInt("Input");

            if (lang == "Russian")
            {
                mainmenu = "Меню";
                resume = "Продолжить";
                options = "Опции";
                exit = "Выход";
                close = "Закрыть";
                servername = "Имя сервера:";
                port = "Порт:";
                mplayer = "Макс. Игроков:";
                usern = "Имя игрока:";
                servpass = "Пароль сервера:";
                dedicaded = "Выделен";
                starts = "Запуск сервера";
                refresh = "Обновить список";
                serverL = "Список серверов:";
                Password = "Пароль";
                created = "Сервер создан ";
                ver = " Вер: ";
                ConnetTO = "Подкл. по IP";
                NatT = "Тест NAT";
                ip = "IP";
                con = "Подкл.";
                load = "Загрузка..";
                closes = "Закрыть сервер";
			}
			else if (lang == "English")
            {
				mainmenu = "Menu";
				resume = "Resume";
				options = "Options";
				exit = "Exit";
				close = "Close";
                servername = "Server name:";
                port = "Port:";
                mplayer = "Max Players:";
                usern = "Username:";
                servpass = "Server password:";
                dedicaded = "Dedicaded:";
                starts = "Start Server";
                refresh = "Refresh List";
                serverL = "Server List:";
                Password = "Password";
                created = "Server was created";
                ver = " Ver: ";
                ConnetTO = "Connect to IP";
                NatT = "Test NAT";
                ip = "IP";
                con = "Connect";
                load = "Loading..";
                closes = "Close server";
            }
            else if (lang == "China")
            {
                mainmenu = "菜单";
                resume = "继续";
                options = "选项";
                exit = "输出";
                close = "关闭";
                servername = "服务器名称:";
                port = "港口:";
                mplayer = "马克斯。玩家:";
                usern = "产品名称:";
                servpass = "服务器密码:";
                dedicaded = "隔离";
                starts = "启动服务器";
                refresh = "刷新列表";
                serverL = "服务器列表:";
                Password = "密码";
                created = "服务器创建";
                ver = " 版本: ";
                ConnetTO = "连通。按IP";
                NatT = "测试 NAT";
                ip = "IP";
                con = "连接.";
                load = "加载中..";
                closes = "关闭服务器";
            }
            else if (lang == "Deutsch")
            {
                mainmenu = "Menü";
                resume = "Lebenslauf";
                options = "Optionen";
                exit = "Ausgang";
                close = "Schließen";
                servername = "Servername:";
                port = "Port:";
                mplayer = "Max Spieler:";
                usern = "Benutzername:";
                servpass = "Server-Passwort:";
                dedicaded = "Dedicaded:";
                starts = "Start Server";
                refresh = "Liste aktualisieren";
                serverL = "Server-Liste:";
                Password = "Kennwort";
                created = "Server erstellt wurde";
                ver = " Ver: ";
                ConnetTO = "Eine Verbindung mit IP";
                NatT = "Test NAT";
                ip = "IP";
                con = "verbinden";
                load = "Loading..";
                closes = "Close-Server";
            }
            else if (lang == "French")
            {
                mainmenu = "Menu";
                resume = "CV";
                options = "Options de";
                exit = "Sortie";
                close = "Fermer";
                servername = "Nom du serveur:";
                port = "Port:";
                mplayer = "Max Joueurs:";
                usern = "Nom d'utilisateur:";
                servpass = "Mot de passe du serveur:";
                dedicaded = "Dedicaded:";
                starts = "Démarrer le serveur";
                refresh = "Rafraîchir la liste";
                serverL = "Liste des serveurs:";
                Password = "Mot de passe";
                created = "Server a été créé";
                ver = " Ver: ";
                ConnetTO = "Connectez-vous à IP";
                NatT = "Test NAT";
                ip = "IP";
                con = "Relier";
                load = "Chargement en cours..";
                closes = "Fermer serveur";
            }
            else if (lang == "Italian")
            {
                mainmenu = "Menu";
                resume = "Сontinuare";
                options = "Opzioni";
                exit = "Produzione";
                close = "Chiudi";
                servername = "Nome server: ";
                port = "Porto:";
                mplayer = "Max giocatori:";
                usern = "Nome utente: ";
                servpass = "Password Server";
                dedicaded = "Dedicaded:";
                starts = "Avviare il server";
                refresh = "Aggiorna elenco";
                serverL = "Lista Server";
                Password = "Password";
                created = "Il server è stato creato";
                ver = " Ver: ";
                ConnetTO = "Connect to IP";
                NatT = "Test NAT";
                ip = "IP";
                con = "Collegamento";
                load = "Loading ...";
                closes = "Chiudi Server ";
            }
            else if (lang == "Korean")
            {
                mainmenu = "메뉴";
                resume = "이력서";
                options = "옵션";
                exit = "출구";
                close = "가까운";
                servername = "서버 이름:";
                port = "포트:";
                mplayer = "최대 플레이어:";
                usern = "아이디 :";
                servpass = "암호 서버 :";
                dedicaded = "전용:";
                starts = "서버를 시작합니다";
                refresh = "새로 고침 목록";
                serverL = "서버 목록 :";
                Password = "암호";
                created = "서버를 만들었습니다";
                ver = " 버전: ";
                ConnetTO = "IP에 연결";
                NatT = "테스트 NAT";
                ip = "IP";
                con = "연결";
                load = "로드..";
                closes = "닫기 서버";
            }
            else if (lang == "Japan")
            {
                mainmenu = "メニュー";
                resume = "简历";
                options = "オプション";
                exit = "出口";
                close = "クローズ";
                servername = "サーバーの名前: ";
                port = "ポート:";
                mplayer = "マックスプレーヤー:";
                usern = "ユーザー名： ";
                servpass = "パスワードサーバ：";
                dedicaded = "専用:";
                starts = "サーバーを起動します";
                refresh = "リフレッシュ一覧";
                serverL = "サーバのリスト：";
                Password = "パスワード";
                created = "サーバーが作成されました";
                ver = " バージョン: ";
                ConnetTO = "IPに接続する";
                NatT = "テスト NAT";
                ip = "IP";
                con = "接続";
                load = "積載 ...";
                closes = "閉じるサーバー ";
            }
        }

        // Refreshes on the first Menu frame, since timer starts at 0, then every five seconds of
        // scene time.
        if (Application.loadedLevelName == "Menu" && Time.timeSinceLevelLoad > timer)
        {
            RefreshHostList(); // Refreshes the host list every 5 seconds.
            timer = (Time.timeSinceLevelLoad + 5f);
            Debug.Log("Обновлён список");
        }
        // Runs once per match because finds is then cleared. It finds the Chat object by tag and
        // hands it the inventory taken in spawn.
        if (Application.loadedLevelName == MatchMap[0] && finds)
        {
            // Player
            Chat = GameObject.FindGameObjectWithTag("Chat").GetComponent<Chat>();
            Chat.inv = inv;
            find = true;
            finds = false;
        }
        
        // Death leaves the match: disconnect, load level and destroy this persistent manager so no
        // copy carries over.
        if (Application.loadedLevelName == MatchMap[0] && MyPlayer != null && Death)
        {
            Network.Disconnect();
            Application.LoadLevel(level);
            Destroy(gameObject);
        }

        // Game
        if (menu == "game")
        {
            // Escape pauses by freezing Time.timeScale at 0. The matching branch below restores 1
            // on the next Escape.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                menu = "menu";
                Time.timeScale = 0;
            }
        }
        else if (menu == "menu")
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                menu = "game";
                Time.timeScale = 1;
            }
            // Input 
            if (lang == "Russian")
            {
                if (inp == 0)
                {
                }
                else if (inp == 1)
                {
                }
            }
            else if (lang == "English")
            {
                if (inp == 0)
                {
                }
                else if (inp == 1)
                {
                }
            }
        }
        // Main menu

        if (name != username)
        {
            PlayerPrefs.SetString("Name", username);
            name = username;
        }

        // Keeps lang current in scenes where the label refresh above does not run, so the NAT
        // screen and TestConnection messages follow the saved language.
        if (lang != PlayerPrefs.GetString("Lang"))
        {
            lang = PlayerPrefs.GetString("Lang");
        }
    }

    /// <summary>
    /// Starts the server.
    /// </summary>
    void StartServer()
    {
        // The port field accepts only digits and at most five of them, so int.Parse sees digits
        // only and the empty check short-circuits first. For example "70000" fails the 65535 limit
        // and nothing starts.
        if (serverPort == string.Empty || int.Parse(serverPort) <= 0 || int.Parse(serverPort) > 65535)
        {
        }
        else
        {
            // A maxPlayers field that is empty or "0", or any empty required field, falls into an
            // empty branch, so StartServer returns without starting or reporting anything.
            if (maxPlayers == string.Empty || int.Parse(maxPlayers) <= 0)
            {
            }
            else if (serverName == string.Empty)
            {
            }
            else if (username == string.Empty)
            {
            }
            else if (serverPort == string.Empty)
            {
            }
            else if (privateServer == true && password == string.Empty)
            {
            }
            else if (password != string.Empty && privateServer == true)
            {
                // Clients must then supply this password; JoinServer sends the lobby password for
                // hosts flagged passwordProtected.
                Network.incomingPassword = password;
                // One less than maxPlayers is passed as the incoming-connection limit, so "4"
                // allows the host plus 3 remote players. useNat comes from the connection test.
                Network.InitializeServer(int.Parse(maxPlayers) - 1, int.Parse(serverPort), useNat);
                // Example with Version 1: "[P]Player42's server |  Ver: 1"; ver has its own
                // leading space.
                MasterServer.RegisterHost(gameName, "[P]" + serverName + " | " + ver + Version);
                // Clearing buffered RPCs in groups 0 to 7 before the buffered LoadLevel means a
                // joining client replays only the calls made from here on.
                Network.RemoveRPCsInGroup(0);
                Network.RemoveRPCsInGroup(1);
                Network.RemoveRPCsInGroup(2);
                Network.RemoveRPCsInGroup(3);
                Network.RemoveRPCsInGroup(4);
                Network.RemoveRPCsInGroup(5);
                Network.RemoveRPCsInGroup(6);
                Network.RemoveRPCsInGroup(7);
                // Buffered to all, so the host loads the match now and each client runs the same
                // load as soon as it connects. Joining a server therefore needs no separate load
                // step.
                GetComponent<NetworkView>().RPC("LoadLevel", RPCMode.AllBuffered, MatchMap[0], lastLevelPrefix + 1);
            }
            else if (password == string.Empty || privateServer == false)
            {
                Network.InitializeServer(int.Parse(maxPlayers) - 1, int.Parse(serverPort), useNat);
                MasterServer.RegisterHost(gameName, serverName + " | " + ver + Version);
                Network.RemoveRPCsInGroup(0);
                Network.RemoveRPCsInGroup(1);
                Network.RemoveRPCsInGroup(2);
                Network.RemoveRPCsInGroup(3);
                Network.RemoveRPCsInGroup(4);
                Network.RemoveRPCsInGroup(5);
                Network.RemoveRPCsInGroup(6);
                Network.RemoveRPCsInGroup(7);
                GetComponent<NetworkView>().RPC("LoadLevel", RPCMode.AllBuffered, MatchMap[0], lastLevelPrefix + 1);
            }
        }
    }

    /// <summary>
    /// Runs if the server is created
    /// </summary>
    void OnServerInitialized()
    {
        Debug.Log("Server Initialized");
        if (dedicated == true)
        {
            // Enables the close-server button that OnGUI shows when no local player is being
            // spawned.
            showAdminMenu = true;
        }
    }

    /// <summary>
    /// Joins the server.
    /// </summary>
    void JoinServer(HostData hostdata)
    {
        if (hostdata.passwordProtected)
        {
            Network.Connect(hostdata, password);
        }
        else
        {
            // Clients do not load a scene here; the host's buffered LoadLevel RPC arrives after
            // connecting and moves them into the match.
            Network.Connect(hostdata);
        }
    }

    /// <summary>
    /// Runs when client joins the server.
    /// </summary>
    void OnConnectedToServer()
    {
        Debug.Log("Server Joined");
    }

    /// <summary>
    /// Refreshes the HostList for other games avalible.
    /// </summary>
    void RefreshHostList()
    {
        MasterServer.ClearHostList();
        MasterServer.RequestHostList(gameName);
    }
    
    /// <summary>
    /// Stores the host list when it is received.
    /// </summary>
    void OnMasterServerEvent(MasterServerEvent msEvent)
    {
        if (msEvent == MasterServerEvent.HostListReceived)
        {
            // Other master-server events are ignored, so hostList keeps its previous array.
            hostList = MasterServer.PollHostList();
        }
    }
    
    /// <summary>
    /// Runs when connection is failed.
    /// </summary>
    void OnFailedToConnect(NetworkConnectionError error)
    {
    }

    /// <summary>
    /// Cleans up after the player is disconnected.
    /// </summary>
    void OnPlayerDisconnected(NetworkPlayer player)
    {
		Debug.Log("Cleaning up after player " + player);
		// Runs on the server. Dropping the player's buffered RPCs and networked objects keeps
		// later joiners from recreating a player who has left.
		Network.RemoveRPCs(player);
		Network.DestroyPlayerObjects(player);
	}
    /// <summary>
    /// Cleans up after the player is connected.
    /// </summary>
    void OnPlayerConnetcted(NetworkPlayer player)
    {
        Debug.Log("Cleaning up after player " + player);
        Network.RemoveRPCs(player);
        Network.DestroyPlayerObjects(player);
    }
    /// <summary>
    /// Cleans up after the player is disconnected from a server.
    /// </summary>
    void OnDisconnectedFromServer(NetworkDisconnection info)
    {
        // Clears this peer's own buffered calls and objects before leaving.
        Network.RemoveRPCs(Network.player);
        Network.DestroyPlayerObjects(Network.player);
        MasterServer.UnregisterHost();
        // Scene 0 is loaded, and this manager destroys itself so DontDestroyOnLoad does not carry
        // it into that scene.
        Application.LoadLevel(0);
        Destroy(gameObject);
    }

    // UI
    void OnGUI()
    {
        GUI.skin = Game;
        // Font size scales with screen width after integer division: 1920 / 120 is 16, times 2.6
        // gives 41.6, cast down to 41.
        int font = (int)((Screen.width / 120) * 2.6f);
        Game.button.fontSize = font;
        Game.label.fontSize = font;
        Game.box.fontSize = font;
        Game.textField.fontSize = font;
        Game.toggle.fontSize = font;

        // game

        if (MyPlayer != null && Application.loadedLevelName == MatchMap[0])
        {
            // && binds tighter than ||, so this reads as (inv.Menu is "Game" and menu is "game")
            // or menu is "game2".
            if (inv.Menu == "Game" && menu == "game" || menu == "game2")
            {
                if (GUI.Button(new Rect(Screen.width - Screen.width / 15, 0, Screen.width / 15, Screen.width / 15), Pause) && menu == "game" || menu == "game2" && inv.Menu == "Game")
                {
                    menu = "menu";
                }
            }

            if (menu == "menu")
            {
                
                // A full-screen black box sits behind the pause buttons.
                GUI.Box(new Rect(0,0,Screen.width,Screen.height),black);
                if (GUI.Button(new Rect(Screen.width - Screen.width / 15, 0, Screen.width / 15, Screen.width / 15), PlayerList) && menu == "menu")
                {
                    menu = "playerList";
                }
                // Pause buttons stack down the s3 column at s3.y, 2, 3 and 4 times s3.y: 108, 216,
                // 324 and 432 at 1080 high.
                if (GUI.Button(s3, resume))
                {
                    Time.timeScale = 1;
                    menu = "game";
                }
                else if(GUI.Button(new Rect(s3.x, s3.y * 2, s3.width, s3.height), mainmenu))
                {
                    Network.Disconnect();
                    Application.LoadLevel("Menu");
                    Destroy(gameObject);
                    // timeScale is global, so it must be reset to 1 or the menu scene would load
                    // frozen.
                    Time.timeScale = 1;
                }
                if (GUI.Button(new Rect(s3.x, s3.y * 3, s3.width, s3.height), options))
                {
                    menu = "options";
                }
                if (GUI.Button(new Rect(s3.x, s3.y * 4, s3.width, s3.height), exit))
                {
                    Application.Quit();
                }
            }
            else if (menu == "options")
            {
                
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), black);
                if (GUI.Button(s7, close))
                {
                    menu = "menu";
                }
            }
            else if (menu == "playerList")
            {
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), black);
                // The same corner button that opened the list closes it and unpauses.
                if (GUI.Button(new Rect(Screen.width - Screen.width / 15, 0, Screen.width / 15, Screen.width / 15), PlayerList))
                {
                    Time.timeScale = 1;
                    menu = "game";
                }

                // Uses the server-list width but starts 50 pixels from the top, leaving room for
                // the corner button.
                GUILayout.BeginArea(new Rect(ServerL.x, 50, ServerL.width, Screen.height - 50), string.Empty);
                scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(ServerL.width - 20));
                GUILayout.Button(usern);
                GUILayout.Box(string.Empty);

                // Lists every object tagged "Player" by name. Only on the server does clicking a
                // name do anything.
                for (int i = 0; i < GameObject.FindGameObjectsWithTag("Player").Length; i++)
                {
                    if (GUILayout.Button(GameObject.FindGameObjectsWithTag("Player")[i].name) && Network.isServer)
                    {
                        // Entries matching the local username are skipped so the host cannot drop
                        // itself.
                        if (GameObject.FindGameObjectsWithTag("Player")[i].name != username)
                        {
                            for (int j = 0; j < Network.connections.Length; j++)
                            {
                                // Every connection whose external IP equals the clicked player's
                                // SyncTransform.myIP is closed with notification, so all players
                                // behind that same address are dropped.
                                if (Network.connections[j].externalIP == GameObject.FindGameObjectsWithTag("Player")[i].GetComponent<SyncTransform>().myIP)
                                {
                                    Network.CloseConnection(Network.connections[j], true);
                                }
                            }
                        }
                    }
                    GUILayout.Box(string.Empty);
                    }

                GUILayout.EndScrollView();
                GUILayout.EndArea();
            }
        }
        if (!finds && !dedicated && MyPlayer == null)
        {
            // Shown from the moment the match scene is detected until spawn sets MyPlayer; never
            // on a dedicated host.
            GUI.Label(new Rect(Screen.width / 6 * 2, (Screen.height / 6) * 2, Screen.width / 6 * 2, (Screen.height / 6) * 2), load);
        }
        // main
        Buttons.button.fontSize = font;
        Buttons.label.fontSize = font;
        Buttons.box.fontSize = font;
        Buttons.textField.fontSize = font;
        Buttons.toggle.fontSize = font;

        GUI.skin = Buttons;

        // Closes every client connection with notification before disconnecting and returning to
        // scene 0. The lobby screen clears showAdminMenu again.
        if (showAdminMenu)
        {
            if (GUI.Button(new Rect(0,s3.y, s3.width, s3.height), closes))
            {
                if (Network.isServer)
                {
                    for (int j = 0; j < Network.connections.Length; j++)
                    {
                        Network.CloseConnection(Network.connections[j], true);
                    }
                }
                Network.Disconnect();
                Application.LoadLevel(0);
            }
        }
        
        // The lobby screens appear only while this peer is neither host nor client.
        if (!Network.isClient && !Network.isServer)
        {
            if (!doneTesting)
            {
                // OnGUI can run several times per frame, so the test is polled on each GUI event
                // until a final status sets doneTesting.
                TestConnection();
            }
            GUI.skin = Box;
            if (menu == "game2")
            {
                GUI.skin = Buttons;
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);

                GUI.Label(new Rect(List.width, List.height, List.width, List.height), ip);
                GUI.Label(new Rect(List.width, List.height*2, List.width, List.height), port);
                IP = GUI.TextField(new Rect(List.width*2, List.height, List.width, List.height), IP);
                // Shares serverPort with the host form, so a port typed here is also used for
                // hosting. It is limited to five characters and non-digits are stripped.
                serverPort = GUI.TextField(new Rect(List.width * 2, List.height*2, List.width, List.height), serverPort, 5);
                serverPort = Regex.Replace(serverPort, "[^0-9]", string.Empty);

                if (GUI.Button(new Rect(0, List.height, List.width, List.height), con))
                {
                    // Direct connection without the master server; the host's buffered LoadLevel
                    // then brings this client into the match.
                    Network.Connect(IP, System.Convert.ToInt32(serverPort));
                }
                if (GUI.Button(new Rect(0, List.height*2, List.width, List.height), close))
                {
                    menu = "game";
                }
            }
            if (menu == "nat")
            {
                GUI.skin = Buttons;
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
                if (GUI.Button(new Rect(0, 0, List.width, List.height), close))
                {
                    menu = "game";
                }
                GUILayout.BeginArea(new Rect(List.width, List.height, List.width * 2, List.height * 4), string.Empty); 
                if (lang == "English")
                {
                    // The status and result lines depend on lang. For an unrecognized language
                    // neither line is drawn, and only the NAT advice remains.
                    GUILayout.Label("Current Status: " + testStatus);
                }
                else if (lang == "Russian")
                {
                    GUILayout.Label("Статус: " + testStatus);
                }
                else if (lang == "China")
                {
                    GUILayout.Label("测试状态: " + testStatus);
                }
                else if (lang == "French")
                {
                    GUILayout.Label("Statut: " + testStatus);
                }
                else if (lang == "Deutsch")
                {
                    GUILayout.Label("Status: " + testStatus);
                }
                else if (lang == "Italian")
                {
                    GUILayout.Label("Stato: " + testStatus);
                }
                else if (lang == "Korean")
                {
                    GUILayout.Label("지위: " + testStatus);
                }
                else if (lang == "Japan")
                {
                    GUILayout.Label("ステータス: " + testStatus);
                }

                if (lang == "English")
                {
                    GUILayout.Label("Test result : " + testMessage);
                }
                else if (lang == "Russian")
                {
                    GUILayout.Label("Результат теста : " + testMessage);
                }
                else if (lang == "China")
                {
                    GUILayout.Label("测试结果 : " + testMessage);
                }
                else if (lang == "French")
                {
                    GUILayout.Label("Résultat du test : " + testMessage);
                }
                else if (lang == "Deutsch")
                {
                    GUILayout.Label("Ergebnis des Tests : " + testMessage);
                }
                else if (lang == "Italian")
                {
                    GUILayout.Label("Risultato del test : " + testMessage);
                }
                else if (lang == "Korean")
                {
                    GUILayout.Label("시험 결과 : " + testMessage);
                }
                else if (lang == "Japan")
                {
                    GUILayout.Label("テスト結果 : " + testMessage);
                }

                // shouldEnableNatMessage is never set in this class, so this line shows its empty
                // default.
                GUILayout.Label(shouldEnableNatMessage);
                GUILayout.EndArea();
            }
        }

        if (menu == "game")
        {
            if (!Network.isServer && !Network.isClient)
            {
                GUI.skin = Buttons;
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
                if (GUI.Button(new Rect(0, List.height * 2, List.width, List.height), ConnetTO))
                {
                    menu = "game2";
                }
                if (GUI.Button(new Rect(0, List.height * 3, List.width, List.height), NatT))
                {
                    menu = "nat";
                }
                // Showing the lobby clears the admin menu left from a previous hosted session.
                showAdminMenu = false;
                GUI.skin = Buttons;
                // Server name
                GUI.Label(new Rect(List.width, List.y, List.width, List.height), servername);
                // The last argument of each field is its maximum length: name 25, port 5, players
                // 2, username 16, password 8.
                serverName = GUI.TextField(new Rect(List.width * 2, List.y, List.width, List.height), serverName, 25);

                // Server port
                GUI.Label(new Rect(List.width, List.y*2, List.width, List.height), port);
                serverPort = GUI.TextField(new Rect(List.width * 2, List.y*2, List.width, List.height), serverPort, 5);
                serverPort = Regex.Replace(serverPort, "[^0-9]", string.Empty);

                // Server Players count
                GUI.Label(new Rect(List.width * 3, List.y, List.width, List.height), mplayer);
                maxPlayers = GUI.TextField(new Rect(List.width * 4, List.y, List.width, List.height), maxPlayers, 2);
                // Two digits cap the value at 99, and StartServer rejects 0 or empty.
                maxPlayers = Regex.Replace(maxPlayers, "[^0-9]", string.Empty);

                // Username
                GUI.Label(new Rect(List.width, List.y * 3, List.width, List.height), usern);
                username = GUI.TextField(new Rect(List.width * 2, List.y * 3, List.width, List.height), username, 16);

                // Server password
                GUI.Label(new Rect(List.width * 3, List.y * 2, List.width, List.height), servpass);
                password = GUI.PasswordField(new Rect(List.width * 4, List.y * 2, List.width, List.height), password, '*', 8);

                // dedicated
                dedicated = GUI.Toggle(new Rect(List.width, 0, List.width, List.height), dedicated, dedicaded);

                // Private server
                privateServer = GUI.Toggle(new Rect(List.width * 2, 0, List.width, List.height), privateServer, Password);

                // Start server button
                if (GUI.Button(new Rect(0, 0, List.width, List.height), starts))
                {
                    StartServer();
                }

                // Close button
                if (GUI.Button(new Rect(0, List.y * 4, List.width, List.height), close))
                {
                    MenuCam.GetComponent<Animation>().Play("UpCam");
                    m.menu = "Menu";
                    // Deactivating this object stops its Update and OnGUI until something
                    // reactivates it.
                    gameObject.SetActive(false);
                }


                // Refresh HostList
                if (GUI.Button(new Rect(0, List.y, List.width, List.height), refresh))
                {
                    RefreshHostList();
                }

                 GUI.Label(new Rect(0, List.y * 5, List.width, List.height), serverL);
                GUI.skin = Servers;

                if (hostList != null)
                {
                    // The list begins one row below the server-list area and leaves two rows free
                    // at the bottom.
                    GUILayout.BeginArea(new Rect(ServerL.x, ServerL.y+List.height, ServerL.width,ServerL.height-List.height*2), string.Empty);
                    scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(ServerL.width - 20));
                    for (int i = 0; i < hostList.Length; i++)
                    {
                        // Joining is ignored while the username is empty.
                        if (GUILayout.Button(hostList[i].gameName + " | " + hostList[i].connectedPlayers + "/" + hostList[i].playerLimit + " players", GUILayout.Width(ServerL.width - 50), GUILayout.Height(List.height)) && username != string.Empty)
                        {
                            JoinServer(hostList[i]);
                        }
                    }
                    GUILayout.EndScrollView();
                    GUILayout.EndArea();
                }
            }
        }
    }
    /// <summary>
    /// Each call only polls the test. The 10-second wait in the PublicIPPortBlocked branch keeps its
    /// end time in the natTimer field, so it lasts between calls.
    /// </summary>
    private void TestConnection() // NAT Test
    {
        // Start/Poll the connection test, report the results in a label
        connectionTestResult = Network.TestConnection();
        // Network.TestConnection only reports the current state. Undetermined keeps doneTesting
        // false, so OnGUI polls again on its next pass.
        switch (connectionTestResult)
        {
            case ConnectionTesterStatus.Error:
				if (lang == "English")
				{
					testMessage = "Problem determining NAT capabilities";
				}
				else if (lang == "Russian")
				{
					testMessage = "Проблема определения возможности NAT";
				}
                else if (lang == "China")
                {
                    testMessage = "错误 NAT";
                }
				else if (lang == "Deutsch")
				{
					testMessage = "Das Problem der Bestimmung der Möglichkeit, NAT";
				}
				else if (lang == "French")
				{
					testMessage = "Le problème de la détermination de la possibilité de NAT";
				}
				else if (lang == "Italian")
				{
					testMessage = "Il problema di determinare la possibilità di NAT";
				}
                else if (lang == "Japan")
                {
                    testMessage = "NATの能力を決定する問題";
                }
                else if (lang == "Korean")
                {
                    testMessage = "NAT의 능력을 결정하는 문제";
                }
                // Error is treated as final, so testing stops and useNat keeps its previous value,
                // true by default.
                doneTesting = true;
                break;
            case ConnectionTesterStatus.Undetermined:
				if (lang == "English")
				{
					testMessage = "Undetermined NAT capabilities";
				}
				else if (lang == "Russian")
				{
					testMessage = "Непонятны возможности NAT. Идёт сканирование.";
				}
                else if (lang == "China")
                {
                    testMessage = "检查 NAT.";
                }
				else if (lang == "Deutsch")
				{
					testMessage = "Нunverständlich Möglichkeiten NAT. Scannen im Gange.";
				}
				else if (lang == "French")
				{
					testMessage = "Possibilités incompréhensibles NAT.«La numérisation en cours.";
				}
				else if (lang == "Italian")
				{
					testMessage = "Le opportunità NAT incomprensibile. La scansione. ";
				}
                else if (lang == "Japan")
                {
                    testMessage = "의不可解NAT機会。スキャンします。";
                }
                else if (lang == "Korean")
                {
                    testMessage = "이해할 수없는 NAT 기회의.스캔합니다.";
                }
                doneTesting = false;
                break;
            case ConnectionTesterStatus.PublicIPIsConnectable:
				if (lang == "English")
				{
					testMessage = "Directly connectable public IP address.";
				}
				else if (lang == "Russian")
				{
					testMessage = "Прямое подключение к IP адресу.";
				}
                else if (lang == "China")
                {
                    testMessage = "直接连接到一个IP地址。";
                }
				else if (lang == "Deutsch")
				{
					testMessage = "Direkter Anschluss an die IP-Adresse.";
				}
				else if (lang == "French")
				{
					testMessage = "Connexion directe à l'adresse IP.";
				}
				else if (lang == "Italian")
				{
					testMessage = "Collegamento diretto per l'indirizzo IP.";
				}
                else if (lang == "Japan")
                {
                    testMessage = "IPアドレスへの直接接続。";
                }
                else if (lang == "Korean")
                {
                    testMessage = "IP 주소로 직접 연결.";
                }
                // A directly reachable public address needs no punchthrough, so StartServer will
                // host without NAT.
                useNat = false;
                doneTesting = true;
                break;
            // testMessage is not updated here, so the NAT screen keeps showing the previous result
            // during the probe.
            case ConnectionTesterStatus.PublicIPPortBlocked:
                // If no NAT is available and port is not connectable we can try to ask for NAT to be enabled
                // (router incorrectly assigned public ip even though it is NAT enabled?)
                useNat = false;
                if (!probingPublicIP)
                {
                    // On the first poll it starts a NAT-specific test and opens the 10-second
                    // window. Polls inside the window only keep useNat false.
                    connectionTestResult = Network.TestConnectionNAT();
                    probingPublicIP = true;
                    natTimer = Time.time + 10;
                }
                else if (Time.time > natTimer)
                {
                    probingPublicIP = false;     // Flip-flopping the bool triggers a new test
                    // When the window ends, hosting falls back to NAT punchthrough and testing
                    // stops.
                    useNat = true;
                    doneTesting = true;
                }
                break;
            // doneTesting is left unchanged, so while false OnGUI keeps polling.
            case ConnectionTesterStatus.PublicIPNoServerStarted:
				if (lang == "English")
				{
					testMessage = "Public IP address but server not initialized, it must be started to check server accessibility. Restart connection test when ready.";
				}
				else if (lang == "Russian")
				{
					testMessage = "Публичный IP адресс, но сервер не запущен, он должен быть запущен для проверки доступности. Перезагрузите соединение когда будите готовы.";
				}
                else if (lang == "China")
                {
                    testMessage = "公网IP地址，但是服务器没有运行，它应该运行检查可用性。重启连接清醒的时候准备好了。";
                }
				else if (lang == "Deutsch")
				{
					testMessage = "Öffentliche IP-Adresse, aber der Server nicht ausgeführt wird,Es sollte laufen, um die Verfügbarkeit zu überprüfen. Starten SieSchließen Sie, wenn wach bereit.";
				}
				else if (lang == "French")
				{
					testMessage = "Adresse IP publique, mais le serveur ne fonctionne pas,Il doit être exécuté pour vérifier la disponibilité. RedémarrerConnectez quand il est éveillé prêt.";
				}
				else if (lang == "Italian")
				{
					testMessage = "Indirizzo IP pubblico, ma il server non funziona,Deve essere eseguito per controllare la disponibilità. RiavviaCollegare quando svegli pronti.";
				}
                else if (lang == "Japan")
                {
                    testMessage = "パブリックIPアドレスが、サーバーは動作しません、それは、空室状況を確認するために実行する必要があります。再起動してください目を覚ましたときに準備ができて接続します。";
                }
                else if (lang == "Korean")
                {
                    testMessage = "공용 IP 어드레스이지만 작동하지 않는 서버그것은 가능 여부를 확인하기 위해 실행해야합니다. 다시 시작깨어 준비에 연결합니다.";
                }
                break;
            case ConnectionTesterStatus.LimitedNATPunchthroughPortRestricted:
				if (lang == "English")
				{
					testMessage = "Limited NAT punchthrough capabilities. Cannot connect to all types of NAT servers. Running a server is ill advised as not everyone can connect.";
				}
				else if (lang == "Russian")
				{
					testMessage = "Ограниченное NAT соединение. Вы не можете подключиться ко всем типам NAT серверов. Когда вы запустите сервер, не все смогут к вам подключиться.";
				}
                else if (lang == "China")
                {
                    testMessage = "受限的NAT连接。你不能连接到所有类型的NAT服务器，当你启动服务器不是每个人都可以连接到你的。";
                }
				else if (lang == "Deutsch")
				{
					testMessage = "Restricted NAT-Verbindung. Sie können nichtSchließen Sie alle Arten von NAT-Server. Wenn Sie den Server startenNicht alle in der Lage sein, Ihnen zu verbinden.";
				}
				else if (lang == "French")
				{
					testMessage = "Réservé connexion NAT. Vous ne pouvez pasConnectez-vous à tous les types de serveurs NAT. Lorsque vous démarrez le serveur,Tous ne seront pas en mesure de se connecter à vous.";
				}
				else if (lang == "Italian")
				{
					testMessage = "Restricted connessione NAT. Non puòTutti i tipi di server NAT Accedi. Quando si avvia il server,Non tutti saranno in grado di connettersi a te.";
				}
                else if (lang == "Korean")
                {
                    testMessage = "NAT 연결을 제한. 수 없습니다당신은, 서버를 시작하면 NAT 서버의 모든 유형 인치 로그인 모든 당신에 연결할 수 있습니다.";
                }
                else if (lang == "Japan")
                {
                    testMessage = "NAT接続を制限した。することはできませんあなたは、サーバーを起動すると、NATサーバのすべての種類はインチログインすべてのあなたに接続できるようにするわけではありません。";

                }
                // Limited punchthrough still turns NAT on for hosting; the message warns that some
                // clients may not connect.
                useNat = true;
                doneTesting = true;
                break;
            case ConnectionTesterStatus.LimitedNATPunchthroughSymmetric:
				if (lang == "English")
				{
					testMessage = "Limited NAT punchthrough capabilities. Cannot connect to all types of NAT servers. Running a server is ill advised as not everyone can connect.";
				}
				else if (lang == "Russian")
				{
					testMessage = "Ограниченное NAT соединение. Вы не можете подключиться ко всем типам NAT серверов. Когда вы запустите сервер, не все смогут к вам подключиться.";
				}
                else if (lang == "China")
                {
                    testMessage = "受限的NAT连接。你不能连接到所有类型的NAT服务器，当你启动服务器不是每个人都可以连接到你的。";
                }
				else if (lang == "Deutsch")
				{
					testMessage = "Restricted NAT-Verbindung. Sie können nichtSchließen Sie alle Arten von NAT-Server. Wenn Sie den Server startenNicht alle in der Lage sein, Ihnen zu verbinden.";
				}
				else if (lang == "French")
				{
					testMessage = "Réservé connexion NAT. Vous ne pouvez pasConnectez-vous à tous les types de serveurs NAT. Lorsque vous démarrez le serveur,Tous ne seront pas en mesure de se connecter à vous.";
				}
				else if (lang == "Italian")
				{
					testMessage = "Restricted connessione NAT. Non puòTutti i tipi di server NAT Accedi. Quando si avvia il server,Non tutti saranno in grado di connettersi a te.";
				}
                else if (lang == "Korean")
                {
                    testMessage = "NAT 연결을 제한. 수 없습니다당신은, 서버를 시작하면 NAT 서버의 모든 유형 인치 로그인 모든 당신에 연결할 수 있습니다.";
                }
                else if (lang == "Japan")
                {
                    testMessage = "NAT接続を制限した。することはできませんあなたは、サーバーを起動すると、NATサーバのすべての種類はインチログインすべてのあなたに接続できるようにするわけではありません。";
                }
                useNat = true;
                doneTesting = true;
                break;
            // Both cone types share the handling below because both support full punchthrough.
            case ConnectionTesterStatus.NATpunchthroughAddressRestrictedCone:
			case ConnectionTesterStatus.NATpunchthroughFullCone:
				if (lang == "English")
				{
					testMessage = "NAT punchthrough capable. Can connect to all servers and receive connections from all clients. Enabling NAT punchthrough functionality.";
				}
				else if (lang == "Russian")
				{
					testMessage = "Полное NAT соединение. Можете подключиться ко всем типам NAT серверов. Когда вы запустите сервер все смогут к вам подключиться.";
				}
                else if (lang == "China")
                {
                    testMessage = "全NAT连接。可以连接到所有类型的NAT服务器，当你启动服务器每个人都可以连接到你的。";
                }
				else if (lang == "Deutsch")
				{
					testMessage = "Full NAT-Verbindung. KannSchließen Sie alle Arten von NAT-Server. Wenn Sie den Server startenJeder kann, um Sie zu verbinden.";
				}
				else if (lang == "French")
				{
					testMessage = "Connexion NAT complète. PeutConnectez-vous à tous les types de serveurs NAT. Lorsque vous démarrez le serveur,Tout le monde peut se connecter à vous.";
				}
				else if (lang == "Italian")
				{
					testMessage = "Collegamento NAT completo. CanTutti i tipi di server NAT Accedi. Quando si avvia il server,Tutti possono connettersi a te.";
				}
                else if (lang == "Korean")
                {
                    testMessage = "NAT가 완료 연결합니다. 수당신은, 서버를 시작하면 NAT 서버의 모든 유형 인치 로그인 모두가 당신에 연결할 수 있습니다.";
                }
                else if (lang == "Japan")
                {
                    testMessage = "NATは完全に接続します。んあなたは、サーバーを起動すると、NATサーバのすべての種類はインチログイン誰もがあなたに接続することができます。";

                }
                useNat = true;
                doneTesting = true;
                break;

            // Any other status only reports its name; doneTesting is left unchanged.
            default:
			if (lang == "English")
			{
                testMessage = "Error in test routine, got " + connectionTestResult;
            }else if (lang == "Russian")
			{
                testMessage = "Ошибка в тестированние получено " + connectionTestResult;
            }
            else if (lang == "China")
            {
                testMessage = "得到的测出的错误 " + connectionTestResult;
            }
			else if (lang == "Deutsch")
			{
                testMessage = "Fehler in der Prüfung erhalten " + connectionTestResult;
			}
			else if (lang == "French")
			{
                testMessage = "Erreur dans le test reçu " + connectionTestResult;
			}
			else if (lang == "Italian")
			{
                testMessage = "Errore nel test ricevuta " + connectionTestResult;
			}
            else if (lang == "Korean")
            {
                testMessage = "수신 된 테스트에서 오류 " + connectionTestResult;
            }
            else if (lang == "Japan")
            {
                testMessage = "受信したテストでエラーが発生しました " + connectionTestResult;
            }
            break;
        }
    }
    /// <summary>
    /// Called through the buffered RPC in StartServer, so it runs on the host and on each client as
    /// it connects.
    /// </summary>
    [RPC]
    public void LoadLevel(string level, int levelPrefix)
    {
            StartCoroutine(loadLevel(level, levelPrefix));
    }
    IEnumerator loadLevel(string level, int levelPrefix)
    {
        // Sending in groups 0 to 7 stops and the message queue pauses, so no network message is
        // sent or handled while the old scene is torn down.
        Network.SetSendingEnabled(0, false);
        Network.SetSendingEnabled(1, false);
        Network.SetSendingEnabled(2, false);
        Network.SetSendingEnabled(3, false);
        Network.SetSendingEnabled(4, false);
        Network.SetSendingEnabled(5, false);
        Network.SetSendingEnabled(6, false);
        Network.SetSendingEnabled(7, false);
        Network.isMessageQueueRunning = false;
        // The level prefix tags network view IDs, so messages stamped with an older prefix are
        // dropped instead of reaching objects in the new scene.
        Network.SetLevelPrefix(levelPrefix);
        // The Menu object's main is disabled and loadC enabled before the load starts.
        this.Menu.main.enabled = false;
        this.Menu.loadC.enabled = true;
        yield return new WaitForFixedUpdate();
        // Application.LoadLevel takes effect at the end of the frame. The two end-of-frame waits
        // let the new scene exist before messages flow again.
        Application.LoadLevel(level);
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        // Groups and the queue resume in the reverse of the order they were paused in.
        Network.isMessageQueueRunning = true;
        Network.SetSendingEnabled(0, true);
        Network.SetSendingEnabled(1, true);
        Network.SetSendingEnabled(2, true);
        Network.SetSendingEnabled(3, true);
        Network.SetSendingEnabled(4, true);
        Network.SetSendingEnabled(5, true);
        Network.SetSendingEnabled(6, true);
        Network.SetSendingEnabled(7, true);
        foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
        {
            Debug.Log("sending load msg");
            // Every GameObject in the new scene gets OnNetworkLoadedLevel. DontRequireReceiver
            // keeps objects without a handler from raising errors.
            go.SendMessage("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);
        }
        if (dedicated == false)
        {

            // Each non-dedicated peer spawns its own player after the scene and network traffic
            // are back.
            spawn();
        }
        else
        {
            // A dedicated host has no player, so it announces creation to all peers through Chat
            // instead.
            Chat.gameObject.GetComponent<NetworkView>().RPC("Server", RPCMode.All, created);
        }
    }
}

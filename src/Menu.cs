using UnityEngine;

/// <summary>
/// The main menu: New Game, Load Game, Multiplayer (opens the lobby of MP), Options (language,
/// hair and head of the preview) and Exit. The buttons show only while the main canvas is on.
/// </summary>
public class Menu : MonoBehaviour {

	public string menu;
	public Canvas main;
	public Canvas loadC;
	public InvLang IL;
	public NetworkManager MP;
	public Texture2D Hair;
	public Texture2D Head;
	
	string[] langs = { "Russian", "English", "China", "Japan", "Korean", "French", "Deutsch", "Italian" };
	Rect s3, s7;
	
	void Start () {
		// With no language stored the labels would be empty, so the first start opens on Options.
		if(PlayerPrefs.GetString("Lang") == string.Empty) {
			menu = "Options";
		}
	}
	
	void OnGUI () {
		if(!main.enabled)
			return;
		s3 = new Rect(Screen.width / 7 * 3, Screen.height / 10, Screen.width / 7, Screen.height / 10);
		s7 = new Rect(Screen.width / 7 * 6, Screen.height / 10, Screen.width / 7, Screen.height / 10);
		if(menu == "Menu") {
			if(GUI.Button(s3, IL.NewGameT)) {
				Application.LoadLevel("The World");
			}
			if(GUI.Button(new Rect(s3.x, s3.y * 2, s3.width, s3.height), IL.LoadT)) {
				PlayerPrefs.SetInt("Load", 1);
				Application.LoadLevel("The World");
			}
			if(GUI.Button(new Rect(s3.x, s3.y * 3, s3.width, s3.height), IL.MultiplayerT)) {
				menu = "Multiplayer";
				MP.MenuCam.GetComponent<Animation>().Play("DownCam");
				MP.gameObject.SetActive(true);
			}
			if(GUI.Button(new Rect(s3.x, s3.y * 4, s3.width, s3.height), IL.OptionsT)) {
				menu = "Options";
			}
			if(GUI.Button(new Rect(s3.x, s3.y * 5, s3.width, s3.height), IL.ExitT)) {
				Application.Quit();
			}
		} else if(menu == "Options") {
			for(int i = 0; i < langs.Length; i++) {
				if(GUI.Button(new Rect(s3.x, s3.y * (i + 1), s3.width, s3.height), langs[i])) {
					// InvLang reads the language only in Start, so the menu is loaded again.
					PlayerPrefs.SetString("Lang", langs[i]);
					Application.LoadLevel("Menu");
				}
			}
			if(GUI.Button(new Rect(s3.x + s3.width * 1.5f, s3.y, s3.width, s3.height), Hair)) {
				PlayerPrefs.SetInt("Hair", PlayerPrefs.GetInt("Hair") == 2 ? 1 : 2);
			}
			if(GUI.Button(new Rect(s3.x + s3.width * 1.5f, s3.y * 2, s3.width, s3.height), Head)) {
				PlayerPrefs.SetInt("Head", PlayerPrefs.GetInt("Head") == 2 ? 1 : 2);
			}
			if(GUI.Button(s7, IL.close)) {
				menu = "Menu";
			}
		}
	}
}

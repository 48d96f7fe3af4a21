using UnityEngine;
/// <summary>
/// Expects a NetworkView and a Rigidbody on this object, and IL, RC and a Player with an Animation
/// component assigned. Items needs at least 25 entries and Form at least 5, because indices up to
/// 24 and 4 are used without bounds checks.
/// </summary>
public class Inventory : MonoBehaviour {

	/// <summary>
	/// Source of the localized button and label texts; its Create value is copied into Create at
	/// the start of every Update.
	/// </summary>
	public InvLang IL;
	public Rect s3, s7;
	public Texture2D Pause;

	/// <summary>
	/// Label of the craft view's create button, re-read from IL each frame so a change in IL shows
	/// on the next frame.
	/// </summary>
	public string Create;
	/// <summary>
	/// Set in Awake only when an object tagged MP exists; while mp is true, Update copies its menu
	/// string every frame.
	/// </summary>
	public NetworkManager MP;
	/// <summary>
	/// Network-side screen state: MP.menu in multiplayer and the fixed value "game" otherwise. Most
	/// input handling and drawing below require it to equal "game".
	/// </summary>
	public string menu;
	/// <summary>
	/// Every object tagged Spawn, collected once in Awake; the respawn in Update picks one of them
	/// at random.
	/// </summary>
	public GameObject[] Spawn;
	/// <summary>
	/// Vital stats on a 0 to 100 scale. Update keeps Heath and Hunger between 0 and 100, Oxygen at
	/// or above 0 and Radiation at or below 100; the HUD bar of each is Screen50 * value / 10
	/// pixels wide, except Radiation, which uses Radiation10.
	/// </summary>
	public float Heath = 100, Hunger = 100, Oxygen = 100, Temperature = 100, Radiation = 100;
	
	/// <summary>
	/// Level-clock time (Time.timeSinceLevelLoad) at which the death wait ends and Update respawns
	/// the player; Death sets it from the death clip's length.
	/// </summary>
	public float deatht;
	/// <summary>
	/// True from Death until the respawn in Update. Update calls Death only while this is false, so
	/// further damage during the wait does not restart the timer.
	/// </summary>
	public bool death;
	public GameObject Player;
	public RigidController RC;
	/// <summary>
	/// Set by OnTriggerStay inside a Water-tagged collider and cleared by OnTriggerExit; while
	/// true, Update skips the oxygen refill.
	/// </summary>
	bool inWater;

	/// <summary>
	/// While true, Update skips its slot cleanup pass, so slots with a zero count or zero damage
	/// are left untouched.
	/// </summary>
	public bool loading;
	public Texture2D NullTexture;
	/// <summary>
	/// Shared loop index for the slot passes in Awake and Update; Update sets it to 0 before its
	/// pass, and several input branches reset it too.
	/// </summary>
	int curId;

	/// <summary>
	/// Amounts still to remove for each of the four ingredients while Crafting walks the slots;
	/// each starts at need times HMC and counts down toward 0.
	/// </summary>
	public int NeedMe1 = 0;
	public int NeedMe2 = 0;
	public int NeedMe3 = 0;
	public int NeedMe4 = 0;

	public Texture2D Aim;
	public Color AimColor;
	public GUISkin BlackSkin;
	public Texture2D Gray;

	public Texture2D Black;
	/// <summary>
	/// Set by the Move button in the item panel. While true, the next grid click in Update swaps
	/// that cell with slot NumberMove1, and OnGUI tints every cell with GreenInv.
	/// </summary>
	bool Move;
	public Texture GreenInv;
	/// <summary>
	/// The item chosen by the Move button, held so it can be put into the target index after the
	/// target's item has been moved to the source index.
	/// </summary>
	Item MoveItem1;
	Item MoveItem2;

	/// <summary>
	/// Source and target slot indices, 0 to 24, of a pending swap.
	/// </summary>
	int NumberMove1;
	int NumberMove2;

	/// <summary>
	/// Resource and tool-head icons; FindTexture uses them for ingredient rows, and the Add methods
	/// put the matching one on a new slot.
	/// </summary>
	public Texture2D MeatImg, StoneImg, WoodImg, IronImg, CoalImg, PickHeadImg, HummerHeadImg, AxeHeadImg;
	/// <summary>
	/// Icons for the four ingredient rows of the craft view, chosen by FindTexture from the
	/// recipe's Need1 to Need4 names.
	/// </summary>
	public Texture2D Need1Texture, Need2Texture, Need3Texture, Need4Texture;
	/// <summary>
	/// Amount held of each recipe ingredient as found by CountRes; Crafting compares these with
	/// need times HMC before removing anything.
	/// </summary>
	public int Need1Have, Need2Have, Need3Have, Need4Have;

	/// <summary>
	/// Per-type totals across all 25 slots, rebuilt from zero on every CountRes call.
	/// </summary>
	public int stone, wood, iron, coal, pickhead, hummerhead, axehead;

	/// <summary>
	/// Level-clock time at which the running craft finishes; the Take button replaces the countdown
	/// once this time has passed.
	/// </summary>
	public float timer;

	public bool crafting;
	public Texture2D RightImg;
	public Craft curCraft;
	/// <summary>
	/// Batch size of a craft, 1 to 10 via the arrow buttons. It multiplies every ingredient amount
	/// and sets how many units AddItem places.
	/// </summary>
	public int HMC;
	/// <summary>
	/// Panel states: inv1 chooses the main area ("Inv" for the grid, "Craft" for recipe details),
	/// and inv2 chooses the side panel ("Craft" for the recipe list, "Crafting" for progress,
	/// "Item" for slot details).
	/// </summary>
	public string inv1, inv2;
	public Texture2D UpImg, DownImg;
	/// <summary>
	/// Recipe tab shown in the list, reassigned from Form[curFormNum] in every Update.
	/// </summary>
	public Craftform curForm;
	public int curFormNum;
	/// <summary>
	/// The inventory slots. Index 0 to 24 maps to cells Game1 to Game25, and the first five also
	/// form the hotbar.
	/// </summary>
	public Item[] Items;
	/// <summary>
	/// curItem is the hotbar selection taken from Items[0..4]; curItem2 receives field values from
	/// the grid slot opened in the item panel.
	/// </summary>
	public Item curItem, curItem2;

	/// <summary>
	/// Recipe tabs, one for each of the Craft1 to Craft5 buttons, so at least five entries are
	/// needed.
	/// </summary>
	public Craftform[] Form;

	/// <summary>
	/// Four consecutive indices into curForm.Crafts, shown in the four recipe rows. Every change
	/// moves all four together, and each tab click restores 0 to 3.
	/// </summary>
	int a, b, c, d;
	/// <summary>
	/// One fifth of a cell's height. Count labels take two of these at the cell's top, and
	/// durability bars take one at an offset of four.
	/// </summary>
	public float GameDem;
	/// <summary>
	/// Mouse position in GUI space, where y runs down from the top; Update flips
	/// Input.mousePosition.y so the Rect tests line up with what OnGUI draws.
	/// </summary>
	public Vector2 Mouse;
	/// <summary>
	/// InvNum is the highlighted hotbar slot counted from 1; InvNum2 is the opened grid slot
	/// counted from 0.
	/// </summary>
	public int InvNum, InvNum2;
	public int CraftTitle, CraftNum;

	public string Menu;

	/// <summary>
	/// Cells of the 5 by 5 grid. Game1 to Game5 form the bottom row and each further group of five
	/// sits 1.25 cell heights higher; columns start at 8, 11, 14, 17 and 20 twenty-fifths of the
	/// screen width.
	/// </summary>
	public Rect Game1, Game2, Game3, Game4, Game5, Game6, Game7, Game8, Game9, Game10, Game11, Game12, Game13, Game14, Game15, Game16, Game17, Game18, Game19, Game20, Game21, Game22, Game23, Game24, Game25;

	/// <summary>
	/// Tab buttons Craft1 to Craft5, the recipe panel CraftBig, the hotbar-to-inventory button
	/// More, the close button Back, and the scroll areas Up and Down.
	/// </summary>
	public Rect Craft1, Craft2, Craft3, Craft4, Craft5, CraftBig, More, Back, Name, Down, Up;

	/// <summary>
	/// Recipe row buttons, one heigth apart from top to bottom, each 3.75 twentieths of the screen
	/// width wide.
	/// </summary>
	public Rect CraftB1, CraftB2, CraftB3, CraftB4;

	/// <summary>
	/// Square recipe icons, a tenth of the screen height per side, at the left of the matching
	/// CraftB row.
	/// </summary>
	public Rect CraftI1, CraftI2, CraftI3, CraftI4;

	public Texture2D ActiveInv;
	public Texture2D BackImg;

	public Item Null;

	public Rect HeathR, HungerR, OxygenR, TemperatureR, RadiationR;

	/// <summary>
	/// Screen50 is one fiftieth of the screen width and Max ten of those, the full length of a stat
	/// bar. Radiation10 is 10 - Radiation / 10, so the yellow bar grows as Radiation falls.
	/// </summary>
	public float Screen50, Radiation10, Max;

	public Texture2D HP, HU, OX, TE, RA, Green, Red, Blue, Brown, Yellow, BackPack;
	/// <summary>
	/// Screen size compared in Update with Screen.width and Screen.height before the layout is
	/// rebuilt.
	/// </summary>
	float width;

	float height;
	/// <summary>
	/// True when an object tagged MP existed at Awake; it selects multiplayer behavior in Update,
	/// OnGUI and Death.
	/// </summary>
	bool mp;
	public NetworkView View;

	/// <summary>
	/// Caches the NetworkView and the spawn points and gives each slot without a texture
	/// NullTexture, so the grid boxes have an image to show. In multiplayer it also turns this
	/// component off on copies owned by another peer, so only the owner's stats, input and GUI run.
	/// </summary>
	void Awake () {
		View = GetComponent<NetworkView>();

		Spawn = GameObject.FindGameObjectsWithTag ("Spawn");

		// curId starts at 0 as a field default; this loop leaves it at Items.Length, and Update
		// resets it before its own pass.
		while (curId < Items.Length) {
			if(Items[curId].Text==null){
				Items[curId].Text = NullTexture;
			}
			curId ++;
		}

		// An object tagged MP marks a multiplayer session.
		if(GameObject.FindGameObjectWithTag("MP")!=null){
			mp = true;
			MP = GameObject.FindGameObjectWithTag("MP").GetComponent<NetworkManager> ();
		// A copy owned by another peer stops receiving Update and OnGUI and is moved to layer 0.
		if(!View.isMine){
			enabled = false;
			gameObject.layer = 0;
		}
	}
}

	/// <summary>
	/// Resets the craft view (batch 1, tab 0, rows 0 to 3) and builds every screen rectangle from
	/// the current resolution. The sizes use integer division on Screen.width and Screen.height
	/// first. For 1920 by 1080, heigth = 1080 / 20 * 3 = 162, a cell is 1920 / 20 * 2 = 192 wide,
	/// and Game1's x is 1920 / 25 * 8 = 76 * 8 = 608.
	/// </summary>
	void Start () {
		HMC = 1;
		a = 0;
		b = 1;
		c = 2;
		d = 3;
		curFormNum = 0;

		// Integer division happens before the float store: at width 1920 this gives Screen50 = 38
		// and Max = 380, the width of a full bar.
		Max = Screen.width / 50;
		Screen50 = Max;
		Max *= 10;

		// Cell height: three twentieths of the screen height, rounded down by integer division.
		int heigth = Screen.height / 20 * 3;
		width = Screen.width;
		Game1 = new Rect (Screen.width / 25 * 8, Screen.height - heigth, Screen.width / 20 * 2, heigth);
		Game2 = new Rect (Screen.width / 25 * 11, Screen.height - heigth, Screen.width / 20 * 2, heigth);
		Game3 = new Rect (Screen.width / 25 * 14, Screen.height - heigth, Screen.width / 20 * 2, heigth);
		Game4 = new Rect (Screen.width / 25 * 17, Screen.height - heigth, Screen.width / 20 * 2, heigth);
		Game5 = new Rect (Screen.width / 25 * 20, Screen.height - heigth, Screen.width / 20 * 2, heigth);

		Game6 = new Rect (Screen.width / 25 * 8, Screen.height - heigth * 2.25f, Screen.width / 20 * 2, heigth);
		Game7 = new Rect (Screen.width / 25 * 11, Screen.height - heigth * 2.25f, Screen.width / 20 * 2, heigth);
		Game8 = new Rect (Screen.width / 25 * 14, Screen.height - heigth * 2.25f, Screen.width / 20 * 2, heigth);
		Game9 = new Rect (Screen.width / 25 * 17, Screen.height - heigth * 2.25f, Screen.width / 20 * 2, heigth);
		Game10 = new Rect (Screen.width / 25 * 20, Screen.height - heigth * 2.25f, Screen.width / 20 * 2, heigth);

		Game11 = new Rect (Screen.width / 25 * 8, Screen.height - heigth * 3.5f, Screen.width / 20 * 2, heigth);
		Game12 = new Rect (Screen.width / 25 * 11, Screen.height - heigth * 3.5f, Screen.width / 20 * 2, heigth);
		Game13 = new Rect (Screen.width / 25 * 14, Screen.height - heigth * 3.5f, Screen.width / 20 * 2, heigth);
		Game14 = new Rect (Screen.width / 25 * 17, Screen.height - heigth * 3.5f, Screen.width / 20 * 2, heigth);
		Game15 = new Rect (Screen.width / 25 * 20, Screen.height - heigth * 3.5f, Screen.width / 20 * 2, heigth);

		Game16 = new Rect (Screen.width / 25 * 8, Screen.height - heigth * 4.75f, Screen.width / 20 * 2, heigth);
		Game17 = new Rect (Screen.width / 25 * 11, Screen.height - heigth * 4.75f, Screen.width / 20 * 2, heigth);
		Game18 = new Rect (Screen.width / 25 * 14, Screen.height - heigth * 4.75f, Screen.width / 20 * 2, heigth);
		Game19 = new Rect (Screen.width / 25 * 17, Screen.height - heigth * 4.75f, Screen.width / 20 * 2, heigth);
		Game20 = new Rect (Screen.width / 25 * 20, Screen.height - heigth * 4.75f, Screen.width / 20 * 2, heigth);
		
		Game21 = new Rect (Screen.width / 25 * 8, Screen.height - heigth * 6, Screen.width / 20 * 2, heigth);
		Game22 = new Rect (Screen.width / 25 * 11, Screen.height - heigth * 6, Screen.width / 20 * 2, heigth);
		Game23 = new Rect (Screen.width / 25 * 14, Screen.height - heigth * 6, Screen.width / 20 * 2, heigth);
		Game24 = new Rect (Screen.width / 25 * 17, Screen.height - heigth * 6, Screen.width / 20 * 2, heigth);
		Game25 = new Rect (Screen.width / 25 * 20, Screen.height - heigth * 6, Screen.width / 20 * 2, heigth);

		// Back sits level with the top grid row and More level with the bottom row, both right of
		// the grid at 23 twenty-fifths of the width.
		Back = new Rect (Screen.width / 25 * 23, Screen.height - heigth * 6, Screen.width / 20 * 2, heigth);
		More = new Rect (Screen.width / 25 * 23, Screen.height - heigth * 1, Screen.width / 20 * 2, heigth);

		// Tab buttons run across the top left, 1.5 twenty-fifths of the width apart, above the
		// recipe panel.
		Craft1 = new Rect (0, Screen.height - heigth * 6.5f, Screen.width / 20, Screen.height / 20 * 2);
		Craft2 = new Rect (Screen.width / 25 * 1.5f, Screen.height - heigth * 6.5f, Screen.width / 20, Screen.height / 20 * 2);
		Craft3 = new Rect (Screen.width / 25 * 3, Screen.height - heigth * 6.5f, Screen.width / 20, Screen.height / 20 * 2);
		Craft4 = new Rect (Screen.width / 25 * 4.5f, Screen.height - heigth * 6.5f, Screen.width / 20, Screen.height / 20 * 2);
		Craft5 = new Rect (Screen.width / 25 * 6, Screen.height - heigth * 6.5f, Screen.width / 20, Screen.height / 20 * 2);
		CraftBig = new Rect (0, Screen.height - heigth * 5.75f, Screen.width / 20 * 6, Screen.height / 20 * 17);

		// Up sits at the top of the recipe panel and Down at its bottom. Up shares its area with
		// the tab name label that OnGUI draws while a is 0.
		Up = new Rect (Screen.width / 25 * 0.5f, Screen.height - heigth * 5.5f, Screen.width / 20 * 5, Screen.height / 20 * 2);
		Down = new Rect (Screen.width / 25 * 0.5f, Screen.height - heigth * 1f, Screen.width / 20 * 5, Screen.height / 20 * 2);

		CraftB1 = new Rect (Screen.width / 25 * 2, Screen.height - heigth * 4.75f, Screen.width / 20 * 3.75f, Screen.height / 20 * 2);
		CraftB2 = new Rect (Screen.width / 25 * 2, Screen.height - heigth * 3.75f, Screen.width / 20 * 3.75f, Screen.height / 20 * 2);
		CraftB3 = new Rect (Screen.width / 25 * 2, Screen.height - heigth * 2.75f, Screen.width / 20 * 3.75f, Screen.height / 20 * 2);
		CraftB4 = new Rect (Screen.width / 25 * 2, Screen.height - heigth * 1.75f, Screen.width / 20 * 3.75f, Screen.height / 20 * 2);

		CraftI1 = new Rect (Screen.width / 25 * 0.25f, Screen.height - heigth * 4.75f, Screen.height / 20 * 2, Screen.height / 20 * 2);
		CraftI2 = new Rect (Screen.width / 25 * 0.25f, Screen.height - heigth * 3.75f, Screen.height / 20 * 2, Screen.height / 20 * 2);
		CraftI3 = new Rect (Screen.width / 25 * 0.25f, Screen.height - heigth * 2.75f, Screen.height / 20 * 2, Screen.height / 20 * 2);
		CraftI4 = new Rect (Screen.width / 25 * 0.25f, Screen.height - heigth * 1.75f, Screen.height / 20 * 2, Screen.height / 20 * 2);

		// Pause menu column: s3 starts at three sevenths of the width, and OnGUI stacks the other
		// buttons by multiplying s3.y, so button n sits n tenths of the height down. s7 holds the
		// options screen's close button at six sevenths of the width.
		s3 = new Rect(Screen.width / 7 * 3, Screen.height / 10, Screen.width / 7, Screen.height / 10);
		s7 = new Rect(Screen.width / 7 * 6, Screen.height / 10, Screen.width / 7, Screen.height / 10);

		// For heigth 162, GameDem = 32.4: count labels are 64.8 tall, and durability bars start
		// 129.6 below the cell's top.
		GameDem = Game1.height / 5;
	}

	void Update () {
		Create = IL.Create;
		if(mp){
			menu = MP.menu;
		}else if(!mp){
			menu = "game";
		}

		// Respawn after the death wait: deatht is on the level clock and is set by Death.
		// Position, rotation and all five stats are reset.
		if (death && deatht < Time.timeSinceLevelLoad) {
			Player.GetComponent<Animation>().Stop();
			// Random.Range with int arguments excludes the upper bound, so each of the Spawn
			// entries can be chosen.
			int spawnInd = Random.Range (0, Spawn.Length);
			transform.position = Spawn [spawnInd].transform.position;
			transform.rotation = Spawn [spawnInd].transform.rotation;
			Heath = 100;
			Temperature = 100;
			Oxygen = 100;
			Hunger = 100;
			Radiation = 100;
			death = false;
		}

		// Out of water and moving slower than walkSpeed + 2, Oxygen refills at 10 per second: from
		// 50 it reaches 100 in 5 seconds. Moving faster or being in water holds it, and a value
		// above 100 is cut back only on such a slow, dry frame.
		if (!inWater) {
			if (GetComponent<Rigidbody> ().velocity.magnitude < RC.walkSpeed + 2) {
				if (Oxygen > 100) {
					Oxygen = 100;
				} else if (Oxygen < 100) {
					if (GetComponent<Rigidbody> ().velocity.magnitude < RC.walkSpeed + 2) {
						Oxygen += Time.deltaTime * 10;
					}
				}
			}
		}	
		// The drain in OnTriggerStay tests for Oxygen > 0 but can step past 0; clamping here lets
		// the equality test below catch it.
		if (Oxygen < 0)
			Oxygen = 0;
		// Without oxygen, Heath falls 5 per second: 20 seconds from 100 to 0.
		if (Oxygen == 0) {
						Heath -= Time.deltaTime * 5;
				}

		// Hunger falls 0.1 per second, so a full bar empties in 1000 seconds; at 0, Heath then
		// loses 0.2 per second, 500 seconds from 100.
		if (Hunger > 0) {
			Hunger -= Time.deltaTime / 10;
		}
		if (Hunger < 0) {
			Hunger = 0;
		}
		if (Hunger == 0) {
			Heath -= Time.deltaTime / 5;
		}

		// Clamping to 0 first lets damage from any source (DamagE, oxygen or hunger) reach Death
		// through a single equality test.
		if (Heath < 0) {
						Heath = 0;
				}
		// Death lifts Heath to 0.01, so this fires once per death; the death flag also blocks it
		// if more damage lands during the wait.
		if (Heath == 0) {
			if(!death)
			Death();
		}

		// The upper clamps catch overshoot from eating, which adds 30 Heath and 40 Hunger in the
		// item panel.
		if (Heath > 100) {
			Heath = 100;
		}
		if (Hunger > 100) {
			Hunger = 100;
		}
		if (Radiation > 100) {
			Radiation = 100;
		}

		// Rebuilds every rectangle with the same formulas as Start. A layout change must be made
		// in both places to stay consistent.
		if (width != Screen.width || height != Screen.height) {
			
		Max = Screen.width / 50;
		Screen50 = Max;
		Max *= 10;
		
		int heigth = Screen.height / 20 * 3;
			s3 = new Rect(Screen.width / 7 * 3, Screen.height / 10, Screen.width / 7, Screen.height / 10);
			s7 = new Rect(Screen.width / 7 * 6, Screen.height / 10, Screen.width / 7, Screen.height / 10);
		Game1 = new Rect (Screen.width / 25 * 8, Screen.height - heigth, Screen.width / 20 * 2, heigth);
		Game2 = new Rect (Screen.width / 25 * 11, Screen.height - heigth, Screen.width / 20 * 2, heigth);
		Game3 = new Rect (Screen.width / 25 * 14, Screen.height - heigth, Screen.width / 20 * 2, heigth);
		Game4 = new Rect (Screen.width / 25 * 17, Screen.height - heigth, Screen.width / 20 * 2, heigth);
		Game5 = new Rect (Screen.width / 25 * 20, Screen.height - heigth, Screen.width / 20 * 2, heigth);
		
		Game6 = new Rect (Screen.width / 25 * 8, Screen.height - heigth * 2.25f, Screen.width / 20 * 2, heigth);
		Game7 = new Rect (Screen.width / 25 * 11, Screen.height - heigth * 2.25f, Screen.width / 20 * 2, heigth);
		Game8 = new Rect (Screen.width / 25 * 14, Screen.height - heigth * 2.25f, Screen.width / 20 * 2, heigth);
		Game9 = new Rect (Screen.width / 25 * 17, Screen.height - heigth * 2.25f, Screen.width / 20 * 2, heigth);
		Game10 = new Rect (Screen.width / 25 * 20, Screen.height - heigth * 2.25f, Screen.width / 20 * 2, heigth);
		
		Game11 = new Rect (Screen.width / 25 * 8, Screen.height - heigth * 3.5f, Screen.width / 20 * 2, heigth);
		Game12 = new Rect (Screen.width / 25 * 11, Screen.height - heigth * 3.5f, Screen.width / 20 * 2, heigth);
		Game13 = new Rect (Screen.width / 25 * 14, Screen.height - heigth * 3.5f, Screen.width / 20 * 2, heigth);
		Game14 = new Rect (Screen.width / 25 * 17, Screen.height - heigth * 3.5f, Screen.width / 20 * 2, heigth);
		Game15 = new Rect (Screen.width / 25 * 20, Screen.height - heigth * 3.5f, Screen.width / 20 * 2, heigth);
		
		Game16 = new Rect (Screen.width / 25 * 8, Screen.height - heigth * 4.75f, Screen.width / 20 * 2, heigth);
		Game17 = new Rect (Screen.width / 25 * 11, Screen.height - heigth * 4.75f, Screen.width / 20 * 2, heigth);
		Game18 = new Rect (Screen.width / 25 * 14, Screen.height - heigth * 4.75f, Screen.width / 20 * 2, heigth);
		Game19 = new Rect (Screen.width / 25 * 17, Screen.height - heigth * 4.75f, Screen.width / 20 * 2, heigth);
		Game20 = new Rect (Screen.width / 25 * 20, Screen.height - heigth * 4.75f, Screen.width / 20 * 2, heigth);
		
		Game21 = new Rect (Screen.width / 25 * 8, Screen.height - heigth * 6, Screen.width / 20 * 2, heigth);
		Game22 = new Rect (Screen.width / 25 * 11, Screen.height - heigth * 6, Screen.width / 20 * 2, heigth);
		Game23 = new Rect (Screen.width / 25 * 14, Screen.height - heigth * 6, Screen.width / 20 * 2, heigth);
		Game24 = new Rect (Screen.width / 25 * 17, Screen.height - heigth * 6, Screen.width / 20 * 2, heigth);
		Game25 = new Rect (Screen.width / 25 * 20, Screen.height - heigth * 6, Screen.width / 20 * 2, heigth);
		
		Back = new Rect (Screen.width / 25 * 23, Screen.height - heigth * 6, Screen.width / 20 * 2, heigth);
		More = new Rect (Screen.width / 25 * 23, Screen.height - heigth * 1, Screen.width / 20 * 2, heigth);
		
		Craft1 = new Rect (0, Screen.height - heigth * 6.5f, Screen.width / 20, Screen.height / 20 * 2);
		Craft2 = new Rect (Screen.width / 25 * 1.5f, Screen.height - heigth * 6.5f, Screen.width / 20, Screen.height / 20 * 2);
		Craft3 = new Rect (Screen.width / 25 * 3, Screen.height - heigth * 6.5f, Screen.width / 20, Screen.height / 20 * 2);
		Craft4 = new Rect (Screen.width / 25 * 4.5f, Screen.height - heigth * 6.5f, Screen.width / 20, Screen.height / 20 * 2);
		Craft5 = new Rect (Screen.width / 25 * 6, Screen.height - heigth * 6.5f, Screen.width / 20, Screen.height / 20 * 2);
		CraftBig = new Rect (0, Screen.height - heigth * 5.75f, Screen.width / 20 * 6, Screen.height / 20 * 17);
		
		Up = new Rect (Screen.width / 25 * 0.5f, Screen.height - heigth * 5.5f, Screen.width / 20 * 5, Screen.height / 20 * 2);
		Down = new Rect (Screen.width / 25 * 0.5f, Screen.height - heigth * 1f, Screen.width / 20 * 5, Screen.height / 20 * 2);
		
		CraftB1 = new Rect (Screen.width / 25 * 2, Screen.height - heigth * 4.75f, Screen.width / 20 * 3.75f, Screen.height / 20 * 2);
		CraftB2 = new Rect (Screen.width / 25 * 2, Screen.height - heigth * 3.75f, Screen.width / 20 * 3.75f, Screen.height / 20 * 2);
		CraftB3 = new Rect (Screen.width / 25 * 2, Screen.height - heigth * 2.75f, Screen.width / 20 * 3.75f, Screen.height / 20 * 2);
		CraftB4 = new Rect (Screen.width / 25 * 2, Screen.height - heigth * 1.75f, Screen.width / 20 * 3.75f, Screen.height / 20 * 2);
		
		CraftI1 = new Rect (Screen.width / 25 * 0.25f, Screen.height - heigth * 4.75f, Screen.height / 20 * 2, Screen.height / 20 * 2);
		CraftI2 = new Rect (Screen.width / 25 * 0.25f, Screen.height - heigth * 3.75f, Screen.height / 20 * 2, Screen.height / 20 * 2);
		CraftI3 = new Rect (Screen.width / 25 * 0.25f, Screen.height - heigth * 2.75f, Screen.height / 20 * 2, Screen.height / 20 * 2);
		CraftI4 = new Rect (Screen.width / 25 * 0.25f, Screen.height - heigth * 1.75f, Screen.height / 20 * 2, Screen.height / 20 * 2);
		}

		curId = 0;
		// Slot cleanup runs each frame unless loading is set, and also gives empty slots their
		// NullTexture.
		if (!loading) {
			while (curId < Items.Length) {
				if (Items [curId].loock) {
					// && binds tighter than ||, so an occupied slot is emptied when it is
					// damageable with Damage 0, or stackable with howmany 0. For example, a Wood
					// stack of 3 is cleared here after Crafting takes all 3 or after the last
					// piece is eaten.
					if (Items [curId].canGetDamage && Items [curId].Damage == 0 || Items [curId].canhowmany && Items [curId].howmany == 0) {
						Items [curId].Active = string.Empty;
						Items [curId].canhowmany = false;
						Items [curId].canGetDamage = false;
						Items [curId].Damage = 0;
						Items [curId].Disc = string.Empty;
						Items [curId].have = false;
						Items [curId].howmany = 0;
						Items [curId].HPDamage = 0;
						Items [curId].loock = false;
						Items [curId].Name = string.Empty;
						Items [curId].Text = NullTexture;
						Items [curId].Type = string.Empty;
				}
			}
				// Slots with a null Text get NullTexture so the grid's GUI.Box calls draw a blank
				// image. The Drop button relies on this by setting Text to null.
				if(Items[curId].Text==null){
					Items[curId].Text = NullTexture;
				}
				curId ++;
			}
		}

		// Re-read at this point, so a tab click further down takes effect in the next frame's list
		// and input.
		curForm = Form [curFormNum];
		// Unity's mouse y counts from the bottom of the screen, while GUI rectangles count from
		// the top.
		Mouse = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);

		// Recipe list input, only while the side panel shows the list. A row click picks a recipe
		// and switches the main area to its details unless a craft is running; rows two to four
		// also require that index to exist in curForm.Crafts.
		if (inv2 == "Craft") {
			if (Input.GetMouseButtonDown (0) && CraftB1.Contains (Mouse) && !crafting) {
				curCraft = curForm.Crafts [a];
				inv1 = "Craft";
			}
			if (curForm.Crafts.Length > b && Input.GetMouseButtonDown (0) && CraftB2.Contains (Mouse) && !crafting) {
				curCraft = curForm.Crafts [b];
				inv1 = "Craft";
			}
			if (curForm.Crafts.Length > c && Input.GetMouseButtonDown (0) && CraftB3.Contains (Mouse) && !crafting) {
				curCraft = curForm.Crafts [c];
				inv1 = "Craft";
			}
			if (curForm.Crafts.Length > d && Input.GetMouseButtonDown (0) && CraftB4.Contains (Mouse) && !crafting) {
				curCraft = curForm.Crafts [d];
				inv1 = "Craft";
			}

			// Tab clicks select Form 0 to 4 and scroll back to the first four recipes.
			if (Input.GetMouseButtonDown (0) && Craft1.Contains (Mouse)) {
				curFormNum = 0;
				a = 0;
				b = 1;
				c = 2;
				d = 3;
			}
			if (Input.GetMouseButtonDown (0) && Craft2.Contains (Mouse)) {
				curFormNum = 1;
				a = 0;
				b = 1;
				c = 2;
				d = 3;
			}
			if (Input.GetMouseButtonDown (0) && Craft3.Contains (Mouse)) {
				curFormNum = 2;
				a = 0;
				b = 1;
				c = 2;
				d = 3;
			}
			if (Input.GetMouseButtonDown (0) && Craft4.Contains (Mouse)) {
				curFormNum = 3;
				a = 0;
				b = 1;
				c = 2;
				d = 3;
			}
			if (Input.GetMouseButtonDown (0) && Craft5.Contains (Mouse)) {
				curFormNum = 4;
				a = 0;
				b = 1;
				c = 2;
				d = 3;
			}
			// Scrolling moves the four-row window by one recipe. Up stops when a is 0.
			if (a > 0 && Input.GetMouseButtonDown (0) && Up.Contains (Mouse)) {
				a--;
				b--;
				c--;
				d--;
			}
			// Down needs a recipe past d: with 6 recipes the window goes 0-3, 1-4, 2-5 and then
			// stops, since 6 > 6 fails.
			if (curForm.Crafts.Length > d + 1 && Input.GetMouseButtonDown (0) && Down.Contains (Mouse)) {
				a++;
				b++;
				c++;
				d++;
			}
		}

		// Back closes the inventory only from the default view, the grid with the recipe list;
		// from any other panel it first returns to that default view.
		if (Input.GetMouseButtonDown (0) && Back.Contains (Mouse)) {
			if (inv1 == "Inv" && inv2 == "Craft") {
				curId = 0;
				Menu = "Game";
				// The area also covers the pause screens' right side, so time runs again.
				if (!mp)
					Time.timeScale = 1;
			} else {
					curId = 0;
			}

			inv1 = "Inv";
			inv2 = "Craft";
		}

		// Grid clicks, only while the inventory shows the grid. With a move pending, the clicked
		// cell becomes the target and the two array entries swap; otherwise the click opens that
		// slot.
		if (inv1 == "Inv" && Menu == "Inventory") {
			if(Move){
				// Swap: the target's item goes to the source index and the saved source item to
				// the target, then the move state is cleared and the side panel returns to the
				// list. Picking the source cell itself puts the item back where it was.
				if (Input.GetMouseButtonDown (0) && Game1.Contains (Mouse)) {
					NumberMove2 = 0;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game2.Contains (Mouse)) {
					NumberMove2 = 1;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game3.Contains (Mouse)) {
					NumberMove2 = 2;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game4.Contains (Mouse)) {
					NumberMove2 = 3;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game5.Contains (Mouse)) {
					NumberMove2 = 4;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game6.Contains (Mouse)) {
					NumberMove2 = 5;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game7.Contains (Mouse)) {
					NumberMove2 = 6;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game8.Contains (Mouse)) {
					NumberMove2 = 7;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game9.Contains (Mouse)) {
					NumberMove2 = 8;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game10.Contains (Mouse)) {
					NumberMove2 = 9;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game11.Contains (Mouse)) {
					NumberMove2 = 10;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game12.Contains (Mouse)) {
					NumberMove2 = 11;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game13.Contains (Mouse)) {
					NumberMove2 = 12;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game14.Contains (Mouse)) {
					NumberMove2 = 13;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					MoveItem2 = null;
					Move = false;
					inv2 = "Craft";
				}
				if (Input.GetMouseButtonDown (0) && Game15.Contains (Mouse)) {
					NumberMove2 = 14;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					inv2 = "Craft";
					MoveItem2 = null;
					Move = false;
				}
				if (Input.GetMouseButtonDown (0) && Game16.Contains (Mouse)) {
					NumberMove2 = 15;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					inv2 = "Craft";
					MoveItem2 = null;
					Move = false;
				}
				if (Input.GetMouseButtonDown (0) && Game17.Contains (Mouse)) {
					NumberMove2 = 16;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					inv2 = "Craft";
					MoveItem2 = null;
					Move = false;
				}
				if (Input.GetMouseButtonDown (0) && Game18.Contains (Mouse)) {
					NumberMove2 = 17;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					inv2 = "Craft";
					MoveItem2 = null;
					Move = false;
				}
				if (Input.GetMouseButtonDown (0) && Game19.Contains (Mouse)) {
					NumberMove2 = 18;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					inv2 = "Craft";
					MoveItem2 = null;
					Move = false;
				}
				if (Input.GetMouseButtonDown (0) && Game20.Contains (Mouse)) {
					NumberMove2 = 19;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					inv2 = "Craft";
					MoveItem2 = null;
					Move = false;
				}
				if (Input.GetMouseButtonDown (0) && Game21.Contains (Mouse)) {
					NumberMove2 = 20;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					inv2 = "Craft";
					MoveItem2 = null;
					Move = false;
				}
				if (Input.GetMouseButtonDown (0) && Game22.Contains (Mouse)) {
					NumberMove2 = 21;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					inv2 = "Craft";
					MoveItem2 = null;
					Move = false;
				}
				if (Input.GetMouseButtonDown (0) && Game23.Contains (Mouse)) {
					NumberMove2 = 22;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					inv2 = "Craft";
					MoveItem2 = null;
					Move = false;
				}
				if (Input.GetMouseButtonDown (0) && Game24.Contains (Mouse)) {
					NumberMove2 = 23;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					inv2 = "Craft";
					MoveItem2 = null;
					Move = false;
				}
				if (Input.GetMouseButtonDown (0) && Game25.Contains (Mouse)) {
					NumberMove2 = 24;
					MoveItem2 = Items[NumberMove2];
					Items[NumberMove1] = MoveItem2;
					Items[NumberMove2] = MoveItem1;
					MoveItem1 = null;
					inv2 = "Craft";
					MoveItem2 = null;
					Move = false;
				}
			}else if(!Move){
						// Opening a slot: inv2 is set to the list first and switched to details
						// only if the slot is occupied, so a click on an empty cell just moves the
						// highlight. Fields are assigned into curItem2 one by one for display,
						// while Drop, Move and Eat act on Items[InvNum2] directly.
						if (Input.GetMouseButtonDown (0) && Game1.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 0;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							curItem2.howmany = Items [InvNum2].howmany;
							if (Items [0].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game2.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 1;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							curItem2.Text = Items [InvNum2].Text;
							if (Items [1].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game3.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 2;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							curItem2.Text = Items [InvNum2].Text;
							if (Items [2].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game4.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 3;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							curItem2.Text = Items [InvNum2].Text;
							if (Items [3].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game5.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 4;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							curItem2.Text = Items [InvNum2].Text;
							if (Items [4].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game6.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 5;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							curItem2.Text = Items [InvNum2].Text;
							if (Items [5].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game7.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 6;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							curItem2.Text = Items [InvNum2].Text;
							if (Items [6].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game8.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 7;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [7].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game9.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 8;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [8].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game10.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 9;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [9].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game11.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 10;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [10].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game12.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 11;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [11].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game13.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 12;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [12].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game14.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 13;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [13].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game15.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 14;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [14].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game16.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 15;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [15].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game17.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 16;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [16].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game18.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 17;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [17].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game19.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 18;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [18].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game20.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 19;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [19].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game21.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 20;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [20].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game22.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 21;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [21].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game23.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 22;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [22].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game24.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 23;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [23].loock) {
								inv2 = "Item";
							}
						}
						if (Input.GetMouseButtonDown (0) && Game25.Contains (Mouse)) {
							inv2 = "Craft";
							InvNum2 = 24;
							curItem2.Active = Items [InvNum2].Active;
							curItem2.Name = Items [InvNum2].Name;
							curItem2.canGetDamage = Items [InvNum2].canGetDamage;
							curItem2.canhowmany = Items [InvNum2].canhowmany;
							curItem2.Text = Items [InvNum2].Text;
							curItem2.Damage = Items [InvNum2].Damage;
							curItem2.Disc = Items [InvNum2].Disc;
							curItem2.howmany = Items [InvNum2].howmany;
							curItem2.HPDamage = Items [InvNum2].HPDamage;
							if (Items [24].loock) {
								inv2 = "Item";
							}
						}
					}
		}

		// Hotbar selection: a click on one of the five bottom cells makes Items[0..4] curItem and
		// sets InvNum to 1 through 5. This runs whenever menu is "game", whatever Menu shows, so
		// in the inventory a click on the bottom grid row also changes the hotbar selection.
		if (menu == "game") {
			if (Input.GetMouseButtonDown (0) && Game1.Contains (Mouse)) {
				curItem = Items [0];
				InvNum = 1;
			}
			if (Input.GetMouseButtonDown (0) && Game2.Contains (Mouse)) {
				curItem = Items [1];
				InvNum = 2;
			}
			if (Input.GetMouseButtonDown (0) && Game3.Contains (Mouse)) {
				curItem = Items [2];
				InvNum = 3;
			}
			if (Input.GetMouseButtonDown (0) && Game4.Contains (Mouse)) {
				curItem = Items [3];
				InvNum = 4;
			}
			if (Input.GetMouseButtonDown (0) && Game5.Contains (Mouse)) {
				curItem = Items [4];
				InvNum = 5;
			}
		}

		else if (Menu == "Game" && menu == "game") {
			if (Input.GetMouseButtonDown (0) && Game1.Contains (Mouse)) {
				curItem = Items [0];
				InvNum = 1;
			}
			if (Input.GetMouseButtonDown (0) && Game2.Contains (Mouse)) {
				curItem = Items [1];
				InvNum = 2;
			}
			if (Input.GetMouseButtonDown (0) && Game3.Contains (Mouse)) {
				curItem = Items [2];
				InvNum = 3;
			}
			if (Input.GetMouseButtonDown (0) && Game4.Contains (Mouse)) {
				curItem = Items [3];
				InvNum = 4;
			}
			if (Input.GetMouseButtonDown (0) && Game5.Contains (Mouse)) {
				curItem = Items [4];
				InvNum = 5;
			}
		}
        
        // Recomputed each frame for the yellow bar: Radiation 100 gives 0 and Radiation 40 gives
        // 6, which at Screen50 = 38 draws a bar 228 pixels wide.
        Radiation10 = 10 - Radiation / 10;

		// More opens the inventory from the game view, going to the progress panel if a craft is
		// running.
		if (Input.GetMouseButtonDown (0) && More.Contains (Mouse) && menu == "game") {
			Menu = "Inventory";
			if (crafting) {
				inv1 = "Inv";
				inv2 = "Crafting";
			} else {
				inv1 = "Inv";
				inv2 = "Craft";
			}
		}

		if (Input.GetKeyDown (KeyCode.I) && Menu == "Game") {
			curId = 0;
			Menu = "Inventory";
			if (crafting) {
				inv1 = "Inv";
				inv2 = "Crafting";
			} else {
				inv1 = "Inv";
				inv2 = "Craft";
			}
		} else if (Input.GetKeyDown (KeyCode.I)) {
			Menu = "Game";
			// The key also leaves the pause menu, so time runs again.
			if (!mp)
				Time.timeScale = 1;
					curId = 0;
				}
	}

	/// <summary>
	/// Draws the screen chosen by Menu and handles its buttons, since GUI.Button both draws a
	/// button and returns its click. The first four branches are exclusive, and the last block
	/// draws the hotbar and stat bars over the game view. The craft details call CountRes and
	/// FindTexture before drawing, so the Create button's Crafting call uses totals taken in the
	/// same pass.
	/// </summary>
	void OnGUI () {

		// Font size scales with screen width: 1920 / 120 = 16, times 2.6 = 41.6, truncated to 41.
		int Font = (int)(Screen.width / 120 * 2.6f);
		BlackSkin.button.fontSize = Font;
		BlackSkin.label.fontSize = Font;
		BlackSkin.box.fontSize = Font;
		GUI.skin = BlackSkin;
		
		// Pause menu, single player only, with six buttons stacked at multiples of s3.y. Save and
		// Load only set flags in PlayerPrefs, and Load then reloads the world scene.
		if (Menu == "Menu" && !mp) {
						GUI.Box (new Rect (0, 0, Screen.width, Screen.height), Black);
			if (GUI.Button (s3, IL.resume)) {
				Time.timeScale = 1;
				Menu = "Game";
			} else if (GUI.Button (new Rect (s3.x, s3.y * 2, s3.width, s3.height), IL.mainmenu)) {
				// Time.timeScale persists across scene loads, so leaving through the main menu or
				// Load resets it to 1.
				Network.Disconnect ();
				Application.LoadLevel ("Menu");
				Destroy (gameObject);
				Time.timeScale = 1;
			}

			if (GUI.Button (new Rect (s3.x, s3.y * 3, s3.width, s3.height), IL.SaveT)) {

				PlayerPrefs.SetInt("Save",1);

			}
			if (GUI.Button (new Rect (s3.x, s3.y * 4, s3.width, s3.height), IL.LoadT)) {
				
				PlayerPrefs.SetInt("Load",1);
				Application.LoadLevel("The World");
				Time.timeScale = 1;
				
			}

			// Options only offers a close button, which returns to the pause menu.
			if (GUI.Button (new Rect (s3.x, s3.y * 5, s3.width, s3.height), IL.options)) {
				Menu = "options";
				
			}

			if (GUI.Button (new Rect (s3.x, s3.y * 6, s3.width, s3.height), IL.exit)) {
				Application.Quit ();
			}


			} else if (Menu == "options" && !mp) {

						GUI.Box (new Rect (0, 0, Screen.width, Screen.height), Black);
						if (GUI.Button (s7, IL.close)) {
								Menu = "Menu";
						}
				}

				else if (Menu == "Game" && menu == "game") {

						// Game view: a 50 by 50 pixel crosshair tinted with AimColor at screen
						// center, and a square pause button in the top right that freezes time in
						// single player. GUI.color stays AimColor for everything drawn later in
						// this pass.
						GUI.color = AimColor;
						GUI.DrawTexture (new Rect (Screen.width / 2 - 25, Screen.height / 2 - 25, 50, 50), Aim);
						if (GUI.Button (new Rect (Screen.width - Screen.width / 15, 0, Screen.width / 15, Screen.width / 15), Pause)) {
								Menu = "Menu";
								if (!mp)
									Time.timeScale = 0;
						}
				} else if (Menu == "Inventory" && (!mp ||menu == "game")) {
						// Inventory: a full-screen black backdrop, then either the grid or the
						// recipe details, then the side panel chosen by inv2, then the Back
						// button.
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), Black);
						// Each cell shows its slot's texture; empty slots show the NullTexture set
						// in Update.
						if (inv1 == "Inv") {
								GUI.Box (Game1, Items [0].Text);
								GUI.Box (Game2, Items [1].Text);
								GUI.Box (Game3, Items [2].Text);
								GUI.Box (Game4, Items [3].Text);
								GUI.Box (Game5, Items [4].Text);
								GUI.Box (Game6, Items [5].Text);
								GUI.Box (Game7, Items [6].Text);
								GUI.Box (Game8, Items [7].Text);
								GUI.Box (Game9, Items [8].Text);
								GUI.Box (Game10, Items [9].Text);
								GUI.Box (Game11, Items [10].Text);
								GUI.Box (Game12, Items [11].Text);
								GUI.Box (Game13, Items [12].Text);
								GUI.Box (Game14, Items [13].Text);
								GUI.Box (Game15, Items [14].Text);
								GUI.Box (Game16, Items [15].Text);
								GUI.Box (Game17, Items [16].Text);
								GUI.Box (Game18, Items [17].Text);
								GUI.Box (Game19, Items [18].Text);
								GUI.Box (Game20, Items [19].Text);
								GUI.Box (Game21, Items [20].Text);
								GUI.Box (Game22, Items [21].Text);
								GUI.Box (Game23, Items [22].Text);
								GUI.Box (Game24, Items [23].Text);
								GUI.Box (Game25, Items [24].Text);
		

								// The opened slot is outlined with ActiveInv. While a move waits
								// for its target, every cell is tinted GreenInv instead.
								if (!Move) {
				
										if (InvNum2 == 0) {
												GUI.DrawTexture (Game1, ActiveInv);
										}
										if (InvNum2 == 1) {
												GUI.DrawTexture (Game2, ActiveInv);
										}
										if (InvNum2 == 2) {
												GUI.DrawTexture (Game3, ActiveInv);
										}
										if (InvNum2 == 3) {
												GUI.DrawTexture (Game4, ActiveInv);
										}
										if (InvNum2 == 4) {
												GUI.DrawTexture (Game5, ActiveInv);
										}
										if (InvNum2 == 5) {
												GUI.DrawTexture (Game6, ActiveInv);
										}
										if (InvNum2 == 6) {
												GUI.DrawTexture (Game7, ActiveInv);
										}
										if (InvNum2 == 7) {
												GUI.DrawTexture (Game8, ActiveInv);
										}
										if (InvNum2 == 8) {
												GUI.DrawTexture (Game9, ActiveInv);
										}
										if (InvNum2 == 9) {
												GUI.DrawTexture (Game10, ActiveInv);
										}
										if (InvNum2 == 10) {
												GUI.DrawTexture (Game11, ActiveInv);
										}
										if (InvNum2 == 11) {
												GUI.DrawTexture (Game12, ActiveInv);
										}
										if (InvNum2 == 12) {
												GUI.DrawTexture (Game13, ActiveInv);
										}
										if (InvNum2 == 13) {
												GUI.DrawTexture (Game14, ActiveInv);
										}
										if (InvNum2 == 14) {
												GUI.DrawTexture (Game15, ActiveInv);
										}
										if (InvNum2 == 15) {
												GUI.DrawTexture (Game16, ActiveInv);
										}
										if (InvNum2 == 16) {
												GUI.DrawTexture (Game17, ActiveInv);
										}
										if (InvNum2 == 17) {
												GUI.DrawTexture (Game18, ActiveInv);
										}
										if (InvNum2 == 18) {
												GUI.DrawTexture (Game19, ActiveInv);
										}
										if (InvNum2 == 19) {
												GUI.DrawTexture (Game20, ActiveInv);
										}
										if (InvNum2 == 20) {
												GUI.DrawTexture (Game21, ActiveInv);
										}
										if (InvNum2 == 21) {
												GUI.DrawTexture (Game22, ActiveInv);
										}
										if (InvNum2 == 22) {
												GUI.DrawTexture (Game23, ActiveInv);
										}
										if (InvNum2 == 23) {
												GUI.DrawTexture (Game24, ActiveInv);
										}
										if (InvNum2 == 24) {
												GUI.DrawTexture (Game25, ActiveInv);
										}
								} else {
										GUI.DrawTexture (Game1, GreenInv);
										GUI.DrawTexture (Game2, GreenInv);
										GUI.DrawTexture (Game3, GreenInv);
										GUI.DrawTexture (Game4, GreenInv);
										GUI.DrawTexture (Game5, GreenInv);
										GUI.DrawTexture (Game6, GreenInv);
										GUI.DrawTexture (Game7, GreenInv);
										GUI.DrawTexture (Game8, GreenInv);
										GUI.DrawTexture (Game9, GreenInv);
										GUI.DrawTexture (Game10, GreenInv);
										GUI.DrawTexture (Game11, GreenInv);
										GUI.DrawTexture (Game12, GreenInv);
										GUI.DrawTexture (Game13, GreenInv);
										GUI.DrawTexture (Game14, GreenInv);
										GUI.DrawTexture (Game15, GreenInv);
										GUI.DrawTexture (Game16, GreenInv);
										GUI.DrawTexture (Game17, GreenInv);
										GUI.DrawTexture (Game18, GreenInv);
										GUI.DrawTexture (Game19, GreenInv);
										GUI.DrawTexture (Game20, GreenInv);
										GUI.DrawTexture (Game21, GreenInv);
										GUI.DrawTexture (Game22, GreenInv);
										GUI.DrawTexture (Game23, GreenInv);
										GUI.DrawTexture (Game24, GreenInv);
										GUI.DrawTexture (Game25, GreenInv);
								}
		
								// Stack counts print over the top two fifths of a cell, only for
								// stacking slots.
								if (Items [0].canhowmany) {
										GUI.Label (new Rect (Game1.x, Game1.y, Game1.width, GameDem * 2), " " + Items [0].howmany);
								}

								if (Items [1].canhowmany) {
										GUI.Label (new Rect (Game2.x, Game2.y, Game1.width, GameDem * 2), " " + Items [1].howmany);
								}
		
								if (Items [2].canhowmany) {
										GUI.Label (new Rect (Game3.x, Game3.y, Game1.width, GameDem * 2), " " + Items [2].howmany);
								}
		
								if (Items [3].canhowmany) {
										GUI.Label (new Rect (Game4.x, Game4.y, Game1.width, GameDem * 2), " " + Items [3].howmany);
								}
		
								if (Items [4].canhowmany) {
										GUI.Label (new Rect (Game5.x, Game5.y, Game1.width, GameDem * 2), " " + Items [4].howmany);
								}

								if (Items [5].canhowmany) {
										GUI.Label (new Rect (Game6.x, Game6.y, Game1.width, GameDem * 2), " " + Items [5].howmany);
								}

								if (Items [6].canhowmany) {
										GUI.Label (new Rect (Game7.x, Game7.y, Game1.width, GameDem * 2), " " + Items [6].howmany);
								}

								if (Items [7].canhowmany) {
										GUI.Label (new Rect (Game8.x, Game8.y, Game1.width, GameDem * 2), " " + Items [7].howmany);
								}

								if (Items [8].canhowmany) {
										GUI.Label (new Rect (Game9.x, Game9.y, Game1.width, GameDem * 2), " " + Items [8].howmany);
								}
		
								if (Items [9].canhowmany) {
										GUI.Label (new Rect (Game10.x, Game10.y, Game1.width, GameDem * 2), " " + Items [9].howmany);
								}

								if (Items [10].canhowmany) {
										GUI.Label (new Rect (Game11.x, Game11.y, Game1.width, GameDem * 2), "" + Items [10].howmany);
								}
		
								if (Items [11].canhowmany) {
										GUI.Label (new Rect (Game12.x, Game12.y, Game1.width, GameDem * 2), "" + Items [11].howmany);
								}
		
								if (Items [12].canhowmany) {
										GUI.Label (new Rect (Game13.x, Game13.y, Game1.width, GameDem * 2), "" + Items [12].howmany);
								}
		
								if (Items [13].canhowmany) {
										GUI.Label (new Rect (Game14.x, Game14.y, Game1.width, GameDem * 2), "" + Items [13].howmany);
								}

								if (Items [14].canhowmany) {
										GUI.Label (new Rect (Game15.x, Game15.y, Game1.width, GameDem * 2), "" + Items [14].howmany);
								}

								if (Items [15].canhowmany) {
										GUI.Label (new Rect (Game16.x, Game16.y, Game1.width, GameDem * 2), "" + Items [15].howmany);
								}

								if (Items [16].canhowmany) {
										GUI.Label (new Rect (Game17.x, Game17.y, Game1.width, GameDem * 2), "" + Items [16].howmany);
								}

								if (Items [17].canhowmany) {
										GUI.Label (new Rect (Game18.x, Game18.y, Game1.width, GameDem * 2), "" + Items [17].howmany);
								}
		
								if (Items [18].canhowmany) {
										GUI.Label (new Rect (Game19.x, Game19.y, Game1.width, GameDem * 2), "" + Items [18].howmany);
								}
		
								if (Items [19].canhowmany) {
										GUI.Label (new Rect (Game20.x, Game20.y, Game1.width, GameDem * 2), "" + Items [19].howmany);
								}

								if (Items [20].canhowmany) {
										GUI.Label (new Rect (Game21.x, Game21.y, Game1.width, GameDem * 2), "" + Items [20].howmany);
								}

								if (Items [21].canhowmany) {
										GUI.Label (new Rect (Game22.x, Game22.y, Game1.width, GameDem * 2), "" + Items [21].howmany);
								}

								if (Items [22].canhowmany) {
										GUI.Label (new Rect (Game23.x, Game23.y, Game1.width, GameDem * 2), "" + Items [22].howmany);
								}

								if (Items [23].canhowmany) {
										GUI.Label (new Rect (Game24.x, Game24.y, Game1.width, GameDem * 2), "" + Items [23].howmany);
								}
		
								if (Items [24].canhowmany) {
										GUI.Label (new Rect (Game25.x, Game25.y, Game1.width, GameDem * 2), "" + Items [24].howmany);
								}

				
								// Durability bars sit in the cell's bottom fifth: red at full
								// width, then green scaled by Damage out of 100. With a 192-pixel
								// cell and Damage 50, the green part is 96 pixels wide.
								if (Items [0].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game1.x, Game1.y + GameDem * 4, Game1.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game1.x, Game1.y + GameDem * 4, Game1.width / 100 * Items [0].Damage, GameDem), Green);
								}

								if (Items [1].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game2.x, Game2.y + GameDem * 4, Game2.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game2.x, Game2.y + GameDem * 4, Game2.width / 100 * Items [1].Damage, GameDem), Green);
								}

								if (Items [2].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game3.x, Game3.y + GameDem * 4, Game3.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game3.x, Game3.y + GameDem * 4, Game3.width / 100 * Items [2].Damage, GameDem), Green);
								}

								if (Items [3].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game4.x, Game4.y + GameDem * 4, Game4.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game4.x, Game4.y + GameDem * 4, Game4.width / 100 * Items [3].Damage, GameDem), Green);
								}

								if (Items [4].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game5.x, Game5.y + GameDem * 4, Game5.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game5.x, Game5.y + GameDem * 4, Game5.width / 100 * Items [4].Damage, GameDem), Green);
								}

								if (Items [5].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game6.x, Game6.y + GameDem * 4, Game1.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game6.x, Game6.y + GameDem * 4, Game1.width / 100 * Items [5].Damage, GameDem), Green);
								}

								if (Items [6].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game7.x, Game7.y + GameDem * 4, Game2.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game7.x, Game7.y + GameDem * 4, Game2.width / 100 * Items [6].Damage, GameDem), Green);
								}

								if (Items [7].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game8.x, Game8.y + GameDem * 4, Game3.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game8.x, Game8.y + GameDem * 4, Game3.width / 100 * Items [7].Damage, GameDem), Green);
								}

								if (Items [8].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game9.x, Game9.y + GameDem * 4, Game4.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game9.x, Game9.y + GameDem * 4, Game4.width / 100 * Items [8].Damage, GameDem), Green);
								}

								if (Items [9].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game10.x, Game10.y + GameDem * 4, Game5.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game10.x, Game10.y + GameDem * 4, Game5.width / 100 * Items [9].Damage, GameDem), Green);
								}

								if (Items [10].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game11.x, Game11.y + GameDem * 4, Game1.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game11.x, Game11.y + GameDem * 4, Game1.width / 100 * Items [10].Damage, GameDem), Green);
								}

								if (Items [11].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game12.x, Game12.y + GameDem * 4, Game2.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game12.x, Game12.y + GameDem * 4, Game2.width / 100 * Items [11].Damage, GameDem), Green);
								}
		
								if (Items [12].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game13.x, Game13.y + GameDem * 4, Game3.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game13.x, Game13.y + GameDem * 4, Game3.width / 100 * Items [12].Damage, GameDem), Green);
								}
		
								if (Items [13].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game14.x, Game14.y + GameDem * 4, Game4.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game14.x, Game14.y + GameDem * 4, Game4.width / 100 * Items [13].Damage, GameDem), Green);
								}
		
								if (Items [14].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game15.x, Game15.y + GameDem * 4, Game5.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game15.x, Game15.y + GameDem * 4, Game5.width / 100 * Items [14].Damage, GameDem), Green);
								}

								if (Items [15].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game16.x, Game16.y + GameDem * 4, Game1.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game16.x, Game16.y + GameDem * 4, Game1.width / 100 * Items [15].Damage, GameDem), Green);
								}

								if (Items [16].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game17.x, Game17.y + GameDem * 4, Game2.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game17.x, Game17.y + GameDem * 4, Game2.width / 100 * Items [16].Damage, GameDem), Green);
								}

								if (Items [17].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game18.x, Game18.y + GameDem * 4, Game3.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game18.x, Game18.y + GameDem * 4, Game3.width / 100 * Items [17].Damage, GameDem), Green);
								}

								if (Items [18].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game19.x, Game19.y + GameDem * 4, Game4.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game19.x, Game19.y + GameDem * 4, Game4.width / 100 * Items [18].Damage, GameDem), Green);
								}

								if (Items [19].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game20.x, Game20.y + GameDem * 4, Game5.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game20.x, Game20.y + GameDem * 4, Game5.width / 100 * Items [19].Damage, GameDem), Green);
								}

								if (Items [20].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game21.x, Game21.y + GameDem * 4, Game1.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game21.x, Game21.y + GameDem * 4, Game1.width / 100 * Items [20].Damage, GameDem), Green);
								}

								if (Items [21].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game22.x, Game22.y + GameDem * 4, Game2.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game22.x, Game22.y + GameDem * 4, Game2.width / 100 * Items [21].Damage, GameDem), Green);
								}

								if (Items [22].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game23.x, Game23.y + GameDem * 4, Game3.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game23.x, Game23.y + GameDem * 4, Game3.width / 100 * Items [22].Damage, GameDem), Green);
								}

								if (Items [23].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game24.x, Game24.y + GameDem * 4, Game4.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game24.x, Game24.y + GameDem * 4, Game4.width / 100 * Items [23].Damage, GameDem), Green);
								}

								if (Items [24].canGetDamage) {
										
										GUI.DrawTexture (new Rect (Game25.x, Game25.y + GameDem * 4, Game5.width, GameDem), Red);
										GUI.DrawTexture (new Rect (Game25.x, Game25.y + GameDem * 4, Game5.width / 100 * Items [24].Damage, GameDem), Green);
								}
						} else if (inv1 == "Craft") {
								// Totals and icons must be ready before the ingredient rows are
								// drawn and before Create calls Crafting below.
								CountRes ();
								FindTexture ();

								// Recipe details are anchored on Game21, the top-left grid cell: a
								// double-size image, then the name, description and up to four
								// ingredient rows.
								GUI.DrawTexture (new Rect (Game21.x, Game21.y, Game21.width * 2, Game21.height * 2), curCraft.Img);
		
								// The batch count sits between the two arrow buttons, at the
								// height of Game11.
								GUI.Label (new Rect (Game21.x + Game21.width / 2, Game11.y, Game21.width / 2, Game21.height / 2), "" + HMC);

								GUI.Label (new Rect (Game21.x, 0, Game21.width * 2, Game21.height), "" + curCraft.Name + "."); 
								GUI.Label (new Rect (Game21.x / 2 * 4.25f, Game21.height, Game21.width * 2, Game21.height), "" + curCraft.About + "."); 
		
								// Each ingredient row shows the amount for the whole batch,
								// HowManyNeed times HMC: a recipe needing 3 at HMC 4 shows 12.
								if (curCraft.Need1 != string.Empty) {
										
										GUI.DrawTexture (new Rect (Game21.x / 2 * 4.25f - Game21.width * 1, Game21.y + Game21.height * 2, Game21.width / 2, Game21.width / 2), Need1Texture);
										GUI.Label (new Rect (Game21.x / 2 * 4.25f, Game21.y + Game21.height * 2, Game21.width * 3, Game21.height / 2), IL.Need1 + " " + curCraft.HowManyNeed1 * HMC);
								}

								if (curCraft.Need2 != string.Empty) {

										GUI.DrawTexture (new Rect (Game21.x / 2 * 4.25f - Game21.width * 1, Game21.y + Game21.height * 3, Game21.width / 2, Game21.width / 2), Need2Texture);
										GUI.Label (new Rect (Game21.x / 2 * 4.25f, Game21.y + Game21.height * 3, Game21.width * 3, Game21.height / 2), IL.Need2 + " " + curCraft.HowManyNeed2 * HMC);
								}

								if (curCraft.Need3 != string.Empty) {

										GUI.DrawTexture (new Rect (Game21.x / 2 * 4.25f - Game21.width * 1, Game21.y + Game21.height * 4, Game21.width / 2, Game21.width / 2), Need3Texture);
										GUI.Label (new Rect (Game21.x / 2 * 4.25f, Game21.y + Game21.height * 4, Game21.width * 3, Game21.height / 2), IL.Need3 + " " + curCraft.HowManyNeed3 * HMC);
								}

								if (curCraft.Need4 != string.Empty) {

										GUI.DrawTexture (new Rect (Game21.x / 2 * 4.25f - Game21.width * 1, Game21.y + Game21.height * 5, Game21.width / 2, Game21.width / 2), Need4Texture);
										GUI.Label (new Rect (Game21.x / 2 * 4.25f, Game21.y + Game21.height * 5, Game21.width * 3, Game21.height / 2), IL.Need4 + " " + curCraft.HowManyNeed4 * HMC);
								}

								// The && follows GUI.Button, so the button is still drawn when the
								// limit blocks the change; HMC stays within 1 to 10.
								if (GUI.Button (new Rect (Game21.x + Game11.width, Game11.y, Game21.width / 2, Game21.height / 2), RightImg) && HMC < 10) {
										HMC++;
								}
		
								if (GUI.Button (new Rect (Game21.x, Game11.y, Game21.width / 2, Game21.height / 2), BackImg) && HMC > 1) {
										HMC--;
								}
		
								// Create calls Crafting only when no craft is running; Crafting
								// itself changes nothing if any ingredient total falls short.
								if (GUI.Button (new Rect (Game21.x, Game11.y + Game21.height / 2, Game21.width / 2 * 3, Game21.height / 2), Create) && !crafting) {
										Crafting ();
								}
						}
		
						// Side panel list: the five tab images, the panel box, the tab name or the
						// Up arrow, the Down arrow when more recipes follow, and up to four rows
						// from the a to d window, each guarded by the recipe count.
						if (inv2 == "Craft") {
								GUI.Box (Craft1, Form [0].Img);
								GUI.Box (Craft2, Form [1].Img);
								GUI.Box (Craft3, Form [2].Img);
								GUI.Box (Craft4, Form [3].Img);
								GUI.Box (Craft5, Form [4].Img);
		
								GUI.Box (CraftBig, string.Empty);

								if (a == 0) {
										GUI.Label (Up, curForm.Name);
								}
		
								if (a > 0) {
										GUI.Box (Up, UpImg);
								}

								if (curForm.Crafts.Length > d + 1) {
										GUI.Box (Down, DownImg);
								}
		
								if (curForm.Crafts.Length > a) {
										GUI.Box (CraftB1, curForm.Crafts [a].Name);
										GUI.DrawTexture (CraftI1, curForm.Crafts [a].Img);
								}
		
								if (curForm.Crafts.Length > b) {
										GUI.Box (CraftB2, curForm.Crafts [b].Name);
										GUI.DrawTexture (CraftI2, curForm.Crafts [b].Img);
								}
		
								if (curForm.Crafts.Length > c) {
										GUI.Box (CraftB3, curForm.Crafts [c].Name);
										GUI.DrawTexture (CraftI3, curForm.Crafts [c].Img);
								}
		
								if (curForm.Crafts.Length > d) {
										GUI.Box (CraftB4, curForm.Crafts [d].Name);
										GUI.DrawTexture (CraftI4, curForm.Crafts [d].Img);
								}
						} else if (inv2 == "Crafting") {

								// Progress panel for the running craft, anchored at Game22 and
								// Game16.
								GUI.DrawTexture (new Rect (0, Game22.y, Game22.width * 2, Game22.height * 2), curCraft.Img);
		
								GUI.Label (new Rect (0, Game16.y + Game16.height, Game16.width * 2, Game16.height / 2), curCraft.Name + ".");
								GUI.Label (new Rect (0, Game16.y + Game16.height * 1.5f, Game16.width * 2, Game16.height / 2), curCraft.About + ".");
		
								// Once the timer has passed, Take ends the craft, restores the
								// default view and places HMC units with AddItem.
								if (Time.timeSinceLevelLoad > timer) {
										if (GUI.Button (new Rect (0, Game16.y + Game16.height * 2, Game16.width * 2, Game16.height / 2), IL.Take)) {

												crafting = false;
												inv1 = "Inv";
												inv2 = "Craft";
												AddItem ();
										}
								} else if (Time.timeSinceLevelLoad < timer) {

										// Remaining whole seconds are split into hours, minutes
										// and seconds without padding: 3725 seconds show as
										// 1::2::5.
										int temp_timer = (int)(timer - Time.timeSinceLevelLoad);
										int mins = temp_timer / 60;
										int secs = temp_timer - 60 * mins;

										GUI.Box (new Rect (0, Game16.y + Game16.height * 2, Game16.width * 2, Game16.height / 2), "" + (temp_timer / 3600) + "::" + (mins % 60) + "::" + secs);
										// The gray overlay is 2 * cell width * remaining / Made
										// wide, shrinking from full width to 0 as the craft runs.
										GUI.DrawTexture (new Rect (0, Game16.y + Game16.height * 2, 2 * Game16.width / curCraft.Made * temp_timer, Game16.height / 2), Gray);
								}
						} else if (inv2 == "Item") {

								// Item panel for the opened slot, laid out from cell sizes; the
								// durability bar under the image is measured in twentieths of the
								// image height.
								GUI.DrawTexture (new Rect (Game15.width / 1.5f, Game25.y, Game25.width * 2, Game25.height * 2), curItem2.Text);
								if (curItem2.canGetDamage) {
								float Height = Game25.height * 2;
								float Step=Height/20;
								float Width=Game25.width*2;
										
										GUI.DrawTexture (new Rect (Game15.width / 1.5f, Game25.y+Step*20, Width, Step*3), Red);
										GUI.DrawTexture (new Rect (Game15.width / 1.5f, Game25.y+Step*20, Width / 100 * curItem2.Damage, Step*3), Green);
								}
								GUI.Label (new Rect (Game15.width / 1.5f, Game15.y, Game15.width * 2, Game15.height / 1.5f), "" + curItem2.Name + ".");
								if (curItem2.canhowmany) {
										GUI.Label (new Rect (Game25.width / 1.5f, Game25.y, Game15.width * 2, Game15.height / 1.5f), "" + curItem2.howmany);
								}
								GUI.Label (new Rect (Game15.width / 1.5f, Game15.y + Game15.height / 1.5f, Game15.width * 2, Game15.height / 1.5f), "" + curItem2.Disc + ".");
								// Drop empties the slot in place. Setting Text to null leaves
								// Update to put NullTexture back, and the view returns to the
								// list.
								if (GUI.Button (new Rect (Game15.width / 1.5f, Game10.y, Game15.width * 2, Game15.height / 1.5f), IL.Drop)) {
										inv2 = "Craft";
										Items [InvNum2].Active = string.Empty;
										Items [InvNum2].canhowmany = false;
										Items [InvNum2].canGetDamage = false;
										Items [InvNum2].Damage = 0;
										Items [InvNum2].Disc = string.Empty;
										Items [InvNum2].have = false;
										Items [InvNum2].howmany = 0;
										Items [InvNum2].HPDamage = 0;
										Items [InvNum2].loock = false;
										Items [InvNum2].Name = string.Empty;
										Items [InvNum2].Text = null;
										Items [InvNum2].Type = string.Empty;
								}
								// Move records the opened slot as the swap source; Update takes
								// the target from the next grid click.
								if (GUI.Button (new Rect (Game15.width / 1.5f, Game10.y + Game10.height / 1.5f, Game15.width * 2, Game15.height / 1.5f), IL.Move)) {
										Move = true;
										NumberMove1 = InvNum2;
										MoveItem1 = Items[InvNum2];
										}
								// Eat is offered for Meat only: each press takes one from the
								// stack and adds 30 Heath and 40 Hunger, which Update caps at 100.
								// At a count of 0 the view returns to the grid, and Update's
								// cleanup empties the slot.
								if (Items [InvNum2].Type == "Meat") {
									if (GUI.Button (new Rect (Game15.width / 1.5f, Game10.y + Game10.height / 1.5f*2, Game15.width * 2, Game15.height / 1.5f), IL.Eat)) {
									Items[InvNum2].howmany--;
									Heath+=30;
									Hunger+=40;
										if(Items[InvNum2].howmany==0){
											inv1="Inv";
											inv2="Craft";
										}
									}
								}
						}	
						// Back is drawn in every inventory view; its click is handled in Update.
						GUI.Box (Back, DownImg);
				}
				// Game HUD: the first five slots as the hotbar with the InvNum highlight, the More
				// button, counts and durability bars as in the grid, then the five stat icons and
				// bars.
				if (Menu == "Game" && menu == "game") {

						if (Items [0] != null) {
								GUI.Box (Game1, Items [0].Text);
						} else if (Items [0] == null) {
								GUI.Box (Game1, string.Empty);
						}

						GUI.Box (Game2, Items [1].Text);
						GUI.Box (Game3, Items [2].Text);
						GUI.Box (Game4, Items [3].Text);
						GUI.Box (Game5, Items [4].Text);
						if (InvNum == 1) {
								GUI.DrawTexture (Game1, ActiveInv);
						}
						if (InvNum == 2) {
								GUI.DrawTexture (Game2, ActiveInv);
						}
						if (InvNum == 3) {
								GUI.DrawTexture (Game3, ActiveInv);
						}
						if (InvNum == 4) {
								GUI.DrawTexture (Game4, ActiveInv);
						}
						if (InvNum == 5) {
								GUI.DrawTexture (Game5, ActiveInv);
						}

						GUI.Box (More, BackPack);

						if (Items [0].canhowmany) {
								GUI.Label (new Rect (Game1.x, Game1.y, Game1.width, GameDem * 2), "" + Items [0].howmany);
						}
						
						if (Items [1].canhowmany) {
								GUI.Label (new Rect (Game2.x, Game2.y, Game1.width, GameDem * 2), "" + Items [1].howmany);
						}
						
						if (Items [2].canhowmany) {
								GUI.Label (new Rect (Game3.x, Game3.y, Game1.width, GameDem * 2), "" + Items [2].howmany);
						}
						
						if (Items [3].canhowmany) {
								GUI.Label (new Rect (Game4.x, Game4.y, Game1.width, GameDem * 2), "" + Items [3].howmany);
						}
						
						if (Items [4].canhowmany) {
								GUI.Label (new Rect (Game5.x, Game5.y, Game1.width, GameDem * 2), "" + Items [4].howmany);
						}
						
						if (Items [0].canGetDamage) {
								
								GUI.DrawTexture (new Rect (Game1.x, Game1.y + GameDem * 4, Game1.width, GameDem), Red);
								GUI.DrawTexture (new Rect (Game1.x, Game1.y + GameDem * 4, Game1.width / 100 * Items [0].Damage, GameDem), Green);
						}
						
						if (Items [1].canGetDamage) {
								
								GUI.DrawTexture (new Rect (Game2.x, Game2.y + GameDem * 4, Game2.width, GameDem), Red);
								GUI.DrawTexture (new Rect (Game2.x, Game2.y + GameDem * 4, Game2.width / 100 * Items [1].Damage, GameDem), Green);
						}
						
						if (Items [2].canGetDamage) {
								
								GUI.DrawTexture (new Rect (Game3.x, Game3.y + GameDem * 4, Game3.width, GameDem), Red);
								GUI.DrawTexture (new Rect (Game3.x, Game3.y + GameDem * 4, Game3.width / 100 * Items [2].Damage, GameDem), Green);
						}
						
						if (Items [3].canGetDamage) {
								
								GUI.DrawTexture (new Rect (Game4.x, Game4.y + GameDem * 4, Game4.width, GameDem), Red);
								GUI.DrawTexture (new Rect (Game4.x, Game4.y + GameDem * 4, Game4.width / 100 * Items [3].Damage, GameDem), Green);
						}
						
						if (Items [4].canGetDamage) {
								
								GUI.DrawTexture (new Rect (Game5.x, Game5.y + GameDem * 4, Game5.width, GameDem), Red);
								GUI.DrawTexture (new Rect (Game5.x, Game5.y + GameDem * 4, Game5.width / 100 * Items [4].Damage, GameDem), Green);
						}

						// Stat rows sit at 44 to 50 fiftieths of the screen height, each one icon
						// tall (Screen.width / 50). Integer division applies first, so at height
						// 1080 the first row starts at 21 * 44 = 924.
						GUI.DrawTexture(new Rect(Screen.width /50*0.5f,Screen.height/50*44, Screen.width/50, Screen.width/50),HP);
						GUI.DrawTexture(new Rect(Screen.width /50*0.5f,Screen.height/50*45.5f, Screen.width/50, Screen.width/50),HU);
						GUI.DrawTexture(new Rect(Screen.width /50*0.5f,Screen.height/50*47, Screen.width/50, Screen.width/50),OX);
						GUI.DrawTexture(new Rect(Screen.width /50*0.5f,Screen.height/50*48.5f, Screen.width/50, Screen.width/50),TE);
						GUI.DrawTexture(new Rect(Screen.width /50*0.5f,Screen.height/50*50, Screen.width/50, Screen.width/50),RA);

						// Red backgrounds are Max wide. The fills over them are Screen50 * value /
						// 10 wide, so a stat at 100 exactly covers its red bar and a stat at 25
						// covers a quarter of it.
						GUI.DrawTexture(new Rect(Screen.width /50*2.5f,Screen.height/50*44, Max, Screen.width/50),Red);
						GUI.DrawTexture(new Rect(Screen.width /50*2.5f,Screen.height/50*45.5f, Max, Screen.width/50),Red);
						GUI.DrawTexture(new Rect(Screen.width /50*2.5f,Screen.height/50*47, Max, Screen.width/50),Red);
						GUI.DrawTexture(new Rect(Screen.width /50*2.5f,Screen.height/50*48.5f, Max, Screen.width/50),Red);
						GUI.DrawTexture(new Rect(Screen.width /50*2.5f,Screen.height/50*50, Max, Screen.width/50),Red);

						GUI.DrawTexture(new Rect(Screen.width /50*2.5f,Screen.height/50*44, Screen50*Heath/10, Screen.width/50),Green);
						GUI.DrawTexture(new Rect(Screen.width /50*2.5f,Screen.height/50*45.5f, Screen50*Hunger/10, Screen.width/50),Green);
						GUI.DrawTexture(new Rect(Screen.width /50*2.5f,Screen.height/50*47, Screen50*Oxygen/10, Screen.width/50),Blue);
						GUI.DrawTexture(new Rect(Screen.width /50*2.5f,Screen.height/50*48.5f, Screen50*Temperature/10, Screen.width/50),Brown);
						GUI.DrawTexture(new Rect(Screen.width /50*2.5f,Screen.height/50*50, Screen50*Radiation10, Screen.width/50),Yellow);
				}
		}

	/// <summary>
	/// Maps each of the recipe's four ingredient names to an icon. A name that matches none of the
	/// seven keeps the texture set by the previous call; rows with an empty name are not drawn, so
	/// their texture is not shown.
	/// </summary>
	void FindTexture(){
		if (curCraft.Need1 == "Stone") {
			Need1Texture=StoneImg;
		}else if(curCraft.Need1 == "Wood"){
			Need1Texture=WoodImg;
		}else if(curCraft.Need1 == "Iron"){
			Need1Texture=IronImg;
		}else if(curCraft.Need1 == "Coal"){
			Need1Texture=CoalImg;
		}else if(curCraft.Need1 == "PickHead"){
			Need1Texture=PickHeadImg;
		}else if(curCraft.Need1 == "HummerHead"){
			Need1Texture=HummerHeadImg;
		}else if(curCraft.Need1 == "AxeHead"){
			Need1Texture=AxeHeadImg;
		}

		if (curCraft.Need2 == "Stone") {
			Need2Texture=StoneImg;
		}else if(curCraft.Need2 == "Wood"){
			Need2Texture=WoodImg;
		}else if(curCraft.Need2 == "Iron"){
			Need2Texture=IronImg;
		}else if(curCraft.Need2 == "Coal"){
			Need2Texture=CoalImg;
		}else if(curCraft.Need2 == "PickHead"){
			Need2Texture=PickHeadImg;
		}else if(curCraft.Need2 == "HummerHead"){
			Need2Texture=HummerHeadImg;
		}else if(curCraft.Need2 == "AxeHead"){
			Need2Texture=AxeHeadImg;
		}

		if (curCraft.Need3 == "Stone") {
			Need3Texture=StoneImg;
		}else if(curCraft.Need3 == "Wood"){
			Need3Texture=WoodImg;
		}else if(curCraft.Need3 == "Iron"){
			Need3Texture=IronImg;
		}else if(curCraft.Need3 == "Coal"){
			Need3Texture=CoalImg;
		}else if(curCraft.Need3 == "PickHead"){
			Need3Texture=PickHeadImg;
		}else if(curCraft.Need3 == "HummerHead"){
			Need3Texture=HummerHeadImg;
		}else if(curCraft.Need3 == "AxeHead"){
			Need3Texture=AxeHeadImg;
		}

		if (curCraft.Need4 == "Stone") {
			Need4Texture=StoneImg;
		}else if(curCraft.Need4 == "Wood"){
			Need4Texture=WoodImg;
		}else if(curCraft.Need4 == "Iron"){
			Need4Texture=IronImg;
		}else if(curCraft.Need4 == "Coal"){
			Need4Texture=CoalImg;
		}else if(curCraft.Need4 == "PickHead"){
			Need4Texture=PickHeadImg;
		}else if(curCraft.Need4 == "HummerHead"){
			Need4Texture=HummerHeadImg;
		}else if(curCraft.Need4 == "AxeHead"){
			Need4Texture=AxeHeadImg;
		}
	}

	/// <summary>
	/// Checks the batch against the totals from the last CountRes and, if every ingredient
	/// suffices, removes them from the slots in index order and starts the timer; otherwise nothing
	/// changes. Each slot is tested against Need1 first, then Need2 to Need4, so a slot serves at
	/// most one ingredient. Example: 5 Wood needed, with stacks of 3 in slot 2 and 4 in slot 7,
	/// leaves slot 2 at 0 and slot 7 at 2; Update then empties slot 2.
	/// </summary>
	void Crafting() {

		NeedMe1 = curCraft.HowManyNeed1 * HMC;
		NeedMe2 = curCraft.HowManyNeed2 * HMC;
		NeedMe3 = curCraft.HowManyNeed3 * HMC;
		NeedMe4 = curCraft.HowManyNeed4 * HMC;
				if (NeedMe1 <= Need1Have && NeedMe2 <= Need2Have && NeedMe3 <= Need3Have && NeedMe4 <= Need4Have) {
						// Walks the fixed 25 slots rather than Items.Length.
						for (int i = 0; i < 25; i++) {
								if (Items [i].Type == (curCraft.Need1)) {
										// Either take the whole stack and carry the remainder on,
										// or take exactly what is still needed and set that need
										// to 0, so later matching slots lose nothing.
										if (NeedMe1 > Items [i].howmany) {
												NeedMe1 -= Items [i].howmany;
												Items [i].howmany = 0;
										} else if (NeedMe1 <= Items [i].howmany) {
												Items [i].howmany -= NeedMe1;
												NeedMe1 = 0;
										}
								} else if (Items [i].Type == (curCraft.Need2)) {
										if (NeedMe2 > Items [i].howmany) {
												NeedMe2 -= Items [i].howmany;
												Items [i].howmany = 0;
										} else if (NeedMe2 <= Items [i].howmany) {
												Items [i].howmany -= NeedMe2;
												NeedMe2 = 0;
										}
								} else if (Items [i].Type == curCraft.Need3) {
										if (NeedMe3 > Items [i].howmany) {
												NeedMe3 -= Items [i].howmany;
												Items [i].howmany = 0;
										} else if (NeedMe3 <= Items [i].howmany) {
												Items [i].howmany -= NeedMe3;
												NeedMe3 = 0;
										}
								} else if (Items [i].Type == curCraft.Need4) {
										if (NeedMe4 > Items [i].howmany) {
												NeedMe4 -= Items [i].howmany;
												Items [i].howmany = 0;
										} else if (NeedMe4 <= Items [i].howmany) {
												Items [i].howmany -= NeedMe4;
												NeedMe4 = 0;
										}
								}
						}

						// The craft finishes Made seconds from now on the level clock, and the
						// inventory switches to the progress panel.
						timer = Time.timeSinceLevelLoad + curCraft.Made;
						inv1 = "Inv";
						inv2 = "Crafting";
						crafting = true;
				}
		}

		/// <summary>
		/// Places HMC units, one per outer pass. Each pass takes the first slot in index order that
		/// is either a stacking slot of the same Type (count plus one) or free (new entry from
		/// curCraft with count 1). A free slot ahead of an existing stack therefore starts a new
		/// stack, and non-stacking products take one free slot each. When the 25 slots hold neither
		/// a matching stack nor a free slot, that unit is not placed.
		/// </summary>
		void AddItem() {
				for (int z = 0; z < HMC; z++) {
						for (int i = 0; i < 25; i++) {
								if (Items [i].Type == curCraft.Type && Items [i].canhowmany) {
										Items [i].howmany++;
										Items [i].loock = true;
										break;
								} else if (!Items [i].loock) {

										Items [i].loock = true;
										Items [i].howmany = 1;
										// New slots copy the recipe's stacking and damage flags;
										// Damage starts at 100, which the bars draw as full.
										Items [i].canhowmany = curCraft.canhowmany;
										Items [i].Text = curCraft.Img;
										Items [i].canGetDamage = curCraft.canGetDamage;
										Items [i].Damage = 100;
										Items [i].Name = curCraft.Name;
										Items [i].Type = curCraft.Type;
										Items [i].Disc = curCraft.About;
										Items [i].Active = curCraft.Active;
										Items [i].HPDamage = curCraft.hpdamage;
										break;
								}
						}
				}
		}

		/// <summary>
		/// Rebuilds the seven per-type totals from zero over the 25 slots, then copies the total
		/// matching each ingredient name into Need1Have to Need4Have. A name matching none of the
		/// seven leaves that value as it was. Example: Wood stacks of 3 and 4 give wood = 7, so a
		/// recipe whose Need2 is "Wood" gets Need2Have = 7.
		/// </summary>
		void CountRes() {
				stone = 0;
				wood = 0;
				iron = 0;
				coal = 0;
				
				pickhead = 0;
				hummerhead = 0;
				axehead = 0;

				// One pass per type; a slot of any other type adds to none of the totals.
				for (int i = 0; i < 25; i++) {
						if (Items [i].Type == "Stone") {
								stone += Items [i].howmany;
						}
				}
				
				for (int i = 0; i < 25; i++) {
						if (Items [i].Type == "Wood") {
								wood += Items [i].howmany;
						}
				}
				
				for (int i = 0; i < 25; i++) {
						if (Items [i].Type == "Iron") {
								iron += Items [i].howmany;
						}
				}
				
				for (int i = 0; i < 25; i++) {
						if (Items [i].Type == "Coal") {
								coal += Items [i].howmany;
						}
				}
				
				for (int i = 0; i < 25; i++) {
						if (Items [i].Type == "PickHead") {
								pickhead += Items [i].howmany;
						}
				}
				
				for (int i = 0; i < 25; i++) {
						if (Items [i].Type == "HummerHead") {
								hummerhead += Items [i].howmany;
						}
				}
				
				for (int i = 0; i < 25; i++) {
						if (Items [i].Type == "AxeHead") {
								axehead += Items [i].howmany;
						}
				}



				
				if (curCraft.Need1 == "Stone") {
						Need1Have = stone;
				} else if (curCraft.Need1 == "Wood") {
						Need1Have = wood;
				} else if (curCraft.Need1 == "Iron") {
						Need1Have = iron;
				} else if (curCraft.Need1 == "Coal") {
						Need1Have = coal;
				} else if (curCraft.Need1 == "PickHead") {
						Need1Have = pickhead;
				} else if (curCraft.Need1 == "HummerHead") {
						Need1Have = hummerhead;
				} else if (curCraft.Need1 == "AxeHead") {
						Need1Have = axehead;
				}
		
				if (curCraft.Need2 == "Stone") {
						Need2Have = stone;
				} else if (curCraft.Need2 == "Wood") {
						Need2Have = wood;
				} else if (curCraft.Need2 == "Iron") {
						Need2Have = iron;
				} else if (curCraft.Need2 == "Coal") {
						Need2Have = coal;
				} else if (curCraft.Need2 == "PickHead") {
						Need2Have = pickhead;
				} else if (curCraft.Need2 == "HummerHead") {
						Need2Have = hummerhead;
				} else if (curCraft.Need2 == "AxeHead") {
						Need2Have = axehead;
				}
		
				if (curCraft.Need3 == "Stone") {
						Need3Have = stone;
				} else if (curCraft.Need3 == "Wood") {
						Need3Have = wood;
				} else if (curCraft.Need3 == "Iron") {
						Need3Have = iron;
				} else if (curCraft.Need3 == "Coal") {
						Need3Have = coal;
				} else if (curCraft.Need3 == "PickHead") {
						Need3Have = pickhead;
				} else if (curCraft.Need3 == "HummerHead") {
						Need3Have = hummerhead;
				} else if (curCraft.Need3 == "AxeHead") {
						Need3Have = axehead;
				}
		
				if (curCraft.Need4 == "Stone") {
						Need4Have = stone;
				} else if (curCraft.Need4 == "Wood") {
						Need4Have = wood;
				} else if (curCraft.Need4 == "Iron") {
						Need4Have = iron;
				} else if (curCraft.Need4 == "Coal") {
						Need4Have = coal;
				} else if (curCraft.Need4 == "PickHead") {
						Need4Have = pickhead;
				} else if (curCraft.Need4 == "HummerHead") {
						Need4Have = hummerhead;
				} else if (curCraft.Need4 == "AxeHead") {
						Need4Have = axehead;
				}
		}

		/// <summary>
		/// Adds howmanyAdd Stone to the first slot in index order that is a stacking Stone slot or
		/// is free; a new slot gets the stone icon, Damage 100 and fixed names. A free slot ahead
		/// of an existing stack receives a new stack, so Stone can spread over several slots, which
		/// CountRes sums. With all 25 slots occupied and no Stone stack, nothing is added.
		/// </summary>
		public void AddStone(int howmanyAdd) {
						for (int i = 0; i < 25; i++) {
								if (Items [i].Type == "Stone" && Items [i].canhowmany) {
										Items [i].howmany += howmanyAdd;
										Items [i].loock = true;
										break;
								} else if (!Items [i].loock) {
										Items [i].loock = true;
								Items [i].howmany = howmanyAdd;
										Items [i].canhowmany = true;
										Items [i].Text = StoneImg;
										Items [i].canGetDamage = false;
										Items [i].Damage = 100;
										Items [i].Name = "Stone";
										Items [i].Type = "Stone";
										Items [i].Disc = "Normal Stone";
										Items [i].Active = "Stone";
										break;
								}
						}
		}

		/// <summary>
		/// Same placement rule as AddStone, for Coal with the coal icon.
		/// </summary>
		public void AddCoal(int howmanyAdd) {
						for (int i = 0; i < 25; i++) {
								if (Items [i].Type == "Coal" && Items [i].canhowmany) {
										Items [i].howmany += howmanyAdd;
										Items [i].loock = true;
										break;
								} else if (!Items [i].loock) {
										Items [i].loock = true;
										Items [i].howmany = howmanyAdd;
										Items [i].canhowmany = true;
										Items [i].Text = CoalImg;
										Items [i].canGetDamage = false;
										Items [i].Damage = 100;
										Items [i].Name = "Coal";
										Items [i].Type = "Coal";
										Items [i].Disc = "Normal Coal";
										Items [i].Active = "Coal";
										break;
								}
						}
		}

		/// <summary>
		/// Same placement rule as AddStone, for Iron with the iron icon.
		/// </summary>
		public void AddIron(int howmanyAdd) {
						for (int i = 0; i < 25; i++) {
								if (Items [i].Type == "Iron" && Items [i].canhowmany) {
										Items [i].howmany += howmanyAdd;
										Items [i].loock = true;
										break;
								} else if (!Items [i].loock) {
										Items [i].loock = true;
										Items [i].howmany = howmanyAdd;
										Items [i].canhowmany = true;
										Items [i].Text = IronImg;
										Items [i].canGetDamage = false;
										Items [i].Damage = 100;
										Items [i].Name = "Iron";
										Items [i].Type = "Iron";
										Items [i].Disc = "Normal Iron";
										Items [i].Active = "Iron";
										break;
								}
						}
		}

		/// <summary>
		/// Same placement rule as AddStone, for Meat with the meat icon; Name and Disc are not
		/// assigned here.
		/// </summary>
		public void AddMeat(int howmanyAdd) {
						for (int i = 0; i < 25; i++) {
								if (Items [i].Type == "Meat" && Items [i].canhowmany) {
										Items [i].howmany += howmanyAdd;
										Items [i].loock = true;
										break;
								} else if (!Items [i].loock) {
										Items [i].loock = true;
										Items [i].howmany = howmanyAdd;
										Items [i].canhowmany = true;
										Items [i].Text = MeatImg;
										Items [i].canGetDamage = false;
										Items [i].Damage = 100;
										Items [i].Type = "Meat";
										Items [i].Active = "Meat";
										break;
								}
						}
		}

		/// <summary>
		/// Same body as AddMeat, marked for Unity's legacy networking so a peer can invoke it on
		/// this object by name through its NetworkView.
		/// </summary>
		[RPC]
		public void AddMeatMP(int howmanyAdd) {
						for (int i = 0; i < 25; i++) {
								if (Items [i].Type == "Meat" && Items [i].canhowmany) {
										Items [i].howmany += howmanyAdd;
										Items [i].loock = true;
										break;
								} else if (!Items [i].loock) {
										Items [i].loock = true;
										Items [i].howmany = howmanyAdd;
										Items [i].canhowmany = true;
										Items [i].Text = MeatImg;
										Items [i].canGetDamage = false;
										Items [i].Damage = 100;
										Items [i].Type = "Meat";
										Items [i].Active = "Meat";
										break;
								}
						}
		}

		/// <summary>
		/// Unity calls this on each physics step while a collider stays inside a trigger, so the
		/// drain uses fixedDeltaTime: 3 oxygen per second in a Water-tagged collider, about 33
		/// seconds from a full bar. Setting inWater stops Update's refill, and the Oxygen &gt; 0
		/// test ends the drain once oxygen runs out.
		/// </summary>
		void OnTriggerStay (Collider col) {
				if (col.tag == "Water" && Oxygen >0) {
						Oxygen -= Time.fixedDeltaTime*3;
						inWater = true;
				}
		}

		/// <summary>
		/// Leaving any Water-tagged collider clears inWater, even if another water collider still
		/// overlaps the player.
		/// </summary>
		void OnTriggerExit (Collider col) {
				if (col.tag == "Water") {
						inWater = false;
				}
		}

		/// <summary>
		/// Starts the death wait: deatht becomes now plus the length of the PlayerDeath clip, Heath
		/// is lifted to 0.01 so Update's zero test stops firing, and death is set so Update
		/// respawns once deatht passes. In multiplayer the clip is cross-faded in; in single player
		/// the clip is only moved to animation layer 1. Player needs an Animation with a clip named
		/// PlayerDeath.
		/// </summary>
		void Death () {
		
			if (!mp) {
			Player.GetComponent<Animation> () ["PlayerDeath"].layer=1;			
			deatht = Time.timeSinceLevelLoad + Player.GetComponent<Animation> () ["PlayerDeath"].length;
		} else if (mp) {
			deatht = Time.timeSinceLevelLoad + Player.GetComponent<Animation>()["PlayerDeath"].length;

			Player.GetComponent<Animation>().CrossFade("PlayerDeath");
			}
				Heath = 0.01f;
				death = true;
		}

		/// <summary>
		/// Same placement rule as AddStone, for Wood with the wood icon.
		/// </summary>
		public void AddWood(int howmanyAdd) {
						for (int i = 0; i < 25; i++) {
								if (Items [i].Type == "Wood" && Items [i].canhowmany) {
										Items [i].howmany += howmanyAdd;
										Items [i].loock = true;
										break;
								} else if (!Items [i].loock) {
										Items [i].loock = true;
										Items [i].howmany = howmanyAdd;
										Items [i].canhowmany = true;
										Items [i].Text = WoodImg;
										Items [i].canGetDamage = false;
										Items [i].Damage = 100;
										Items [i].Name = "Wood";
										Items [i].Type = "Wood";
										Items [i].Disc = "Normal Wood";
										Items [i].Active = "Wood";
										break;
								}
						}
		}
	/// <summary>
	/// Network-callable damage: dmg is subtracted from Heath with no bound here. Update clamps the
	/// result at 0 and calls Death on its next run, and a negative dmg raises Heath, which Update
	/// caps at 100.
	/// </summary>
	[RPC]
	private void DamagE(float dmg){
		Heath -=dmg;
	}
}

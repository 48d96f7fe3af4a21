/*
 * Localizes menu, action, item and recipe texts for the language values Russian, English, China,
 * Korean, Japan, French, Deutsch and Italian. The language name is read once from PlayerPrefs in
 * Start; Update then rewrites the texts each frame while the component is enabled. Update runs two
 * language passes: a main-menu pass that fills the menu labels, and an in-game pass that fills
 * action labels, private item and recipe texts, two form titles and four requirement lines for
 * inv.curCraft. It then renames inventory items by their Active key, unless the inventory is
 * loading, and writes names and descriptions into fixed Crafts slots of Form[0] and Form[1]. A
 * stored language that matches none of the eight names leaves every field and inventory entry as
 * it was.
 */
using UnityEngine;

/// <summary>
/// Results leave this component in two ways: through its public string fields, and through direct
/// writes into the shared Inventory's Items, Form titles and Crafts entries. The only methods it
/// has are the Unity callbacks Start and Update, so nothing here can be called to force a refresh.
/// </summary>
public class InvLang : MonoBehaviour {

/// <summary>
/// Main-menu labels, set by the first pass of Update. Unity serializes public string fields, so
/// values typed in the Inspector show up here. They survive only when the stored language matches
/// no block, because a matching block overwrites them every frame.
/// </summary>
public string Take;
public string NewGameT;
public string LoadT;
public string SaveT;
public string MultiplayerT;
public string OptionsT;
public string ExitT;
/// <summary>
/// Shared inventory that Update both reads (curCraft, loading, each item's Active key) and writes
/// (item Name and Disc, Form titles, Crafts Name and About). Nothing in this class assigns it, so
/// it must be set from outside before a matching language reaches the in-game pass. Otherwise the
/// first access throws and the rest of that frame's Update does not run.
/// </summary>
public Inventory inv;
/// <summary>
/// Craft button label. It is declared among the menu fields but is filled by the in-game pass, not
/// by the main-menu pass.
/// </summary>
public string Create;

/// <summary>
/// Item action labels. Like Create and the pause-menu fields, they are filled only by the in-game
/// blocks.
/// </summary>
public string Eat;
public string Drop;
public string Move;

/// <summary>
/// The item and recipe names and descriptions are private and start as null. They receive text only
/// when the in-game block below matches the stored language. Otherwise the Items and Crafts entries
/// keep their texts.
/// </summary>
private string Marker;
private string MarkerDisc;


/// <summary>
/// Each private name here has a matching Disc field, and the pair is copied together into an item's
/// Name and Disc or into a craft's Name and About. A new item needs both fields and an assignment
/// in every language block.
/// </summary>
private string Torch;
private string TorchDisc;


/// <summary>
/// The only lower-case name in this group. The item loop pairs it with the Active key "Wood", so
/// the key's spelling and this field's spelling are independent.
/// </summary>
private string wood;
private string woodDisc;

 private string Stone;
 private string StoneDisc;

private string Iron;
private string IronDisc;

private string Coal;
private string CoalDisc;

private string Meat;
private string MeatDisc;

private string StoneAxe;
private string StoneAxeDisc;

private string StonePick;
private string StonePickDisc;

/// <summary>
/// The Hummer spelling recurs in the Active keys "StoneHummer" and "IronHummer" and in the
/// requirement key "HummerHead". The field names matter only inside this class, but those quoted
/// keys are compared by exact equality with inventory data, so they cannot be respelled on one side
/// alone.
/// </summary>
private string StoneHummer;
private string StoneHummerDisc;


private string IronAxe;
private string IronAxeDisc;

private string IronPick;
private string IronPickDisc;

private string IronHummer;
private string IronHummerDisc;

private string BasicFire;
private string BasicFireDisc;

private string Wall1;
private string Wall1Disc;

private string Wall2;
private string Wall2Disc;

private string Trap1;
private string Trap1Disc;

private string Stool;
private string StoolDisc;

private string Table;
private string TableDisc;

private string Bench;
private string BenchDisc;

/// <summary>
/// Roof, Shack, StoneWall and Marker have no Active key in the item loop. Their texts reach only
/// Form[1] Crafts slots 8, 9, 7 and 10 at the end of Update.
/// </summary>
private string Roof;
private string RoofDisc;

private string Shack;
private string ShackDisc;

private string StoneWall;
private string StoneWallDisc;

/// <summary>
/// Pause-menu labels. They are set in the in-game pass together with Create, Eat, Move and Drop.
/// </summary>
public string mainmenu;
public string resume;
public string options;
public string exit;
public string close;

/// <summary>
/// Display lines for the four requirement slots of inv.curCraft, rebuilt each frame from its
/// Need1–Need4 keys. Only seven keys are mapped: Stone, Wood, Iron, Coal, PickHead, HummerHead and
/// AxeHead. Any other key, including null, leaves the line holding whatever it held before, such as
/// a previously selected recipe's requirement, because nothing here clears it.
/// </summary>
public string Need1;
public string Need2;
public string Need3;
public string Need4;

/// <summary>
/// Index for the item pass. It is a field rather than a local variable and is reset to 0 just
/// before each pass, so its value between frames is simply the last Items length reached.
/// </summary>
int curId;

/// <summary>
/// Set only in Start. Every block compares it with ==, which is exact and case-sensitive, so values
/// such as "english" or "Chinese" match no block and leave all texts untouched.
/// </summary>
private string lang;

	// Use this for initialization
	void Start () {
	// This is the only read of the stored value. Start runs once per component instance, so a
	// later change to "Lang" is picked up only by an instance that starts after the change.
	lang = PlayerPrefs.GetString("Lang");
	}
	
	// Update is called once per frame
	void Update () {
	     	// First pass: main-menu labels. The eight tests are separate ifs rather than an else
	     	// chain, but since lang holds a single value at most one body runs. The fields are
	     	// reassigned every frame even when nothing has changed.
	     	if(lang=="Russian")
            {
			 // Main menu.
             Take = "Взять";
			 SaveT = "Сохранить";
			 NewGameT = "Новая игра";
			 LoadT = "Загрузить";
			 MultiplayerT = "Мультиплеер";
			 OptionsT = "Опции";
			 ExitT = "Выход";
			}
	     	// Same seven menu fields as the Russian block. Each language block sets the identical
	     	// set, so switching languages never leaves a label from another language behind.
	     	if(lang=="English")
            {
			 // Main menu.
			 Take = "Take";
			 SaveT = "Save Game";
			 NewGameT = "New Game";
			 LoadT = "Load game";
			 MultiplayerT = "Multiplayer";
			 OptionsT = "Options";
			 ExitT = "Exit";
			}
			 // The Chinese texts use the key "China", not a language name; the in-game pass below
			 // tests for the same key.
			 if(lang=="China")
            {
			 	// Main menu.
			  	Take = "拿";
			 	SaveT = "保存游戏";
			 	NewGameT = "新游戏";
			 	LoadT = "加载游戏";
			 	MultiplayerT = "多人";
			 	OptionsT = "选项";
			 	ExitT = "出口";
			}
			 if(lang=="Korean")
            {
			 	// Main menu.
			  	Take = "가라";
			 	SaveT = "게임 저장";
			 	NewGameT = "새 게임";
			 	LoadT = "로드 게임";
			 	MultiplayerT = "멀티 플레이어";
			 	OptionsT = "옵션";
			 	ExitT = "출구";
			}
			// The Japanese texts likewise use the key "Japan", and the in-game block further down
			// uses the same spelling.
			if(lang=="Japan")
            {
			 	// Main menu.
			  	Take = "取る";
			 	SaveT = "保存ゲーム";
			 	NewGameT = "新しいゲーム";
			 	LoadT = "ロードゲーム";
			 	MultiplayerT = "マルチプレイ";
			 	OptionsT = "オプション";
			 	ExitT = "出口";
			}
			if(lang=="French")
            {
			 	// Main menu.
			  	Take = "Prendre";
			 	SaveT = "Save Game";
			 	NewGameT = "New Game";
			 	LoadT = "Charger un jeu";
			 	MultiplayerT = "Multijoueur";
			 	OptionsT = "Options de";
			 	ExitT = "Sortie";
			}
			if(lang=="Deutsch")
            {
			 	// Main menu.
			  	Take = "Nehmen";
			 	SaveT = "Save Game";
			 	NewGameT = "Neues Spiel";
			 	LoadT = "Spiel laden";
			 	MultiplayerT = "Multiplayer";
			 	OptionsT = "Optionen";
			 	ExitT = "Ausgang";
			}
			 if(lang=="Italian")
            {
			 	// Main menu.
			  	Take = "Prendere";
			 	SaveT = "Salva partita";
			 	NewGameT = "New Game";
			 	LoadT = "Carica partita";
			 	MultiplayerT = "Multiplayer";
			 	OptionsT = "Opzioni";
			 	ExitT = "Uscita";
			}
			
	     	// Second pass: in-game texts. Each block fills the public action and menu labels, all
	     	// private item and recipe names and descriptions, the two Form titles and the four
	     	// requirement lines. A block added for a new language must set every private name and
	     	// Disc field, because the item and craft writes below copy all of them, and any left
	     	// null would be written as null.
	     	if(lang=="Russian")
            {
			 // In Game menu.
             Eat = "Съесть";
			 // Move and Drop are set next to Eat; all three keep their previous values when the
			 // language matches no in-game block.
			 Move = "Переместить";
			 Drop = "Выбросить";
			 Marker = "Маркер";
			 MarkerDisc ="Маркер для вашего лагеря";
			 Roof = "Навес";
			 RoofDisc ="Простой навес";
			 Shack = "Хижина";
			 ShackDisc = "Простая хижина";
			 StoneWall = "Каменная стена";
			 StoneWallDisc ="Простая каменная стена";
			 // Create, the craft button text, is set here in the in-game pass even though its
			 // field is declared with the main-menu labels.
			 Create = "Создать";
			 mainmenu = "Меню";
			 resume = "Продолжить";
			 options = "Опции";
			 exit = "Выход";
			 close = "Закрыть";
			 Torch = "Факел";
			 TorchDisc ="Простой факел";
			 wood = "Бревно";
			 woodDisc ="Бревно для построек";
			 Stone = "Камень";
			 StoneDisc ="Простой камень";
			 Iron = "Железная руда";
			 IronDisc ="Эту руду можно переплавить";
			 Coal = "Уголь";
			 CoalDisc ="Уголь для печи";
			 Meat = "Мясо";
			 MeatDisc ="Мясо можно съесть";
			 StoneAxe = "Каменный топор";
			 StoneAxeDisc ="Каменный топор для рубки деревьев";
			 StonePick = "Каменная кирка";
			 StonePickDisc ="Каменной киркой можно добывать ресурсы";
			 StoneHummer = "Каменный молоток";
			 StoneHummerDisc ="Хороший инструмент для убийства";
			 IronAxe = "Железный топор";
			 IronAxeDisc ="Хороший топор для рубки деревьев";
			 IronPick = "Железная кирка";
			 IronPickDisc ="Хорошая кирка для добычи ресурсов";
			 IronHummer = "Железный молоток";
			 IronHummerDisc ="Хороший инструмент для убийства";
			 BasicFire = "Простой костёр";
			 BasicFireDisc ="Хороший костёр для лагеря";
			 Wall1 = "Стена #1";
			 Wall1Disc ="Хорошая стена первого типа";
			 Wall2 = "Стена #2";
			 Wall2Disc ="Хорошая стена второго типа";
			 Trap1 = "Ловушка";
			 Trap1Disc ="Хорошая ловушка первого типа"; 
			 Stool = "Стул";
			 StoolDisc ="Стул для сидения";
			 Table = "Стол";
			 TableDisc ="Просто стол";
			 Bench = "Скамейка";
			 BenchDisc ="Скамейка для сидения";
			 
			// Assumes Form has at least two entries. Form[0] receives the tool recipes and Form[1]
			// the building recipes at the end of Update, consistent with these titles.
			inv.Form[0].Name ="Инструменты";
			inv.Form[1].Name ="Постройки";
			
			 // Each NeedN ladder maps one raw key of the current recipe to a display line, and the
			 // four ladders differ only in the slot they read and write. With this language
			 // matched, inv.curCraft is dereferenced up to 28 times per frame (four slots × seven
			 // tests), so it must be non-null whenever a matching language is stored.
			 if(inv.curCraft.Need1=="Stone")
                 Need1 = "Нужно: Камень";
			 else if(inv.curCraft.Need1=="Wood")
                 Need1 = "Нужно: Брёвна";
             else if(inv.curCraft.Need1=="Iron")
                 Need1 = "Нужно: Железная руда";
             else if(inv.curCraft.Need1=="Coal")
                 Need1 = "Нужно: Уголь";
             else if(inv.curCraft.Need1=="PickHead")
                 Need1 = "Нужно: Голова кирки";
			 else if(inv.curCraft.Need1=="HummerHead")
                 Need1 = "Нужно: Голова молотка";
			 else if(inv.curCraft.Need1=="AxeHead")
                 Need1 = "Нужно: Голова топора";
			 // The keys tested are the same English identifiers in every language block; only the
			 // text produced is localized.
			 if(inv.curCraft.Need2=="Stone")
                 Need2 = "Нужно: Камень";
			else if(inv.curCraft.Need2=="Wood")
                 Need2 = "Нужно: Брёвна";
            else if(inv.curCraft.Need2=="Iron")
                 Need2 = "Нужно: Железная руда";
            else if(inv.curCraft.Need2=="Coal")
                 Need2 = "Нужно: Уголь";
            else if(inv.curCraft.Need2=="PickHead")
                 Need2 = "Нужно: Голова кирки";
			else if(inv.curCraft.Need2=="HummerHead")
                 Need2 = "Нужно: Голова молотка";
			else if(inv.curCraft.Need2=="AxeHead")
                 Need2 = "Нужно: Голова топора";
			 if(inv.curCraft.Need3=="Stone")
                 Need3 = "Нужно: Камень";
			else if(inv.curCraft.Need3=="Wood")
                 Need3 = "Нужно: Брёвна";
            else if(inv.curCraft.Need3=="Iron")
                 Need3 = "Нужно: Железная руда";
            else if(inv.curCraft.Need3=="Coal")
                 Need3 = "Нужно: Уголь";
            else if(inv.curCraft.Need3=="PickHead")
                 Need3 = "Нужно: Голова кирки";
			else if(inv.curCraft.Need3=="HummerHead")
                 Need3 = "Нужно: Голова молотка";
			else if(inv.curCraft.Need3=="AxeHead")
                 Need3 = "Нужно: Голова топора";
			 // Fourth slot, handled exactly like the first three. An unmatched key leaves Need4
			 // unchanged.
			 if(inv.curCraft.Need4=="Stone")
                 Need4 = "Нужно: Камень";
			else if(inv.curCraft.Need4=="Wood")
                 Need4 = "Нужно: Брёвна";
            else if(inv.curCraft.Need4=="Iron")
                 Need4 = "Нужно: Железная руда";
            else if(inv.curCraft.Need4=="Coal")
                 Need4 = "Нужно: Уголь";
            else if(inv.curCraft.Need4=="PickHead")
                 Need4 = "Нужно: Голова кирки";
			else if(inv.curCraft.Need4=="HummerHead")
                 Need4 = "Нужно: Голова молотка";
			else if(inv.curCraft.Need4=="AxeHead")
                 Need4 = "Нужно: Голова топора";
			} 
			 else if(lang=="English")
            {
			 // This block is chained to the Russian block by else-if, and the China block follows
			 // the same way. Deutsch, French, Italian, Korean and Japan are separate ifs, which
			 // gives the same result because only one test can succeed.
			 Eat = "Eat";
			 Move = "Move";
		     Drop = "Drop";
			 Marker = "Marker";
			 MarkerDisc ="Marker for your campsite";
			 Roof = "Roof";
			 RoofDisc ="Simple roof";
			 Shack = "Shack";
			 ShackDisc = "Simple hut";
			 StoneWall = "Stone wall";
			 StoneWallDisc ="Just a stone wall";
			 
			 Torch = "Torch";
			 TorchDisc ="Beautiful torch";
			 
			 // Create labels the craft button; mainmenu through close are the pause-menu labels.
			 Create = "Craft";
			 mainmenu = "Menu";
			 resume = "Resume";
			 options = "Options";
			 exit = "Exit";
			 close = "Close";
			 
			 // The item loop's Active key "Wood" receives this text, and the woodDisc pair goes
			 // into the item's Disc.
			 wood = "Wood";
			 woodDisc ="The log for buildings";
			 
			 Stone = "Stone";
			 StoneDisc ="Simple stone";
			 
			 Iron = "Iron ore";
			 IronDisc ="This ore can be smelted";
			 
			 Coal = "Coal";
			 CoalDisc ="Coal for furnace";
			 
			 Meat = "Meat";
			 MeatDisc = "The meat can be eaten";
			 
			 StoneAxe = "Stone Axe";
			 StoneAxeDisc = "Stone axe for chopping trees";
			 
			 StonePick = "Stone pickaxe";
			 StonePickDisc ="Stone pickaxe can extract resources"; 
			 
			 StoneHummer = "Stone hammer";
			 StoneHummerDisc ="Good tool for murder";
			 
			 IronAxe = "Iron axe";
			 IronAxeDisc ="Good axe for chopping trees";
			 
			 IronPick = "Iron pickaxe";
			 IronPickDisc ="Good pickaxe to mine resources";
			 
			 IronHummer = "Iron hammer";
			 IronHummerDisc ="Good tool for murder";
			 
			 BasicFire = "Basic Fire";
			 BasicFireDisc ="Good fire"; 
			 
			 Wall1 = "Wall #1";
			 Wall1Disc ="Nice wall of the first type";
			 
			 Wall2 = "Wall #2";
			 Wall2Disc ="Nice wall of the second type";
			 
			 Trap1 = "Trap";
			 Trap1Disc ="Good trap of the first type"; 
			 Stool = "Stool";
			 StoolDisc ="Stool for sitting";
			 Table = "Table";
			 TableDisc ="Simple table";
			 Bench = "Bench";
			 BenchDisc ="Bench seating";
			 
			 // These titles are reassigned every frame, so any other title placed on these forms
			 // is replaced for as long as a language matches.
			 inv.Form[0].Name ="Tools";
			 inv.Form[1].Name ="Buildings";
			 
			 // Example: if curCraft.Need2 is "Iron", the second ladder below sets Need2 to "Need:
			 // Iron ore". If it is "Copper", no branch matches and Need2 keeps its previous text.
			 if(inv.curCraft.Need1=="Stone")
                 Need1 = "Need: Stone";
			 else if(inv.curCraft.Need1=="Wood")
                 Need1 = "Need: Wood";
             else if(inv.curCraft.Need1=="Iron")
                 Need1 = "Need: Iron ore";
             else if(inv.curCraft.Need1=="Coal")
                 Need1 = "Need: Coal";
             else if(inv.curCraft.Need1=="PickHead")
                 Need1 = "Need: Pickaxe head";
			 else if(inv.curCraft.Need1=="HummerHead")
                 Need1 = "Need: Hammer head";
			 else if(inv.curCraft.Need1=="AxeHead")
                 Need1 = "Need: Axe head";
			 // The tests are chained with else-if, so at most one assignment happens per slot. The
			 // order of the tests does not matter because the seven keys are distinct.
			 if(inv.curCraft.Need2=="Stone")
                 Need2 = "Need: Stone";
			else if(inv.curCraft.Need2=="Wood")
                 Need2 = "Need: Wood";
            else if(inv.curCraft.Need2=="Iron")
                 Need2 = "Need: Iron ore";
            else if(inv.curCraft.Need2=="Coal")
                 Need2 = "Need: Coal";
            else if(inv.curCraft.Need2=="PickHead")
                 Need2 = "Need: Pickaxe head";
			else if(inv.curCraft.Need2=="HummerHead")
                 Need2 = "Need: Hammer head";
			else if(inv.curCraft.Need2=="AxeHead")
                 Need2 = "Need: Axe head";
			 if(inv.curCraft.Need3=="Stone")
                 Need3 = "Need: Stone";
			else if(inv.curCraft.Need3=="Wood")
                 Need3 = "Need: Wood";
            else if(inv.curCraft.Need3=="Iron")
                 Need3 = "Need: Iron ore";
            else if(inv.curCraft.Need3=="Coal")
                 Need3 = "Need: Coal";
            else if(inv.curCraft.Need3=="PickHead")
                 Need3 = "Need: Pickaxe head";
			else if(inv.curCraft.Need3=="HummerHead")
                 Need3 = "Need: Hammer head";
			else if(inv.curCraft.Need3=="AxeHead")
                 Need3 = "Need: Axe head";
			 if(inv.curCraft.Need4=="Stone")
                 Need4 = "Need: Stone";
			else if(inv.curCraft.Need4=="Wood")
                 Need4 = "Need: Wood";
            else if(inv.curCraft.Need4=="Iron")
                 Need4 = "Need: Iron ore";
            else if(inv.curCraft.Need4=="Coal")
                 Need4 = "Need: Coal";
            else if(inv.curCraft.Need4=="PickHead")
                 Need4 = "Need: Pickaxe head";
			else if(inv.curCraft.Need4=="HummerHead")
                 Need4 = "Need: Hammer head";
			else if(inv.curCraft.Need4=="AxeHead")
                 Need4 = "Need: Axe head";
			} 
			else if(lang=="China")
            {
			 // The China block sets the same fields in the same order of kinds as the English
			 // block, so the item and craft writes below find every value filled.
			 Eat = "吃";
			 Move = "移动";
		     Drop = "扔";
			 Marker = "标志";
			 MarkerDisc ="标记您的营地";
			 Roof = "华盖 ";
			 RoofDisc ="简易工棚 ";
			 Shack = "庵 ";
			 ShackDisc = "简单的小屋 ";
			 StoneWall = "石墙 ";
			 StoneWallDisc ="就在石墙";
			 Torch = "火炬";
			 TorchDisc ="简单的火炬";
			 Create = "创建";
			 mainmenu = "菜单";
			 resume = "继续";
			 options = "选项";
			 exit = "输出";
			 close = "关闭";
			 wood = "木";
			 woodDisc ="日志建筑";
			 Stone = "石";
			 StoneDisc ="简单的石头";
			 Iron = "铁矿";
			 IronDisc ="这种矿石可以冶炼";
			 Coal = "煤";
			 CoalDisc ="煤炭炉";
			 Meat = "肉类";
			 MeatDisc = "肉可以吃";
			 StoneAxe = "石斧";
			 StoneAxeDisc = "石斧头砍树木";
			 StonePick = "石镐";
			 StonePickDisc ="石镐可以提取资源"; 
			 StoneHummer = "石锤";
			 StoneHummerDisc ="好工具谋杀";
			 IronAxe = "铁斧头";
			 IronAxeDisc ="好的斧头砍树木";
			 IronPick = "铁镐";
			 IronPickDisc ="好镐矿资源";
			 IronHummer = "铁榔头";
			 IronHummerDisc ="好工具谋杀";
			 BasicFire = "基本消防";
			 BasicFireDisc ="好火"; 
			 Wall1 = "墙 #1";
			 Wall1Disc ="第一类型的漂亮壁";
			 Wall2 = "墙 #2";
			 Wall2Disc ="第二类型的漂亮壁";
			 Trap1 = "陷阱";
			 Trap1Disc ="第一类型的良好陷阱"; 
			 Stool = "凳";
			 StoolDisc ="凳子坐";
			 Table = "表";
			 TableDisc ="简单的表";
			 Bench = "长凳";
			 BenchDisc ="替补席上休息";
			 // Form titles for this language; the same two indices are written by every block.
			 inv.Form[0].Name ="工具";
			 inv.Form[1].Name ="房屋";
			 
			  // Same seven-key mapping as the other languages. Only the prefix and the item words
			  // change.
			  if(inv.curCraft.Need1=="Stone")
                 Need1 = "需要: 石";
			 else if(inv.curCraft.Need1=="Wood")
                 Need1 = "需要: 木";
             else if(inv.curCraft.Need1=="Iron")
                 Need1 = "需要: 铁矿";
             else if(inv.curCraft.Need1=="Coal")
                 Need1 = "需要: 煤";
             else if(inv.curCraft.Need1=="PickHead")
                 Need1 = "需要: 镐头";
			 else if(inv.curCraft.Need1=="HummerHead")
                 Need1 = "需要: 锤头";
			 else if(inv.curCraft.Need1=="AxeHead")
                 Need1 = "需要: 斧头";
			 if(inv.curCraft.Need2=="Stone")
                 Need2 = "需要: 石";
			else if(inv.curCraft.Need2=="Wood")
                 Need2 = "需要: 木";
            else if(inv.curCraft.Need2=="Iron")
                 Need2 = "需要: 铁矿";
            else if(inv.curCraft.Need2=="Coal")
                 Need2 = "需要: 煤";
            else if(inv.curCraft.Need2=="PickHead")
                 Need2 = "需要: 镐头";
			else if(inv.curCraft.Need2=="HummerHead")
                 Need2 = "需要: 锤头";
			else if(inv.curCraft.Need2=="AxeHead")
                 Need2 = "需要: 斧头";
			 if(inv.curCraft.Need3=="Stone")
                 Need3 = "需要: 石";
			else if(inv.curCraft.Need3=="Wood")
                 Need3 = "需要: 木";
            else if(inv.curCraft.Need3=="Iron")
                 Need3 = "需要: 铁矿";
            else if(inv.curCraft.Need3=="Coal")
                 Need3 = "需要: 煤";
            else if(inv.curCraft.Need3=="PickHead")
                 Need3 = "需要: 镐头";
			else if(inv.curCraft.Need3=="HummerHead")
                 Need3 = "需要: 锤头";
			else if(inv.curCraft.Need3=="AxeHead")
                 Need3 = "需要: 斧头";
			 if(inv.curCraft.Need4=="Stone")
                 Need4 = "需要: 石";
			else if(inv.curCraft.Need4=="Wood")
                 Need4 = "需要: 木";
            else if(inv.curCraft.Need4=="Iron")
                 Need4 = "需要: 铁矿";
            else if(inv.curCraft.Need4=="Coal")
                 Need4 = "需要: 煤";
            else if(inv.curCraft.Need4=="PickHead")
                 Need4 = "需要: 镐头";
			else if(inv.curCraft.Need4=="HummerHead")
                 Need4 = "需要: 锤头";
			else if(inv.curCraft.Need4=="AxeHead")
                 Need4 = "需要: 斧头";
			} 
			// A plain if, not else-if. It is evaluated every frame even after an earlier block
			// ran, but it only succeeds when lang is exactly "Deutsch", matching the Deutsch menu
			// block above.
			if(lang=="Deutsch")
            {
			 // Action labels for this language; the later blocks start the same way.
			 Eat = "Essen";
			 Move = "Umzug";
		     Drop = "Werfen";
			 Marker = "Marker ";
			 MarkerDisc ="Markierung Sie Ihren Campingplatz";
			 Roof = "Baldachin ";
			 RoofDisc ="Einfache Schuppen ";
			 Shack = "Hütte ";
			 ShackDisc = "Einfache Hütte ";
			 StoneWall = "Steinmauer ";
			 StoneWallDisc ="Nur einen Steinmauer";
			 Torch = "Fackel";
			 TorchDisc ="Eine einfache Taschenlampe";
			 Create = "Schaffen";
			 mainmenu = "Menü";
			 resume = "Lebenslauf";
			 options = "Optionen";
			 exit = "Ausgang";
			 close = "Schließen";
			 wood = "Holz";
			 woodDisc ="Das Protokoll für Gebäude";
			 Stone = "Stein";
			 StoneDisc ="Einfache Stein";
			 Iron = "Eisenerz";
			 IronDisc ="Dieses Erz verhüttet werden";
			 Coal = "Kohle";
			 CoalDisc ="Kohle für Ofen";
			 Meat = "Fleisch";
			 MeatDisc = "Das Fleisch kann gegessen werden";
			 StoneAxe = "Steinaxt";
			 StoneAxeDisc = "Steinaxt für Holzhacken";
			 StonePick = "Steinspitzhacke";
			 StonePickDisc ="Steinspitzhacke können Ressourcen zu extrahieren"; 
			 StoneHummer = "Steinhammer";
			 StoneHummerDisc ="Gutes Werkzeug für Mord";
			 IronAxe = "Eisen Axt";
			 IronAxeDisc ="Gute Axt für Holzhacken";
			 IronPick = "Eisenspitzhacke";
			 IronPickDisc ="Gute Spitzhacke, um Minenressourcen";
			 IronHummer = "Eisenhammer";
			 IronHummerDisc ="Gutes Werkzeug für Mord";
			 BasicFire = "Grundfeuer";
			 BasicFireDisc ="Gute Brand"; 
			 Wall1 = "Wand #1";
			 Wall1Disc ="Schöne Wand der ersten Art";
			 Wall2 = "Wand #2";
			 Wall2Disc ="Schöne Wand des zweiten Art";
			 Trap1 = "Trap";
			 Trap1Disc ="Gute Falle der ersten Art"; 
			 Stool = "Stool";
			 StoolDisc ="Hocker zum Sitzen";
			 Table = "Table";
			 TableDisc ="Einfache Tabelle";
			 Bench = "Bench";
			 BenchDisc ="Sitzbänke";
			 // Form titles for this language. The craft slots beneath each title are written at
			 // the end of Update.
			 inv.Form[0].Name ="Werkzeuge";
			 inv.Form[1].Name ="Gebäude";
			 
			  // Requirement lines for this language. A slot whose key matches none of the seven
			  // keeps its earlier text.
			  if(inv.curCraft.Need1=="Stone")
                 Need1 = "Brauchen: Stein";
			 else if(inv.curCraft.Need1=="Wood")
                 Need1 = "Brauchen: Holz";
             else if(inv.curCraft.Need1=="Iron")
                 Need1 = "Brauchen: Eisenerz";
             else if(inv.curCraft.Need1=="Coal")
                 Need1 = "Brauchen: Kohle";
             else if(inv.curCraft.Need1=="PickHead")
                 Need1 = "Brauchen: Pickaxe Kopf";
			 else if(inv.curCraft.Need1=="HummerHead")
                 Need1 = "Brauchen: Hammer Kopf";
			 else if(inv.curCraft.Need1=="AxeHead")
                 Need1 = "Brauchen: Axe Kopf";
			 if(inv.curCraft.Need2=="Stone")
                 Need2 = "Brauchen: Stein";
			else if(inv.curCraft.Need2=="Wood")
                 Need2 = "Brauchen: Holz";
            else if(inv.curCraft.Need2=="Iron")
                 Need2 = "Brauchen: Eisenerz";
            else if(inv.curCraft.Need2=="Coal")
                 Need2 = "Brauchen: Kohle";
            else if(inv.curCraft.Need2=="PickHead")
                 Need2 = "Brauchen: Pickaxe Kopf";
			else if(inv.curCraft.Need2=="HummerHead")
                 Need2 = "Brauchen: Hammer Kopf";
			else if(inv.curCraft.Need2=="AxeHead")
                 Need2 = "Brauchen: Axe Kopf";
			 if(inv.curCraft.Need3=="Stone")
                 Need3 = "Brauchen: Stein";
			else if(inv.curCraft.Need3=="Wood")
                 Need3 = "Brauchen: Holz";
            else if(inv.curCraft.Need3=="Iron")
                 Need3 = "Brauchen: Eisenerz";
            else if(inv.curCraft.Need3=="Coal")
                 Need3 = "Brauchen: Kohle";
            else if(inv.curCraft.Need3=="PickHead")
                 Need3 = "Brauchen: Pickaxe Kopf";
			else if(inv.curCraft.Need3=="HummerHead")
                 Need3 = "Brauchen: Hammer Kopf";
			else if(inv.curCraft.Need3=="AxeHead")
                 Need3 = "Brauchen: Axe Kopf";
			 if(inv.curCraft.Need4=="Stone")
                 Need4 = "Brauchen: Stein";
			else if(inv.curCraft.Need4=="Wood")
                 Need4 = "Brauchen: Holz";
            else if(inv.curCraft.Need4=="Iron")
                 Need4 = "Brauchen: Eisenerz";
            else if(inv.curCraft.Need4=="Coal")
                 Need4 = "Brauchen: Kohle";
            else if(inv.curCraft.Need4=="PickHead")
                 Need4 = "Brauchen: Pickaxe Kopf";
			else if(inv.curCraft.Need4=="HummerHead")
                 Need4 = "Brauchen: Hammer Kopf";
			else if(inv.curCraft.Need4=="AxeHead")
                 Need4 = "Brauchen: Axe Kopf";
			}
				// A plain if, reached each frame. It succeeds only for "French", the same key the
				// French menu block uses.
				if(lang=="French")
            {
			 // Same action labels as in the other languages, followed by every private name and
			 // Disc pair that the item loop and craft writes depend on.
			 Eat = "Manger";
			 Move = "Mouvement";
		     Drop = "Jeter";
			 Marker = "Marqueur ";
			 MarkerDisc ="Marker pour votre camping";
			 Roof = "Baldaquin ";
			 RoofDisc ="simple hangar ";
			 Shack = "Hutte ";
			 ShackDisc = "Simple cabane ";
			 StoneWall = "Mur de pierre ";
			 StoneWallDisc ="Juste un mur de pierre";
			 Torch = "Torche";
			 TorchDisc ="Une torche simples";
			 Create = "Сréer";
			 mainmenu = "Menu";
			 resume = "CV";
			 options = "Options de";
			 exit = "Sortie";
			 close = "Fermer";
			 wood = "Bois";
			 woodDisc ="Le journal pour les bâtiments";
			 Stone = "Pierre";
			 StoneDisc ="Simple pierre";
			 Iron = "Le minerai de fer";
			 IronDisc ="Ce minerai peut être fondu";
			 Coal = "Charbon";
			 CoalDisc ="Charbon pour four";
			 Meat = "Viande";
			 MeatDisc = "La viande peut être consommée";
			 StoneAxe = "Pierre Hache";
			 StoneAxeDisc = "Hache de pierre pour les arbres à découper";
			 StonePick = "Pioche pierre";
			 StonePickDisc ="Pierre pioche peut extraire des ressources"; 
			 StoneHummer = "Marteau de pierre";
			 StoneHummerDisc ="Bon outil pour assassiner";
			 IronAxe = "Hache de fer";
			 IronAxeDisc ="Bonne hache pour les arbres à découper";
			 IronPick = "Fer pioche";
			 IronPickDisc ="Bonne pioche pour les ressources de la mine";
			 IronHummer = "Marteau de fer";
			 IronHummerDisc ="Bon outil pour assassiner";
			 BasicFire = "Feu de base";
			 BasicFireDisc ="Bon feu"; 
			 Wall1 = "Mur #1";
			 Wall1Disc ="Belle paroi du premier type ";
			 Wall2 = "Mur #2";
			 Wall2Disc ="Belle paroi du second type ";
			 Trap1 = "Trap";
			 Trap1Disc ="Bonne piège du premier type "; 
			 Stool = "Tabouret";
			 StoolDisc ="Tabouret de salon";
			 Table = "Table";
			 TableDisc ="Table simple ";
			 Bench = "Banc";
			 BenchDisc ="Banquette";
			 // Form titles for this language.
			 inv.Form[0].Name ="Outils";
			 inv.Form[1].Name ="Bâtiments";
			 
			   // Requirement mapping for this language, with the same keys and order as in every
			   // other block.
			   if(inv.curCraft.Need1=="Stone")
                 Need1 = "Besoin: Pierre";
			 else if(inv.curCraft.Need1=="Wood")
                 Need1 = "Besoin: Bois";
             else if(inv.curCraft.Need1=="Iron")
                 Need1 = "Besoin: Le minerai de fer";
             else if(inv.curCraft.Need1=="Coal")
                 Need1 = "Besoin: Charbon";
             else if(inv.curCraft.Need1=="PickHead")
                 Need1 = "Besoin: Tête de pioche head";
			 else if(inv.curCraft.Need1=="HummerHead")
                 Need1 = "Besoin: Tête marteau";
			 else if(inv.curCraft.Need1=="AxeHead")
                 Need1 = "Besoin: Axe tête";
			 if(inv.curCraft.Need2=="Stone")
                 Need2 = "Besoin: Pierre";
			else if(inv.curCraft.Need2=="Wood")
                 Need2 = "Besoin: Bois";
            else if(inv.curCraft.Need2=="Iron")
                 Need2 = "Besoin: Le minerai de fer";
            else if(inv.curCraft.Need2=="Coal")
                 Need2 = "Besoin: Charbon";
            else if(inv.curCraft.Need2=="PickHead")
                 Need2 = "Besoin: Tête de pioche head";
			else if(inv.curCraft.Need2=="HummerHead")
                 Need2 = "Besoin: Tête marteau";
			else if(inv.curCraft.Need2=="AxeHead")
                 Need2 = "Besoin: Axe tête";
			 if(inv.curCraft.Need3=="Stone")
                 Need3 = "Besoin: Pierre";
			else if(inv.curCraft.Need3=="Wood")
                 Need3 = "Besoin: Bois";
            else if(inv.curCraft.Need3=="Iron")
                 Need3 = "Besoin: Le minerai de fer";
            else if(inv.curCraft.Need3=="Coal")
                 Need3 = "Besoin: Charbon";
            else if(inv.curCraft.Need3=="PickHead")
                 Need3 = "Besoin: Tête de pioche head";
			else if(inv.curCraft.Need3=="HummerHead")
                 Need3 = "Besoin: Tête marteau";
			else if(inv.curCraft.Need3=="AxeHead")
                 Need3 = "Besoin: Axe tête";
			 if(inv.curCraft.Need4=="Stone")
                 Need4 = "Besoin: Pierre";
			else if(inv.curCraft.Need4=="Wood")
                 Need4 = "Besoin: Bois";
            else if(inv.curCraft.Need4=="Iron")
                 Need4 = "Besoin: Le minerai de fer";
            else if(inv.curCraft.Need4=="Coal")
                 Need4 = "Besoin: Charbon";
            else if(inv.curCraft.Need4=="PickHead")
                 Need4 = "Besoin: Tête de pioche head";
			else if(inv.curCraft.Need4=="HummerHead")
                 Need4 = "Besoin: Tête marteau";
			else if(inv.curCraft.Need4=="AxeHead")
                 Need4 = "Besoin: Axe tête";
			}
			// A plain if for "Italian"; its contents mirror the blocks before it field for field.
			if(lang=="Italian")
            {
			 Eat = "Mangiare";
			 Move = "Mossa";
		     Drop = "Gettare";
			 Marker = "Marcatore ";
			 MarkerDisc ="Marker il vostro campeggio";
			 Roof = "Baldacchino ";
			 RoofDisc ="semplice capannone ";
			 Shack = "Capanna ";
			 ShackDisc = "Semplice capanna ";
			 StoneWall = "Muro di pietra ";
			 StoneWallDisc ="Solo un muro di pietra";
			 Torch = "Torcia";
			 TorchDisc ="Una semplice torcia";
			 Create = "Creare";
			 mainmenu = "Menu";
			 resume = "Сontinuare";
			 options = "Opzioni";
			 exit = "Produzione";
			 close = "Chiudi";
			 wood = "Legname";
			 woodDisc ="Il registro per gli edifici";
			 Stone = "Pietra";
			 StoneDisc ="Pietra semplice";
			 Iron = "Minerale di ferro";
			 IronDisc ="Questo minerale può essere fuso";
			 Coal = "Carbone";
			 CoalDisc ="Stufe a carbone";
			 Meat = "Carne";
			 MeatDisc = "La carne può essere consumata";
			 StoneAxe = "Ascia di pietra";
			 StoneAxeDisc = "Ascia di pietra per gli alberi taglieri";
			 StonePick = "Piccone di pietra";
			 StonePickDisc ="Piccone di pietra in grado di estrarre le risorse"; 
			 StoneHummer = "Martello di pietra";
			 StoneHummerDisc ="Valido strumento per omicidio";
			 IronAxe = "Ferro ascia";
			 IronAxeDisc ="Buon ascia per gli alberi taglieri";
			 IronPick = "Ferro piccone";
			 IronPickDisc ="Buona piccone alle risorse miniera";
			 IronHummer = "Martello di ferro";
			 IronHummerDisc ="Valido strumento per omicidio";
			 BasicFire = "Fuoco semplice";
			 BasicFireDisc ="Buono per un fuoco da campo"; 
			 Wall1 = "Parete #1";
			 Wall1Disc ="Bel parete del primo tipo";
			 Wall2 = "Parete #2";
			 Wall2Disc ="Bel parete del secondo tipo";
			 Trap1 = "Trappola";
			 Trap1Disc ="Buona trappola del primo tipo"; 
			 Stool = "Sedia";
			 StoolDisc ="Sedia per soggiorno";
			 Table = "Tavolo";
			 TableDisc ="Tabella semplice";
			 Bench = "Panca";
			 BenchDisc ="Panca";
			 // Form titles for this language.
			 inv.Form[0].Name ="Strumenti";
			 inv.Form[1].Name ="Edifici";
			 
			   // Requirement mapping for this language.
			   if(inv.curCraft.Need1=="Stone")
                 Need1 = "Bisogno: Pietra";
			 else if(inv.curCraft.Need1=="Wood")
                 Need1 = "Bisogno: Registri";
             else if(inv.curCraft.Need1=="Iron")
                 Need1 = "Bisogno: Minerale di ferro";
             else if(inv.curCraft.Need1=="Coal")
                 Need1 = "Bisogno: Carbone";
             else if(inv.curCraft.Need1=="PickHead")
                 Need1 = "Bisogno: Scelte testa";
			 else if(inv.curCraft.Need1=="HummerHead")
                 Need1 = "Bisogno: La testa del martello";
			 else if(inv.curCraft.Need1=="AxeHead")
                 Need1 = "Bisogno: Il capo della ascia";
			 if(inv.curCraft.Need2=="Stone")
                 Need2 = "Bisogno: Pietra";
			else if(inv.curCraft.Need2=="Wood")
                 Need2 = "Bisogno: Registri";
            else if(inv.curCraft.Need2=="Iron")
                 Need2 = "Bisogno: Minerale di ferro";
            else if(inv.curCraft.Need2=="Coal")
                 Need2 = "Bisogno: Carbone";
            else if(inv.curCraft.Need2=="PickHead")
                 Need2 = "Bisogno: Scelte testa";
			else if(inv.curCraft.Need2=="HummerHead")
                 Need2 = "Bisogno: La testa del martello";
			else if(inv.curCraft.Need2=="AxeHead")
                 Need2 = "Bisogno: Il capo della ascia";
			 if(inv.curCraft.Need3=="Stone")
                 Need3 = "Bisogno: Pietra";
			else if(inv.curCraft.Need3=="Wood")
                 Need3 = "Bisogno: Registri";
            else if(inv.curCraft.Need3=="Iron")
                 Need3 = "Bisogno: Minerale di ferro";
            else if(inv.curCraft.Need3=="Coal")
                 Need3 = "Bisogno: Carbone";
            else if(inv.curCraft.Need3=="PickHead")
                 Need3 = "Bisogno: Scelte testa";
			else if(inv.curCraft.Need3=="HummerHead")
                 Need3 = "Bisogno: La testa del martello";
			else if(inv.curCraft.Need3=="AxeHead")
                 Need3 = "Bisogno: Il capo della ascia";
			 if(inv.curCraft.Need4=="Stone")
                 Need4 = "Bisogno: Pietra";
			else if(inv.curCraft.Need4=="Wood")
                 Need4 = "Bisogno: Registri";
            else if(inv.curCraft.Need4=="Iron")
                 Need4 = "Bisogno: Minerale di ferro";
            else if(inv.curCraft.Need4=="Coal")
                 Need4 = "Bisogno: Carbone";
            else if(inv.curCraft.Need4=="PickHead")
                 Need4 = "Bisogno: Scelte testa";
			else if(inv.curCraft.Need4=="HummerHead")
                 Need4 = "Bisogno: La testa del martello";
			else if(inv.curCraft.Need4=="AxeHead")
                 Need4 = "Bisogno: Il capo della ascia";
			}
				// A plain if for "Korean". This block sets the same fields as the others, so the
				// item and craft writes below receive no null values.
				if(lang=="Korean")
             {
			 Eat = "먹다";
			 Move = "움직임";
		     Drop = "던져";
			 Marker = "마커 ";
			 MarkerDisc ="당신의 캠프장을위한 마커";
			 Roof = "천개 ";
			 RoofDisc ="간단한 창고 ";
			 Shack = "오두막 ";
			 ShackDisc = "간단한 오두막 ";
			 StoneWall = "돌 벽 ";
			 StoneWallDisc ="그냥 돌 벽";
			 Torch = "토치";
			 TorchDisc ="간단한 토치";
			 Create = "만들기";
			 mainmenu = "메뉴";
			 resume = "이력서";
			 options = "옵션";
			 exit = "출구";
			 close = "가까운";
			 wood = "나무";
			 woodDisc ="건물에 대한 프로토콜";
			 Stone = "돌";
			 StoneDisc ="간단한 돌";
			 Iron = "철광석";
			 IronDisc ="이 광석을 제련한다";
			 Coal = "석탄";
			 CoalDisc ="대한 석탄로";
			 Meat = "고기";
			 MeatDisc = "고기를 먹을 수있다";
			 StoneAxe = "돌 도끼";
			 StoneAxeDisc = "나무를 베 스톤 도끼";
			 StonePick = "돌 곡괭이";
			 StonePickDisc ="돌 곡괭이는 자원을 추출 할 수 있습니다"; 
			 StoneHummer = "돌 망치";
			 StoneHummerDisc ="살인을위한 좋은 도구";
			 IronAxe = "철 도끼";
			 IronAxeDisc ="나무를 베 좋은 도끼";
			 IronPick = "철 곡괭이";
			 IronPickDisc ="광산 자원에 대한 좋은 곡괭이";
			 IronHummer = "철 망치";
			 IronHummerDisc ="살인을위한 좋은 도구";
			 BasicFire = "기본 화재";
			 BasicFireDisc ="좋은 화재"; 
			 Wall1 = "벽 #1";
			 Wall1Disc ="첫 번째 종류의 아름다운 벽";
			 Wall2 = "벽 #2";
			 Wall2Disc ="두 번째 종류의 아름다운 벽";
			 Trap1 = "덫";
			 Trap1Disc ="제 1 종 좋은 경우"; 
			 Stool = "발판";
			 StoolDisc ="앉아에 의자";
			 Table = "테이블";
			 TableDisc ="간단한 테이블";
			 Bench = "벤치";
			 BenchDisc ="벤치";
			 // Form titles for this language.
			 inv.Form[0].Name ="도구";
			 inv.Form[1].Name ="건물";
			 
			   // Requirement mapping for this language. The four ladders again read Need1–Need4 of
			   // inv.curCraft.
			   if(inv.curCraft.Need1=="Stone")
                 Need1 = "필요가있다: 스타";
			 else if(inv.curCraft.Need1=="Wood")
                 Need1 = "필요가있다: 나무";
             else if(inv.curCraft.Need1=="Iron")
                 Need1 = "필요가있다: 철광석";
             else if(inv.curCraft.Need1=="Coal")
                 Need1 = "필요가있다: 석탄";
             else if(inv.curCraft.Need1=="PickHead")
                 Need1 = "필요가있다: 곡괭이 머리";
			 else if(inv.curCraft.Need1=="HummerHead")
                 Need1 = "필요가있다: 귀상어";
			 else if(inv.curCraft.Need1=="AxeHead")
                 Need1 = "필요가있다: 도끼 머리";
			 if(inv.curCraft.Need2=="Stone")
                 Need2 = "필요가있다: 스타";
			else if(inv.curCraft.Need2=="Wood")
                 Need2 = "필요가있다: 나무";
            else if(inv.curCraft.Need2=="Iron")
                 Need2 = "필요가있다: 철광석";
            else if(inv.curCraft.Need2=="Coal")
                 Need2 = "필요가있다: 석탄";
            else if(inv.curCraft.Need2=="PickHead")
                 Need2 = "필요가있다: 곡괭이 머리";
			else if(inv.curCraft.Need2=="HummerHead")
                 Need2 = "필요가있다: 귀상어";
			else if(inv.curCraft.Need2=="AxeHead")
                 Need2 = "필요가있다: 도끼 머리";
			 if(inv.curCraft.Need3=="Stone")
                 Need3 = "필요가있다: 스타";
			else if(inv.curCraft.Need3=="Wood")
                 Need3 = "필요가있다: 나무";
            else if(inv.curCraft.Need3=="Iron")
                 Need3 = "필요가있다: 철광석";
            else if(inv.curCraft.Need3=="Coal")
                 Need3 = "필요가있다: 석탄";
            else if(inv.curCraft.Need3=="PickHead")
                 Need3 = "필요가있다: 곡괭이 머리";
			else if(inv.curCraft.Need3=="HummerHead")
                 Need3 = "필요가있다: 귀상어";
			else if(inv.curCraft.Need3=="AxeHead")
                 Need3 = "필요가있다: 도끼 머리";
			 if(inv.curCraft.Need4=="Stone")
                 Need4 = "필요가있다: 스타";
			else if(inv.curCraft.Need4=="Wood")
                 Need4 = "필요가있다: 나무";
            else if(inv.curCraft.Need4=="Iron")
                 Need4 = "필요가있다: 철광석";
            else if(inv.curCraft.Need4=="Coal")
                 Need4 = "필요가있다: 석탄";
            else if(inv.curCraft.Need4=="PickHead")
                 Need4 = "필요가있다: 곡괭이 머리";
			else if(inv.curCraft.Need4=="HummerHead")
                 Need4 = "필요가있다: 귀상어";
			else if(inv.curCraft.Need4=="AxeHead")
                 Need4 = "필요가있다: 도끼 머리";
			}
			// The last in-game block, a plain if for "Japan". The item pass and craft writes run
			// after all eight tests.
			if(lang=="Japan")
            {
			 Eat = "食べる";
			 Move = "移動";
		     Drop = "投げる";
			 Marker = "マーカー ";
			 MarkerDisc ="あなたのキャンプ場のためのマーカー";
			 Roof = "キャノピー ";
			 RoofDisc = "シンプルな小屋 ";
			 Shack = "小屋 ";
			 ShackDisc = "シンプルな小屋 ";
			 StoneWall = "石垣 ";
			 StoneWallDisc ="ちょうど石の壁";
			 Torch = "トーチ";
			 TorchDisc ="簡単なトーチ";
			 Create = "作る";
			 mainmenu = "メニュー";
			 resume = "進む";
			 options = "オプションデ";
			 exit = "出口";
			 close = "閉じる";
			 wood = "ウッド";
			 woodDisc ="ビル用新聞";
			 Stone = "ストーン";
			 StoneDisc ="シンプルな石";
			 Iron = "鉄鉱石";
			 IronDisc ="この鉱石を溶融させることができる";
			 Coal = "石炭";
			 CoalDisc ="石炭オーブン";
			 Meat = "肉";
			 MeatDisc = "肉は食べることができる";
			 StoneAxe = "石斧";
			 StoneAxeDisc = "木をカットする石の斧";
			 StonePick = "ストーンつるはし";
			 StonePickDisc ="石のつるはしは、リソースを抽出することができます"; 
			 StoneHummer = "ストーンハンマー";
			 StoneHummerDisc ="殺人のための良いツール";
			 IronAxe = "鉄の斧";
			 IronAxeDisc ="木を切るのは良い斧";
			 IronPick = "アイアンつるはし";
			 IronPickDisc ="鉱山の資源のために良いピックアップ";
			 IronHummer = "アイアンハンマー";
			 IronHummerDisc ="殺人のための良いツール";
			 BasicFire = "火災·ベース";
			 BasicFireDisc ="グッド火災"; 
			 Wall1 = "ウォール #1";
			 Wall1Disc ="第一のタイプの美しい壁";
			 Wall2 = "ウォール #2";
			 Wall2Disc ="第2のタイプの美しい壁";
			 Trap1 = "トラップ";
			 Trap1Disc ="第一のタイプの良いトラップ"; 
			 Stool = "スツール";
			 StoolDisc ="サロンスツール";
			 Table = "テーブル";
			 TableDisc ="単純なテーブル";
			 Bench = "ベンチ";
			 BenchDisc ="座席";
			 // Form titles for this language.
			 inv.Form[0].Name ="ツール";
			 inv.Form[1].Name ="建物";
			 
			   // Requirement mapping for this language, the final one before the item pass.
			   if(inv.curCraft.Need1=="Stone")
                 Need1 = "必要: ストーン";
			 else if(inv.curCraft.Need1=="Wood")
                 Need1 = "必要: ウッド";
             else if(inv.curCraft.Need1=="Iron")
                 Need1 = "必要: 鉄鉱石";
             else if(inv.curCraft.Need1=="Coal")
                 Need1 = "必要: 石炭";
             else if(inv.curCraft.Need1=="PickHead")
                 Need1 = "必要: つるはしヘッドヘッド";
			 else if(inv.curCraft.Need1=="HummerHead")
                 Need1 = "必要: ハンマーヘッド";
			 else if(inv.curCraft.Need1=="AxeHead")
                 Need1 = "必要: アックスヘッド";
			 if(inv.curCraft.Need2=="Stone")
                 Need2 = "必要: ストーン";
			else if(inv.curCraft.Need2=="Wood")
                 Need2 = "必要: ウッド";
            else if(inv.curCraft.Need2=="Iron")
                 Need2 = "必要: 鉄鉱石";
            else if(inv.curCraft.Need2=="Coal")
                 Need2 = "必要: 石炭";
            else if(inv.curCraft.Need2=="PickHead")
                 Need2 = "必要: つるはしヘッドヘッド";
			else if(inv.curCraft.Need2=="HummerHead")
                 Need2 = "必要: ハンマーヘッド";
			else if(inv.curCraft.Need2=="AxeHead")
                 Need2 = "必要: アックスヘッド";
			 if(inv.curCraft.Need3=="Stone")
                 Need3 = "必要: ストーン";
			else if(inv.curCraft.Need3=="Wood")
                 Need3 = "必要: ウッド";
            else if(inv.curCraft.Need3=="Iron")
                 Need3 = "必要: 鉄鉱石";
            else if(inv.curCraft.Need3=="Coal")
                 Need3 = "必要: 石炭";
            else if(inv.curCraft.Need3=="PickHead")
                 Need3 = "必要: つるはしヘッドヘッド";
			else if(inv.curCraft.Need3=="HummerHead")
                 Need3 = "必要: ハンマーヘッド";
			else if(inv.curCraft.Need3=="AxeHead")
                 Need3 = "必要: アックスヘッド";
			 if(inv.curCraft.Need4=="Stone")
                 Need4 = "必要: ストーン";
			else if(inv.curCraft.Need4=="Wood")
                 Need4 = "必要: ウッド";
            else if(inv.curCraft.Need4=="Iron")
                 Need4 = "必要: 鉄鉱石";
            else if(inv.curCraft.Need4=="Coal")
                 Need4 = "必要: 石炭";
            else if(inv.curCraft.Need4=="PickHead")
                 Need4 = "必要: つるはしヘッドヘッド";
			else if(inv.curCraft.Need4=="HummerHead")
                 Need4 = "必要: ハンマーヘッド";
			else if(inv.curCraft.Need4=="AxeHead")
                 Need4 = "必要: アックスヘッド";
			}
		 // Gives each inventory item the localized name and description that match its Active key.
		 // The write happens only when Name differs, so once names match, the loop writes nothing.
		 // Items whose Active key is not listed keep their current Name and Disc.
		 // Every language block sets Marker; with no language matched nothing is written.
		 if(Marker == null)
		 	return;
		 // Third step, after the language texts are in place: the item rename pass. It restarts at
		 // 0 every frame, so each item is checked again every frame, not only after the language
		 // is set.
		 curId = 0;
		    // This if has no braces, so it guards only the while loop. While inv.loading is true
		    // the items are left alone, but the Crafts writes after the loop still run every
		    // frame.
		    if(!inv.loading)
             while(curId<inv.Items.Length)
              {
               	// Each item goes through one else-if ladder keyed on Active. A branch fires only
               	// when the key matches and Name differs from the localized text. Example with
               	// English: an item with Active "Wood" and Name "Log" gets Name "Wood" and Disc
               	// "The log for buildings"; on the next frame the Name test fails and nothing is
               	// written. A Disc is therefore refreshed only together with its Name.
               	if(inv.Items[curId].Active=="Wood" && inv.Items[curId].Name!=wood)
				 {
				   inv.Items[curId].Name = wood;
				   inv.Items[curId].Disc = woodDisc;
				 }else
				 if(inv.Items[curId].Active=="Stone"  && inv.Items[curId].Name!=Stone)
				 {
				   inv.Items[curId].Name = Stone; 
				   inv.Items[curId].Disc = StoneDisc;
				 }else 
				 if(inv.Items[curId].Active=="Iron"  && inv.Items[curId].Name!=Iron)
				 {
				  inv.Items[curId].Name = Iron; 
				  inv.Items[curId].Disc = IronDisc; 
				 }else
				 if(inv.Items[curId].Active=="Meat"  && inv.Items[curId].Name!=Meat)
				 {
				  // Disc is written before Name here, unlike the other branches. The order has no
				  // effect because both values come from the same language block.
				  inv.Items[curId].Disc = MeatDisc;
				  inv.Items[curId].Name = Meat; 
				 }else
				 if(inv.Items[curId].Active=="StoneAxe"  && inv.Items[curId].Name!=StoneAxe)
				 {
				  inv.Items[curId].Name = StoneAxe; 
				  inv.Items[curId].Disc = StoneAxeDisc;
				 }else
				 if(inv.Items[curId].Active=="StonePick"  && inv.Items[curId].Name!=StonePick)
				 {
				  inv.Items[curId].Name = StonePick; 
				  inv.Items[curId].Disc = StonePickDisc;
				 }else
				 if(inv.Items[curId].Active=="StoneHummer"  && inv.Items[curId].Name!=StoneHummer)
				 {
				  inv.Items[curId].Name = StoneHummer; 
				  inv.Items[curId].Disc = StoneHummerDisc;
				 }else
				 if(inv.Items[curId].Active=="IronAxe"  && inv.Items[curId].Name!=IronAxe)
				 {
				  inv.Items[curId].Name = IronAxe; 
				  inv.Items[curId].Disc = IronAxeDisc;
				 }else
				 if(inv.Items[curId].Active=="IronPick"  && inv.Items[curId].Name!=IronPick)
				 {
				  inv.Items[curId].Name = IronPick; 
				  inv.Items[curId].Disc = IronPickDisc;
				 }else
				 if(inv.Items[curId].Active=="IronHummer"  && inv.Items[curId].Name!=IronHummer)
				 {
				  inv.Items[curId].Name = IronHummer; 
				  inv.Items[curId].Disc = IronHummerDisc;
				 }else
				 if(inv.Items[curId].Active=="BasicFire"  && inv.Items[curId].Name!=BasicFire)
				 {
				  inv.Items[curId].Name = BasicFire; 
				  inv.Items[curId].Disc = BasicFireDisc;
				 }else
				 if(inv.Items[curId].Active=="Wall"  && inv.Items[curId].Name!=Wall1)
				 {
				  // The Active key "Wall" maps to the Wall1 texts, while the second wall type uses
				  // the key "Wall2".
				  inv.Items[curId].Name = Wall1; 
				  inv.Items[curId].Disc = Wall1Disc;
				 }else
				 if(inv.Items[curId].Active=="Wall2"  && inv.Items[curId].Name!=Wall2)
				 {
				  inv.Items[curId].Name = Wall2; 
				  inv.Items[curId].Disc = Wall2Disc;
				 }else
				 if(inv.Items[curId].Active=="Trap"  && inv.Items[curId].Name!=Trap1)
				 {
				  // The Active key "Trap" maps to the Trap1 texts.
				  inv.Items[curId].Name = Trap1; 
				  inv.Items[curId].Disc = Trap1Disc;
				 }else
				 if(inv.Items[curId].Active=="Stool"  && inv.Items[curId].Name!=Stool)
				 {
				  inv.Items[curId].Name = Stool; 
				  inv.Items[curId].Disc = StoolDisc;
				 }else
				 if(inv.Items[curId].Active=="Table"  && inv.Items[curId].Name!=Table)
				 {
				  inv.Items[curId].Name = Table; 
				  inv.Items[curId].Disc = TableDisc;
				 }else
				 if(inv.Items[curId].Active=="Bench"  && inv.Items[curId].Name!=Bench)
				 {
				  inv.Items[curId].Name = Bench; 
				  inv.Items[curId].Disc = BenchDisc;
				 }else 
				 if(inv.Items[curId].Active=="Torch"  && inv.Items[curId].Name!=Torch)
				 {
				  inv.Items[curId].Name = Torch; 
				  inv.Items[curId].Disc = TorchDisc;
				 }else
				 if(inv.Items[curId].Active=="Coal"  && inv.Items[curId].Name!=Coal)
				 {
				  // Coal is tested last. An item whose Active matches none of the keys, or whose
				  // Name already equals the localized text, falls through the whole ladder with no
				  // write.
				  inv.Items[curId].Name = Coal; 
				  inv.Items[curId].Disc = CoalDisc;
				 }
				// The increment sits outside the ladder, so every item is visited exactly once per
				// pass, whether or not it matched.
				curId++;
              }
			  
			  
			    // Crafts are written by fixed index, not by key. Form[0] slots 0–6 receive
			    // StoneAxe, IronAxe, StoneHummer, IronHummer, StonePick, IronPick and Torch. The
			    // Crafts arrays must hold at least 7 entries here and 11 in Form[1], or the write
			    // throws; moving a recipe to another slot requires changing these lines to match.
			    inv.Form[0].Crafts[0].Name =StoneAxe;
				inv.Form[0].Crafts[0].About = StoneAxeDisc;
				inv.Form[0].Crafts[1].Name = IronAxe; 
				inv.Form[0].Crafts[1].About = IronAxeDisc;
				inv.Form[0].Crafts[2].Name = StoneHummer; 
				inv.Form[0].Crafts[2].About =StoneHummerDisc;
				inv.Form[0].Crafts[3].Name = IronHummer; 
				inv.Form[0].Crafts[3].About =IronHummerDisc;
				inv.Form[0].Crafts[4].Name = StonePick; 
				inv.Form[0].Crafts[4].About =StonePickDisc;
				inv.Form[0].Crafts[5].Name = IronPick; 
				inv.Form[0].Crafts[5].About =IronPickDisc;
				inv.Form[0].Crafts[6].Name = Torch; 
				inv.Form[0].Crafts[6].About =TorchDisc;
				
				// Form[1] slots 0–10 receive BasicFire, Wall1, Wall2, Trap1, Stool, Table, Bench,
				// StoneWall, Roof, Shack and Marker, in that order.
				inv.Form[1].Crafts[0].Name = BasicFire; 
				inv.Form[1].Crafts[0].About = BasicFireDisc;
				inv.Form[1].Crafts[1].Name = Wall1; 
				inv.Form[1].Crafts[1].About =Wall1Disc;
				inv.Form[1].Crafts[2].Name = Wall2; 
				inv.Form[1].Crafts[2].About =Wall2Disc;
				inv.Form[1].Crafts[3].Name = Trap1; 
				inv.Form[1].Crafts[3].About =Trap1Disc;
				inv.Form[1].Crafts[4].Name = Stool; 
				inv.Form[1].Crafts[4].About =StoolDisc;
				inv.Form[1].Crafts[5].Name = Table; 
				inv.Form[1].Crafts[5].About =TableDisc;
				inv.Form[1].Crafts[6].Name = Bench; 
				inv.Form[1].Crafts[6].About =BenchDisc;
				// Slots 7–10 are the only places the StoneWall, Roof, Shack and Marker texts are
				// used.
				inv.Form[1].Crafts[7].Name = StoneWall; 
				inv.Form[1].Crafts[7].About =StoneWallDisc; 
				inv.Form[1].Crafts[8].Name = Roof; 
				inv.Form[1].Crafts[8].About =RoofDisc;  
				inv.Form[1].Crafts[9].Name = Shack; 
				inv.Form[1].Crafts[9].About =ShackDisc; 
				// Unlike the item pass, the craft texts are written unconditionally each frame,
				// with no comparison against their current values and no check of inv.loading.
				inv.Form[1].Crafts[10].Name = Marker; 
				inv.Form[1].Crafts[10].About =MarkerDisc;  
				
	}
}

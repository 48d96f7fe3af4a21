/*
 * Runs a player's held-item actions every frame. It reads the inventory's current item and, for
 * placeable items, moves a preview to the point where the camera ray meets a surface. It spawns
 * the building when the player confirms within range. Tools swing at whatever the ray hits to
 * gather wood, stone, coal and iron or to hurt monsters and players, and items are collected while
 * the player stands in a "CanGet" trigger. Update takes one of two near-identical paths depending
 * on whether a network manager tagged "MP" exists; the multiplayer path sends spawns, resource
 * changes, animations and the held model through legacy NetworkView RPCs, and clients ask the
 * server to spawn by index through Spawn. Within each path, RC.mobile chooses between mouse input
 * and the on-screen AttackEB button, and item is refreshed from inv.curItem at the end of Update,
 * so each frame acts on the item read during the previous frame.
 */
using UnityEngine;

/// <summary>
/// Start and Update dereference every public reference below directly, so each must be assigned in
/// the Inspector, and Player must carry an Animation with clips named "AxeAttack" and "LegAttack".
/// Because Start disables this component on copies not owned locally, only the owning player's
/// instance runs Update in a networked game.
/// </summary>
public class WeaponSystem : MonoBehaviour
{

    /// <summary>
    /// Sentinel texture: when the current item's Text is this same asset, the single-player path
    /// treats the slot as holding nothing, hides every preview and held model, and skips placement.
    /// </summary>
    public Texture2D NullText;
    /// <summary>
    /// Particle prefab created at the ray's hit point when a monster or another player is struck,
    /// through Instantiate offline or Network.Instantiate online.
    /// </summary>
    public GameObject BloodP;
    /// <summary>
    /// Particle prefab created at the hit point each time a pick strikes an object tagged "Stone",
    /// whichever of the three ores is rolled.
    /// </summary>
    public GameObject StoneP;
    /// <summary>
    /// Particle prefab created at the hit point when an axe strikes a "Tree" and the wood roll
    /// succeeds.
    /// </summary>
    public GameObject WoodP;
    /// <summary>
    /// Filled in Start from the object tagged "MP"; in multiplayer its menu string decides whether
    /// the attack button object is shown.
    /// </summary>
    public NetworkManager MP;
    /// <summary>
    /// Each placeable has four objects: the prefab created on placement (…Spawn), an object whose
    /// position and rotation the new instance copies (…Transform), and two previews moved to the
    /// aimed point, the plain one shown within range and the …Red one beyond it.
    /// </summary>
    public GameObject BArrowSpawn, BArrowTransform, BArrow, BArrowRed;
    public GameObject BasicFireSpawn, BasicFireTransform, BasicFire, BasicFireRed;
    public GameObject WallSpawn, WallTransform, Wall, WallRed;
    public GameObject Wall2Spawn, Wall2Transform, Wall2, Wall2Red;
    public GameObject TrapSpawn, TrapTransform, Trap, TrapRed;
    public GameObject BenchSpawn, BenchTransform, Bench, BenchRed;
    public GameObject TableSpawn, TableTransform, Table, TableRed;
    public GameObject StoolSpawn, StoolTransform, Stool, StoolRed;
    /// <summary>
    /// The StoneWall group lists the same four roles in a different order: preview, out-of-range
    /// preview, spawned prefab, pose source.
    /// </summary>
    public GameObject StoneWall, StoneWallRed, StoneWallSpawn, StoneWallTransform;
    public GameObject ShackSpawn, ShackTransform, Shack, ShackRed;
    public GameObject RoofSpawn, RoofTransform, Roof, RoofRed;
    /// <summary>
    /// Attack cooldown deadline in seconds since level load; attacks fire only while Timer &lt;
    /// LevelTime, and Attack pushes it 1.16 seconds past the current time.
    /// </summary>
    public float Timer;
    /// <summary>
    /// Shared by every raycast in Update and Attack; each Physics.Raycast call overwrites it, and
    /// the range checks after the preview blocks read whatever the latest call stored.
    /// </summary>
    private RaycastHit hit;
    /// <summary>
    /// Holds the object struck by the most recent Attack ray; nothing in this class reads it back.
    /// </summary>
    public GameObject oobject;
    /// <summary>
    /// Its timer is set to the moment the current attack clip ends, together with RC.timer,
    /// whenever an attack starts.
    /// </summary>
    public PlayerAnimation Anim;
    /// <summary>
    /// RC.mobile switches between mouse and touch-button input, and RC.timer receives the same clip
    /// end time as Anim.timer.
    /// </summary>
    public RigidController RC;
    public GameObject Player;
    /// <summary>
    /// Supplies curItem, the Items array, the InvNum and InvNum2 slot indices and the Menu string,
    /// and receives the resources that gathering and attacks produce.
    /// </summary>
    public Inventory inv;
    /// <summary>
    /// Copied from inv.curItem near the end of each Update, so decisions made earlier in a frame
    /// use the item that was current when the previous frame ended, or the Inspector value on the
    /// first frame.
    /// </summary>
    public Item item;
    /// <summary>
    /// Held-tool models; the visibility blocks in Update and SetItem keep at most one of these
    /// seven active, chosen by item.Active.
    /// </summary>
    public GameObject StoneAxe;
    public GameObject IronAxe;
    public GameObject StonePick;
    public GameObject IronPick;
    public GameObject StoneHammer;
    public GameObject IronHammer;
    public GameObject Torch;
    /// <summary>
    /// True while a mobile player is aiming a placeable item; it makes the button show InstallT,
    /// and it is cleared once the item is placed or when the current item changes to a
    /// non-placeable one.
    /// </summary>
    bool ItemGet;
    /// <summary>
    /// One of "Pickaxe", "Hummer", "Axe", "GetItem", "Torch" or empty; it chooses the button
    /// texture and, on mobile, must be empty before a bare-hand kick can fire.
    /// </summary>
    string doing;
    /// <summary>
    /// On-screen button: a Down state places a previewed item or gathers from a "CanGet" object,
    /// and a Press state swings the held tool.
    /// </summary>
    public EasyButton AttackEB;
    public Texture2D HummerT;
    public Texture2D UseT;
    public Texture2D LegT;
    public Texture2D AxeT;
    public Texture2D PickAxeT;
    public Texture2D InstallT;
    public Texture2D GetT;
    public Texture2D TorchT;
    /// <summary>
    /// getitem becomes true while this collider stays inside a "CanGet" trigger, and it is cleared
    /// on exit or five seconds after the last stay event.
    /// </summary>
    bool intrigger, getitem;
    /// <summary>
    /// The GetItem component of the last "CanGet" trigger touched; the gather step uses its
    /// ItemName and decreases its remaining amount.
    /// </summary>
    GetItem GI;
    /// <summary>
    /// Deadline for getitem: OnTriggerStay pushes it to LevelTime + 5, and Update clears getitem
    /// once LevelTime passes it.
    /// </summary>
    float time;
    /// <summary>
    /// Set in Start when an object tagged "MP" exists; it selects the networked branch of Update
    /// and the networked calls in Attack.
    /// </summary>
    private bool mp;
    /// <summary>
    /// Animation component of Player; attack clips play on layer 1 through CrossFade, or through
    /// the "anim" RPC in multiplayer.
    /// </summary>
    private Animation anim;
    private Vector3 up = Vector3.up;
    /// <summary>
    /// Stays at 10 only until Start cubes it; every later use compares it with squared distances.
    /// </summary>
    private float MaxDist = 10f;
    /// <summary>
    /// Squared distance from this object to the aimed point, compared against MaxDist to choose a
    /// preview colour and to allow placement.
    /// </summary>
    private float HitDist;
    /// <summary>
    /// Surface point of the latest ray hit, where previews and particles are placed.
    /// </summary>
    private Vector3 contact;
    /// <summary>
    /// Rotation that turns world up onto the hit surface's normal, applied to previews and
    /// particles.
    /// </summary>
    private Quaternion rotation;
    /// <summary>
    /// Main camera transform; every ray in this class starts at its position and points along its
    /// forward axis.
    /// </summary>
    private Transform cam;
    /// <summary>
    /// Refreshed from Time.timeSinceLevelLoad at the top of each Update so all timers in the frame
    /// compare against one value.
    /// </summary>
    private float LevelTime;
    /// <summary>
    /// This object's NetworkView, used for the "Spawn", "anim" and "SetItem" RPCs.
    /// </summary>
    private NetworkView View;

    /// <summary>
    /// Caches components, detects multiplayer, sets up the attack clips, and hides every preview
    /// and the torch before the first Update runs.
    /// </summary>
    void Start()
    {
        anim = Player.GetComponent<Animation>();
        View = GetComponent<NetworkView>();
        // Seeded here so that a trigger event arriving before the first Update already sees a
        // meaningful level time.
        LevelTime = Time.timeSinceLevelLoad;
        // Camera.main is read once, so a camera tagged MainCamera must exist when this object
        // starts.
        cam = Camera.main.transform;
        // Cubing turns 10 into 1000; because HitDist is a squared distance, the effective reach is
        // the square root of 1000, about 31.6 units, not 10 or 1000.
        MaxDist = MaxDist * MaxDist * MaxDist;
        // Multiplayer is detected only by the presence of an object tagged "MP"; with none in the
        // scene the script runs its offline path.
        if (GameObject.FindGameObjectWithTag("MP") != null)
        {
            mp = true;
            MP = GameObject.FindGameObjectWithTag("MP").GetComponent<NetworkManager>();
            // On copies of this player owned by another peer, the touch button is hidden and this
            // component is disabled, so their Update never runs locally and only RPCs act on them.
            if (!GetComponent<NetworkView>().isMine)
            {
                AttackEB.gameObject.SetActive(false);
                this.enabled = false;
            }
        }
        // WrapMode.Once makes each attack clip stop after one play instead of looping.
        anim["AxeAttack"].wrapMode = WrapMode.Once;
        anim["LegAttack"].wrapMode = WrapMode.Once;
        // Putting both attack clips on layer 1 lets them blend over lower-layer clips rather than
        // replacing them.
        anim["AxeAttack"].layer = 1;
        anim["LegAttack"].layer = 1;
        // Stops whatever clip the Animation would otherwise begin with, so no attack plays at
        // spawn.
        anim.Stop();
        // Every preview pair starts hidden; Update activates one only while a matching placeable
        // item is selected and the ray hits something.
        BasicFire.SetActive(false);
        BasicFireRed.SetActive(false);
        Wall.SetActive(false);
        WallRed.SetActive(false);
        Wall2.SetActive(false);
        Wall2Red.SetActive(false);
        Trap.SetActive(false);
        TrapRed.SetActive(false);
        Bench.SetActive(false);
        BenchRed.SetActive(false);
        Table.SetActive(false);
        TableRed.SetActive(false);
        Stool.SetActive(false);
        StoolRed.SetActive(false);
        // The torch model is also hidden here, because the visibility code only shows it once the
        // current item is "Torch".
        Torch.SetActive(false);
        StoneWall.SetActive(false);
        StoneWallRed.SetActive(false);
        Roof.SetActive(false);
        RoofRed.SetActive(false);
        Shack.SetActive(false);
        ShackRed.SetActive(false);
        BArrow.SetActive(false);
        BArrowRed.SetActive(false);
    }
    
    /// <summary>
    /// Runs once per frame on the owning player: it refreshes timers and the button, chooses the
    /// action mode, handles placement and attacks, and finally syncs the held model to the
    /// inventory's current item.
    /// </summary>
    void Update()
    {
        // Every deadline in this class (Timer, time, Anim.timer, RC.timer) is measured against
        // this one per-frame value.
        LevelTime = Time.timeSinceLevelLoad;
        // Offline path; the branch under mp repeats the same steps with networked spawning and
        // RPCs.
        if (!mp)
        {
            // getitem lapses five seconds after the last OnTriggerStay, which covers cases where
            // OnTriggerExit never arrives, such as the trigger being destroyed.
            if (time < LevelTime)
                getitem = false;
            // Gathering needs a known GetItem source, no placement in progress, doing set to
            // "GetItem" on an earlier frame, and the button reporting Down; it repeats on every
            // Update in which all of these hold.
            if (GI != null && !ItemGet && doing == "GetItem" && AttackEB.buttonState == EasyButton.ButtonState.Down)
            {
                // With integer arguments Random.Range excludes its upper bound, so i is 1 on every
                // call and each gather step moves exactly one unit.
                int i = Random.Range(1, 2);
                // Only "Stone" and "Wood" sources yield anything; any other ItemName leaves both
                // the inventory and the source unchanged.
                if (GI.ItemName == "Stone")
                {
                    inv.AddStone(i);
                    // The same amount added to the inventory is taken from the source object, so
                    // for example a source with howmanyhave 5 drops to 4.
                    GI.howmanyhave -= i;
                }
                else if (GI.ItemName == "Wood")
                {
                    inv.AddWood(i);
                    GI.howmanyhave -= i;
                }
            }
            // The button works only while the inventory's Menu reads "Game"; in any other menu it
            // is disabled so touches do not trigger actions.
            if (inv.Menu != "Game")
                AttackEB.enabled = false;
            else
                AttackEB.enabled = true;
            // The icon reflects doing as computed on the previous frame, because doing is
            // recomputed only after this chain runs.
            if (!ItemGet && doing == "Pickaxe")
            {
                AttackEB.NormalTexture = PickAxeT;
                AttackEB.ActiveTexture = PickAxeT;
            }
            else if (!ItemGet && doing == "Hummer")
            {
                AttackEB.NormalTexture = HummerT;
                AttackEB.ActiveTexture = HummerT;
            }
            else if (!ItemGet && doing == "Axe")
            {
                AttackEB.NormalTexture = AxeT;
                AttackEB.ActiveTexture = AxeT;
            }
            else if (!ItemGet && doing == "GetItem")
            {
                AttackEB.NormalTexture = GetT;
                AttackEB.ActiveTexture = GetT;
            }
            else if (!ItemGet && doing == "Torch")
            {
                AttackEB.NormalTexture = TorchT;
                AttackEB.ActiveTexture = TorchT;
            }
            else if (!ItemGet && doing == string.Empty)
            {
                AttackEB.NormalTexture = LegT;
                AttackEB.ActiveTexture = LegT;
            }
            else if (ItemGet)
            {
                AttackEB.NormalTexture = InstallT;
                AttackEB.ActiveTexture = InstallT;
            }
            // doing is recomputed only when a real item is selected; with the NullText sentinel it
            // keeps its last value.
            if (item.Text != NullText)
            {
                // Standing in a "CanGet" trigger overrides the held tool, so the button gathers
                // instead of swinging.
                if (getitem)
                {
                    // Clearing ItemGet here means mobile placement is cancelled while gathering is
                    // possible, although the later placement block may set it again this frame.
                    doing = "GetItem";
                    ItemGet = false;
                }
                else if (!getitem && item.Active == "StonePick")
                {
                    doing = "Pickaxe";
                    ItemGet = false;
                }
                else if (!getitem && item.Active == "IronPick")
                {
                    doing = "Pickaxe";
                    ItemGet = false;
                }
                else if (!getitem && item.Active == "StoneAxe")
                {
                    doing = "Axe";
                    ItemGet = false;
                }
                else if (!getitem && item.Active == "IronAxe")
                {
                    doing = "Axe";
                    ItemGet = false;
                }
                else if (!getitem && item.Active == "StoneHummer")
                {
                    doing = "Hummer";
                    ItemGet = false;
                }
                else if (!getitem && item.Active == "IronHummer")
                {
                    doing = "Hummer";
                    ItemGet = false;
                }
                else if (!getitem && item.Active == "Torch")
                {
                    doing = "Torch";
                    ItemGet = false;
                }
                else if (!getitem && item.Active == "BasicFire")
                {
                    doing = string.Empty;
                    ItemGet = false;
                }
                else if (!getitem)
                {
                    doing = string.Empty;
                    ItemGet = false;
                }
            }
            // Draws a one-unit green line along the camera's aim in the Scene view; it has no
            // effect on gameplay.
            Debug.DrawRay(cam.position, cam.forward, Color.green);
            // Desktop placement: one else-if chain over the placeable item names, each guarded by
            // item.loock and a non-mobile controller.
            if (item.Text != NullText)
            {
                // item.loock must be true for the preview to appear; the mobile controller is
                // excluded because its placement runs further down with button input.
                if (item.Active == "BasicFire" && item.loock == true && !RC.mobile)
                {
                    // The ray reaches 200 units, far beyond the roughly 31.6-unit placement reach,
                    // so distant surfaces still get a red preview instead of none.
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        // Worked example: an aimed point 20 units away gives 400, which does not
                        // exceed 1000, so the plain preview shows; at 35 units it gives 1225 and
                        // the Red preview shows instead.
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            BasicFire.SetActive(false);
                            BasicFireRed.SetActive(true);
                        }
                        else
                        {
                            BasicFire.SetActive(true);
                            BasicFireRed.SetActive(false);
                        }
                        // FromToRotation(up, normal) tilts the preview so its up axis follows the
                        // surface normal; on flat ground the normal is up and the rotation is the
                        // identity.
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        BasicFire.transform.position = contact;
                        BasicFire.transform.rotation = rotation;
                        BasicFireRed.transform.position = contact;
                        BasicFireRed.transform.rotation = rotation;

                    }
                    // The click check reads hit again outside the raycast block, so it uses
                    // whatever the last raycast stored in hit.
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    // GetMouseButtonDown(1) is true only on the frame the right button goes down,
                    // so one click places one item; HitDist must be strictly below 1000, so a
                    // point exactly at 1000 shows the plain preview but cannot be placed.
                    if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                    {
                        // The spawned object copies BasicFireTransform's pose, not contact and
                        // rotation directly.
                        Instantiate(BasicFireSpawn, BasicFireTransform.transform.position, BasicFireTransform.transform.rotation);
                        BasicFire.SetActive(false);
                        BasicFireRed.SetActive(false);
                        // Delete consumes one unit of the selected slot and refreshes inv.curItem,
                        // and the end of this Update copies that into item.
                        Delete();
                    }
                }
                else if (item.Active == "Wall" && item.loock == true && !RC.mobile)
                {
                    // Each placeable below repeats the BasicFire steps with its own preview pair
                    // and prefab; only the item name and objects differ.
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Wall.SetActive(false);
                            WallRed.SetActive(true);
                        }
                        else
                        {
                            Wall.SetActive(true);
                            WallRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Wall.transform.position = contact;
                        Wall.transform.rotation = rotation;
                        WallRed.transform.position = contact;
                        WallRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                    {
                        // Right-click within range creates a Wall at WallTransform's pose and
                        // consumes one from the slot.
                        Instantiate(WallSpawn, WallTransform.transform.position, WallTransform.transform.rotation);
                        Wall.SetActive(false);
                        WallRed.SetActive(false);
                        Delete();
                    }
                }
                else if (item.Active == "BArrow" && item.loock == true && !RC.mobile)
                {
                    // BArrow uses the same ray, range and colour rule as the other placeables.
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            BArrow.SetActive(false);
                            BArrowRed.SetActive(true);
                        }
                        else
                        {
                            BArrow.SetActive(true);
                            BArrowRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        BArrow.transform.position = contact;
                        BArrow.transform.rotation = rotation;
                        BArrowRed.transform.position = contact;
                        BArrowRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                    {
                        // BArrowSpawn is placed from BArrowTransform's pose; in multiplayer the
                        // same item uses Spawn index 10.
                        Instantiate(BArrowSpawn, BArrowTransform.transform.position, BArrowTransform.transform.rotation);
                        BArrow.SetActive(false);
                        BArrowRed.SetActive(false);
                        Delete();
                    }
                }
                else if (item.Active == "Wall2" && item.loock == true && !RC.mobile)
                {
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Wall2.SetActive(false);
                            Wall2Red.SetActive(true);
                        }
                        else
                        {
                            Wall2.SetActive(true);
                            Wall2Red.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Wall2.transform.position = contact;
                        Wall2.transform.rotation = rotation;
                        Wall2Red.transform.position = contact;
                        Wall2Red.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                    {
                        // Wall2 placement mirrors Wall, using its own prefab and pose source.
                        Instantiate(Wall2Spawn, Wall2Transform.transform.position, Wall2Transform.transform.rotation);
                        Wall2.SetActive(false);
                        Wall2Red.SetActive(false);
                        Delete();
                    }
                }
                else if (item.Active == "Roof" && item.loock == true && !RC.mobile)
                {
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Roof.SetActive(false);
                            RoofRed.SetActive(true);
                        }
                        else
                        {
                            Roof.SetActive(true);
                            RoofRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Roof.transform.position = contact;
                        Roof.transform.rotation = rotation;
                        RoofRed.transform.position = contact;
                        RoofRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                    {
                        // Roof placement follows the same rule: strictly under 1000 squared units
                        // to the aimed point.
                        Instantiate(RoofSpawn, RoofTransform.transform.position, RoofTransform.transform.rotation);
                        Roof.SetActive(false);
                        RoofRed.SetActive(false);
                        Delete();
                    }
                }
                else if (item.Active == "Shack" && item.loock == true && !RC.mobile)
                {
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Shack.SetActive(false);
                            ShackRed.SetActive(true);
                        }
                        else
                        {
                            Shack.SetActive(true);
                            ShackRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Shack.transform.position = contact;
                        Shack.transform.rotation = rotation;
                        ShackRed.transform.position = contact;
                        ShackRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                    {
                        // Shack placement consumes one item through Delete after the spawn and the
                        // preview hiding.
                        Instantiate(ShackSpawn, ShackTransform.transform.position, ShackTransform.transform.rotation);
                        Shack.SetActive(false);
                        ShackRed.SetActive(false);
                        Delete();
                    }
                }
                else if (item.Active == "StoneWall" && item.loock == true && !RC.mobile)
                {
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            StoneWall.SetActive(false);
                            StoneWallRed.SetActive(true);
                        }
                        else
                        {
                            StoneWall.SetActive(true);
                            StoneWallRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        StoneWall.transform.position = contact;
                        StoneWall.transform.rotation = rotation;
                        StoneWallRed.transform.position = contact;
                        StoneWallRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                    {
                        // StoneWall placement uses the same checks as the wooden walls, with its
                        // own prefab.
                        Instantiate(StoneWallSpawn, StoneWallTransform.transform.position, StoneWallTransform.transform.rotation);
                        StoneWall.SetActive(false);
                        StoneWallRed.SetActive(false);
                        Delete();
                    }
                }
                else if (item.Active == "Trap" && item.loock == true && !RC.mobile)
                {
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Trap.SetActive(false);
                            TrapRed.SetActive(true);
                        }
                        else
                        {
                            Trap.SetActive(true);
                            TrapRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Trap.transform.position = contact;
                        Trap.transform.rotation = rotation;
                        TrapRed.transform.position = contact;
                        TrapRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                    {
                        // A Trap is created at TrapTransform's pose once the right-click lands
                        // within range.
                        Instantiate(TrapSpawn, TrapTransform.transform.position, TrapTransform.transform.rotation);
                        Trap.SetActive(false);
                        TrapRed.SetActive(false);
                        Delete();
                    }
                }
                else if (item.Active == "Bench" && item.loock == true && !RC.mobile)
                {
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Bench.SetActive(false);
                            BenchRed.SetActive(true);
                        }
                        else
                        {
                            Bench.SetActive(true);
                            BenchRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Bench.transform.position = contact;
                        Bench.transform.rotation = rotation;
                        BenchRed.transform.position = contact;
                        BenchRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                    {
                        // Bench placement follows the same sequence of spawn, hide previews, then
                        // Delete.
                        Instantiate(BenchSpawn, BenchTransform.transform.position, BenchTransform.transform.rotation);
                        Bench.SetActive(false);
                        BenchRed.SetActive(false);
                        Delete();
                    }
                }
                else if (item.Active == "Stool" && item.loock == true && !RC.mobile)
                {
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Stool.SetActive(false);
                            StoolRed.SetActive(true);
                        }
                        else
                        {
                            Stool.SetActive(true);
                            StoolRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Stool.transform.position = contact;
                        Stool.transform.rotation = rotation;
                        StoolRed.transform.position = contact;
                        StoolRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                    {
                        // Stool placement; the preview pair is hidden before Delete so it does not
                        // linger after the item changes.
                        Instantiate(StoolSpawn, StoolTransform.transform.position, StoolTransform.transform.rotation);
                        Stool.SetActive(false);
                        StoolRed.SetActive(false);
                        Delete();
                    }
                }
                else if (item.Active == "Table" && item.loock == true && !RC.mobile)
                {
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Table.SetActive(false);
                            TableRed.SetActive(true);
                        }
                        else
                        {
                            Table.SetActive(true);
                            TableRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Table.transform.position = contact;
                        Table.transform.rotation = rotation;
                        TableRed.transform.position = contact;
                        TableRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                    {
                        // Table is the last placeable in the desktop chain; any other item name
                        // skips placement.
                        Instantiate(TableSpawn, TableTransform.transform.position, TableTransform.transform.rotation);
                        Table.SetActive(false);
                        TableRed.SetActive(false);
                        Delete();
                    }
                }
            }
            else
            {
                // When the slot holds the NullText sentinel, every preview is hidden and any
                // mobile placement flag is dropped, so nothing stays on screen after an item is
                // used up.
                ItemGet = false;
                Table.SetActive(false);
                TableRed.SetActive(false);
                Trap.SetActive(false);
                TrapRed.SetActive(false);
                BasicFire.SetActive(false);
                BasicFireRed.SetActive(false);
                Wall.SetActive(false);
                WallRed.SetActive(false);
                Wall2.SetActive(false);
                Wall2Red.SetActive(false);
                Bench.SetActive(false);
                BenchRed.SetActive(false);
                Stool.SetActive(false);
                StoolRed.SetActive(false);
                Roof.SetActive(false);
                RoofRed.SetActive(false);
                Shack.SetActive(false);
                ShackRed.SetActive(false);
                StoneWall.SetActive(false);
                StoneWallRed.SetActive(false);
                BArrow.SetActive(false);
                BArrowRed.SetActive(false);
            }
            // Desktop attacks use the left mouse button; the axe, pick and hammer chains are
            // separate if statements, but item.Active matches at most one name and Attack moves
            // Timer forward, so at most one swing starts per frame.
            if (!RC.mobile)
            {
                // An attack needs the left button's down frame, a matching item and an expired
                // cooldown; Stone and Iron variants differ only in the item.HPDamage value passed
                // on.
                if (Input.GetMouseButtonDown(0) && item.Active == "StoneAxe" && Timer < LevelTime)
                {
                    // Both timers are set to the moment the clip will end, for example LevelTime
                    // 12.0 plus a 0.8-second clip gives 12.8.
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    // CrossFade blends into the clip on layer 1; because of WrapMode.Once it plays
                    // a single time.
                    anim.CrossFade("AxeAttack");
                    // Damage comes from the item itself, so the Stone and Iron variants of a tool
                    // differ only through that value.
                    Attack("Axe", item.HPDamage);
                }
                else if (Input.GetMouseButtonDown(0) && item.Active == "IronAxe" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    anim.CrossFade("AxeAttack");
                    Attack("Axe", item.HPDamage);
                }
                // Picks reuse the AxeAttack clip and send the "Pick" attack type, which mines ore
                // from "Stone" objects.
                if (Input.GetMouseButtonDown(0) && item.Active == "StonePick" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    anim.CrossFade("AxeAttack");
                    Attack("Pick", item.HPDamage);
                }
                else if (Input.GetMouseButtonDown(0) && item.Active == "IronPick" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    anim.CrossFade("AxeAttack");
                    Attack("Pick", item.HPDamage);
                }
                // Hammers also reuse the AxeAttack clip; their "Hummer" attack type damages
                // creatures and players but gathers nothing.
                if (Input.GetMouseButtonDown(0) && item.Active == "StoneHummer" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    anim.CrossFade("AxeAttack");
                    Attack("Hummer", item.HPDamage);
                }
                else if (Input.GetMouseButtonDown(0) && item.Active == "IronHummer" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    anim.CrossFade("AxeAttack");
                    Attack("Hummer", item.HPDamage);
                }
                else if (Input.GetMouseButtonDown(0) && item.Active == "Torch" && Timer < LevelTime)
                {
                    // The torch swings like a hammer, with the same clip and the "Hummer" attack
                    // type.
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    anim.CrossFade("AxeAttack");
                    Attack("Hummer", item.HPDamage);
                }
                else if (Input.GetMouseButtonDown(0) && item.Active == string.Empty && Timer < LevelTime)
                {
                    // With no item selected the kick clip plays, and Attack("Leg") applies a fixed
                    // 3 damage, ignoring item.HPDamage.
                    Anim.timer = LevelTime + anim["LegAttack"].length;
                    RC.timer = LevelTime + anim["LegAttack"].length;
                    anim.CrossFade("LegAttack");
                    Attack("Leg", item.HPDamage);
                }
            }
            else if (RC.mobile)
            {
                // Mobile placement and attacks run only when a real item is selected.
                if (item.Text != NullText)
                {
                    // On mobile, merely holding a placeable item starts placement mode: ItemGet
                    // turns true every frame, which switches the button icon to install.
                    if (RC.mobile == true && item.Active == "BasicFire" && item.loock == true)
                    {
                        ItemGet = true;
                        if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                        {
                            HitDist = (transform.position - hit.point).sqrMagnitude;
                            if (HitDist > MaxDist)
                            {
                                BasicFire.SetActive(false);
                                BasicFireRed.SetActive(true);
                            }
                            else
                            {
                                BasicFire.SetActive(true);
                                BasicFireRed.SetActive(false);
                            }
                            contact = hit.point;
                            rotation = Quaternion.FromToRotation(up, hit.normal);
                            BasicFire.transform.position = contact;
                            BasicFire.transform.rotation = rotation;
                            BasicFireRed.transform.position = contact;
                            BasicFireRed.transform.rotation = rotation;
                        }
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        // On touch, the button's Down state confirms placement in place of a
                        // right-click, with the same strict range test.
                        if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                        {
                            Instantiate(BasicFireSpawn, BasicFireTransform.transform.position, BasicFireTransform.transform.rotation);
                            BasicFire.SetActive(false);
                            BasicFireRed.SetActive(false);
                            Delete();
                            // Clearing ItemGet after placing returns the button to its normal icon
                            // once the slot is consumed.
                            ItemGet = false;
                        }
                    }
                    else if (RC.mobile == true && item.Active == "Wall" && item.loock == true)
                    {
                        ItemGet = true;
                        if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                        {
                            HitDist = (transform.position - hit.point).sqrMagnitude;
                            if (HitDist > MaxDist)
                            {
                                Wall.SetActive(false);
                                WallRed.SetActive(true);
                            }
                            else
                            {
                                Wall.SetActive(true);
                                WallRed.SetActive(false);
                            }
                            contact = hit.point;
                            rotation = Quaternion.FromToRotation(up, hit.normal);
                            Wall.transform.position = contact;
                            Wall.transform.rotation = rotation;
                            WallRed.transform.position = contact;
                            WallRed.transform.rotation = rotation;
                        }
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                        {
                            Instantiate(WallSpawn, WallTransform.transform.position, WallTransform.transform.rotation);
                            Wall.SetActive(false);
                            WallRed.SetActive(false);
                            Delete();
                            // Wall on mobile follows the BasicFire steps and ends placement mode
                            // once the wall is created.
                            ItemGet = false;
                        }
                    }
                    else if (RC.mobile == true && item.Active == "BArrow" && item.loock == true)
                    {
                        ItemGet = true;
                        if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                        {
                            HitDist = (transform.position - hit.point).sqrMagnitude;
                            if (HitDist > MaxDist)
                            {
                                BArrow.SetActive(false);
                                BArrowRed.SetActive(true);
                            }
                            else
                            {
                                BArrow.SetActive(true);
                                BArrowRed.SetActive(false);
                            }
                            contact = hit.point;
                            rotation = Quaternion.FromToRotation(up, hit.normal);
                            BArrow.transform.position = contact;
                            BArrow.transform.rotation = rotation;
                            BArrowRed.transform.position = contact;
                            BArrowRed.transform.rotation = rotation;
                        }
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                        {
                            Instantiate(BArrowSpawn, BArrowTransform.transform.position, BArrowTransform.transform.rotation);
                            BArrow.SetActive(false);
                            BArrowRed.SetActive(false);
                            Delete();
                            // Mobile BArrow placement follows the same Down-within-range rule.
                            ItemGet = false;
                        }
                    }
                    else if (RC.mobile == true && item.Active == "Wall2" && item.loock == true)
                    {
                        ItemGet = true;
                        if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                        {
                            HitDist = (transform.position - hit.point).sqrMagnitude;
                            if (HitDist > MaxDist)
                            {
                                Wall2.SetActive(false);
                                Wall2Red.SetActive(true);
                            }
                            else
                            {
                                Wall2.SetActive(true);
                                Wall2Red.SetActive(false);
                            }
                            contact = hit.point;
                            rotation = Quaternion.FromToRotation(up, hit.normal);
                            Wall2.transform.position = contact;
                            Wall2.transform.rotation = rotation;
                            Wall2Red.transform.position = contact;
                            Wall2Red.transform.rotation = rotation;
                        }
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                        {
                            Instantiate(Wall2Spawn, Wall2Transform.transform.position, Wall2Transform.transform.rotation);
                            Wall2.SetActive(false);
                            Wall2Red.SetActive(false);
                            Delete();
                            // Mobile Wall2 placement; ItemGet stays true until this branch
                            // actually places something.
                            ItemGet = false;
                        }
                    }
                    else if (RC.mobile == true && item.Active == "Trap" && item.loock == true)
                    {
                        ItemGet = true;
                        if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                        {
                            HitDist = (transform.position - hit.point).sqrMagnitude;
                            if (HitDist > MaxDist)
                            {
                                Trap.SetActive(false);
                                TrapRed.SetActive(true);
                            }
                            else
                            {
                                Trap.SetActive(true);
                                TrapRed.SetActive(false);
                            }
                            contact = hit.point;
                            rotation = Quaternion.FromToRotation(up, hit.normal);
                            Trap.transform.position = contact;
                            Trap.transform.rotation = rotation;
                            TrapRed.transform.position = contact;
                            TrapRed.transform.rotation = rotation;
                        }
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                        {
                            Instantiate(TrapSpawn, TrapTransform.transform.position, TrapTransform.transform.rotation);
                            Trap.SetActive(false);
                            TrapRed.SetActive(false);
                            Delete();
                            // Mobile Trap placement consumes one trap through Delete.
                            ItemGet = false;
                        }
                    }
                    else if (RC.mobile == true && item.Active == "Roof" && item.loock == true)
                    {
                        ItemGet = true;
                        if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                        {
                            HitDist = (transform.position - hit.point).sqrMagnitude;
                            if (HitDist > MaxDist)
                            {
                                Roof.SetActive(false);
                                RoofRed.SetActive(true);
                            }
                            else
                            {
                                Roof.SetActive(true);
                                RoofRed.SetActive(false);
                            }
                            contact = hit.point;
                            rotation = Quaternion.FromToRotation(up, hit.normal);
                            Roof.transform.position = contact;
                            Roof.transform.rotation = rotation;
                            RoofRed.transform.position = contact;
                            RoofRed.transform.rotation = rotation;
                        }
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                        {
                            Instantiate(RoofSpawn, RoofTransform.transform.position, RoofTransform.transform.rotation);
                            Roof.SetActive(false);
                            RoofRed.SetActive(false);
                            Delete();
                            // Mobile Roof placement, identical in structure to the others.
                            ItemGet = false;
                        }
                    }
                    else if (RC.mobile == true && item.Active == "Shack" && item.loock == true)
                    {
                        ItemGet = true;
                        if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                        {
                            HitDist = (transform.position - hit.point).sqrMagnitude;
                            if (HitDist > MaxDist)
                            {
                                Shack.SetActive(false);
                                ShackRed.SetActive(true);
                            }
                            else
                            {
                                Shack.SetActive(true);
                                ShackRed.SetActive(false);
                            }
                            contact = hit.point;
                            rotation = Quaternion.FromToRotation(up, hit.normal);
                            Shack.transform.position = contact;
                            Shack.transform.rotation = rotation;
                            ShackRed.transform.position = contact;
                            ShackRed.transform.rotation = rotation;
                        }
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                        {

                            Instantiate(ShackSpawn, ShackTransform.transform.position, ShackTransform.transform.rotation);
                            Shack.SetActive(false);
                            ShackRed.SetActive(false);
                            Delete();
                            // Mobile Shack placement hides both previews before consuming the
                            // item.
                            ItemGet = false;
                        }
                    }
                    else if (RC.mobile == true && item.Active == "StoneWall" && item.loock == true)
                    {
                        ItemGet = true;
                        if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                        {
                            HitDist = (transform.position - hit.point).sqrMagnitude;
                            if (HitDist > MaxDist)
                            {
                                StoneWall.SetActive(false);
                                StoneWallRed.SetActive(true);
                            }
                            else
                            {
                                StoneWall.SetActive(true);
                                StoneWallRed.SetActive(false);
                            }
                            contact = hit.point;
                            rotation = Quaternion.FromToRotation(up, hit.normal);
                            StoneWall.transform.position = contact;
                            StoneWall.transform.rotation = rotation;
                            StoneWallRed.transform.position = contact;
                            StoneWallRed.transform.rotation = rotation;
                        }
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                        {
                            Instantiate(StoneWallSpawn, StoneWallTransform.transform.position, StoneWallTransform.transform.rotation);
                            StoneWall.SetActive(false);
                            StoneWallRed.SetActive(false);
                            Delete();
                            // Mobile StoneWall placement.
                            ItemGet = false;
                        }
                    }
                    else if (RC.mobile == true && item.Active == "Bench" && item.loock == true)
                    {
                        ItemGet = true;
                        if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                        {
                            HitDist = (transform.position - hit.point).sqrMagnitude;
                            if (HitDist > MaxDist)
                            {
                                Bench.SetActive(false);
                                BenchRed.SetActive(true);
                            }
                            else
                            {
                                Bench.SetActive(true);
                                BenchRed.SetActive(false);
                            }
                            contact = hit.point;
                            rotation = Quaternion.FromToRotation(up, hit.normal);
                            Bench.transform.position = contact;
                            Bench.transform.rotation = rotation;
                            BenchRed.transform.position = contact;
                            BenchRed.transform.rotation = rotation;
                        }
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                        {
                            Instantiate(BenchSpawn, BenchTransform.transform.position, BenchTransform.transform.rotation);
                            Bench.SetActive(false);
                            BenchRed.SetActive(false);
                            Delete();
                            // Mobile Bench placement.
                            ItemGet = false;
                        }
                    }
                    else if (RC.mobile == true && item.Active == "Stool" && item.loock == true)
                    {
                        ItemGet = true;
                        if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                        {
                            HitDist = (transform.position - hit.point).sqrMagnitude;
                            if (HitDist > MaxDist)
                            {
                                Stool.SetActive(false);
                                StoolRed.SetActive(true);
                            }
                            else
                            {
                                Stool.SetActive(true);
                                StoolRed.SetActive(false);
                            }
                            contact = hit.point;
                            rotation = Quaternion.FromToRotation(up, hit.normal);
                            Stool.transform.position = contact;
                            Stool.transform.rotation = rotation;
                            StoolRed.transform.position = contact;
                            StoolRed.transform.rotation = rotation;
                        }
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                        {
                            Instantiate(StoolSpawn, StoolTransform.transform.position, StoolTransform.transform.rotation);
                            Stool.SetActive(false);
                            StoolRed.SetActive(false);
                            Delete();
                            // Mobile Stool placement.
                            ItemGet = false;
                        }
                    }
                    else if (RC.mobile == true && item.Active == "Table" && item.loock == true)
                    {
                        ItemGet = true;
                        if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                        {
                            HitDist = (transform.position - hit.point).sqrMagnitude;
                            if (HitDist > MaxDist)
                            {
                                Table.SetActive(false);
                                TableRed.SetActive(true);
                            }
                            else
                            {
                                Table.SetActive(true);
                                TableRed.SetActive(false);
                            }
                            contact = hit.point;
                            rotation = Quaternion.FromToRotation(up, hit.normal);
                            Table.transform.position = contact;
                            Table.transform.rotation = rotation;
                            TableRed.transform.position = contact;
                            TableRed.transform.rotation = rotation;
                        }
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                        {
                            Instantiate(TableSpawn, TableTransform.transform.position, TableTransform.transform.rotation);
                            Table.SetActive(false);
                            TableRed.SetActive(false);
                            Delete();
                            // Mobile Table placement, the last placeable in the mobile chain.
                            ItemGet = false;
                        }
                    }
                    else if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "StoneAxe" && Timer < LevelTime)
                    {
                        // Touch attacks use the Press state, not Down; because the axe checks
                        // continue the placement else-if chain, they are reached only when no
                        // placeable branch matched.
                        Anim.timer = LevelTime + anim["AxeAttack"].length;
                        RC.timer = LevelTime + anim["AxeAttack"].length;
                        anim.CrossFade("AxeAttack");
                        Attack("Axe", item.HPDamage);
                    }
                    else if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "IronAxe" && Timer < LevelTime)
                    {
                        Anim.timer = LevelTime + anim["AxeAttack"].length;
                        RC.timer = LevelTime + anim["AxeAttack"].length;
                        anim.CrossFade("AxeAttack");
                        Attack("Axe", item.HPDamage);
                    }
                    // The pick checks start a fresh if, so they are evaluated even when a
                    // placement branch above matched, though item.Active cannot name both.
                    if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "StonePick" && Timer < LevelTime)
                    {
                        Anim.timer = LevelTime + anim["AxeAttack"].length;
                        RC.timer = LevelTime + anim["AxeAttack"].length;
                        anim.CrossFade("AxeAttack");
                        Attack("Pick", item.HPDamage);
                    }
                    else if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "IronPick" && Timer < LevelTime)
                    {
                        Anim.timer = LevelTime + anim["AxeAttack"].length;
                        RC.timer = LevelTime + anim["AxeAttack"].length;
                        anim.CrossFade("AxeAttack");
                        Attack("Pick", item.HPDamage);
                    }
                    // Hammer and torch checks form their own chain, separate from the axe and pick
                    // chains.
                    if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "StoneHummer" && Timer < LevelTime)
                    {
                        Anim.timer = LevelTime + anim["AxeAttack"].length;
                        RC.timer = LevelTime + anim["AxeAttack"].length;
                        anim.CrossFade("AxeAttack");
                        Attack("Hummer", item.HPDamage);
                    }
                    else if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "IronHummer" && Timer < LevelTime)
                    {
                        Anim.timer = LevelTime + anim["AxeAttack"].length;
                        RC.timer = LevelTime + anim["AxeAttack"].length;
                        anim.CrossFade("AxeAttack");
                        Attack("Hummer", item.HPDamage);
                    }
                    else if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "Torch" && Timer < LevelTime)
                    {
                        Anim.timer = LevelTime + anim["AxeAttack"].length;
                        RC.timer = LevelTime + anim["AxeAttack"].length;
                        anim.CrossFade("AxeAttack");
                        Attack("Hummer", item.HPDamage);
                    }
                    else if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == string.Empty && Timer < LevelTime && doing == string.Empty)
                    {
                        // The mobile kick also requires an empty doing, so a Press inside a
                        // "CanGet" trigger, where doing is "GetItem", gathers instead of kicking.
                        Anim.timer = LevelTime + anim["LegAttack"].length;
                        RC.timer = LevelTime + anim["LegAttack"].length;
                        anim.CrossFade("LegAttack");
                        Attack("Leg", item.HPDamage);
                    }
                }
            }
            else
            {
                // Resets placement state and hides all previews, matching the sentinel case of the
                // placement block.
                ItemGet = false;
                Table.SetActive(false);
                TableRed.SetActive(false);
                Trap.SetActive(false);
                TrapRed.SetActive(false);
                BasicFire.SetActive(false);
                BasicFireRed.SetActive(false);
                Wall.SetActive(false);
                WallRed.SetActive(false);
                Wall2.SetActive(false);
                Wall2Red.SetActive(false);
                Bench.SetActive(false);
                BenchRed.SetActive(false);
                Stool.SetActive(false);
                StoolRed.SetActive(false);
                Roof.SetActive(false);
                RoofRed.SetActive(false);
                Shack.SetActive(false);
                ShackRed.SetActive(false);
                StoneWall.SetActive(false);
                StoneWallRed.SetActive(false);
                BArrow.SetActive(false);
                BArrowRed.SetActive(false);
            }
            // Picking up the inventory's current item here is what lets Delete's slot change, or a
            // newly selected slot, take effect on the next frame.
            item = inv.curItem;
            // Shows the held model that matches item.Active and hides the rest; placeables and
            // unknown names fall to the final else, which hides all seven.
            if (item.Text != NullText)
            {
                if (item.Active == "StoneAxe")
                {
                    StoneAxe.SetActive(true);
                    IronAxe.SetActive(false);
                    StonePick.SetActive(false);
                    IronPick.SetActive(false);
                    StoneHammer.SetActive(false);
                    IronHammer.SetActive(false);
                    Torch.SetActive(false);
                }
                else if (item.Active == "IronAxe")
                {
                    StoneAxe.SetActive(false);
                    IronAxe.SetActive(true);
                    StonePick.SetActive(false);
                    IronPick.SetActive(false);
                    StoneHammer.SetActive(false);
                    IronHammer.SetActive(false);
                    Torch.SetActive(false);
                }
                else if (item.Active == "StonePick")
                {
                    StoneAxe.SetActive(false);
                    IronAxe.SetActive(false);
                    StonePick.SetActive(true);
                    IronPick.SetActive(false);
                    StoneHammer.SetActive(false);
                    IronHammer.SetActive(false);
                    Torch.SetActive(false);
                }
                else if (item.Active == "IronPick")
                {
                    StoneAxe.SetActive(false);
                    IronAxe.SetActive(false);
                    StonePick.SetActive(false);
                    IronPick.SetActive(true);
                    StoneHammer.SetActive(false);
                    IronHammer.SetActive(false);
                    Torch.SetActive(false);
                }
                else if (item.Active == "StoneHummer")
                {
                    StoneAxe.SetActive(false);
                    IronAxe.SetActive(false);
                    StonePick.SetActive(false);
                    IronPick.SetActive(false);
                    StoneHammer.SetActive(true);
                    IronHammer.SetActive(false);
                    Torch.SetActive(false);
                }
                else if (item.Active == "IronHummer")
                {
                    StoneAxe.SetActive(false);
                    IronAxe.SetActive(false);
                    StonePick.SetActive(false);
                    IronPick.SetActive(false);
                    StoneHammer.SetActive(false);
                    IronHammer.SetActive(true);
                    Torch.SetActive(false);
                }
                else if (item.Active == "Torch")
                {
                    StoneAxe.SetActive(false);
                    IronAxe.SetActive(false);
                    StonePick.SetActive(false);
                    IronPick.SetActive(false);
                    StoneHammer.SetActive(false);
                    IronHammer.SetActive(false);
                    Torch.SetActive(true);
                }
                else
                {
                    StoneAxe.SetActive(false);
                    IronAxe.SetActive(false);
                    StonePick.SetActive(false);
                    IronPick.SetActive(false);
                    StoneHammer.SetActive(false);
                    IronHammer.SetActive(false);
                    Torch.SetActive(false);
                }
            }
            else
            {
                // With the NullText sentinel, no held model is shown.
                StoneAxe.SetActive(false);
                IronAxe.SetActive(false);
                StonePick.SetActive(false);
                IronPick.SetActive(false);
                StoneHammer.SetActive(false);
                IronHammer.SetActive(false);
                Torch.SetActive(false);
            }
        }
        else if (mp)
        {
            // In multiplayer the whole button object is shown only when MP.menu is lowercase
            // "game", in addition to the enable toggle below, which reads inv.Menu against
            // capitalized "Game".
            if (MP.menu != "game")
                AttackEB.gameObject.SetActive(false);
            else if (MP.menu == "game")
                AttackEB.gameObject.SetActive(true);
            // Same five-second expiry for getitem as in the offline path.
            if (time < LevelTime)
                getitem = false;
            if (GI != null && !ItemGet && doing == "GetItem" && AttackEB.buttonState == EasyButton.ButtonState.Down)
            {
                // Again Random.Range(1, 2) on integers, which always returns 1.
                int i = Random.Range(1, 2);
                if (GI.ItemName == "Stone")
                {
                    inv.AddStone(i);
                    // The owner adds the resource locally, while the source's remaining count is
                    // decreased on every peer through its own NetworkView.
                    GI.GetComponent<NetworkView>().RPC("MinusMany", RPCMode.AllBuffered, i);
                }
                else if (GI.ItemName == "Wood")
                {
                    inv.AddWood(i);
                    GI.GetComponent<NetworkView>().RPC("MinusMany", RPCMode.AllBuffered, i);
                }
            }
            // The component enable toggle still follows inv.Menu, as offline.
            if (inv.Menu != "Game")
                AttackEB.enabled = false;
            else
                AttackEB.enabled = true;
            // The multiplayer icon chain has no "Torch" case, so while doing is "Torch" none of
            // these branches matches and the button keeps the previous texture.
            if (!ItemGet && doing == "Pickaxe")
            {
                AttackEB.NormalTexture = PickAxeT;
                AttackEB.ActiveTexture = PickAxeT;
            }
            else if (!ItemGet && doing == "Hummer")
            {
                AttackEB.NormalTexture = HummerT;
                AttackEB.ActiveTexture = HummerT;
            }
            else if (!ItemGet && doing == "Axe")
            {
                AttackEB.NormalTexture = AxeT;
                AttackEB.ActiveTexture = AxeT;
            }
            else if (!ItemGet && doing == "GetItem")
            {
                AttackEB.NormalTexture = GetT;
                AttackEB.ActiveTexture = GetT;
            }
            else if (!ItemGet && doing == string.Empty)
            {
                AttackEB.NormalTexture = LegT;
                AttackEB.ActiveTexture = LegT;
            }
            else if (ItemGet)
            {
                // Install icon while a mobile placement is in progress, as in the offline path.
                AttackEB.NormalTexture = InstallT;
                AttackEB.ActiveTexture = InstallT;
            }
            // Unlike the offline path, doing is recomputed here without first testing item.Text
            // against NullText.
            if (getitem)
            {
                doing = "GetItem";
                ItemGet = false;
            }
            else if (!getitem && item.Active == "StonePick")
            {
                doing = "Pickaxe";
                ItemGet = false;
            }
            else if (!getitem && item.Active == "IronPick")
            {
                doing = "Pickaxe";
                ItemGet = false;
            }
            else if (!getitem && item.Active == "StoneAxe")
            {
                doing = "Axe";
                ItemGet = false;
            }
            else if (!getitem && item.Active == "IronAxe")
            {
                doing = "Axe";
                ItemGet = false;
            }
            else if (!getitem && item.Active == "StoneHummer")
            {
                doing = "Hummer";
                ItemGet = false;
            }
            else if (!getitem && item.Active == "IronHummer")
            {
                doing = "Hummer";
                ItemGet = false;
            }
            else if (!getitem && item.Active == "Torch")
            {
                doing = "Torch";
                ItemGet = false;
            }
            else if (!getitem && item.Active == "BasicFire")
            {
                doing = string.Empty;
                ItemGet = false;
            }
            else if (!getitem)
            {
                doing = string.Empty;
                ItemGet = false;
            }
            // Debug-only aim line, as in the offline path.
            Debug.DrawRay(cam.position, cam.forward, Color.green);
            // Networked desktop placement; the preview logic is the same, but only the server
            // creates objects directly.
            if (item.Active == "BasicFire" && item.loock == true && !RC.mobile)
            {
                if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                {
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (HitDist > MaxDist)
                    {
                        BasicFire.SetActive(false);
                        BasicFireRed.SetActive(true);
                    }
                    else
                    {
                        BasicFire.SetActive(true);
                        BasicFireRed.SetActive(false);
                    }
                    contact = hit.point;
                    rotation = Quaternion.FromToRotation(up, hit.normal);
                    BasicFire.transform.position = contact;
                    BasicFire.transform.rotation = rotation;
                    BasicFireRed.transform.position = contact;
                    BasicFireRed.transform.rotation = rotation;

                }
                HitDist = (transform.position - hit.point).sqrMagnitude;
                if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                {
                    // The server creates the fire with Network.Instantiate in group 0 so every
                    // peer gets it; a client instead sends index 0 to the server's Spawn.
                    if (Network.isServer)
                        Network.Instantiate(BasicFireSpawn, BasicFireTransform.transform.position, BasicFireTransform.transform.rotation, 0);
                    else
                        View.RPC("Spawn", RPCMode.Server, 0);
                    BasicFire.SetActive(false);
                    BasicFireRed.SetActive(false);
                    Delete();
                }
            }
            else if (item.Active == "Wall" && item.loock == true && !RC.mobile)
            {
                if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                {
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (HitDist > MaxDist)
                    {
                        Wall.SetActive(false);
                        WallRed.SetActive(true);
                    }
                    else
                    {
                        Wall.SetActive(true);
                        WallRed.SetActive(false);
                    }
                    contact = hit.point;
                    rotation = Quaternion.FromToRotation(up, hit.normal);
                    Wall.transform.position = contact;
                    Wall.transform.rotation = rotation;
                    WallRed.transform.position = contact;
                    WallRed.transform.rotation = rotation;
                }
                HitDist = (transform.position - hit.point).sqrMagnitude;
                if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                {
                    // Walls use Spawn index 1 when requested from a client.
                    if (Network.isServer)
                        Network.Instantiate(WallSpawn, WallTransform.transform.position, WallTransform.transform.rotation, 0);
                    else
                        View.RPC("Spawn", RPCMode.Server, 1);
                    Wall.SetActive(false);
                    WallRed.SetActive(false);
                    Delete();
                }
            }
            else if (item.Active == "BArrow" && item.loock == true && !RC.mobile)
            {
                if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                {
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (HitDist > MaxDist)
                    {
                        BArrow.SetActive(false);
                        BArrowRed.SetActive(true);
                    }
                    else
                    {
                        BArrow.SetActive(true);
                        BArrowRed.SetActive(false);
                    }
                    contact = hit.point;
                    rotation = Quaternion.FromToRotation(up, hit.normal);
                    BArrow.transform.position = contact;
                    BArrow.transform.rotation = rotation;
                    BArrowRed.transform.position = contact;
                    BArrowRed.transform.rotation = rotation;
                }
                HitDist = (transform.position - hit.point).sqrMagnitude;
                if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                {
                    // BArrow uses Spawn index 10, the highest index Spawn handles.
                    if (Network.isServer)
                        Network.Instantiate(BArrowSpawn, BArrowTransform.transform.position, BArrowTransform.transform.rotation, 0);
                    else
                        View.RPC("Spawn", RPCMode.Server, 10);
                    BArrow.SetActive(false);
                    BArrowRed.SetActive(false);
                    Delete();
                }
            }
            else if (item.Active == "Wall2" && item.loock == true && !RC.mobile)
            {
                if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                {
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (HitDist > MaxDist)
                    {
                        Wall2.SetActive(false);
                        Wall2Red.SetActive(true);
                    }
                    else
                    {
                        Wall2.SetActive(true);
                        Wall2Red.SetActive(false);
                    }
                    contact = hit.point;
                    rotation = Quaternion.FromToRotation(up, hit.normal);
                    Wall2.transform.position = contact;
                    Wall2.transform.rotation = rotation;
                    Wall2Red.transform.position = contact;
                    Wall2Red.transform.rotation = rotation;
                }
                HitDist = (transform.position - hit.point).sqrMagnitude;
                if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                {
                    // Wall2 uses Spawn index 2.
                    if (Network.isServer)
                        Network.Instantiate(Wall2Spawn, Wall2Transform.transform.position, Wall2Transform.transform.rotation, 0);
                    else
                        View.RPC("Spawn", RPCMode.Server, 2);
                    Wall2.SetActive(false);
                    Wall2Red.SetActive(false);
                    Delete();
                }
            }
            else if (item.Active == "Roof" && item.loock == true && !RC.mobile)
            {
                if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                {
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (HitDist > MaxDist)
                    {
                        Roof.SetActive(false);
                        RoofRed.SetActive(true);
                    }
                    else
                    {
                        Roof.SetActive(true);
                        RoofRed.SetActive(false);
                    }
                    contact = hit.point;
                    rotation = Quaternion.FromToRotation(up, hit.normal);
                    Roof.transform.position = contact;
                    Roof.transform.rotation = rotation;
                    RoofRed.transform.position = contact;
                    RoofRed.transform.rotation = rotation;
                }
                HitDist = (transform.position - hit.point).sqrMagnitude;
                if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                {
                    // Roof uses Spawn index 7.
                    if (Network.isServer)
                        Network.Instantiate(RoofSpawn, RoofTransform.transform.position, RoofTransform.transform.rotation, 0);
                    else
                        View.RPC("Spawn", RPCMode.Server, 7);
                    Roof.SetActive(false);
                    RoofRed.SetActive(false);
                    Delete();
                }
            }
            else if (item.Active == "Shack" && item.loock == true && !RC.mobile)
            {
                if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                {
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (HitDist > MaxDist)
                    {
                        Shack.SetActive(false);
                        ShackRed.SetActive(true);
                    }
                    else
                    {
                        Shack.SetActive(true);
                        ShackRed.SetActive(false);
                    }
                    contact = hit.point;
                    rotation = Quaternion.FromToRotation(up, hit.normal);
                    Shack.transform.position = contact;
                    Shack.transform.rotation = rotation;
                    ShackRed.transform.position = contact;
                    ShackRed.transform.rotation = rotation;
                }
                HitDist = (transform.position - hit.point).sqrMagnitude;
                if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                {
                    // Shack uses Spawn index 9.
                    if (Network.isServer)
                        Network.Instantiate(ShackSpawn, ShackTransform.transform.position, ShackTransform.transform.rotation, 0);
                    else
                        View.RPC("Spawn", RPCMode.Server, 9);
                    Shack.SetActive(false);
                    ShackRed.SetActive(false);
                    Delete();
                }
            }
            else if (item.Active == "StoneWall" && item.loock == true && !RC.mobile)
            {
                if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                {
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (HitDist > MaxDist)
                    {
                        StoneWall.SetActive(false);
                        StoneWallRed.SetActive(true);
                    }
                    else
                    {
                        StoneWall.SetActive(true);
                        StoneWallRed.SetActive(false);
                    }
                    contact = hit.point;
                    rotation = Quaternion.FromToRotation(up, hit.normal);
                    StoneWall.transform.position = contact;
                    StoneWall.transform.rotation = rotation;
                    StoneWallRed.transform.position = contact;
                    StoneWallRed.transform.rotation = rotation;
                }
                HitDist = (transform.position - hit.point).sqrMagnitude;
                if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                {
                    // StoneWall uses Spawn index 8.
                    if (Network.isServer)
                        Network.Instantiate(StoneWallSpawn, StoneWallTransform.transform.position, StoneWallTransform.transform.rotation, 0);
                    else
                        View.RPC("Spawn", RPCMode.Server, 8);
                    StoneWall.SetActive(false);
                    StoneWallRed.SetActive(false);
                    Delete();
                }
            }
            else if (item.Active == "Trap" && item.loock == true && !RC.mobile)
            {
                if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                {
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (HitDist > MaxDist)
                    {
                        Trap.SetActive(false);
                        TrapRed.SetActive(true);
                    }
                    else
                    {
                        Trap.SetActive(true);
                        TrapRed.SetActive(false);
                    }
                    contact = hit.point;
                    rotation = Quaternion.FromToRotation(up, hit.normal);
                    Trap.transform.position = contact;
                    Trap.transform.rotation = rotation;
                    TrapRed.transform.position = contact;
                    TrapRed.transform.rotation = rotation;
                }
                HitDist = (transform.position - hit.point).sqrMagnitude;
                if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                {
                    // Trap uses Spawn index 3.
                    if (Network.isServer)
                        Network.Instantiate(TrapSpawn, TrapTransform.transform.position, TrapTransform.transform.rotation, 0);
                    else
                        View.RPC("Spawn", RPCMode.Server, 3);
                    Trap.SetActive(false);
                    TrapRed.SetActive(false);
                    Delete();
                }
            }
            else if (item.Active == "Bench" && item.loock == true && !RC.mobile)
            {
                if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                {
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (HitDist > MaxDist)
                    {
                        Bench.SetActive(false);
                        BenchRed.SetActive(true);
                    }
                    else
                    {
                        Bench.SetActive(true);
                        BenchRed.SetActive(false);
                    }
                    contact = hit.point;
                    rotation = Quaternion.FromToRotation(up, hit.normal);
                    Bench.transform.position = contact;
                    Bench.transform.rotation = rotation;
                    BenchRed.transform.position = contact;
                    BenchRed.transform.rotation = rotation;
                }
                HitDist = (transform.position - hit.point).sqrMagnitude;
                if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                {
                    // Bench uses Spawn index 4.
                    if (Network.isServer)
                        Network.Instantiate(BenchSpawn, BenchTransform.transform.position, BenchTransform.transform.rotation, 0);
                    else
                        View.RPC("Spawn", RPCMode.Server, 4);
                    Bench.SetActive(false);
                    BenchRed.SetActive(false);
                    Delete();
                }
            }
            else if (item.Active == "Stool" && item.loock == true && !RC.mobile)
            {
                if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                {
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (HitDist > MaxDist)
                    {
                        Stool.SetActive(false);
                        StoolRed.SetActive(true);
                    }
                    else
                    {
                        Stool.SetActive(true);
                        StoolRed.SetActive(false);
                    }
                    contact = hit.point;
                    rotation = Quaternion.FromToRotation(up, hit.normal);
                    Stool.transform.position = contact;
                    Stool.transform.rotation = rotation;
                    StoolRed.transform.position = contact;
                    StoolRed.transform.rotation = rotation;
                }
                HitDist = (transform.position - hit.point).sqrMagnitude;
                if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                {
                    // Stool uses Spawn index 5.
                    if (Network.isServer)
                        Network.Instantiate(StoolSpawn, StoolTransform.transform.position, StoolTransform.transform.rotation, 0);
                    else
                        View.RPC("Spawn", RPCMode.Server, 5);
                    Stool.SetActive(false);
                    StoolRed.SetActive(false);
                    Delete();
                }
            }
            else if (item.Active == "Table" && item.loock == true && !RC.mobile)
            {
                if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                {
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (HitDist > MaxDist)
                    {
                        Table.SetActive(false);
                        TableRed.SetActive(true);
                    }
                    else
                    {
                        Table.SetActive(true);
                        TableRed.SetActive(false);
                    }
                    contact = hit.point;
                    rotation = Quaternion.FromToRotation(up, hit.normal);
                    Table.transform.position = contact;
                    Table.transform.rotation = rotation;
                    TableRed.transform.position = contact;
                    TableRed.transform.rotation = rotation;
                }
                HitDist = (transform.position - hit.point).sqrMagnitude;
                if (Input.GetMouseButtonDown(1) && HitDist < MaxDist)
                {
                    // Table uses Spawn index 6; every index sent here must match the table in
                    // Spawn, or the server creates the wrong object or none.
                    if (Network.isServer)
                        Network.Instantiate(TableSpawn, TableTransform.transform.position, TableTransform.transform.rotation, 0);
                    else
                        View.RPC("Spawn", RPCMode.Server, 6);
                    Table.SetActive(false);
                    TableRed.SetActive(false);
                    Delete();
                }
            }
               
            // Networked desktop attacks; the rules match the offline path, but the clip is played
            // through an RPC so other peers also see the swing.
            if (!RC.mobile)
            {
                // Timers are still set from the local clip length before the RPC, so the local
                // cooldown does not depend on the RPC arriving.
                if (Input.GetMouseButtonDown(0) && item.Active == "StoneAxe" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    // The "anim" RPC is sent to every peer, including this one, with the clip
                    // name; the local CrossFade call of the offline path is replaced by it.
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Axe", item.HPDamage);
                }
                else if (Input.GetMouseButtonDown(0) && item.Active == "IronAxe" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Axe", item.HPDamage);
                }
                // Networked pick swing; Attack then decreases the stone's ore on all peers through
                // MinusOre.
                if (Input.GetMouseButtonDown(0) && item.Active == "StonePick" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Pick", item.HPDamage);
                }
                else if (Input.GetMouseButtonDown(0) && item.Active == "IronPick" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Pick", item.HPDamage);
                }
                // Networked hammer and torch swings share the "Hummer" attack type.
                if (Input.GetMouseButtonDown(0) && item.Active == "StoneHummer" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Hummer", item.HPDamage);
                }
                else if (Input.GetMouseButtonDown(0) && item.Active == "IronHummer" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Hummer", item.HPDamage);
                }
                else if (Input.GetMouseButtonDown(0) && item.Active == "Torch" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Hummer", item.HPDamage);
                }
                else if (Input.GetMouseButtonDown(0) && item.Active == string.Empty && Timer < LevelTime)
                {
                    // Networked kick with the LegAttack clip, at the fixed 3 damage.
                    Anim.timer = LevelTime + anim["LegAttack"].length;
                    RC.timer = LevelTime + anim["LegAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "LegAttack");
                    Attack("Leg", item.HPDamage);
                }
            }
            else if (RC.mobile)
            {
                // Networked mobile placement, with no NullText test in front of it, unlike the
                // offline mobile block.
                if (RC.mobile == true && item.Active == "BasicFire" && item.loock == true)
                {
                    // Holding a placeable on mobile keeps ItemGet true every frame until it is
                    // placed.
                    ItemGet = true;
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            BasicFire.SetActive(false);
                            BasicFireRed.SetActive(true);
                        }
                        else
                        {
                            BasicFire.SetActive(true);
                            BasicFireRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        BasicFire.transform.position = contact;
                        BasicFire.transform.rotation = rotation;
                        BasicFireRed.transform.position = contact;
                        BasicFireRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                    {
                        // BasicFire on mobile goes through the same server-or-request split, with
                        // index 0.
                        if (Network.isServer)
                            Network.Instantiate(BasicFireSpawn, BasicFireTransform.transform.position, BasicFireTransform.transform.rotation, 0);
                        else
                            View.RPC("Spawn", RPCMode.Server, 0);
                        BasicFire.SetActive(false);
                        BasicFireRed.SetActive(false);
                        Delete();
                        ItemGet = false;
                    }
                }
                else if (RC.mobile == true && item.Active == "Wall" && item.loock == true)
                {
                    ItemGet = true;
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Wall.SetActive(false);
                            WallRed.SetActive(true);
                        }
                        else
                        {
                            Wall.SetActive(true);
                            WallRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Wall.transform.position = contact;
                        Wall.transform.rotation = rotation;
                        WallRed.transform.position = contact;
                        WallRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                    {

                        // Mobile Wall uses index 1 when sent from a client.
                        if (Network.isServer)
                            Network.Instantiate(WallSpawn, WallTransform.transform.position, WallTransform.transform.rotation, 0);
                        else
                            View.RPC("Spawn", RPCMode.Server, 1);
                        Wall.SetActive(false);
                        WallRed.SetActive(false);
                        Delete();
                        ItemGet = false;
                    }
                }
                else if (RC.mobile == true && item.Active == "BArrow" && item.loock == true)
                {
                    ItemGet = true;
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            BArrow.SetActive(false);
                            BArrowRed.SetActive(true);
                        }
                        else
                        {
                            BArrow.SetActive(true);
                            BArrowRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        BArrow.transform.position = contact;
                        BArrow.transform.rotation = rotation;
                        BArrowRed.transform.position = contact;
                        BArrowRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                    {

                        // Mobile BArrow uses index 10.
                        if (Network.isServer)
                            Network.Instantiate(BArrowSpawn, BArrowTransform.transform.position, BArrowTransform.transform.rotation, 0);
                        else
                            View.RPC("Spawn", RPCMode.Server, 10);
                        BArrow.SetActive(false);
                        BArrowRed.SetActive(false);
                        Delete();
                        ItemGet = false;
                    }
                }
                else if (RC.mobile == true && item.Active == "Roof" && item.loock == true)
                {
                    ItemGet = true;
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Roof.SetActive(false);
                            RoofRed.SetActive(true);
                        }
                        else
                        {
                            Roof.SetActive(true);
                            RoofRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Roof.transform.position = contact;
                        Roof.transform.rotation = rotation;
                        RoofRed.transform.position = contact;
                        RoofRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                    {
                        // Mobile Roof uses index 7.
                        if (Network.isServer)
                            Network.Instantiate(RoofSpawn, RoofTransform.transform.position, RoofTransform.transform.rotation, 0);
                        else
                            View.RPC("Spawn", RPCMode.Server, 7);
                        Roof.SetActive(false);
                        RoofRed.SetActive(false);
                        Delete();
                        ItemGet = false;
                    }
                }
                else if (RC.mobile == true && item.Active == "Shack" && item.loock == true)
                {
                    ItemGet = true;
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Shack.SetActive(false);
                            ShackRed.SetActive(true);
                        }
                        else
                        {
                            Shack.SetActive(true);
                            ShackRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Shack.transform.position = contact;
                        Shack.transform.rotation = rotation;
                        ShackRed.transform.position = contact;
                        ShackRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                    {
                        // Mobile Shack uses index 9.
                        if (Network.isServer)
                            Network.Instantiate(ShackSpawn, ShackTransform.transform.position, ShackTransform.transform.rotation, 0);
                        else
                            View.RPC("Spawn", RPCMode.Server, 9);
                        Shack.SetActive(false);
                        ShackRed.SetActive(false);
                        Delete();
                        ItemGet = false;
                    }
                }
                else if (RC.mobile == true && item.Active == "StoneWall" && item.loock == true)
                {
                    ItemGet = true;
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            StoneWall.SetActive(false);
                            StoneWallRed.SetActive(true);
                        }
                        else
                        {
                            StoneWall.SetActive(true);
                            StoneWallRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        StoneWall.transform.position = contact;
                        StoneWall.transform.rotation = rotation;
                        StoneWallRed.transform.position = contact;
                        StoneWallRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                    {
                        // Mobile StoneWall uses index 8.
                        if (Network.isServer)
                            Network.Instantiate(StoneWallSpawn, StoneWallTransform.transform.position, StoneWallTransform.transform.rotation, 0);
                        else
                            View.RPC("Spawn", RPCMode.Server, 8);
                        StoneWall.SetActive(false);
                        StoneWallRed.SetActive(false);
                        Delete();
                        ItemGet = false;
                    }
                }
                else if (RC.mobile == true && item.Active == "Wall2" && item.loock == true)
                {
                    ItemGet = true;
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Wall2.SetActive(false);
                            Wall2Red.SetActive(true);
                        }
                        else
                        {
                            Wall2.SetActive(true);
                            Wall2Red.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Wall2.transform.position = contact;
                        Wall2.transform.rotation = rotation;
                        Wall2Red.transform.position = contact;
                        Wall2Red.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                    {
                        // Mobile Wall2 uses index 2.
                        if (Network.isServer)
                            Network.Instantiate(Wall2Spawn, Wall2Transform.transform.position, Wall2Transform.transform.rotation, 0);
                        else
                            View.RPC("Spawn", RPCMode.Server, 2);
                        Wall2.SetActive(false);
                        Wall2Red.SetActive(false);
                        Delete();
                        ItemGet = false;
                    }
                }
                else if (RC.mobile == true && item.Active == "Trap" && item.loock == true)
                {
                    ItemGet = true;
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Trap.SetActive(false);
                            TrapRed.SetActive(true);
                        }
                        else
                        {
                            Trap.SetActive(true);
                            TrapRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Trap.transform.position = contact;
                        Trap.transform.rotation = rotation;
                        TrapRed.transform.position = contact;
                        TrapRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                    {
                        // Mobile Trap uses index 3.
                        if (Network.isServer)
                            Network.Instantiate(TrapSpawn, TrapTransform.transform.position, TrapTransform.transform.rotation, 0);
                        else
                            View.RPC("Spawn", RPCMode.Server, 3);
                        Trap.SetActive(false);
                        TrapRed.SetActive(false);
                        Delete();
                        ItemGet = false;
                    }
                }
                else if (RC.mobile == true && item.Active == "Bench" && item.loock == true)
                {
                    ItemGet = true;
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Bench.SetActive(false);
                            BenchRed.SetActive(true);
                        }
                        else
                        {
                            Bench.SetActive(true);
                            BenchRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Bench.transform.position = contact;
                        Bench.transform.rotation = rotation;
                        BenchRed.transform.position = contact;
                        BenchRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                    {
                        // Mobile Bench uses index 4.
                        if (Network.isServer)
                            Network.Instantiate(BenchSpawn, BenchTransform.transform.position, BenchTransform.transform.rotation, 0);
                        else
                            View.RPC("Spawn", RPCMode.Server, 4);
                        Bench.SetActive(false);
                        BenchRed.SetActive(false);
                        Delete();
                        ItemGet = false;
                    }
                }
                else if (RC.mobile == true && item.Active == "Stool" && item.loock == true)
                {
                    ItemGet = true;
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Stool.SetActive(false);
                            StoolRed.SetActive(true);
                        }
                        else
                        {
                            Stool.SetActive(true);
                            StoolRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Stool.transform.position = contact;
                        Stool.transform.rotation = rotation;
                        StoolRed.transform.position = contact;
                        StoolRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                    {
                        // Mobile Stool uses index 5.
                        if (Network.isServer)
                            Network.Instantiate(StoolSpawn, StoolTransform.transform.position, StoolTransform.transform.rotation, 0);
                        else
                            View.RPC("Spawn", RPCMode.Server, 5);
                        Stool.SetActive(false);
                        StoolRed.SetActive(false);
                        Delete();
                        ItemGet = false;
                    }
                }
                else if (RC.mobile == true && item.Active == "Table" && item.loock == true)
                {
                    ItemGet = true;
                    if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
                    {
                        HitDist = (transform.position - hit.point).sqrMagnitude;
                        if (HitDist > MaxDist)
                        {
                            Table.SetActive(false);
                            TableRed.SetActive(true);
                        }
                        else
                        {
                            Table.SetActive(true);
                            TableRed.SetActive(false);
                        }
                        contact = hit.point;
                        rotation = Quaternion.FromToRotation(up, hit.normal);
                        Table.transform.position = contact;
                        Table.transform.rotation = rotation;
                        TableRed.transform.position = contact;
                        TableRed.transform.rotation = rotation;
                    }
                    HitDist = (transform.position - hit.point).sqrMagnitude;
                    if (AttackEB.buttonState == EasyButton.ButtonState.Down && HitDist < MaxDist)
                    {
                        // Mobile Table uses index 6.
                        if (Network.isServer)
                            Network.Instantiate(TableSpawn, TableTransform.transform.position, TableTransform.transform.rotation, 0);
                        else
                            View.RPC("Spawn", RPCMode.Server, 6);
                        Table.SetActive(false);
                        TableRed.SetActive(false);
                        Delete();
                        ItemGet = false;
                    }
                }                   
                else if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "StoneAxe" && Timer < LevelTime)
                {
                    // Networked touch attacks use Press, continuing the placement else-if chain as
                    // in the offline path.
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Axe", item.HPDamage);
                }
                else if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "IronAxe" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Axe", item.HPDamage);
                }
                // Separate pick chain for networked touch input.
                if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "StonePick" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Pick", item.HPDamage);
                }
                else if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "IronPick" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Pick", item.HPDamage);
                }
                // Separate hammer and torch chain for networked touch input.
                if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "StoneHummer" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Hummer", item.HPDamage);
                }
                else if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "IronHummer" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Hummer", item.HPDamage);
                }
                else if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "Torch" && Timer < LevelTime)
                {
                    Anim.timer = LevelTime + anim["AxeAttack"].length;
                    RC.timer = LevelTime + anim["AxeAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "AxeAttack");
                    Attack("Hummer", item.HPDamage);
                }
                else if (AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == string.Empty && Timer < LevelTime && doing == string.Empty)
                {
                    // The networked mobile kick also requires an empty doing, so gathering takes
                    // priority over kicking.
                    Anim.timer = LevelTime + anim["LegAttack"].length;
                    RC.timer = LevelTime + anim["LegAttack"].length;
                    View.RPC("anim", RPCMode.AllBuffered, "LegAttack");
                    Attack("Leg", item.HPDamage);
                }
            }
            
            // Refreshes item for the next frame, as in the offline path.
            item = inv.curItem;
            // This local block toggles only the six tool models; the torch model is left to
            // SetItem, which the RPC below also runs on this peer.
            if (item.Active == "StoneAxe")
            {
                StoneAxe.SetActive(true);
                IronAxe.SetActive(false);
                StonePick.SetActive(false);
                IronPick.SetActive(false);
                StoneHammer.SetActive(false);
                IronHammer.SetActive(false);
            }
            else if (item.Active == "IronAxe")
            {
                StoneAxe.SetActive(false);
                IronAxe.SetActive(true);
                StonePick.SetActive(false);
                IronPick.SetActive(false);
                StoneHammer.SetActive(false);
                IronHammer.SetActive(false);
            }
            else if (item.Active == "StonePick")
            {
                StoneAxe.SetActive(false);
                IronAxe.SetActive(false);
                StonePick.SetActive(true);
                IronPick.SetActive(false);
                StoneHammer.SetActive(false);
                IronHammer.SetActive(false);
            }
            else if (item.Active == "IronPick")
            {
                StoneAxe.SetActive(false);
                IronAxe.SetActive(false);
                StonePick.SetActive(false);
                IronPick.SetActive(true);
                StoneHammer.SetActive(false);
                IronHammer.SetActive(false);
            }
            else if (item.Active == "StoneHummer")
            {
                StoneAxe.SetActive(false);
                IronAxe.SetActive(false);
                StonePick.SetActive(false);
                IronPick.SetActive(false);
                StoneHammer.SetActive(true);
                IronHammer.SetActive(false);
            }
            else if (item.Active == "IronHummer")
            {
                StoneAxe.SetActive(false);
                IronAxe.SetActive(false);
                StonePick.SetActive(false);
                IronPick.SetActive(false);
                StoneHammer.SetActive(false);
                IronHammer.SetActive(true);
            }
            else
            {
                StoneAxe.SetActive(false);
                IronAxe.SetActive(false);
                StonePick.SetActive(false);
                IronPick.SetActive(false);
                StoneHammer.SetActive(false);
                IronHammer.SetActive(false);
            }
            // Sent every frame with RPCMode.All, which includes the sender and is not buffered, so
            // each peer's copy of this player shows the held model named by item.Active within a
            // frame of any change.
            View.RPC("SetItem", RPCMode.All, item.Active);
        }
    }

   

    /// <summary>
    /// Each physics step spent inside a collider tagged "CanGet" renews the gather state and points
    /// GI at that collider's GetItem.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.tag == "CanGet")
        {
            // Setting getitem makes the next Update switch doing to "GetItem", which changes the
            // button to gather mode.
            getitem = true;
            // With several overlapping "CanGet" triggers, GI ends up referring to whichever
            // reported a stay last.
            GI = col.GetComponent<GetItem>();
            // For example, a stay at LevelTime 40 keeps getitem valid until 45 unless a later stay
            // renews it or an exit clears it first.
            time = LevelTime + 5f;
        }
    }

    /// <summary>
    /// Leaving a "CanGet" trigger clears getitem at once, but GI keeps its last reference;
    /// gathering still needs doing to be "GetItem", which getitem controls.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "CanGet")
            getitem = false;
    }

    /// <summary>
    /// Casts the camera ray and applies one swing to whatever it hits: wood from trees for "Axe",
    /// ore from stones for "Pick", damage to monsters and other players for every type, and
    /// durability loss on the used slot for tool hits. Callers pass item.HPDamage, but the monster
    /// and player branches read item.HPDamage directly, so Damage does not change the result.
    /// </summary>
    void Attack(string AttackType, float Damage)
    {
        // Same 200-unit ray as the previews, so a swing can reach targets far beyond the placement
        // range.
        if (Physics.Raycast(cam.position, cam.forward, out hit, 200f))
        {
            oobject = hit.collider.gameObject;
            contact = hit.point;
            // contact and rotation place the particle effect on the struck surface, facing out
            // along its normal.
            rotation = Quaternion.FromToRotation(up, hit.normal);
            // The "Axe" type handles trees, monsters and players.
            if (AttackType == "Axe")
            {
                if (hit.collider.gameObject.tag == "Tree")
                {
                    // The collider tagged "Tree" is expected to carry a Tree component; its Log
                    // counter is reduced per successful chop.
                    Tree tree = hit.collider.GetComponent<Tree>();
                    // Random.Range(0, 35) gives 0 to 34, so i < 35 always holds and only tree.Log
                    // > -1 decides whether wood drops.
                    int i = Random.Range(0, 35);
                    if (i < 35 && tree.Log > -1)
                    {
                        // amount is 0, 1 or 2, so a successful chop can still yield nothing while
                        // costing durability.
                        int amount = Random.Range(0, 3);
                        if (!mp)
                        {
                            // Offline, the tree's Log is reduced directly; for example Log 5 and
                            // amount 2 leaves 3.
                            tree.Log -= amount;
                            Instantiate(WoodP, contact, rotation);
                        }
                        else
                        {
                            // Online, the decrease is applied on every peer through the tree's
                            // NetworkView, and the particles are network-instantiated so all
                            // players see them.
                            tree.GetComponent<NetworkView>().RPC("MinusLog",RPCMode.AllBuffered,amount);
                            Network.Instantiate(WoodP, contact, rotation,0);
                        }
                        // The owner's inventory gains the same amount in both modes; AddWood is
                        // called even when amount is 0.
                        inv.AddWood(amount);
                    }
                    // Each tool hit on a tree removes 2 from the durability of the slot at InvNum
                    // - 1, whether or not wood dropped.
                    inv.Items[inv.InvNum - 1].Damage -= 2f;
                }
                else if (hit.collider.gameObject.tag == "Monster")
                {
                    // Monsters are expected to carry an AI component whose mhp is their health.
                    AI ai = hit.collider.GetComponent<AI>();
                    if (!mp)
                    {
                        // The cast truncates toward zero, so an HPDamage of 7.9 removes 7 health.
                        ai.mhp -= (int)item.HPDamage;
                        Instantiate(BloodP, contact, rotation);
                    }
                    else
                    {
                        // Online, the integer damage is applied on all peers through the monster's
                        // own NetworkView.
                        ai.GetComponent<NetworkView>().RPC("Damage", RPCMode.AllBuffered,(int)item.HPDamage);
                        Network.Instantiate(BloodP, contact, rotation,0);
                    }
                    inv.Items[inv.InvNum - 1].Damage -= 2f;
                }
                else if (hit.collider.tag == "Player" && hit.collider != GetComponent<Collider>())
                {
                    // Other players receive the float damage through their "DamagE" RPC without
                    // truncation; comparing with this object's collider stops a player from
                    // hitting themselves. These calls go through the network in either mode.
                    hit.collider.GetComponent<NetworkView>().RPC("DamagE", RPCMode.AllBuffered, item.HPDamage);
                    Network.Instantiate(BloodP, contact, rotation,0);
                }
            }
            else if (AttackType == "Pick")
            {
                // The "Pick" type mines objects tagged "Stone" that carry a Stone component.
                if (hit.collider.gameObject.tag == "Stone")
                {
                    Stone stone = hit.collider.GetComponent<Stone>();
                    // One roll from 0 to 99 chooses the ore: 0–34 stone (35%), 35–74 coal (40%),
                    // 75–99 iron (25%).
                    int i = Random.Range(0, 100);
                    if (i < 35)
                    {
                        // As with wood, each successful roll yields 0 to 2 units.
                        int amount = Random.Range(0, 3);
                        if (!mp)
                        {
                            Instantiate(StoneP, contact, rotation);
                            stone.StoneHave -= amount;
                        }
                        else
                        {
                            // MinusOre takes (stone, coal, iron) amounts, so the position of amount
                            // picks the resource. AllBuffered replays it to players who join
                            // later.
                            stone.GetComponent<NetworkView>().RPC("MinusOre",RPCMode.AllBuffered,amount,0,0);
                            Network.Instantiate(StoneP, contact, rotation,0);
                        }
                        inv.AddStone(amount);
                    }
                    else if (i > 34 && i < 75)
                    {
                        // The coal branch covers rolls 35 to 74 and decreases CoalHave, or sends
                        // the amount in MinusOre's second position online.
                        int amount = Random.Range(0, 3);
                        if (!mp)
                        {
                            Instantiate(StoneP, contact, rotation);
                            stone.CoalHave -= amount;
                        }
                        else
                        {
                            stone.GetComponent<NetworkView>().RPC("MinusOre",RPCMode.AllBuffered,0,amount,0);
                            Network.Instantiate(StoneP, contact, rotation,0);
                        }
                        inv.AddCoal(amount);
                    }
                    else if (i > 74)
                    {
                        // The iron branch covers rolls 75 to 99 and decreases IronHave, or uses
                        // MinusOre's third position online.
                        int amount = Random.Range(0, 3);
                        if (!mp)
                        {
                            stone.IronHave -= amount;
                            Instantiate(StoneP, contact, rotation);
                        }
                        else
                        {
                            stone.GetComponent<NetworkView>().RPC("MinusOre",RPCMode.AllBuffered,0,0,amount);
                            Network.Instantiate(StoneP, contact, rotation,0);
                        }
                        inv.AddIron(amount);
                    }
                    // Every pick hit on a stone costs 2 durability, whichever ore was rolled.
                    inv.Items[inv.InvNum - 1].Damage -= 2f;
                }
                else if (hit.collider.gameObject.tag == "Monster")
                {
                    // Picks damage monsters the same way axes do, including the 2-point durability
                    // cost.
                    AI ai = hit.collider.GetComponent<AI>();
                    if (!mp)
                    {
                        ai.mhp -= (int)item.HPDamage;
                        Instantiate(BloodP, contact, rotation);
                    }
                    else
                    {
                        ai.GetComponent<NetworkView>().RPC("Damage", RPCMode.AllBuffered, (int)item.HPDamage);
                        Network.Instantiate(BloodP, contact, rotation,0);
                    }
                    inv.Items[inv.InvNum - 1].Damage -= 2f;
                }
                else if (hit.collider.tag == "Player" && hit.collider != GetComponent<Collider>())
                {
                    // Picks hit other players exactly as axes do.
                    hit.collider.GetComponent<NetworkView>().RPC("DamagE", RPCMode.AllBuffered, item.HPDamage);
                    Network.Instantiate(BloodP, contact, rotation,0);
                }
            }
            else if (AttackType == "Hummer")
            {
                // The "Hummer" type only fights; it gathers nothing from trees or stones.
                if (hit.collider.tag == "Monster")
                {
                    AI ai = hit.collider.GetComponent<AI>();
                    if (!mp)
                    {
                        ai.mhp -= (int)item.HPDamage;
                        Instantiate(BloodP, contact, rotation);
                    }
                    else
                    {
                        ai.GetComponent<NetworkView>().RPC("Damage", RPCMode.AllBuffered, (int)item.HPDamage);
                        Network.Instantiate(BloodP, contact, rotation,0);
                    }
                    inv.Items[inv.InvNum - 1].Damage -= 2f;
                }
                else if (hit.collider.tag == "Player" && hit.collider != GetComponent<Collider>())
                {
                    hit.collider.GetComponent<NetworkView>().RPC("DamagE", RPCMode.AllBuffered, item.HPDamage);
                    Network.Instantiate(BloodP, contact, rotation,0);
                }
            }
            else if (AttackType == "Leg")
            {
                // The "Leg" type uses a fixed 3 damage and never touches slot durability, since no
                // tool is held.
                if (hit.collider.tag == "Monster")
                {
                    AI ai = hit.collider.GetComponent<AI>();
                    if (!mp)
                    {
                        // Offline, a kick removes exactly 3 from the monster's mhp.
                        ai.mhp -= 3;
                        Instantiate(BloodP, contact, rotation);
                    }
                    else
                    {
                        ai.GetComponent<NetworkView>().RPC("Damage", RPCMode.AllBuffered, 3);
                        Network.Instantiate(BloodP, contact, rotation,0);
                    }
                }
                else if (hit.collider.tag == "Player" && hit.collider != GetComponent<Collider>())
                {
                    // Kicks send 3 as a float, since the player damage RPC takes a float.
                    hit.collider.GetComponent<NetworkView>().RPC("DamagE", RPCMode.AllBuffered, 3f);
                    Network.Instantiate(BloodP, contact, rotation,0);
                }
            }
        }
        // The cooldown starts even when the ray hits nothing, so every swing, hit or miss, blocks
        // the next one for 1.16 seconds.
        Timer = LevelTime + 1.16f;
    }

    /// <summary>
    /// Consumes one unit from the selected slot after a placement and refreshes the inventory's
    /// current-item references.
    /// </summary>
    void Delete()
    {
        // Both references are cleared and then reassigned from the slot array below, so their
        // final values are the slot objects themselves.
        inv.curItem = null;
        inv.curItem2 = null;
        // InvNum is treated as one-based here: slot 3 is Items[2], and its howmany drops by one.
        inv.Items[inv.InvNum - 1].howmany--;
        // curItem points back at the same slot object, now with the reduced count; Update copies
        // it into item at the end of the frame.
        inv.curItem = inv.Items[inv.InvNum - 1];
        // InvNum2 indexes Items directly, with no minus one, unlike InvNum.
        inv.curItem2 = inv.Items[inv.InvNum2];
    }
    /// <summary>
    /// RPC that sets the held-model visibility on a peer's copy of this player; the owner sends it
    /// every frame with item.Active, and any unknown name, placeables included, hides all seven
    /// models.
    /// </summary>
    [RPC]
    void SetItem(string ItemName)
    {
        // The chain covers the torch as well, so this is where the torch model's visibility
        // follows the networked item.
        if (ItemName == "StoneAxe")
        {
            StoneAxe.SetActive(true);
            IronAxe.SetActive(false);
            StonePick.SetActive(false);
            IronPick.SetActive(false);
            StoneHammer.SetActive(false);
            IronHammer.SetActive(false);
            Torch.SetActive(false);
        }
        else if (ItemName == "IronAxe")
        {
            StoneAxe.SetActive(false);
            IronAxe.SetActive(true);
            StonePick.SetActive(false);
            IronPick.SetActive(false);
            StoneHammer.SetActive(false);
            IronHammer.SetActive(false);
            Torch.SetActive(false);
        }
        else if (ItemName == "StonePick")
        {
            StoneAxe.SetActive(false);
            IronAxe.SetActive(false);
            StonePick.SetActive(true);
            IronPick.SetActive(false);
            StoneHammer.SetActive(false);
            IronHammer.SetActive(false);
            Torch.SetActive(false);
        }
        else if (ItemName == "IronPick")
        {
            StoneAxe.SetActive(false);
            IronAxe.SetActive(false);
            StonePick.SetActive(false);
            IronPick.SetActive(true);
            StoneHammer.SetActive(false);
            IronHammer.SetActive(false);
            Torch.SetActive(false);
        }
        else if (ItemName == "StoneHummer")
        {
            StoneAxe.SetActive(false);
            IronAxe.SetActive(false);
            StonePick.SetActive(false);
            IronPick.SetActive(false);
            StoneHammer.SetActive(true);
            IronHammer.SetActive(false);
            Torch.SetActive(false);
        }
        else if (ItemName == "IronHummer")
        {
            StoneAxe.SetActive(false);
            IronAxe.SetActive(false);
            StonePick.SetActive(false);
            IronPick.SetActive(false);
            StoneHammer.SetActive(false);
            IronHammer.SetActive(true);
            Torch.SetActive(false);
        }
        else if (ItemName == "Torch")
        {
            StoneAxe.SetActive(false);
            IronAxe.SetActive(false);
            StonePick.SetActive(false);
            IronPick.SetActive(false);
            StoneHammer.SetActive(false);
            IronHammer.SetActive(false);
            Torch.SetActive(true);
        }
        else
        {
            // Hides every tool model for any name not listed above.
            StoneAxe.SetActive(false);
            IronAxe.SetActive(false);
            StonePick.SetActive(false);
            IronPick.SetActive(false);
            StoneHammer.SetActive(false);
            IronHammer.SetActive(false);
            Torch.SetActive(false);
        }
    }
    /// <summary>
    /// Server-side handler that clients call with RPCMode.Server. The index table shared with
    /// Update is 0 BasicFire, 1 Wall, 2 Wall2, 3 Trap, 4 Bench, 5 Stool, 6 Table, 7 Roof, 8
    /// StoneWall, 9 Shack, 10 BArrow; any other value creates nothing.
    /// </summary>
    [RPC]
    void Spawn(int spawnnum)
    {
        // Position and rotation are read from the server's own copy of this player's marker
        // transforms, which their NetworkViews keep where the client aims.
        if (spawnnum == 0)
        {
            // Group 0 matches the group the server uses when it places items itself in Update, so
            // objects placed either way share one network group.
            Network.Instantiate(BasicFireSpawn, BasicFireTransform.transform.position, BasicFireTransform.transform.rotation, 0);
        }
        else if (spawnnum == 1)
        {
            Network.Instantiate(WallSpawn, WallTransform.transform.position, WallTransform.transform.rotation, 0);
        }
        else if (spawnnum == 2)
        {
            Network.Instantiate(Wall2Spawn, Wall2Transform.transform.position, Wall2Transform.transform.rotation, 0);
        }
        else if (spawnnum == 3)
        {
            Network.Instantiate(TrapSpawn, TrapTransform.transform.position, TrapTransform.transform.rotation, 0);
        }
        else if (spawnnum == 4)
        {
            Network.Instantiate(BenchSpawn, BenchTransform.transform.position, BenchTransform.transform.rotation, 0);
        }
        else if (spawnnum == 5)
        {
            Network.Instantiate(StoolSpawn, StoolTransform.transform.position, StoolTransform.transform.rotation, 0);
        }
        else if (spawnnum == 6)
        {
            Network.Instantiate(TableSpawn, TableTransform.transform.position, TableTransform.transform.rotation, 0);
        }
        else if (spawnnum == 7)
        {
            Network.Instantiate(RoofSpawn, RoofTransform.transform.position, RoofTransform.transform.rotation, 0);
        }
        else if (spawnnum == 8)
        {
            Network.Instantiate(StoneWallSpawn, StoneWallTransform.transform.position, StoneWallTransform.transform.rotation, 0);
        }
        else if (spawnnum == 9)
        {
            Network.Instantiate(ShackSpawn, ShackTransform.transform.position, ShackTransform.transform.rotation, 0);
        }
        else if (spawnnum == 10)
        {
            // Index 10 is the last entry; adding a new placeable means extending this chain and
            // the index passed from both the desktop and mobile branches of Update.
            Network.Instantiate(BArrowSpawn, BArrowTransform.transform.position, BArrowTransform.transform.rotation, 0);
        }
    }
}

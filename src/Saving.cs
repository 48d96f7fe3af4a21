/*
 * Writes a snapshot of the game to a text file whenever the PlayerPrefs key Save is set to 1.
 * Start prepares the save folder and path, and Update polls the key every frame. Save collects
 * every tagged building object, then writes the player, stats, object counts, inventory items and
 * each object's transform, one value per line. It then clears the key, so each request produces
 * one save. The line order is fixed, so anything reading the file has to consume the values in
 * exactly this sequence.
 */
using UnityEngine;
using System.IO;

public class Saving : MonoBehaviour {
	
	/// <summary>
	/// Copy of the PlayerPrefs Save flag, refreshed every frame in Update.
	/// </summary>
	public int save;
	public GameObject Player;
	public string filename;
	public string filefolder;
	public Inventory inv;
	/// <summary>
	/// These arrays are refilled by tag lookups at the start of every Save, so anything assigned in
	/// the inspector is replaced.
	/// </summary>
	public GameObject[] Stool;
	public GameObject[] Table;
	public GameObject[] Trap1;
	public GameObject[] Wall1;
	public GameObject[] Wall2;
	public GameObject[] BasicFire;
	public GameObject[] Bench;
	public GameObject[] BArrow;
	public GameObject[] Shack;
	public GameObject[] StoneWall;
	public GameObject[] Roof;
	void Start () {
		// The folder is created up front because StreamWriter does not create missing directories.
		if(!Directory.Exists(Application.persistentDataPath+"/Data/Save"))
			Directory.CreateDirectory(Application.persistentDataPath+"/Data/Save");
		filename=Application.persistentDataPath+"/Data/Save/Save.KS";
		}
		
		void Update () {
		save=PlayerPrefs.GetInt("Save");
		// Any other value skips saving, including the default 0 that GetInt returns when the key
		// is absent.
		if(save == 1) {
				Save();
		}
	}
	void Save() {
	Stool=GameObject.FindGameObjectsWithTag("Stool");
	Table=GameObject.FindGameObjectsWithTag("Table");
	Trap1=GameObject.FindGameObjectsWithTag("Trap1");
	Wall1=GameObject.FindGameObjectsWithTag("Wall1");
	Wall2=GameObject.FindGameObjectsWithTag("Wall2");
	BasicFire=GameObject.FindGameObjectsWithTag("BasicFire");
	Bench=GameObject.FindGameObjectsWithTag("Bench");
	Roof=GameObject.FindGameObjectsWithTag("Roof");
		Shack=GameObject.FindGameObjectsWithTag("Shack");
		StoneWall=GameObject.FindGameObjectsWithTag("StoneWall");
		BArrow=GameObject.FindGameObjectsWithTag("BArrow");
	//system
	StreamWriter writer=new StreamWriter(filename);
		//player info
		inv.loading=true;
		writer.WriteLine(Player.transform.position.x);
		writer.WriteLine(Player.transform.position.y);
		writer.WriteLine(Player.transform.position.z);
		// The player's facing is written as three Euler angles, unlike the structures below, which
		// write the four quaternion components.
		writer.WriteLine(Player.transform.eulerAngles.x);
		writer.WriteLine(Player.transform.eulerAngles.y);
		writer.WriteLine(Player.transform.eulerAngles.z);
		//stats
		writer.WriteLine(inv.Heath);
		writer.WriteLine(inv.Radiation);
		writer.WriteLine(inv.Oxygen);
		writer.WriteLine(inv.Hunger);
		writer.WriteLine(inv.Temperature);
		
		//lenght
		writer.WriteLine(Stool.Length);
		writer.WriteLine(Table.Length);
		writer.WriteLine(Trap1.Length);
		writer.WriteLine(Wall1.Length);
		writer.WriteLine(Wall2.Length);
		writer.WriteLine(BasicFire.Length);
		writer.WriteLine(Bench.Length);
		writer.WriteLine(Roof.Length);
		writer.WriteLine(StoneWall.Length);
		writer.WriteLine(Shack.Length);
		writer.WriteLine(BArrow.Length);

		//items
		for(int i=0; i < inv.Items.Length; i++) {
			writer.WriteLine(inv.Items[i].canhowmany);
			writer.WriteLine(inv.Items[i].Active);
			writer.WriteLine(inv.Items[i].Damage);
			writer.WriteLine(inv.Items[i].canGetDamage);
			writer.WriteLine(inv.Items[i].have);
			writer.WriteLine(inv.Items[i].howmany);
			writer.WriteLine(inv.Items[i].HPDamage);
			writer.WriteLine(inv.Items[i].loock);
			writer.WriteLine(inv.Items[i].Type);
		}

		//objects
		//Stool
		for(int i=0; i< Stool.Length; i++) {
			// Each object takes seven lines: the rotation quaternion's x, y, z and w first, then
			// the position's x, y and z. Two stools followed by one table give 14 lines and then
			// 7. The blocks follow in the order Stool, Table, Trap1, Wall1, Wall2, BasicFire,
			// Bench, StoneWall, Roof, Shack, BArrow.
			writer.WriteLine(Stool[i].transform.rotation.x);
			writer.WriteLine(Stool[i].transform.rotation.y);
			writer.WriteLine(Stool[i].transform.rotation.z);
			writer.WriteLine(Stool[i].transform.rotation.w);
			writer.WriteLine(Stool[i].transform.position.x);
			writer.WriteLine(Stool[i].transform.position.y);
			writer.WriteLine(Stool[i].transform.position.z);
		}
		//Table
		for(int i=0; i< Table.Length; i++) {
			writer.WriteLine(Table[i].transform.rotation.x);
			writer.WriteLine(Table[i].transform.rotation.y);
			writer.WriteLine(Table[i].transform.rotation.z);
			writer.WriteLine(Table[i].transform.rotation.w);
			writer.WriteLine(Table[i].transform.position.x);
			writer.WriteLine(Table[i].transform.position.y);
			writer.WriteLine(Table[i].transform.position.z);
		}
		//Trap1
		for(int i=0; i< Trap1.Length; i++) {
			writer.WriteLine(Trap1[i].transform.rotation.x);
			writer.WriteLine(Trap1[i].transform.rotation.y);
			writer.WriteLine(Trap1[i].transform.rotation.z);
			writer.WriteLine(Trap1[i].transform.rotation.w);
			writer.WriteLine(Trap1[i].transform.position.x);
			writer.WriteLine(Trap1[i].transform.position.y);
			writer.WriteLine(Trap1[i].transform.position.z);
		}
		//Wall1
		for(int i=0; i< Wall1.Length; i++) {
			writer.WriteLine(Wall1[i].transform.rotation.x);
			writer.WriteLine(Wall1[i].transform.rotation.y);
			writer.WriteLine(Wall1[i].transform.rotation.z);
			writer.WriteLine(Wall1[i].transform.rotation.w);
			writer.WriteLine(Wall1[i].transform.position.x);
			writer.WriteLine(Wall1[i].transform.position.y);
			writer.WriteLine(Wall1[i].transform.position.z);
		}
		//Wall2
		for(int i=0; i< Wall2.Length; i++) {
			writer.WriteLine(Wall2[i].transform.rotation.x);
			writer.WriteLine(Wall2[i].transform.rotation.y);
			writer.WriteLine(Wall2[i].transform.rotation.z);
			writer.WriteLine(Wall2[i].transform.rotation.w);
			writer.WriteLine(Wall2[i].transform.position.x);
			writer.WriteLine(Wall2[i].transform.position.y);
			writer.WriteLine(Wall2[i].transform.position.z);
		}
		//BasicFire
		for(int i=0; i< BasicFire.Length; i++) {
			writer.WriteLine(BasicFire[i].transform.rotation.x);
			writer.WriteLine(BasicFire[i].transform.rotation.y);
			writer.WriteLine(BasicFire[i].transform.rotation.z);
			writer.WriteLine(BasicFire[i].transform.rotation.w);
			writer.WriteLine(BasicFire[i].transform.position.x);
			writer.WriteLine(BasicFire[i].transform.position.y);
			writer.WriteLine(BasicFire[i].transform.position.z);
		}
		//Bench
		for(int i=0; i< Bench.Length; i++) {
			writer.WriteLine(Bench[i].transform.rotation.x);
			writer.WriteLine(Bench[i].transform.rotation.y);
			writer.WriteLine(Bench[i].transform.rotation.z);
			writer.WriteLine(Bench[i].transform.rotation.w);
			writer.WriteLine(Bench[i].transform.position.x);
			writer.WriteLine(Bench[i].transform.position.y);
			writer.WriteLine(Bench[i].transform.position.z);
		}
		//StoneWall
		for(int i=0; i< StoneWall.Length; i++) {
			writer.WriteLine(StoneWall[i].transform.rotation.x);
			writer.WriteLine(StoneWall[i].transform.rotation.y);
			writer.WriteLine(StoneWall[i].transform.rotation.z);
			writer.WriteLine(StoneWall[i].transform.rotation.w);
			writer.WriteLine(StoneWall[i].transform.position.x);
			writer.WriteLine(StoneWall[i].transform.position.y);
			writer.WriteLine(StoneWall[i].transform.position.z);
		}
		//Roof
		for(int i=0; i< Roof.Length; i++) {
			writer.WriteLine(Roof[i].transform.rotation.x);
			writer.WriteLine(Roof[i].transform.rotation.y);
			writer.WriteLine(Roof[i].transform.rotation.z);
			writer.WriteLine(Roof[i].transform.rotation.w);
			writer.WriteLine(Roof[i].transform.position.x);
			writer.WriteLine(Roof[i].transform.position.y);
			writer.WriteLine(Roof[i].transform.position.z);
		}
			//Shack
		for(int i=0; i< Shack.Length; i++) {
			writer.WriteLine(Shack[i].transform.rotation.x);
			writer.WriteLine(Shack[i].transform.rotation.y);
			writer.WriteLine(Shack[i].transform.rotation.z);
			writer.WriteLine(Shack[i].transform.rotation.w);
			writer.WriteLine(Shack[i].transform.position.x);
			writer.WriteLine(Shack[i].transform.position.y);
			writer.WriteLine(Shack[i].transform.position.z);
		}
		//BArrow
		for(int i=0; i< BArrow.Length; i++) {
			writer.WriteLine(BArrow[i].transform.rotation.x);
			writer.WriteLine(BArrow[i].transform.rotation.y);
			writer.WriteLine(BArrow[i].transform.rotation.z);
			writer.WriteLine(BArrow[i].transform.rotation.w);
			writer.WriteLine(BArrow[i].transform.position.x);
			writer.WriteLine(BArrow[i].transform.position.y);
			writer.WriteLine(BArrow[i].transform.position.z);
		}

	
	Debug.Log("Save"+Player.transform.position);
	
	inv.loading=false;
	writer.Close();
		
	// Clearing the flag stops Update from saving again on the next frame. Another save needs the
	// key set to 1 again.
	PlayerPrefs.SetInt("Save", 0);
	}
}

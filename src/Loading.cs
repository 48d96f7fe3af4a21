/*
 * Restores a saved game from a text file with one value per line, but only when the "Load"
 * PlayerPrefs flag is set. It restores the player's position and rotation, five Inventory stats
 * and each inventory item's state, then re-creates placed objects from prefab references. Item,
 * Craft and Craftform are the serializable shapes the Inventory holds; Load writes into inv.Items
 * and reads images from inv.Form to rebuild item icons, which the file does not store. The file
 * has no keys, so each value is known only by its position, and the eleven counts read into
 * Objects decide how many seven-line records follow for each prefab. inv.loading stays raised for
 * the whole read and is lowered in a finally block.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Unity serializes the fields of this class when a component holds it. Load restores every field
/// except Text, Name and Disc from the save, then rebuilds Text from Active.
/// </summary>
[System.Serializable]
public class Item
{
	public Texture Text;
	public string Name;
	public string Disc;
	public float Damage;
	public float HPDamage;
	public string Type;
	public string Active;
	public bool have;
	public bool loock;
	public bool canGetDamage;
	public int howmany;
	public bool canhowmany;
}

/// <summary>
/// Load uses only Img from Craft entries, as the icon for a restored item whose Active matches.
/// </summary>
[System.Serializable]
public class Craft
{
	public Texture Img;
	public string Name;
	public string About;
	public float Made;
	public int howmany;
	public bool canhowmany;
	public string Type;
	public bool canGetDamage;
	public string Active;	
	public int HowManyNeed1;	
	public int HowManyNeed2;	
	public int HowManyNeed3;	
	public int HowManyNeed4;	
	
	public string Need1;	
	public string Need2;	
	public string Need3;	
	public string Need4;
	public float hpdamage;	
}

/// <summary>
/// Load reaches crafts by fixed position, inv.Form[0] and inv.Form[1] at set Crafts indexes, so
/// reordering these arrays changes which icon a loaded item receives.
/// </summary>
[System.Serializable]
public class Craftform
{
	public Craft[] Crafts;	
	public string Name;
	public Texture Img;	
}
/// <summary>
/// Each prefab field is passed straight to Instantiate once per record of its type, so it needs a
/// value whenever the save lists a non-zero count for it.
/// </summary>
public class Loading : MonoBehaviour 
{
	public bool load;
	//Objects
	public GameObject Player;
	
	public GameObject Stool;
	public GameObject Table;
	public GameObject Trap1;
	public GameObject Wall1;
	public GameObject Wall2;
	public GameObject BasicFire;
	public GameObject Bench;
	public GameObject BArrow;
	public GameObject Shack;
	public GameObject Roof;	
	public GameObject StoneWall;
	
	//Inventory
	public Inventory inv;
	
	//position
	float[] pos = new float[4];
	
	/// <summary>
	/// Index order: 0 Stool, 1 Table, 2 Trap1, 3 Wall1, 4 Wall2, 5 BasicFire, 6 Bench, 7 StoneWall,
	/// 8 Roof, 9 Shack, 10 BArrow; each slot holds how many records of that prefab the save lists.
	/// </summary>
	public int[] Objects = new int[11];
	
	/// <summary>
	/// The flag is cleared before Load runs, so if reading throws, the next Start does not retry
	/// the same load.
	/// </summary>
	void Start()
	{
		//Загрузка последних данных если была активирова кнопка продолжения мира 
		if(PlayerPrefs.GetInt("Load") == 1)
		{
			PlayerPrefs.SetInt("Load",0);
			Load();	
		}
	}
	
	void Load()
	{
		//не выполняем требования инвентаря
		inv.loading = true;
		// If the file or its folder is absent, the StreamReader constructor throws and nothing
		// from the save is applied.
		string path = Application.persistentDataPath+ "/Data/Save/Save.KS";
		// There is no catch: a missing file or a line that fails to parse still leaves Load and
		// Start with the exception once the finally block has run. Anything applied before the
		// failure, including instantiated objects, stays in the scene.
		try
		{
		//чтения
		using (StreamReader reader = new StreamReader(path))
		if(reader!= null)
		{
			// One pass of this loop reads the whole save, and it runs again only if lines remain
			// after the last arrow record. The reads need no end checks because a null line
			// converts to 0, false or null instead of throwing, so a short file leaves its missing
			// trailing values at those defaults.
			while(reader.EndOfStream != true)
			{
				//позиция игрока
				pos[0] = Convert.ToSingle(reader.ReadLine());	
				pos[1] = Convert.ToSingle(reader.ReadLine());	
				pos[2] = Convert.ToSingle(reader.ReadLine());	
				Player.transform.position = new Vector3(pos[0],pos[1],pos[2]);
				
				//вращения игрока
				pos[0] = Convert.ToSingle(reader.ReadLine());	
				pos[1] = Convert.ToSingle(reader.ReadLine());	
				pos[2] = Convert.ToSingle(reader.ReadLine());	
				// The player's rotation is stored as three Euler angles in degrees, whereas each
				// placed object below stores four quaternion components.
				Player.transform.rotation = Quaternion.Euler(pos[0],pos[1],pos[2]);
				
				//характеристики игрока
				inv.Heath = Convert.ToSingle(reader.ReadLine());	
				inv.Radiation = Convert.ToSingle(reader.ReadLine());	
				inv.Oxygen = Convert.ToSingle(reader.ReadLine());	
				inv.Hunger = Convert.ToSingle(reader.ReadLine());	
				inv.Temperature = Convert.ToSingle(reader.ReadLine());
				
				//количество предметов в мире
				Objects[0] = Convert.ToInt32(reader.ReadLine());//стул
				Objects[1] = Convert.ToInt32(reader.ReadLine());//стол
				Objects[2] = Convert.ToInt32(reader.ReadLine());//трап
				Objects[3] = Convert.ToInt32(reader.ReadLine());//стена из дерева
				Objects[4] = Convert.ToInt32(reader.ReadLine());//стена два
				Objects[5] = Convert.ToInt32(reader.ReadLine());//костер
				Objects[6] = Convert.ToInt32(reader.ReadLine());//верстак
				// The Roof count (index 8) is read before the StoneWall count (index 7), so the
				// file keeps that order even though the placement loops run 7 before 8.
				Objects[8] = Convert.ToInt32(reader.ReadLine());//крыша
				Objects[7] = Convert.ToInt32(reader.ReadLine());//каменная стена
				Objects[9] = Convert.ToInt32(reader.ReadLine());//хижина
				Objects[10] = Convert.ToInt32(reader.ReadLine());//Детонирующия Стрела	
				
				
				
				//состояние предметов инвентаря
				for (int i = 0; i < inv.Items.Length; i++)
				{
				 	// Each item takes nine lines in this fixed order, and the file must hold
				 	// exactly inv.Items.Length such groups; otherwise the object records that
				 	// follow are read from the wrong lines.
				 	inv.Items[i].canhowmany = Convert.ToBoolean(reader.ReadLine());
				 	inv.Items[i].Active = Convert.ToString(reader.ReadLine());
				 	inv.Items[i].Damage = Convert.ToSingle(reader.ReadLine());
					inv.Items[i].canGetDamage = Convert.ToBoolean(reader.ReadLine());
					inv.Items[i].have = Convert.ToBoolean(reader.ReadLine());
					inv.Items[i].howmany = Convert.ToInt32(reader.ReadLine());
					inv.Items[i].HPDamage = Convert.ToSingle(reader.ReadLine());
					inv.Items[i].loock = Convert.ToBoolean( reader.ReadLine());
					inv.Items[i].Type = Convert.ToString(reader.ReadLine());
					
					//каментые изображения
					//крыша
					if(inv.Items[i].Active == "Roof")
					{
						// Icons are rebuilt from Active. The axes, hammers, picks and Torch come
						// from inv.Form[0] at indexes 0 to 6, and the placeable names from
						// inv.Form[1] at indexes 0 to 10, so those arrays need at least 7 and 11
						// entries.
						inv.Items[i].Text = inv.Form[1].Crafts[8].Img;
					}	
					//topor
					else if(inv.Items[i].Active == "StoneAxe")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[0].Img;
					}
					//IronAxe
					else if(inv.Items[i].Active == "IronAxe")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[1].Img;
					}
					//StoneHummer
					else if(inv.Items[i].Active == "StoneHummer")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[2].Img;
					}
					//IronHummer
					else if(inv.Items[i].Active == "IronHummer")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[3].Img;
					}
					//StonePick
					else if(inv.Items[i].Active == "StonePick")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[4].Img;
					}
					//кирка из железа
					else if(inv.Items[i].Active == "IronPick")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[5].Img;
					}
				    //костер
					else if(inv.Items[i].Active == "BasicFire")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[0].Img;
					}
					//стена из дерева
					else if(inv.Items[i].Active == "Wall")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[1].Img;
					}
					//стена с окном
					else if(inv.Items[i].Active == "Wall2")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[2].Img;
					}
					//трап
					else if(inv.Items[i].Active == "Trap")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[3].Img;
					}
					//стул
					else if(inv.Items[i].Active == "Stool")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[4].Img;
					}
					//стол
					else if(inv.Items[i].Active == "Table")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[5].Img;
					}
					//верстак
					else if(inv.Items[i].Active == "Bench")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[6].Img;
					}
					//рандом
					else if(inv.Items[i].Active == "Iron")
					{
						// The raw materials Iron, Coal, Stone, Wood and Meat take textures held
						// directly on inv rather than craft images.
						inv.Items[i].Text = inv.IronImg;
					}
					else if(inv.Items[i].Active == "Coal")
					{
						inv.Items[i].Text = inv.CoalImg;
					}
					else if(inv.Items[i].Active == "Stone")
					{
						inv.Items[i].Text = inv.StoneImg;
					}
					else if(inv.Items[i].Active == "Wood")
					{
						inv.Items[i].Text = inv.WoodImg;
					}
					else if(inv.Items[i].Active == "Meat")
					{
						inv.Items[i].Text = inv.MeatImg;
					}
					else if(inv.Items[i].Active == "Torch")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[6].Img;
					}
					else if(inv.Items[i].Active == "Shack")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[9].Img;
					}
					else if(inv.Items[i].Active == "StoneWall")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[7].Img;
					}
					else if(inv.Items[i].Active == "BArrow")
					{
						// The comparison is exact and case-sensitive; an Active value that matches
						// none of these names leaves Text as it was before loading.
						inv.Items[i].Text = inv.Form[1].Crafts[10].Img;
					}
				}
				
				//Блок обработки объектов в мире
				//stool
				for (int i = 0; i < Objects[0]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());	
					pos[3] = Convert.ToSingle(reader.ReadLine());	
					Quaternion rot = new Quaternion(pos[0],pos[1],pos[2],pos[3]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 vec = new Vector3(pos[0],pos[1],pos[2]);
					
					// The placed object has no parent, and no reference to it is kept here.
					GameObject placed =  (GameObject) Instantiate(Stool,vec,rot);
					placed.transform.rotation= rot;
				}
				//table
				for (int i = 0; i < Objects[1]; i++)
				{
					// Table records use the same seven-line layout; this loop and the ones after
					// it differ only in the count they read and the prefab they use.
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());	
					pos[3] = Convert.ToSingle(reader.ReadLine());	
					Quaternion rot = new Quaternion(pos[0],pos[1],pos[2],pos[3]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 vec = new Vector3(pos[0],pos[1],pos[2]);
					
					GameObject placed =  (GameObject) Instantiate(Table,vec,rot);
					placed.transform.rotation= rot;
				}
				//Trap1
				for (int i = 0; i < Objects[2]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());	
					pos[3] = Convert.ToSingle(reader.ReadLine());	
					Quaternion rot = new Quaternion(pos[0],pos[1],pos[2],pos[3]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 vec = new Vector3(pos[0],pos[1],pos[2]);
					
					GameObject placed =  (GameObject) Instantiate(Trap1,vec,rot);
					placed.transform.rotation= rot;
				}
				//Wall1
				for (int i = 0; i < Objects[3]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());	
					pos[3] = Convert.ToSingle(reader.ReadLine());	
					Quaternion rot = new Quaternion(pos[0],pos[1],pos[2],pos[3]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 vec = new Vector3(pos[0],pos[1],pos[2]);
					
					GameObject placed =  (GameObject) Instantiate(Wall1,vec,rot);
					placed.transform.rotation= rot;
				}
				//Wall2
				for (int i = 0; i < Objects[4]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());	
					pos[3] = Convert.ToSingle(reader.ReadLine());	
					Quaternion rot = new Quaternion(pos[0],pos[1],pos[2],pos[3]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 vec = new Vector3(pos[0],pos[1],pos[2]);
					
					GameObject placed =  (GameObject) Instantiate(Wall2,vec,rot);
					placed.transform.rotation= rot;
				}
				//BasicFire
				for (int i = 0; i < Objects[5]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());	
					pos[3] = Convert.ToSingle(reader.ReadLine());	
					Quaternion rot = new Quaternion(pos[0],pos[1],pos[2],pos[3]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 vec = new Vector3(pos[0],pos[1],pos[2]);
					
					GameObject placed =  (GameObject) Instantiate(BasicFire,vec,rot);
					placed.transform.rotation= rot;
				}
				//Bench
				for (int i = 0; i < Objects[6]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());	
					pos[3] = Convert.ToSingle(reader.ReadLine());	
					Quaternion rot = new Quaternion(pos[0],pos[1],pos[2],pos[3]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 vec = new Vector3(pos[0],pos[1],pos[2]);
					
					GameObject placed =  (GameObject) Instantiate(Bench,vec,rot);
					placed.transform.rotation= rot;
				}
				//StoneWall
				for (int i = 0; i < Objects[7]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());	
					pos[3] = Convert.ToSingle(reader.ReadLine());	
					Quaternion rot = new Quaternion(pos[0],pos[1],pos[2],pos[3]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 vec = new Vector3(pos[0],pos[1],pos[2]);
					
					// StoneWall records come after Bench and before Roof in the file, following
					// Objects index order rather than the order in which the counts were read.
					GameObject placed =  (GameObject) Instantiate(StoneWall,vec,rot);
					placed.transform.rotation= rot;
				}
				//Roof
				for (int i = 0; i < Objects[8]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());	
					pos[3] = Convert.ToSingle(reader.ReadLine());	
					Quaternion rot = new Quaternion(pos[0],pos[1],pos[2],pos[3]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 vec = new Vector3(pos[0],pos[1],pos[2]);
					
					GameObject placed =  (GameObject) Instantiate(Roof,vec,rot);
					placed.transform.rotation= rot;
				}
				//Shack
				for (int i = 0; i < Objects[9]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());	
					pos[3] = Convert.ToSingle(reader.ReadLine());	
					Quaternion rot = new Quaternion(pos[0],pos[1],pos[2],pos[3]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 vec = new Vector3(pos[0],pos[1],pos[2]);
					
					GameObject placed =  (GameObject) Instantiate(Shack,vec,rot);
					placed.transform.rotation= rot;
				}
				
				//Детонирующия Стрела	
				//BArrow
				for (int i = 0; i < Objects[10]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());	
					pos[3] = Convert.ToSingle(reader.ReadLine());	
					Quaternion rot = new Quaternion(pos[0],pos[1],pos[2],pos[3]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());	
					pos[1] = Convert.ToSingle(reader.ReadLine());	
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 vec = new Vector3(pos[0],pos[1],pos[2]);
					
					// Arrow records are the last data of the save; any lines after them are read
					// by another pass of the outer loop.
					GameObject placed =  (GameObject) Instantiate(BArrow,vec,rot);
					placed.transform.rotation= rot;
				}
			}
		}
		}
		finally
		{
		// The Inventory checks skipped during loading resume once the whole file has been
		// applied, or once reading it has failed.
		inv.loading = false;
		}
	}
}

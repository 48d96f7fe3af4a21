/*
 * Drives an enemy creature that chases and bites the player, in single-player or networked play.
 * Awake picks the mode from whether an object tagged MP exists, and in networked play turns the
 * script off on copies this peer does not own. Each Update measures the squared distance to the
 * target and runs the same steps in either branch: a periodic sound, removal after death, starting
 * the death clip once mhp reaches zero, and then idle, walk or attack. The single-player branch
 * drives Dog's Animation and the Inventory directly, while the networked branch uses Anim and
 * AddMeatMP RPCs and Network.Destroy.
 */
using UnityEngine;

public class AI : MonoBehaviour {

	public int dontComeCloserRange = 4;

	public float moveSpeed = 3.0f;
	public float rotationSpeed = 3.0f;
	public float attackRange = 3.0f;	
	public float chaseRange = 10.0f;
	public float giveUpRange = 20.0f;
	public float attackRepeatTime = 1.5f;
	public float maximumHitPoints = 5.0f;
	public string AttackAnimName;
	public string DeathAnimName;
	public string IdleAnimName;
	public float hitPoints = 5.0f;
	
	/// <summary>
	/// Walk and idle crossfades wait until this time, which a bite sets to the end of the attack
	/// clip so the bite is not cut off.
	/// </summary>
	float timer = 0;
	
	public Inventory inv;
	public Transform target;
	public GameObject anim;
	public AudioClip attack;
	bool chasing = false;
	/// <summary>
	/// Earliest Time.time for the next bite.
	/// </summary>
	float attackTime = 0.0f;
	public bool checkRay;
	
	/// <summary>
	/// Time at which the dead creature is removed.
	/// </summary>
	private float Timer;
	private bool death;
	
	public bool zombie;
	public bool NotAddMeat;
	/// <summary>
	/// Health that Damage lowers and Update checks; zero or less means dead.
	/// </summary>
	public float mhp;
	
	
	public GameObject Dog;
	public GameObject Meat;
	
	public AudioClip deaths;
	public AudioClip doattack;
	
	
	/// <summary>
	/// Next time the doattack sound may play.
	/// </summary>
	float timer2 = 0.0f;
	
	
	
	private Transform myTransform;
	
	bool mp;
	
	private AudioSource source;
	
	private Animation DogAnim;
	float time;
	
	private NetworkView View;
	
	/// <summary>
	/// Starts the death clip and schedules removal for its end; at time 10 with a 2 second clip,
	/// Timer becomes 12. Setting death keeps this from running twice.
	/// </summary>
	void Replace(){
		DogAnim.Play (DeathAnimName);
		Timer = time;
		Timer += DogAnim[DeathAnimName].length;
		death = true;
	}
	
	void Awake(){
		View = GetComponent<NetworkView>();
		source = GetComponent <AudioSource>();
		DogAnim = Dog.GetComponent<Animation>();
		DogAnim [IdleAnimName].speed = 0.4f;
		DogAnim [AttackAnimName].speed = 2f;
		// Under MP only the owning peer keeps Update running.
		if(GameObject.FindGameObjectWithTag ("MP") != null)
		{
			mp = true;
			if(!View.isMine)
			{
				enabled = false;
			}
		}
		myTransform = transform;
	}
	
	void Start ()
	{
		// Update compares squared distances, so the attack, chase and give-up ranges are squared once here.
		attackRange = attackRange * attackRange;
		chaseRange = chaseRange * chaseRange;
		giveUpRange = giveUpRange * giveUpRange;
		GetComponent<Animation>().wrapMode = WrapMode.Loop;
	}
	
	void Update ()
	{
	
		time = Time.time;
	
		if(!mp)
		{
		// The first Player-tagged object becomes the target once, and its Inventory is cached for
		// bites and meat.
		if( target == null)
			{
			target = GameObject.FindWithTag ("Player").transform;
			inv = target.GetComponent <Inventory>();
			}
			
			float distance = (target.position - myTransform.position).sqrMagnitude;
			
			// The sound threshold is attackRange plus 1000 in squared units: with the default 3,
			// squared to 9, that is about 31.8 units. Zombies skip the sound but still wait the 3
			// seconds.
			if(distance < attackRange + 1000 && timer2 < time)
			{
				timer2 = time;
				if(!zombie)
				{
				source.PlayOneShot(doattack, 1.0f);
				}
				timer2 += 3.0f;
			}
			
			// The meat reward is 1 or 2, as integer Random.Range excludes its upper bound.
			if(death && Timer < time)
			{
				Destroy (gameObject);
				if(!NotAddMeat)
				{
				inv.AddMeat ( UnityEngine.Random.Range(1,3) );
				}
			}
			
			
			if(mhp <= 0 && death == false)
			{
				Replace();
			}
			
			if( mhp > 0 && distance < chaseRange)
			{
				// The squared distance is compared with dontComeCloserRange as it stands.
				if(distance < dontComeCloserRange)
				{
					moveSpeed = 0;
					if (timer < time)
					{
						DogAnim [IdleAnimName].speed = 0.4f;
						DogAnim.CrossFade (IdleAnimName);
					}
				}
				else if(!zombie)
				{
				if(timer < time)
					{
						DogAnim.CrossFade ("walk");
					}
				// Speed is re-rolled every frame: 4 or 5 here, 1 to 3 for zombies.
				moveSpeed = Random.Range(4, 6);
				}
					else if(zombie)
				{
					if(timer < time)
					{
						DogAnim.CrossFade ("walk");
					}
				moveSpeed = Random.Range (1, 4);
				}
				
				// Chasing stays on until the distance passes giveUpRange; the frame that sets it
				// does not move.
				if(chasing)
				{
					
					
					myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					
					myTransform.rotation = Quaternion.Lerp (myTransform.rotation, Quaternion.LookRotation (target.position - myTransform.position), rotationSpeed * Time.deltaTime);
					// Zeroing x and z keeps the creature upright when the target sits higher or
					// lower.
					transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
					
					if(distance > giveUpRange)
					{
						chasing = false;
					}
					
				// A bite needs range, an elapsed cooldown and a living player; it takes 5 from
				// inv.Heath.
				if(distance < attackRange && Time.time > attackTime && inv.Heath > 0)
					{
						timer = time + DogAnim[AttackAnimName].length;
						DogAnim[AttackAnimName].speed = 2f;
						DogAnim.CrossFade(AttackAnimName);
						inv.Heath -= 5.0f;
						attackTime = Time.time + attackRepeatTime;
					}
				
				}
				else
				{
					if(distance < chaseRange)
					{
						chasing = true;
					}		
				}

			}
			else
			{
				DogAnim.CrossFade(IdleAnimName);
			}
		}
		else
		{
			// The target is fetched again every frame, so it follows whichever Player-tagged
			// object FindWithTag returns.
			if(GameObject.FindWithTag ("Player") != null){
				target = GameObject.FindWithTag ("Player").transform;
				}
		}
		
		if( mp && target != null)
		{
			// Looked up each frame because the target can change.
			inv = target.GetComponent <Inventory>();
			
			float distance = (target.position - myTransform.position).sqrMagnitude;
			
			if(distance < attackRange + 1000 && timer2 < time)
			{
				timer2 = time;
				if(!zombie)
				{
				source.PlayOneShot(doattack, 1.0f);
				}
				timer2 += 3.0f;
			}
			
			if(death && Timer < time)
			{
				Network.Destroy (gameObject);
				if(!NotAddMeat)
				{
				// A buffered RPC also reaches peers that join later.
				inv.View.RPC ("AddMeatMP", RPCMode.AllBuffered, UnityEngine.Random.Range(1,3));
				}
			}
			
			
			// Same steps as Replace, written out inline.
			if(mhp <= 0 && death == false)
			{
				DogAnim.Play (DeathAnimName);
				Timer = time;
				Timer += DogAnim[DeathAnimName].length;
				death = true;
			}
			
			if( mhp > 0 && distance < chaseRange)
			{
				
				//if this player in min. range
				if(distance < dontComeCloserRange)
				{
					moveSpeed = 0;
					if (timer < time)
					{
						// Animation changes go through buffered Anim RPCs so every peer plays the
						// same clip.
						View.RPC ("Anim", RPCMode.AllBuffered, IdleAnimName);
					}
				}
				else if(!zombie)
				{
					if(timer < time)
					{
						View.RPC ("Anim", RPCMode.AllBuffered, "walk");
					}
				moveSpeed = Random.Range(4, 6);
				}
					else if(zombie)
				{
					if(timer < time)
					{
					View.RPC("Anim", RPCMode.AllBuffered, "walk");
					}
				moveSpeed = Random.Range (1, 4);
				}
				
				if(chasing)
				{
					
					myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					
					
					myTransform.rotation = Quaternion.Lerp ( myTransform.rotation, Quaternion.LookRotation (target.position - myTransform.position), rotationSpeed * Time.deltaTime);
					transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
					
					if(distance > giveUpRange)
					{
						chasing = false;
					}
					
				if(distance < attackRange && Time.time > attackTime && inv.Heath > 0)
					{
						timer = time + DogAnim[AttackAnimName].length;
						View.RPC("Anim", RPCMode.AllBuffered, AttackAnimName);
						inv.Heath -= 5.0f;
						attackTime = Time.time + attackRepeatTime;
					}
				
				}
				else
				{
					if(distance < chaseRange)
					{
						chasing = true;
					}		
				}

				
				
			}
			else
			{
				View.RPC("Anim", RPCMode.AllBuffered, IdleAnimName);
			}
	

			
		}
	}



	
	/// <summary>
	/// After Start has run, these radii are the squared values.
	/// </summary>
	void OnDrawGizmosSelected (){
		Gizmos.color = Color.yellow;
		
		// draw attackrange gizmo	
		Gizmos.DrawWireSphere (transform.position, attackRange);
		
		// draw chase range gizmo	
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (transform.position, chaseRange );
	}
	
	[RPC]
	void Anim(string animname)
	{
		DogAnim.CrossFade(animname);
	}
	
	/// <summary>
	/// Update starts the death sequence on the next frame once mhp falls to zero or below.
	/// </summary>
	[RPC]
	void Damage(int dmg)
	{
		mhp -= dmg;
	}

}

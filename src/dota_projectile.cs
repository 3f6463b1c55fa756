using UnityEngine;
using System.Collections;

[System.Serializable]
public class dota_projectile: MonoBehaviour
{
 	public GameObject popper;
    public GameObject go_owner;//used for stat passes
    public GameObject go_target;//the guy we gong hit
	public GameObject hit_explosion;
	public float speed = 8;//conversion factor...
	
	public bool b_uphill;
	
	
	public string damage_type = "normal";
	public float projectile_min_damage = 47; //min and max damage OF THE PROJECTILE limits what min and max damage I can ADD if the NAME hasnt been changed by items etc...
	public float projectile_max_damage = 58;
	
	private bool b_targetAssigned = false;
	private bool b_miss;//used in this script to handle the missed targeted for arrow type weapons.
	
	private bool b_exploded;
	private float f_projectileTimeOut = 6.0f;
	private float f_lifeTime;
	private bool b_isDying;
	
	public AudioClip impact;
	public AudioClip impact2;
	public AudioClip impact3;
	public AudioClip impact4;
	public AudioClip impact5;
	public int number_of_impact_sounds = 1;

	public virtual void Start()
	{
		f_lifeTime = 0;
	}
	
	public virtual void Update() //moves projectile independent of the game20hz tick... 
	{
		
		if(!b_isDying)
		{
		if(b_targetAssigned && !b_exploded) 
		{
			// Tracks the target every frame, so the projectile homes rather than flying straight.
			if(go_target) transform.LookAt(go_target.transform);
			// speed is in units a second, scaled by deltaTime so flight time does not depend on
			// frame rate; 900 * 0.0171 is about 15.4 units a second.
			transform.Translate(0, 0, speed * Time.deltaTime, Space.Self); //combines dota2 speed with unity speed to form working speed
		
		if(go_target)
			{
					 // Impact within about 0.45 units (0.2 squared), or within this frame's step so a
					 // fast shot cannot fly past its target.
					 if((transform.position - go_target.transform.position).sqrMagnitude < Mathf.Max(0.2f, speed * Time.deltaTime * speed * Time.deltaTime))
			     	Impact();
			}
		
		//ment to handle the case where a target gets death earlier then the rate of travel of the projectile, this kills the projectile if its too late
			if(go_target)
			{
				// A target that died before impact gives a hero's shot a "Too Slow!" message,
				// counted only for team 1 targets.
				if(go_target.GetComponent<dota_health>().dead)
				{
					//creeps can also send this message but they should not
					if(go_owner.GetComponent<dota_health>().b_isHero)
					{
						print ("bullet target is dead!");
						GameObject pop_message = (GameObject)Instantiate(popper,transform.position,Quaternion.identity);
						pop_message.GetComponent<pop_message>().SpawnMessage("Too Slow!");
						if(go_target.GetComponent<dota_health>().team == 1) GameObject.Find("DOTA_GAME").GetComponent<dota_game>().i_late_misses = GameObject.Find("DOTA_GAME").GetComponent<dota_game>().i_late_misses + 1;
						pop_message.transform.parent = GameObject.Find("POPS").transform;
						
					}
					StartCoroutine(DestroyOnDelay(0.2f));
				}
			}
		}
		}
		
		// Projectiles are removed after 6 seconds of life whatever happened.
		if(f_lifeTime > f_projectileTimeOut && !b_isDying )
		{
		StartCoroutine(DestroyOnDelay(0.0f));
		}
		
		f_lifeTime+=Time.deltaTime; //standard timers
	}
	
	public virtual void Impact()
	{
		//explode and apply potentially including interpolation over the small amount of time we will explode for...
		if(hit_explosion)
		{
			GameObject boom = (GameObject)Instantiate(hit_explosion,transform.position,Quaternion.identity);
			float set_hover_height = boom.transform.position.y + 2.0f;
			Vector3 vec_temp = boom.transform.position;
			vec_temp.y = set_hover_height;
			boom.transform.position = vec_temp;
			boom.transform.parent = GameObject.Find("POPS").transform;
		}
		
		b_exploded = true;
		
		int miss_random = Random.Range(0,100);
		// Range(0,100) gives 0 to 99, so values 61 to 99 make 39 of 100 rolls misses.
		if (b_uphill && miss_random > 60 ) b_miss = true; //40% chance of missing on an uphill shot
		
		if (!b_miss) go_target.GetComponent<dota_health>().BasicAttackHit(projectile_min_damage,projectile_max_damage,go_owner,damage_type);
				
		if(number_of_impact_sounds == 1)
		{
		if(impact) SoundManager.playSound(impact);
		}
		else if(number_of_impact_sounds > 1)
		{
			// The int overload excludes the max, so this picks 1 to number_of_impact_sounds;
			// values above 5 can pick a case with no sound.
			int sound_temp = Random.Range(1,number_of_impact_sounds + 1);
			switch(sound_temp)
			{
				case 1:
					SoundManager.playSound(impact);
					break;
				case 2:
					SoundManager.playSound(impact2);
					break;
				case 3:
					SoundManager.playSound(impact3);
					break;
				case 4:
					SoundManager.playSound(impact4);
					break;
				case 5:
					SoundManager.playSound(impact5);
					break;
			}
		}
		
		// Health at or below min damage but above zero means the target was already killable,
		// counted as too early when a hero fired on a team 1 target.
		if(go_target.GetComponent<dota_health>().health <= projectile_min_damage)//we overkilled 
		 if(!(go_target.GetComponent<dota_health>().health <=0)) //but its not because it was going to be overkill anyways
		 if(go_owner.GetComponent<dota_health>().b_isHero)//its a hero damaging ths target though, we cant show this isnt the case for creeps, the creeps also never get to the point of attacking a dead creep though
		 { //this produces the too early message
		 print ("bolt hit too early!");
		 GameObject pop_message = (GameObject)Instantiate(popper,transform.position,Quaternion.identity);
		 pop_message.GetComponent<pop_message>().SpawnMessage("Too Early!");
		 if(go_target.GetComponent<dota_health>().team == 1) GameObject.Find("DOTA_GAME").GetComponent<dota_game>().i_early_misses = GameObject.Find("DOTA_GAME").GetComponent<dota_game>().i_early_misses + 1; //filters out the hero killing hero counter
		 pop_message.transform.parent = GameObject.Find("POPS").transform;  //organization
		 }
		 
		 if(!b_isDying) StartCoroutine(DestroyOnDelay(0.0f)); //gave me the choice to wait a split second for muzzle effect and such how it is, will not destroy on delay if i am told to way

	}
	
	public virtual IEnumerator DestroyOnDelay(float delay_time)
	{
				
		// Set first so Update and Impact do not start a second destroy coroutine.
		b_isDying = true;
 		
		if(gameObject.GetComponent<ParticleSystem>())  //if i have a trail particle system i want to kill it or it will fall back down to earth instead of just dissapearing if, the projectile gets destroyed by anything other than impact
		{
		gameObject.particleSystem.Stop();
		} 
	
		yield return new WaitForSeconds(delay_time); // burn out the effects so they dont just break in the middle
		Destroy(gameObject); //poof this thing up
		Destroy(this); //and any other functions that were going on...
	}
	
	public virtual void SetFierer(GameObject owner) //hook up my damage to it
	{
		go_owner = owner;
	}
	public virtual void SetTarget(GameObject target)
	{
		go_target = target;
		b_targetAssigned = true;
	}
}

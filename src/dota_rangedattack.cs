using UnityEngine;

[System.Serializable]
public class dota_rangedattack: MonoBehaviour
{
 public string attack_windup_anim = "Attack_Windup"; //play an animation pretty much immediatly when an attack order is delivered
 public string attack_backswing_anim = "Attack_Backswing"; //roll into this attack animation a very short amount of time into the windup... keep it short
 public GameObject anim_mesh;//put the model's mesh with animations here
 public float f_projectileSpeed = 900; //dota units
 public float f_attackDelay = 0.5f; //winduptime 
 public float f_attackReload = 0.8f; //backswingtime in dota... net timeline is 1000ms
 public bool b_isAttacking = false;	//true while the attack is winding up
 private bool b_isReloading = false; //the delay before attacking again if we dont have to still backswing
 
 private bool b_hadShot;
 
 public GameObject projectile; //get your bullets handled somehow...
 private float attack_time;//timer re-opening for the attack delay or time until shoot for windup
 private float reload_time; //same as above but for backswing

 private float dota2unity = 0.0171f; //this is the conversion from DOTA2 projectile speed to Unity's scale, in units a second
 
 public AudioClip pre_fire;
 public AudioClip attack;
 
 public virtual void Start ()
 {
 	
 }
 /// <summary>
 /// Runs the windup and backswing timers even when StartAttacking is not called, so a shot is never
 /// left pending.
 /// </summary>
 public virtual void FixedUpdate () //always checking for state to go out of windup into new state and backswing into new state,... must be the most basic in my code above windups and backswings, never interrupt a backswing
 {
	 if(Time.time > reload_time) 
	 {
		 b_isReloading = false;
	 }
	 
	// 0.1 s after windup ends with no shot fired, the attack is closed out without firing.
	if(Time.time > (attack_time + 0.1f) && !b_hadShot ) //player has had time to see the shot, cease attack flags to go back to body blocking
	{
    b_hadShot = true;
	b_isAttacking = false;
	b_isReloading = true;
	}
 }
 public virtual void StartAttacking(GameObject enemy,bool uphill) //will basically be an update call to continue attacking at a certain rate
 {
	 // A new windup starts only once both windup and backswing have ended; repeat calls then only
	 // check whether it is time to fire.
	 if(!b_isAttacking && !b_isReloading)
	 {
		 b_isAttacking = true; //semantically, we are "already" attacking at this point. during the backswing, we arent "attacking" period, although its an excuse not to body-block
		 b_hadShot = false; //maybe just straight clear these
		 // With defaults, 0.5 s windup plus 0.8 s backswing is 1.3 s per attack.
		 attack_time = Time.time + f_attackDelay;
		 if(anim_mesh) anim_mesh.animation.Play(attack_windup_anim);
		 if(pre_fire) SoundManager.playSound(pre_fire);
	 }
	 if(Time.time > attack_time && !b_hadShot)
	 {
		 b_hadShot = true;
		 b_isAttacking = false; //done with windup locking of facing target and orientation movement
		 b_isReloading = true; //on backswing now, explicitly skipping agility adjustment of backswing timing
		
		 //fire bullet at the target
		 GameObject bullet = (GameObject)Instantiate(projectile,transform.position,transform.rotation);
		 ((dota_projectile)bullet.GetComponent(typeof(dota_projectile))).SetFierer(gameObject);
		 ((dota_projectile)bullet.GetComponent(typeof(dota_projectile))).SetTarget(enemy);
		 ((dota_projectile)bullet.GetComponent(typeof(dota_projectile))).speed = dota2unity * f_projectileSpeed;
         ((dota_projectile)(bullet.GetComponent(typeof(dota_projectile)))).b_uphill = uphill;
		 if(attack) SoundManager.playSound(attack);
		 if(anim_mesh) anim_mesh.animation.Play(attack_backswing_anim);
		 reload_time = Time.time + f_attackReload; //setup backswing for clip out
	 }
 }
 public virtual void CancelAttack()
 {
	 if(b_isAttacking) //cancel a windup, not a backswing
	 {
		// Infinity keeps both fire checks false until the next windup sets a new time.
		attack_time = Mathf.Infinity; //get out of conditionals
		b_isAttacking = false;
		if(anim_mesh) anim_mesh.animation.Rewind(attack_windup_anim); //clip it so we dont bug
	 }
 }
}

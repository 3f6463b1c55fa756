using UnityEngine;
using Pathfinding;

[System.Serializable]
public class dota_movement: MonoBehaviour
{
		public GameObject anim_mesh;//put the model's mesh with animations here
public string attack_windup_anim = "Attack_Windup"; //play an animation pretty much immediatly when an attack order is delivered
public string attack_backswing_anim = "Attack_Backswing"; //roll into this attack animation a very short amount of time into the windup... keep it short
public Transform our_hero;  //used for determining if the player is in the way of the creeps
	public bool b_isCreep = true; //this prevents body-blocking for heroes, would need adjusting if heroes could ever body-block

	private float next_step_time;
	public float step_interval = 1.75f;
	public AudioClip footstep_sound;
	public AudioClip wet_footstep_sound;
	public bool b_attacking;
	public bool b_moving;
	public float f_moveSpeed = 295; //the dota metric
	public float f_attackRange = 5500; //the dota metric
	private float f_turnRate = .55f; //the dota metric
	private float f_accRate = .15f; //Dota doesnt have acceleration so this is just for fun and looking like they are going with momentum
	private bool b_kicked_off;//this makes it never stop while attacking, the final waypoint isnt considered "final" until it doesnt lead to any more waypoints

	private float dota2unity = 0.00062f; //this is the conversion from DOTA2 world metrics to Unity's scale... it really is important to get this perfect since the pathing that Astar uses is proportionate to world-size
	private float rad2deg = 57.29578f; //radian to degree conversion factor
	
	public bool b_isFacing = true;
	private Vector3 g_target; //the desired position of someone issuing a move command
	public bool b_isTargetEnemy; //set if a move or attack command is given... attack will set this after setting b_enemytarget
	public bool b_inAttackRange; //refines known status to use with b_attackreduxtype
	public bool b_atTargetPos;
	private bool b_uphill; //sets if we are attacking a target that is above us

	private float f_repathDelay = 0.56f; //time between position updates on target secs
	private float f_repathTime; //time at which we should recalculate the path

	private float f_accumulatedSpeed; //used for accelerating up to full speed

	public GameObject go_enemy; //the guy we attacking.. could also just be the creep we were ordered to go to?
	public float nextWaypointDistance =  0.06f; //when checked to be at a waypoint along the line, if we are closer than this value, we consider it okay and stop moving on that axis
	private int currentWaypoint;//waypoitn we are next on the way to meeting
	private int lastWaypoint;  //used in determining if the last waypoint was 
	public Path path;  //all of the waypoints from A to B in a straight line.. probably doesnt always reset with a new path call which is very good.
	
	private Seeker seeker;
	private CharacterController controller;

	public bool b_attackStarted;

	private int i_bodyblock_count;
	
	
	
	public virtual void Reset()
	{	
		i_bodyblock_count = 0;
		b_attackStarted = false;
		go_enemy = null;
		b_isTargetEnemy = false;
		path = null;
		lastWaypoint = 1;
		currentWaypoint = 1;
		f_accumulatedSpeed = 0;
		f_repathTime = 0;
		
		b_uphill = false; //set by dota movement to use a chance of miss for projectiles if the attacker is attacking from a height advantage
		
		
		b_isTargetEnemy = false; //set if an enemy is the attack issued
		b_isFacing = true; //prevents having to do the determination of side of target and just turns me in place until set true by dota_movement
		b_kicked_off = false; //clear it so it will again "reset" when we try to move

	}
	public virtual void Start()
	{
		seeker = (Seeker)GetComponent(typeof(Seeker));
		controller = (CharacterController)GetComponent(typeof(CharacterController));

		
		b_isTargetEnemy = false;
		b_isFacing = true;

		
		
		// Spread repath times by up to 0.15 s either way so units ordered together do not all call
		// the pathfinder on the same tick; heroes then repath at 40% of that delay to track
		// targets more closely.
		f_repathDelay += Random.Range(-0.15f,0.15f);
		if(b_isCreep)
		{
			
		}
		else
		f_repathDelay *= 0.40f;
		
		// Requires a dota_rangedattack on the same object; without one this cast throws and Start
		// stops before the animation names are copied.
		attack_windup_anim = ((dota_rangedattack)gameObject.GetComponent(typeof(dota_rangedattack))).attack_windup_anim;
		attack_backswing_anim = ((dota_rangedattack)gameObject.GetComponent(typeof(dota_rangedattack))).attack_backswing_anim;
	}

	public virtual void CheckWeaponRange()
	{
		
		if(go_enemy)
	   {
			Vector3 dPos = new Vector3();
			dPos = this.transform.position - go_enemy.transform.position;
			var sqrMag = dPos.sqrMagnitude;
			// Compares squared distance against f_attackRange itself, so the field works as a
			// squared range in Unity units, not as a plain distance in game units.
			var remaining2 = sqrMag - f_attackRange;
			if( remaining2 < 0.20f)
			{
				b_inAttackRange = true;
				if (b_isTargetEnemy) b_atTargetPos = true; //we arrived...
			}
			else
			{
				// Once an attack has begun, drifting out of range does not clear b_inAttackRange,
				// so a started windup is not dropped by a target that steps away.
				if (!b_attackStarted)
				{
					b_inAttackRange = false; //set me to not be in range... for "realtime attack refinement"
				}
			}
		}
	}

 	/// <summary>
 	/// Order matters here: waypoints advance first, then facing and turning, then the range check,
 	/// then attack or move, and lastWaypoint is stored last so a waypoint change is seen for one
 	/// tick.
 	/// </summary>
 	public virtual void FixedUpdate () //used for most of the AI... note that this is getting executed at 60fps and thats HIGHER than DOTA2's 30fps engine rate.. therefore, we should unify anything
	{
		
		
		b_moving = false; //always assume we arent moving
		
		if (b_attackStarted) //I am attacking
		{
			
			((dota_rangedattack)GetComponent(typeof(dota_rangedattack))).StartAttacking(go_enemy,b_uphill); //make sure we are at the right rate of attack
		}
		
		
		if(path != null && currentWaypoint < path.vectorPath.Count) //basic support for waypoint handling... has to be checked before being dereferenced
		{
			
			Vector3 dPos = new Vector3();
			dPos = path.vectorPath[currentWaypoint] - transform.position;
			var sqrMag = dPos.sqrMagnitude;
			// nextWaypointDistance is compared with a squared distance, so 0.06 means about 0.245
			// units of real distance.
			if( sqrMag < nextWaypointDistance) //i am about to arrive at the next waypoint, so set to look for the one after it
			{
				
				// The final waypoint never advances, so currentWaypoint stays below the count and
				// the last branch below is reached only when a path has one point or fewer.
				if((  currentWaypoint + 1  ) >= path.vectorPath.Count) //the target is the last waypoint, this is where we arrive
				{
					//we arrived do nothing 
				}
				else
				currentWaypoint++; //the target is not the last waypoint, we just arrived at an intermediate
	
			}
			

		}


		////// DETERMINE IF I MAY Stop()

		if (!GetComponent<dota_rangedattack>().b_isAttacking && b_attackStarted == true) //sometime the dota_rangedattack cant finish out the backswing anim and move... so we force that for it
		{
			b_attackStarted = false;
		}

		//////
  
		Vector3 target3_1 = new Vector3();  //temporary vector3 for checking orientation... will be used for the final "select my target" code
		target3_1 = g_target; //default to desired position
		Vector3 target3_2 = new Vector3(); //temporary vector3 for checking orientation... will be used for the final "select my target" code
 		if(path != null)
		{ 
				 
			if(((  currentWaypoint + 1  ) < path.vectorPath.Count)) //the target is not the last waypoint, dont consider my arrival in any way
			{
				// Offset runs from the waypoint to this unit, so it points backwards; Move uses a
				// negative speed to match.
				target3_1 = (transform.position) - path.vectorPath[currentWaypoint];
				target3_2 = path.vectorPath[currentWaypoint];
				b_kicked_off = true;
			}
			else if(((  currentWaypoint + 1  ) == path.vectorPath.Count)) //the target is the last waypoint but i am not there yet
			{
				target3_1 = (transform.position) - path.vectorPath[currentWaypoint];
				target3_2 = path.vectorPath[currentWaypoint];
			}
			else//it IS the last waypoint and i am there
			{
				if (b_kicked_off)
				{
				print ("c -waypoints depleted");
				target3_1 = transform.position - g_target; //my offset is between me and the target position requested
				target3_2 = g_target; //desired position of target point...
				b_atTargetPos = true; //if it isnt true already, let the dota movement know i arrived

				b_kicked_off = false;
				}
			}
		}
		// Flattening y keeps slopes from counting toward facing angle or remaining distance.
		target3_1.y = 0; //normalize for plane distance

		///////TURNING AND RANGE MANIPULATION, nobody moves if i am not at least mostly facing my object
		if(!b_inAttackRange)
		CheckFacing(target3_1); //reset if needed, no rotation done though
		else
		b_isFacing = true;
		// A new waypoint always forces a turn check, even while in range.
		if(currentWaypoint != lastWaypoint) b_isFacing = false;

		
		if (!b_isFacing) Turn(target3_1,CheckTargetSide(target3_2)); //note we are using the actual target point not the position... this is because i am turning to either attack, or immediately then approach the actual point
		
		CheckWeaponRange(); //always good to know this realtime, plus we need it for the next step
		
	
		///////
		

		if (b_isTargetEnemy)
		{
			if(go_enemy)
			{
				// Repaths toward a live enemy at most once per f_repathDelay, so a moving target
				// is chased without a pathfinder call every tick.
				if(Time.time > f_repathTime && !go_enemy.GetComponent<dota_health>().dead) //prevents re-pathing until the time is good to do so... well still allows "good" pathing freshness for waypoints
				{	seeker.StartPath(this.transform.position, go_enemy.transform.position, OnPathComplete); //never really stops running pathfinder as long as I am attacking a target
					f_repathTime = Time.time + f_repathDelay; 
				}
			else if(go_enemy.GetComponent<dota_health>().dead)
			{
				b_isTargetEnemy = false; //start back on a movement command.. this took some perimeter checks I would drop in guis... 
				go_enemy = null;
				
				b_isFacing = true;
				RemoveTarget(go_enemy);
			}
			
			}
			else
			{
				b_isTargetEnemy = false; //start back on a movement command.. this took some perimeter checks I would drop in guis... 
				print ("dont have enemy but b_isTargetEnemy says I should");
			}
		}
		
	
		// 0.05 is squared, so arrival is within about 0.22 units of the current waypoint or
		// target.
		if (target3_1.sqrMagnitude < 0.05f)
		{
			if(!b_atTargetPos) b_atTargetPos = true; //only needs done once 
		}
		
		// All four must hold: facing, in range, holding an enemy and marked as arrived; any one
		// false means no attack this tick.
		if( (b_isFacing && b_inAttackRange && b_isTargetEnemy && b_atTargetPos )) //i am close enough and im targeting an enemy FINAL SANITY DECISION before attacking
		{
			b_attacking = true; //let the animator know
			b_moving = false; //dont take an extra step
			if((go_enemy.GetComponent<dota_health>().health > 0)) //make sure he isnt dead, ranged attack may do a backswing and too slow a reload time to prevent a shoot animation, if he dies in the backswing
			{
				AimAt(go_enemy); //resets my b_isFacing flag
				
				b_attackStarted = true;

				//check for targets later in dominion... this is for missing
				if(go_enemy.GetComponent<dota_height_regulator>())
				{
					// A target on a higher height layer makes this an uphill shot, which the
					// projectile turns into a miss chance.
					if(go_enemy.GetComponent<dota_height_regulator>().height_layer > gameObject.GetComponent<dota_height_regulator>().height_layer)
					b_uphill = true;
					else
					b_uphill = false; //attacking someone on an equal or lower height, no miss chance on projectiles
				}
				else
				b_uphill = false;
				
				((dota_rangedattack)(GetComponent(typeof(dota_rangedattack)))).StartAttacking(go_enemy,b_uphill);
			}

		}
		else
		{
			b_attacking = false;
		}
		
		if(!b_atTargetPos && b_isFacing && !b_inAttackRange) //not close, we are going to move babe!
		{
		Move(target3_1.sqrMagnitude);
		// More than three ticks in a row of slowed body-blocked moving tell the creep AI it is
		// blocked.
		if(b_isCreep && (i_bodyblock_count > 3) ) GetComponent<dota_AI_creep>().b_amBodyBlocked = true;
		}
		
		lastWaypoint = currentWaypoint;
		
		Animate();
		
	}
	
	public virtual void Animate () //this function handles the clip transitions that the creeps do
	{
		if(b_moving && !b_attacking)
		{
			if(anim_mesh)
			{
				anim_mesh.animation.CrossFade("Run",0.15f);//just keep doing this over and over...?
			    if (footstep_sound)
				{
					
					// Footsteps play at most once per step_interval; the idle branch sets the
					// timer to 0 so the first step after stopping sounds at once.
					if(Time.time > next_step_time)
					{
						
						
						// Height layer 0 takes the wet footstep sound, and if no wet clip is set
						// that layer plays nothing.
						if( GetComponent<dota_height_regulator>().height_layer == 0)//if we are in the water, lets play that sound instead
						{
							if(wet_footstep_sound) SoundManager.playSound(wet_footstep_sound); //dont congest the sound manager... we really dont need footsteps right now because the creep should just feel cohesive when swimming by his legs off screen...
						}
						else
						SoundManager.playSound(footstep_sound);

						
						next_step_time = Time.time + step_interval;
					}
					
				}
			}
		}
		else if(!b_attacking && !b_moving)
		{
			next_step_time = 0;
			if(anim_mesh)
			{
				if( !anim_mesh.animation.IsPlaying(attack_windup_anim) && !anim_mesh.animation.IsPlaying(attack_backswing_anim))
				anim_mesh.animation.CrossFade("Idle",0.15f);
			}
		}
	}
	public virtual bool CheckTargetSide(Vector3 cur_target) //input is the point we want to turn to face... used to determine which givein temporary flip variable to use
	{
		// Positive local x means the point is to this unit's right; zero counts as left.
		Vector3 locPos = transform.InverseTransformPoint(cur_target);
		 bool right;
		if(locPos.x > 0.0f) right= true;
		else if (locPos.x <= 0.0f) right = false;
		else right = false;		
		
		return right;
	}
	
	public virtual void SetTarget(Vector3 targetPos, bool isEnemy, GameObject enemy)
	{
		
		bool enemyMatch = true;
		
		// With enemyMatch always true, only a repeat enemy order for the same enemy keeps the
		// current state and just repaths; any other order clears attack, facing and range flags.
		if(isEnemy== b_isTargetEnemy && (enemy == go_enemy) && isEnemy == enemyMatch)
		{
			g_target = targetPos;
			seeker.StartPath(this.transform.position,targetPos,OnPathComplete);
		}
		else
		{
		b_attackStarted = false; //not attacking a new target even before computing it thanks?
		b_atTargetPos = false;
		b_isFacing = false;
		b_inAttackRange = false;
		b_kicked_off = false;
		
		g_target = targetPos;
		// Switching enemies cancels a windup in progress but leaves a backswing to run out.
		if(enemy != go_enemy) GetComponent<dota_rangedattack>().CancelAttack(); //quick reverse cancel
		b_isTargetEnemy = isEnemy;
		go_enemy = enemy;
		
		//look for friendlies to protect
if(isEnemy && go_enemy.GetComponent(typeof(dota_movement)) && go_enemy.GetComponent<dota_movement>().b_isCreep && go_enemy.GetComponent<dota_health>().team == GetComponent<dota_health>().team && (go_enemy.GetComponent<dota_health>().health > (go_enemy.GetComponent<dota_health>().max_health * .5f)))
		{
			b_isTargetEnemy = false; //dont turn this creep offensive
			go_enemy = null; //no enemy now
			
		}
		
		seeker.StartPath(this.transform.position,targetPos,OnPathComplete); //we always generate a new path when we run into this OK i think
		}
	}
	public virtual void Stop()
	{
		b_atTargetPos = true;
		b_isFacing = true;
		GetComponent<dota_rangedattack>().CancelAttack();
		print ("STOP! canceling move");
	} 
	

	
	public virtual void AimAt(GameObject aim_target)
	{

		// 0.55 rad per tick is about 31.5 degrees, the most one call may rotate.
		float curTurnRate = (f_turnRate * rad2deg); //its a vector... offset
		Vector3 AimTarget = ( gameObject.transform.position);
		Vector3 getAngle = ( aim_target.transform.position);
		AimTarget.y = 0;
		getAngle.y = 0;
		Vector3 inHeadingOnAxis = (AimTarget - getAngle); 
		float angle1 = Vector3.Angle(inHeadingOnAxis, transform.forward);
		bool flip = CheckTargetSide(getAngle);
		// Angles under 0.03 degrees are treated as already facing; larger ones turn by up to one
		// tick's rate toward the target.
		if(angle1 >= 0.03f)
		{
		if(angle1 > curTurnRate)
		{
		
		if(flip) curTurnRate *= -1;
		
		gameObject.transform.Rotate(0,curTurnRate,0,Space.Self);
		b_isFacing = true;
		}
		else
		{
	   	if(flip) angle1 *= -1; //rotate the other way
		b_isFacing = true;
		gameObject.transform.Rotate(0,angle1,0,Space.Self);
		}
		}
		else
		{
		b_isFacing = true; //i thought i was the same on both angles
		}
}

	public virtual void Turn (Vector3 turn_target, bool flip) { //this converts the turn rate and figures out the turn rate relative to the target we are turning to 





    
		// Vector3.Angle is unsigned, 0 to 180, so the side comes from flip and the sign is applied
		// by hand.
		float curAngleBottom = Vector3.Angle(turn_target, transform.forward);
		
  
		float curTurnRate = (f_turnRate * rad2deg);
		
		// If the remaining angle fits within one tick's turn, snap the rest of the way instead of
		// overshooting.
		if (!(curTurnRate < curAngleBottom))
		{
		 	if(flip) curAngleBottom *= -1; //rotate the other way
			transform.Rotate(0,curAngleBottom,0,Space.Self);
		}
		else
		{
			if(flip) curTurnRate *= -1;
			
			transform.Rotate(0,curTurnRate,0,Space.Self); //normal turn based on turn rates
		}
		

		
		if(curAngleBottom < 0.02f)  //now with turnrates of course this will be hit WAY less... so what i need is to do a raw clamp before checkfacing happens
		{
		b_isFacing = true;
		}
	}
	
	public virtual bool CheckFacing(Vector3 point) //run straight angle 
	{
		Vector3 flatForward =  transform.forward;
		flatForward.y = 0; //nullify the y space
		point.y = 0; //normalize for side to side side ONLY
		float direction = Vector3.Angle (point,flatForward); //the original position, i like this because it can express our target if we are not "really" always facing the way we want to be facing FROM THE BEGINNING without having to use a participating proxy object and fancy matrix to do so, although i might end up being forced to use them if it helps me with infinite signed index making sure my signed angles are always applicable...? IDK, maybe because b_isFacing is not really a guarantee if I do it this way!
	    bool isFacing;
		// Only an exact zero angle counts as facing, so in practice Turn's 0.02-degree snap is
		// what ends turning.
		if(direction == 0)
		{
  		b_isFacing = true;
			isFacing = true;
		}
		else
		{
		b_isFacing = false;
			isFacing = false;
		}

		return isFacing;
	}
	public virtual void Move(float remaining2) //converts to dota move speed to unity move speed
    {
		// 295 * 0.00062 is about 0.183 units per fixed tick.
		float curMoveSpeed = f_moveSpeed * dota2unity;
		// remaining2 is a squared distance, so the cap ends movement early; at 0.01 squared (0.1
		// units) the step is cut to 0.01.
		if(curMoveSpeed > remaining2) curMoveSpeed = remaining2; //dont overshoot if remaining distance is small!
		curMoveSpeed *=-1; //requires negative speed to not move backwards...
		
		if(b_isCreep && our_hero)
		{
			//determine side of hero
			Vector3 locPos = transform.InverseTransformPoint(our_hero.position);
			
			// The hero counts as in the way when it is within 0.35 units to either side and up to
			// 2.5 units along local -z, the direction the negative speed moves.
			if(locPos.x < 0.35f && locPos.x > -0.35f && locPos.z > -2.5f && locPos.z < 0) //the creep is gonna bonk the hero if it keeps going in this direction... i do this based on my mesh side... its the human-player model from dota. I hand pick values I like for level design checking to be sure that nobody would be body blocked or stuck on anothers legs etc...
			{
				// Blocked creeps creep forward at a tenth of their speed instead of stopping, and
				// each such tick counts toward the blocked flag.
				curMoveSpeed*=.1f; //reduce speed for bodyblockers only
				i_bodyblock_count++;
			} 
			else
			{
			i_bodyblock_count = 0;
			}
		}
			b_moving = true;
			transform.Translate(0, 0, curMoveSpeed, Space.Self); //combines dota2 speed with unity speed to form working speed

    }
	
	public virtual void OnPathComplete (Path p) //basic refresh on 
	{
		
		if(!p.error)
		{			
			path = p; //whatever it is... the path is whatever it said it is
			
			// Index 0 is the start point, so walking begins at waypoint 1.
			lastWaypoint = 1;
			currentWaypoint = 1;
			b_kicked_off = false;
		}
		else
		{
		path = null;
		}
		// Any finished path, failed or not, clears arrival and facing so the unit re-turns and
		// re-checks before moving.
		b_atTargetPos = false; //basics say that on completed path, im no longer at the target.. even tho atTargetPos will be corrected to true with math on fault... it can screw up again...
		b_isFacing = false;
		
	}
	public virtual void RemoveTarget (GameObject dead_guy) //garbage control for unselecting things that are dead...
	{
		if(go_enemy == dead_guy)
		{
			go_enemy = null; 
			b_isTargetEnemy = false;
		}
	}
}

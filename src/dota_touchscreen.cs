/*
 * Turns touch input, or right-mouse input when b_mouseMode is set, into hero orders and camera
 * panning. Each Update decides whether a finger is down, casts a ray from the screen point, and
 * remembers the hit in current_hit. A quick release then targets the nearest live enemy near the
 * hit, orders a move onto layer-13 ground, or stops the hero when the release lies in the
 * lower-left region. A hold longer than f_tapTime drags dota_camera.desired_position instead. The
 * per-frame fields (last position, delta, b_wasFingerDown) carry state from one Update to the
 * next.
 */
using UnityEngine;

[System.Serializable]
public class dota_touchscreen : MonoBehaviour {

	public bool b_mouseMode;

	public float w_conversion;
	public float h_conversion;
	public float sizefactor_x;
	public float sizefactor_y;

	public GUIText onScreenError;
	
	public AudioClip click_sound;

	bool b_inStop;

	float touchX;
	float touchY;
	
	float lastX;
	float lastY;
	
	float deltaX;
	float deltaY;
	
	float lostDeltaX;
	float lostDeltaY;
	
	Vector3 v3_finger_point;
	
	bool b_enemyPressed;
	
	/// <summary>
	/// Seconds that divide a tap from a drag; f_fingerHoldTime is compared against it both for the
	/// release test and for the two drag branches.
	/// </summary>
	float f_tapTime = 0.15f;

	/// <summary>
	/// Grows every frame and is reset to zero only when a touch begins or the right mouse button
	/// goes down.
	/// </summary>
	public float f_fingerHoldTime;

	float dota2unity = 0.04f;

	/// <summary>
	/// Compared with the true distance, not a squared one.
	/// </summary>
	float f_valid_enemy_click_range = 2.8f;

	public GameObject go_enemy;
	public GameObject Hero;
	public GameObject Marker;
	public GameObject anim_marker;

	public bool b_fingerDown;
	public bool b_wasFingerDown;

	public RaycastHit current_hit;
	
	
	public virtual void Start () {
		
		if (Application.isEditor)
        {
			print("We are running this from inside of the editor!");
			b_mouseMode = true;
		}
		
		// On a 1100-pixel-wide screen this gives 0.5; the factors scale only the banked lostDelta
		// movement when a drag starts.
		sizefactor_x = 550 / (float)Screen.width;
		sizefactor_y = 700 / (float)Screen.height;
		
		print ("size factor x = " + sizefactor_x);
		
		// On a miss CastRay returns a RaycastHit with no collider.
		current_hit = CastRay();

		h_conversion = 0.17857143f;
		w_conversion = 0.22727273f;

		Hero.GetComponent<dota_movement>().b_isFacing = false;
		Hero.GetComponent<dota_movement>().b_atTargetPos = true;
		Hero.GetComponent<dota_movement>().b_inAttackRange = true;

		 
	}
	
	
	public virtual void Update () {

		f_fingerHoldTime += Time.deltaTime;
		
		if (Input.touchCount > 0) {

			b_fingerDown = true;
			
			if (Input.touches[0].phase == TouchPhase.Began) {

				f_fingerHoldTime = 0;
				
				onScreenError.text = "BAM!";
			}

		}

		else if (!b_mouseMode){
			b_fingerDown = false;
			
			touchX = 0;
			touchY = 0;
			
			lastX = 0;
			lastY = 0;
			
			deltaX = 0;
			deltaY = 0;

			lostDeltaX = 0;
			lostDeltaY = 0;

		}
		
		if (b_mouseMode) {
			
			// Button 1 is the right mouse button, which stands in for the finger.
			if (Input.GetMouseButtonDown (1)) {
				f_fingerHoldTime = 0;
			}
			
			if (Input.GetMouseButton (1)) {
			
				b_fingerDown = true;
				
			} else {
				 
				b_fingerDown = false;
			}
		}


		if (Input.touchCount > 0) {
			
			touchX = Input.touches[0].position.x;
			touchY = Input.touches[0].position.y;
			
			// Seeds the last position from the first touch so the first delta is zero rather than
			// a jump from the screen origin.
			if ((lastX == 0) && (lastY == 0)) {
				
				lastX = touchX;
				lastY = touchY;
			}
		}
		
		if (b_mouseMode) {
			
			// In mouse mode the cursor overwrites any touch position.
			touchX = Input.mousePosition.x;
			touchY = Input.mousePosition.y;	
		
		}
		
		if (b_fingerDown) { 

			// Kept in a field because the release frame casts no ray and must reuse this hit and
			// b_inStop from the last held frame.
			current_hit = CastRay();
			
			v3_finger_point = current_hit.point;

			// A point is in the stop region only when x lies between 1 and
			// Screen.width*w_conversion and y lies between 1 and Screen.height*h_conversion.
			if ((touchX >= Screen.width * w_conversion) || (touchX <= 1) ||(touchY >= Screen.height * h_conversion) ||(touchY <= 1)) {

					b_inStop = false;
				
			} else {
				
					
				b_inStop = true;
			}
		}

		// A tap is a release, meaning down last frame and up now, within f_tapTime of 0.15
		// seconds; the hit point used is from the last frame the finger was down, and a tap where
		// the ray hit nothing does nothing.
		if ((b_wasFingerDown) && (!b_fingerDown) && (f_fingerHoldTime < f_tapTime) && current_hit.collider) {

			// This search also clears b_selected on every tagged enemy, so each tap deselects all
			// enemies before it may select one.
			go_enemy = FindClosestEnemy( v3_finger_point );
			
			if (go_enemy) {
				
				float f_enemy_dist = (v3_finger_point - go_enemy.transform.position).magnitude;
				
				// An enemy 2 units from the hit is pressed; one 3 units away is not, so the tap
				// falls through to the ground-move branch.
				if (f_enemy_dist < f_valid_enemy_click_range) {

					b_enemyPressed = true;
				}
			}
			
			if (!b_inStop) {
				
				if (b_enemyPressed) {

				 	Hero.GetComponent<dota_movement>().SetTarget (go_enemy.transform.position, true, go_enemy);
					
					go_enemy.GetComponent<dota_health>().b_selected = true;

				} else {

					// Only colliders on layer 13 take a move order; taps on other layers still
					// move the marker below.
					if(current_hit.collider.gameObject.layer == 13){
						
						Hero.GetComponent<dota_movement>().SetTarget (v3_finger_point, false, null);
						
						
					}else{
						//stay where you are, can't let you reach this spot
						print("un-walkable ground!");
					}

				}

				MoveMarker( v3_finger_point );

			} else {
				
				print("stop!");
				
				Hero.GetComponent<dota_movement>().Stop();
			}
			
			b_wasFingerDown = false;
			
		}


			
		else if ((b_fingerDown) && (f_fingerHoldTime >= f_tapTime)) {
			
			Camera.main.GetComponent<dota_camera>().desired_position.x = Camera.main.GetComponent<dota_camera>().desired_position.x - lostDeltaX * dota2unity * sizefactor_x;
			Camera.main.GetComponent<dota_camera>().desired_position.z = Camera.main.GetComponent<dota_camera>().desired_position.z - lostDeltaY * dota2unity* sizefactor_y;
							
			lostDeltaX = 0;
			lostDeltaY = 0;
			
			// deltaX/deltaY still hold the movement measured at the end of the previous Update,
			// because the new delta is only computed further down.
			Camera.main.GetComponent<dota_camera>().desired_position.x = Camera.main.GetComponent<dota_camera>().desired_position.x - deltaX * dota2unity;
			Camera.main.GetComponent<dota_camera>().desired_position.z = Camera.main.GetComponent<dota_camera>().desired_position.z - deltaY * dota2unity;

		}
		
		
		else if ((b_fingerDown) && (f_fingerHoldTime < f_tapTime)) {
			
			// During the tap window 40% of the motion is banked; three 10-pixel moves bank 12
			// pixels.
			lostDeltaX = lostDeltaX + deltaX * 0.4f;
			lostDeltaY = lostDeltaY + deltaY * 0.4f;
			
		}

		deltaX = touchX - lastX;
		deltaY = touchY - lastY;
		
		lastX = touchX;
		lastY = touchY;
		
		b_wasFingerDown = false;
		
		
		// b_fingerDown is cleared after being copied, so it must be set again by the input checks
		// in each frame. b_enemyPressed is likewise reset for every tap.
		b_wasFingerDown = b_fingerDown;

		b_fingerDown = false;
		
		b_enemyPressed = false;
	
	}
	
	
	public virtual void FixedUpdate(){
		
	}
	

	public virtual void MoveMarker(Vector3 hit) {

		Marker.transform.position = hit;	

		if (click_sound) {
			SoundManager.playSound(click_sound);
		}

		anim_marker.animation.Rewind("press");
		anim_marker.animation.Play("press");

	}
	

	public virtual RaycastHit CastRay() {

		float cam_height = transform.camera.transform.position.y - Hero.transform.position.y;


		RaycastHit hit;
		hit = new RaycastHit();

		Ray ray = Camera.main.ScreenPointToRay( new Vector3(touchX, touchY , cam_height));			
		if (b_mouseMode) {
			// In mouse mode the ray comes from the live cursor, not from touchX/touchY.
			ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cam_height));
			
		}

		// Tests all layers at unlimited range and ignores the return value, so a miss leaves hit
		// at its default.
		Physics.Raycast(ray, out hit, Mathf.Infinity);
		
		return hit;
		
	}
	
	
	/// <summary>
	/// Compares squared distances and skips dead enemies. It returns null when no live enemy
	/// carries the tag.
	/// </summary>
	public virtual  GameObject FindClosestEnemy(Vector3 position) {
		
		GameObject[] gos  = null;
		
		gos = GameObject.FindGameObjectsWithTag("Enemy");
		
		GameObject closest = null;
		float distance = Mathf.Infinity;
		
		
		foreach (GameObject go in gos) {

			go.GetComponent<dota_health>().b_selected = false;

			Vector3 diff =  go.transform.position - position;
				float curDistance = diff.sqrMagnitude;

				if (curDistance>=distance) {	
					continue;
				}

				if (go.GetComponent<dota_health>().dead) {	
					continue;
				}

				closest = go;
				distance = curDistance;


		}
		
		return closest;
		
	}


}

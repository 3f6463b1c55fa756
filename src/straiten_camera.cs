/*
 * While b_straiten is true, eases this object's rotation toward go_strait by 6 times deltaTime
 * each frame. It also keeps MouseLook's stored rotations at zero. ToggleStraiten flips the flag.
 */
using UnityEngine;

[System.Serializable]
public class straiten_camera : MonoBehaviour {

	public GameObject go_strait;

	public bool b_straiten;

	

	public virtual void Start () {
	
	}
	
	public virtual void Update () {


			if (b_straiten) {

				transform.rotation = Quaternion.Lerp (transform.rotation,  go_strait.transform.rotation, Time.deltaTime * 6);

				GetComponent<MouseLook>().rotationY = 0;
				GetComponent<MouseLook>().rotationX = 0;

			}


	}

	
	
	public virtual void ToggleStraiten(){
		

			if (b_straiten) {

				b_straiten = false;

			} else {

				b_straiten = true;

			}



	}
	
}

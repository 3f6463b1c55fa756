/*
 * Shows a floating text message. SpawnMessage picks a colour from words in the text, makes the
 * text opaque and starts a 0.7-second hold. Update then raises the text 3 units per second and,
 * once the hold ends, fades alpha by 1 per second. It destroys the object at zero alpha, so a
 * message lasts about 1.7 seconds.
 */
using UnityEngine;

[System.Serializable]
public class pop_message : MonoBehaviour {

	public TextMesh text3d;
	public GameObject text_go;
	
	
	public bool b_showTime;
	
	public float f_lifeTime;
	float f_life = .7f;

	public virtual void Start () {
		
	}
	
	public virtual void SpawnMessage (string msg_text)
	{
		Color c;
		
		// Only blue and green are set here, so red keeps its previous value. A later match
		// overrides the channels it sets.
		if (msg_text.Contains("+")) {

			c = text3d.color;
			c.b = .2f;
			c.g = .85f;
			text3d.color = c;

		}
		
		if (msg_text.Contains("Denied")) {
			c = text3d.color;
			c.r = .15f;
			c.b = .15f;
			c.g = 1;
			text3d.color = c;
			

		}
		
		if (msg_text.Contains("Too")) {
			c = text3d.color;
			c.r = 1;
			c.b = .4f;
			c.g = .4f;
			text3d.color = c;
			
			
		}		

	
	
		text3d.text = msg_text;
		
		c = text3d.color;
		c.a = 1;
		text3d.color = c;
		
		f_lifeTime = Time.time + f_life;
		
		b_showTime = true;
		
	}
	
	

	public virtual void Update () {
		
		if (b_showTime) {
			
			Vector3 pos = text_go.transform.position;
			pos.y = pos.y + 3 * Time.deltaTime;
			text_go.transform.position = pos;
		
			
			
			if (Time.time > f_lifeTime) {
				
				Color c = text3d.color;
				c.a = c.a - 1 * Time.deltaTime;
				text3d.color = c;
			
				if (text3d.color.a <= 0) {
					
					Destroy(gameObject);
				}
			}
			
			
			
			
			
		}
		
	}


}

/*
 * Mirrors a TextMesh as a shadow. The text is copied once after 0.05 seconds. Each frame the alpha
 * is set to the source alpha minus 0.64, so the shadow reaches zero when the source alpha drops to
 * 0.64.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class text_shadow3d : MonoBehaviour {

	public TextMesh daddy;

	public virtual IEnumerator Start () {

		
		yield return new WaitForSeconds(.05f);
		
		gameObject.GetComponent<TextMesh>().text = daddy.text;
	}
	
	public virtual void Update () {
		Color c = gameObject.GetComponent<TextMesh>().color;
		c.a = daddy.color.a - 0.64f;
		gameObject.GetComponent<TextMesh>().color = c;
		

	}

}

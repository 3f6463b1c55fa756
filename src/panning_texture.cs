/*
 * Scrolls the renderer material's texture offsets by uvAnimationRate per second in LateUpdate. The
 * main texture moves at the full rate and _BumpMap at half that rate.
 */
using UnityEngine;

[System.Serializable]
public class panning_texture : MonoBehaviour {

	public GameObject ourselves;


	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	
	public Vector2 uvOffset = Vector2.zero;

	
	public virtual void LateUpdate () {
		
		uvOffset += (uvAnimationRate * Time.deltaTime);
		
		renderer.material.mainTextureOffset = uvOffset;
		
		renderer.material.SetTextureOffset ("_BumpMap", uvOffset*.5f);
		

	}

}

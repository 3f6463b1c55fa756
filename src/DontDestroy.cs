/*
 * Calls DontDestroyOnLoad on itself in Start so that it survives scene loads.
 */
using UnityEngine;

[System.Serializable]
public class DontDestroy : MonoBehaviour
{
	public virtual void  Start()
	{
		DontDestroyOnLoad(this);
	}

	public virtual void  Update()
	{
	}
}

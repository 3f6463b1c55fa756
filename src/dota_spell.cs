/*
 * Defines a spell component whose virtual methods are all empty, so any behaviour comes from
 * overriding them.
 */
using UnityEngine;

[System.Serializable]
public class dota_spell : MonoBehaviour
{
	public virtual void Start ()
	{
		
	}
	public virtual void Update ()
	{
		
	}
	
	public virtual void Upgrade()
	{
		
	}
	
	/// <summary>
	/// Takes both an object target and a point target; an override can use either.
	/// </summary>
	public virtual void Cast(GameObject go_target, Vector3 v3_target)
	{
		
	}
}

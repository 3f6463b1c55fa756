/*
 * Holds four ability objects and six item slots as cast entry points; only CastAbility1 does
 * anything, calling Cast on the dota_spell component of ability1.
 */
using System;
using UnityEngine;

[Serializable]
public class dota_hero_item_and_spells : MonoBehaviour
{
	public GameObject ability1;

	public GameObject ability2;

	public GameObject ability3;

	public GameObject ability4;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Passes a null target and Vector3.zero, and needs ability1 to carry a dota_spell component.
	/// </summary>
	public virtual void CastAbility1()
	{
		((dota_spell)ability1.GetComponent(typeof(dota_spell))).Cast(null, Vector3.zero);
	}

	public virtual void CastAbility2()
	{
	}

	public virtual void CastAbility3()
	{
	}

	public virtual void CastAbility4()
	{
	}

	public virtual void CastItemSlot1()
	{
	}

	public virtual void CastItemSlot2()
	{
	}

	public virtual void CastItemSlot3()
	{
	}

	public virtual void CastItemSlot4()
	{
	}

	public virtual void CastItemSlot5()
	{
	}

	public virtual void CastItemSlot6()
	{
	}
}

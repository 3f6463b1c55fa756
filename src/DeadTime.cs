/*
 * Destroys its own GameObject deadTime seconds after Awake, or at the end of the current frame
 * when deadTime is zero.
 */
using UnityEngine;

[System.Serializable]
public class DeadTime : MonoBehaviour
{
    public float deadTime = 0f;

    public virtual void  Awake()
	{
        Destroy(gameObject, deadTime);
    }
}

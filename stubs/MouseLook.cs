// Stand-in for Standard Assets' MouseLook: the angles that straiten_camera zeroes.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float rotationX;
	public float rotationY;
}

/*
 * Each frame writes the y part of a rotation facing away from northPole into this object's
 * rotation.
 */
using UnityEngine;

[System.Serializable]
public class Compass  : MonoBehaviour {
	
	public GameObject northPole;
	public void Update ()
	{
		Quaternion q;
		float rotY;
		rotY = Quaternion.LookRotation(this.transform.position- northPole.transform.position).y;
		q = this.transform.rotation;
		q.y = rotY;
		this.transform.rotation = q;
	}
}

/*
 * Turns the object every frame to face myTarget's position.
 */
using UnityEngine;

[System.Serializable]
public class CamFollow : MonoBehaviour {
	
	public GameObject myTarget;
	
	public void Update ()
	{
		this.transform.LookAt(myTarget.transform.position);
	}
}

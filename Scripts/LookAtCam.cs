/*
 * Turns the object every frame to face the main camera.
 */
using UnityEngine;

[System.Serializable]
public class LookAtCam : MonoBehaviour {
	
	public void Update ()
	{

		this.transform.LookAt(Camera.main.transform.position);

		
	}
}

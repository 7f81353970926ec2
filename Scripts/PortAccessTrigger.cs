/*
 * Pushes any rigidbody upward with a force of 10 along world up when it enters, stays in, or
 * leaves this trigger.
 */
using UnityEngine;

[System.Serializable]
public class PortAccessTrigger : MonoBehaviour {

	public void OnTriggerEnter (Collider other)
	{
		if(other.attachedRigidbody)
			other.attachedRigidbody.AddForce(Vector3.up *10);
	}
	public void OnTriggerExit (Collider other)
	{
		if(other.attachedRigidbody)
			other.attachedRigidbody.AddForce(Vector3.up *10);
	}
	public void OnTriggerStay (Collider other)
	{
		if(other.attachedRigidbody)
			other.attachedRigidbody.AddForce(Vector3.up *10);
	}
}

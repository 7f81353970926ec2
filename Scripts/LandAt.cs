using UnityEngine;

[System.Serializable]
public class LandAt : MonoBehaviour {
	public GameObject myTarget;

	/// <summary>
	/// Reads its transform but changes nothing; myTarget goes unused here.
	/// </summary>
	public void Update ()
	{
		Transform stuff;
		stuff = this.transform;
	}
}

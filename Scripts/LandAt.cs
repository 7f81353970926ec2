using UnityEngine;

[System.Serializable]
public class LandAt : MonoBehaviour {
	public GameObject myTarget;

	/// <summary>
	/// Changes nothing; myTarget goes unused here.
	/// </summary>
	public void Update ()
	{
	}
}

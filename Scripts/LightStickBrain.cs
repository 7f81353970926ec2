/*
 * Holds a static lightsOn flag shared by every instance and a per-object planted flag.
 */
using UnityEngine;

[System.Serializable]
public class LightStickBrain : MonoBehaviour {
	public static bool lightsOn = false;
	public bool planted = false;

	public void Update ()
	{

		if(lightsOn)
		{
		}
	}
}

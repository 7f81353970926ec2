/*
 * Holds a public Camera reference and an empty Main method.
 */
using UnityEngine;

public class TriggerTest : MonoBehaviour {

	public Camera myCam;

	public void Main()
	{

	}

}

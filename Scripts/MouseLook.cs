using UnityEngine;

/// <summary>
/// Turns its camera with the mouse while navigation is on; RoverCommandScript toggles navigation
/// on the active camera with Fire2.
/// </summary>
public class MouseLook : MonoBehaviour {

	public bool navigation;
	public float sensitivity = 5;

	public void toggleNavigation()
	{
		navigation = !navigation;
	}

	public bool checkNavigation()
	{
		return navigation;
	}

	public void Update ()
	{
		if(navigation)
		{
			transform.Rotate(Vector3.up * (Input.GetAxis("Mouse X") * sensitivity));
			transform.Rotate(Vector3.right * (Input.GetAxis("Mouse Y") * -sensitivity));
		}
	}
}

/*
 * Each frame scans every object tagged ReedSwitch and colours this renderer green if any lies
 * between 0.65 and 0.73 units away, otherwise red, with canDock holding the result; 0.70
 * qualifies, while 0.60 and 0.80 do not.
 */
using UnityEngine;

[System.Serializable]
public class ProximitySwitch : MonoBehaviour {
	public GameObject activeCamera;
	public bool canDock;
	public void Update ()
	{
		var reedSwitches = GameObject.FindGameObjectsWithTag("ReedSwitch");

		float distance =0;
		canDock = false;
		for(int i=0 ; i < reedSwitches.Length; i++)
		{
			distance = distanceTo(reedSwitches[i]);

			if(distance > .73f)
			{
				continue;
			}
			if(distance < .65f)
			{
				continue;
			}
			canDock = true;
			break;
		}

		if(canDock)
			this.renderer.material.color = Color.green;
		else
			this.renderer.material.color = Color.red;
	}
	public float distanceTo(GameObject myTarget)
	{
		return (Vector3.Distance( this.transform.position , myTarget.transform.position));
	}
}

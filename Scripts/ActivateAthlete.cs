/*
 * Drives every animation state on the object: while activated they play at normal speed until any
 * passes lockTime, then all are held frozen at that time; otherwise they stay paused.
 */
using UnityEngine;

[System.Serializable]
public class ActivateAthlete : MonoBehaviour {
	
	public bool activated;
	public bool locked;

	public float lockTime=5;

	public void Update ()
	{
		if(locked)
		{
			foreach (AnimationState animState in animation) 
			{
				animState.time = lockTime;
			}
		}
		else
		{
			if(activated)
			{
				// Loop over every animation state on the object:
				foreach (AnimationState animState in animation) 
				{
					// Turn it on
					animState.speed = 1;
					if(animState.time > lockTime )
						locked = true;
				}		
			}
			else
			{
				foreach (AnimationState animState in animation) 
				{
					animState.speed = 0;
				}
			}
		}

	}
}

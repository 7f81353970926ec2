/*
 * Walks the object around the myTarget waypoints in order each physics step. While it is farther
 * than switchDistance, it turns toward the target, steps forward by mySpeed and snaps its height
 * to the active terrain. Once close enough, the index moves on and wraps to the first waypoint.
 */
using UnityEngine;

public class xGoToThere : MonoBehaviour {

public float mySpeed;
public GameObject[] myTarget;
public int currentTarget=0;
public float switchDistance=10;


public void FixedUpdate() {
// A missing or destroyed target tests false, so the step does nothing and the index stays put.
if  (myTarget[currentTarget]){
	
	if  (distanceTo(myTarget[currentTarget])>switchDistance){
		lookAt(myTarget[currentTarget],0);
		transform.Translate(Vector3.forward*mySpeed);
	

		
				 // SampleHeight is relative to the terrain, so the terrain's own y is added back.
				 var position = Terrain.activeTerrain.SampleHeight(transform.position);
				 transform.position = new Vector3(transform.position.x, position + Terrain.activeTerrain.transform.position.y, transform.position.z);


		
		}else {
		// Example: with three targets, index 2 becomes 3 and wraps to 0.
		currentTarget += 1;
		if (currentTarget >= myTarget.Length) {
			currentTarget=0;
		}
	}

}

}



/// <summary>
/// This clears the quaternion's x and z components after LookAt. It then adds a random yaw of up to
/// rangeOfMistake degrees, which is none for the 0 passed above.
/// </summary>
public void lookAt(GameObject targetObject, float rangeOfMistake) {
			transform.LookAt(targetObject.transform.position);
			var rotation = transform.rotation;
			rotation.x=0;
			transform.rotation = rotation;
			rotation = transform.rotation;
			rotation.z=0;
			transform.rotation = rotation;
			transform.Rotate(Vector3.up,Random.Range(-rangeOfMistake,rangeOfMistake));
}
	
public float distanceTo(GameObject myTarget){
	return  Vector3.Distance(transform.position,myTarget.transform.position);

	}
    
public void Main()
{

}

}

/*
 * Walks the object from target to target in myTarget, wrapping to the first after the last, and
 * sets its height onto the active terrain surface after every move.
 */
using UnityEngine;

[System.Serializable]
public class GoToThere : MonoBehaviour {
	public float mySpeed;
	public GameObject[] myTarget;
	public int currentTarget = 0;
	public float switchDistance =10;

	public void FixedUpdate ()
	{
		// An empty entry at the current index halts all movement, because the index only advances
		// on arrival.
		if(myTarget[currentTarget]){
			if(distanceTo(myTarget[currentTarget]) > switchDistance)
			{

				lookAt(myTarget[currentTarget],0);
				this.transform.Translate(Vector3.forward * mySpeed);
				float position;
				position = Terrain.activeTerrain.SampleHeight(this.transform.position);

				// SampleHeight is measured from the terrain's own position, so that terrain's y is
				// added to give a world height.
				this.transform.position = new Vector3(this.transform.position.x,position + Terrain.activeTerrain.transform.position.y,this.transform.position.z);

			}
			else
			{
				// With three targets the index runs 0, 1, 2, 0.
				currentTarget++;
				if(!(currentTarget < myTarget.Length))
					currentTarget =0;
			}
		}
	}
	public void lookAt(GameObject targetObject, float rangeOfMistake)
	{
		this.transform.LookAt(targetObject.transform.position);
		Quaternion tempRot;
		tempRot = this.transform.rotation;
		tempRot.x = 0; 
		this.transform.rotation = tempRot;
		tempRot = this.transform.rotation;
		tempRot.z = 0;
		this.transform.rotation = tempRot;
		this.transform.Rotate( Vector3.up, Random.Range(-rangeOfMistake,rangeOfMistake));
	}
	public float distanceTo(GameObject myTarget)
	{
		return(Vector3.Distance( this.transform.position , myTarget.transform.position));
	}
}

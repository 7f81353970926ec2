/*
 * Moves the object toward each entry of myTarget in turn, wrapping to the first after the last,
 * while switching its vertical velocity between a rise and a fall so it hops along the way.
 */
using UnityEngine;

[System.Serializable]
public class AstroGoToThere : MonoBehaviour {
	public float mySpeed;
	public GameObject[] myTarget;
	public int currentTarget = 0;
	public float switchDistance =10;
	public float newTime = 0;
	public float jumpTime=60;
	public float upOrDown = -.5f;
	public float hangTime=60;
	public void FixedUpdate ()
	{
		if(myTarget[currentTarget]){
			if(distanceTo(myTarget[currentTarget]) > switchDistance)
			{
			
				lookAt(myTarget[currentTarget],0);
				this.transform.Translate(Vector3.forward * mySpeed);
				// When the frame deadline passes, the phase flips: a negative value becomes a rise
				// of 1 held for hangTime frames, otherwise a fall starting at -0.5 for jumpTime
				// frames; between flips it drops 0.02 per physics step, so 1 becomes 0.8 after ten
				// steps.
				if(newTime < Time.frameCount)
				{
					if(upOrDown <0)
					{
						newTime = Time.frameCount + hangTime;
						upOrDown = 1;
					}
					else
					{
					newTime = Time.frameCount + jumpTime;
					upOrDown = -.5f;
					}
				}
				else
				upOrDown -= .02f;
				
				this.transform.rigidbody.velocity = new Vector3(0,upOrDown,0);
				float position;
				position = Terrain.activeTerrain.SampleHeight(this.transform.position);
			}
			else
			{
				currentTarget++;
				if(!(currentTarget < myTarget.Length))
				currentTarget =0;
			}
		}
	}
	/// <summary>
	/// Faces the target, clears the rotation's x and z quaternion parts to drop pitch and roll,
	/// then adds a random yaw within plus or minus rangeOfMistake degrees.
	/// </summary>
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

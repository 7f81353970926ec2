/*
 * Moves a CharacterController from input each physics step: on the ground the axes set velocity,
 * and in the air they do so only while Fire1 is held; gravity then lowers vertical speed, and the
 * collision flags returned by Move decide grounding for the next step.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof(CharacterController))]
public class FPSWalker : MonoBehaviour {
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	private Vector3 moveDirection = Vector3.zero;
	private bool grounded = false;
	public void FixedUpdate ()
	{
	if (grounded) 
	{

		moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")  );
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= speed;
		// Any forward or backward input adds half the jump speed upward, so walking hops; Jump
		// replaces it with the full value.
		if(Input.GetAxis("Vertical") !=0)
		moveDirection.y = jumpSpeed *.5f;
		if( Input.GetButton ("Jump"))
		moveDirection.y = jumpSpeed;
		// Fire1 scales the whole vector, vertical part included, by jumpSpeed × 100, which is 800
		// with the defaults.
		if( Input.GetButton ("Fire1"))
		moveDirection*= jumpSpeed * 100;
		
	}
	else
	{

		// Without Fire1 the airborne velocity from the last step carries over.
		if( Input.GetButton ("Fire1"))
		{
			moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")  );
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			
			if( Input.GetButton ("Jump"))
			moveDirection.y = jumpSpeed;
			
			if(moveDirection.y == 0)
			moveDirection *= jumpSpeed * 100;
			else
			moveDirection*= jumpSpeed * 100;
		}
	}
	moveDirection.y -= gravity*Time.deltaTime;
	CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
	CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
	grounded = (flags & CollisionFlags.CollidedBelow)!=0;
}
	/// <summary>
	/// Any collider entering this trigger sets the static RoverCommandScript.isPilot to true.
	/// </summary>
	public void OnTriggerEnter (Collider other)
	{
		RoverCommandScript.isPilot = true;
	}
}

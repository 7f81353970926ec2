/*
 * Each frame, this steers one rover wheel and seats it on the ground. It reads the static speeds
 * in RoverCommandScript. While the rover is translating, the child wheel lock is turned to face
 * the travel direction. When only rotation speed is nonzero, the lock is set to the fixed
 * rotationAngle instead. It then uses the WheelCollider's ground contact to move the wheel lock
 * and the shocks up or down.
 */
using UnityEngine;

public class WheelLockController : MonoBehaviour {

public GameObject vehicle;
public float rotationAngle;


public void Update(){
	// Both children are looked up by path every frame, so the hierarchy names must match exactly.
	Transform wheelLock = transform.Find("LERShocks/LERWheelLock");
	Transform shocks = transform.Find("LERShocks");


    WheelHit hit;
	WheelCollider wheelCollider = (WheelCollider)transform.GetComponent(typeof(WheelCollider));

	float speed=RoverCommandScript.vehicleSpeed;
	float sideSpeed=RoverCommandScript.vehicleSideSpeed;
	
	if(Mathf.Abs(speed) != 0 || Mathf.Abs(sideSpeed) != 0)
		{			
		// The rotation is reset to identity before Rotate, so the angle is set absolutely rather
		// than added to last frame's turn.
		wheelLock.transform.localRotation = Quaternion.identity;
        // Example: speed 1 and sideSpeed 1 give atan(1), which is 45 degrees; speed 0 and
        // sideSpeed 1 give 90.
        var angle= AngleBetweenPoints(0,0,speed,sideSpeed);	
		wheelLock.transform.Rotate (Vector3.up * angle);
		}
		else {
			var wheelSpeed=RoverCommandScript.vehicleRotationSpeed;
			if (Mathf.Abs(wheelSpeed)>0) {
				// The lock is reset only when its yaw differs from rotationAngle.
				if (wheelLock.transform.localEulerAngles.y !=rotationAngle) {				
					wheelLock.transform.localRotation = Quaternion.identity;
					wheelLock.transform.Rotate (Vector3.up * rotationAngle);
					}
				}
			}
		
	// Simple Shocks Work
    
    if(wheelCollider.GetGroundHit(out hit))
    {
    // The dot product is the lock's height above the contact point along the wheel's up axis.
    // Example: with that height at 1.0 and radius 0.5, y drops by 0.9, leaving a 0.1 gap.
    var lockHeight = wheelLock.transform.position.y - (Vector3.Dot (wheelLock.transform.position - hit.point, transform.up) -wheelCollider.radius/5);
		   var lockPosition = wheelLock.transform.position;
        lockPosition.y = lockHeight;
        wheelLock.transform.position = lockPosition;
    
    // This is the same seating step as for the lock, but it leaves radius/2 and writes the result
    // into the shocks' local y.
    var shocksHeight = shocks.transform.localPosition.y - (Vector3.Dot (shocks.transform.position - hit.point, transform.up) -wheelCollider.radius/2);
		   var shocksPosition = shocks.transform.localPosition;
        shocksPosition.y = shocksHeight;
        shocks.transform.localPosition = shocksPosition;
		}
		
	}



// -- SImple angle Calc

public float AngleBetweenPoints(float p1x, float p1y, float p2x, float p2y)
    {
        // Returns degrees measured from point 1 to point 2. Example: from (0,0) to (-1,0), atan
        // gives 0 and adding PI gives 180; identical points give 270.
        var angle = 0f;

        if (p1x == p2x)
        {
            if (p1y < p2y)
                angle = Mathf.PI/2;
            else
                angle = (Mathf.PI/2)*3;
        }
        else
        {
            angle = Mathf.Atan( (p2y-p1y)/(p2x-p1x) );

            if (p1x > p2x)
                angle = angle + Mathf.PI;
            else if (angle < 0)
                angle = Mathf.PI*2 + angle;
        }

        return angle*(180/Mathf.PI);
    }

/// <summary>
/// This method's body is empty.
/// </summary>
public void Main()
{

}

}

using UnityEngine;

/// <summary>
/// Spins the LERWheel child forward by the combined rover speed every frame.
/// </summary>
public class wheelspinnerscontroller : MonoBehaviour {

public GameObject vehicle;


public void Update(){
	Transform wheel = transform.Find("LERWheel");

	float speed=RoverCommandScript.vehicleSpeed; 
	float sideSpeed=RoverCommandScript.vehicleSideSpeed;
	// The square root is never negative, so the wheel always rolls the same way whether the rover
	// moves forward or back.
	float rollSpeed = Mathf.Sqrt(speed*speed+sideSpeed*sideSpeed);

		// The spin is per frame, not scaled by deltaTime, so the visual roll rate depends on the
		// frame rate.
		wheel.transform.Rotate (Vector3.right * (rollSpeed*2));
	}


// -- SImple angle Calc

public float AngleBetweenPoints(float p1x, float p1y, float p2x, float p2y)
    {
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

public void Main()
{

}

}

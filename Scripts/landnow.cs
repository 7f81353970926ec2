/*
 * This runs a landing descent triggered by a key. Start caches the lights from named children, the
 * emitters f1–f7 and BigFire, and LiftJet's emitter. It switches them all off with killall and
 * raises the object to startHeight. Shift+K in Update resets the height and sets landing. From
 * then on, each physics step FixedUpdate moves the object down at a speed proportional to its
 * height. Along the way it turns the object and toggles emitters in height bands. At landedHeight
 * it clamps the position and calls killall, which clears landing and ends the sequence.
 */
using UnityEngine;

public class landnow : MonoBehaviour {

	public GameObject landingPad;
	public GameObject LiftJet;
	public bool landing;
	public float mySpeed;
	public float slowHeight;
	public float dropHeight;
	public float landedHeight;
	/// <summary>
	/// sj1 and sj2 below are the lower edges of two 20-unit height bands where the object turns and
	/// specific jets fire.
	/// </summary>
	public float startHeight=1800;
	public float sj1=30;
	public float sj2=20;
	public Light blueLight;
	public Light highlight;
	public ParticleEmitter smoke;
	public ParticleEmitter smoke1;
	public ParticleEmitter smoke2;
	public ParticleEmitter smoke3;
	public ParticleEmitter smoke4;
	public ParticleEmitter smoke5;
	public ParticleEmitter smoke6;
	public ParticleEmitter smoke7;
	public ParticleEmitter LiftoffSmoke;
	
	public void Start(){

		Transform lightObject = transform.Find("BigLight");
		blueLight= (Light)lightObject.GetComponent(typeof(Light));
		Transform glight = transform.Find("highlight");
		highlight = (Light)glight.GetComponent(typeof(Light));
		
		 //"BigFire"
		 Transform emit = transform.Find("BigFire");
		 smoke = (ParticleEmitter)emit.GetComponent(typeof(ParticleEmitter));

  		Transform emit1 = transform.Find("f1");
		 smoke1 = (ParticleEmitter)emit1.GetComponent(typeof(ParticleEmitter));

    Transform emit2 = transform.Find("f2");
		 smoke2 = (ParticleEmitter)emit2.GetComponent(typeof(ParticleEmitter));

    Transform emit3 = transform.Find("f3");
		 smoke3 = (ParticleEmitter)emit3.GetComponent(typeof(ParticleEmitter));

    Transform emit4 = transform.Find("f4");
		 smoke4 = (ParticleEmitter)emit4.GetComponent(typeof(ParticleEmitter));

    Transform emit5 = transform.Find("f5");
		 smoke5 = (ParticleEmitter)emit5.GetComponent(typeof(ParticleEmitter));

    Transform emit6 = transform.Find("f6");
		 smoke6 = (ParticleEmitter)emit6.GetComponent(typeof(ParticleEmitter));

    Transform emit7 = transform.Find("f7");
		 smoke7 = (ParticleEmitter)emit7.GetComponent(typeof(ParticleEmitter));


		LiftoffSmoke = (ParticleEmitter)LiftJet.GetComponent(typeof (ParticleEmitter));

		// killall dereferences every cached emitter and light, so it must run after the lookups
		// above.
		killall();

		var position = transform.position;
        position.y = startHeight;
        transform.position = position;
		
	}

	/// <summary>
	/// Besides switching everything off, this clears landing, which stops FixedUpdate from moving
	/// the object.
	/// </summary>
	public void killall(){
		smoke.emit=false;
  		 smoke1.emit=false;
		smoke2.emit=false;
		smoke3.emit=false;
		smoke4.emit=false;
		smoke5.emit=false;
		smoke6.emit=false;
		smoke7.emit=false;
		blueLight.enabled=false;
		landing=false;
		LiftoffSmoke.emit=false;
		highlight.enabled=false;
	}


	public void Update () {
			
		// K must be pressed on this frame while either Shift key is held.
		if (Input.GetKeyDown(KeyCode.K)) {
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
			var position = transform.position;
        	position.y = startHeight;
        		transform.position = position;
			landing=true;
		}
		}

	}
	
	public void FixedUpdate () {     
     if (landing) {
		 // With startHeight 1800, the highlight and main fire turn on above 1700. Nothing turns
		 // them off until dropHeight or killall.
		 if (transform.position.y > startHeight-100){
			 highlight.enabled=true;
		smoke.emit = true;
	 }
		
		// Speed is negative and shrinks with height. Example: at y 1800 the object moves -6 per
		// step; below slowHeight at y 100 it moves -0.5.
		mySpeed = transform.position.y/-300;
		
		if  (transform.position.y <  slowHeight) {
			mySpeed = transform.position.y/-200;	
		}

		// Because this is an else-if, the sj2 band wins where the bands overlap. With the
		// defaults, heights 30–40 fall in both bands and get sj2's positive turn.
		if (transform.position.y > sj2 && transform.position.y < (sj2+20)) {
		
				transform.Rotate (Vector3.up  * mySpeed);	// this works to turn the whole thing			
				smoke1.emit = false;
				smoke2.emit = true;
				smoke3.emit = false;
				smoke4.emit = false;
				blueLight.enabled=true;
		} else if (transform.position.y > sj1 && transform.position.y < (sj1+20)) {
		
					// This band turns the object the opposite way from the sj2 band.
					transform.Rotate (Vector3.up  * -mySpeed);	// this works to turn the whole thing			
					smoke1.emit = true;
					smoke2.emit = false;
					smoke3.emit = false;
					smoke4.emit = true;
		} else { 
			if (transform.position.y <  slowHeight) {
				
			// The value is an integer from 1 to 49, so the seven cases below fire on about 7 steps
			// in 49. On the other steps all seven jets stay off.
			var myRan=Random.Range(1,50);
			
				smoke1.emit = false;
					smoke2.emit = false;
					smoke3.emit = false;
					smoke4.emit = false;
				smoke5.emit = false;
					smoke6.emit = false;
					smoke7.emit = false;
					
				if (myRan==1) {
					smoke1.emit = true;
					smoke5.emit=true;
					transform.Rotate (Vector3.up  * (mySpeed*5));	// this works to turn the whole thing			
				}

				if (myRan==2) {
					smoke2.emit = true;
					smoke4.emit=true;
					smoke3.emit = true;
					transform.Rotate (Vector3.up  * (mySpeed*5));	// this works to turn the whole thing			
				}

				if (myRan==3) {
					smoke3.emit = true;
					smoke1.emit=true;
					transform.Rotate (Vector3.up  * (-mySpeed*5));	// this works to turn the whole thing			
				}

				if (myRan==4) {
					smoke4.emit = true;
					smoke6.emit=true;
					transform.Rotate (Vector3.up  * (-mySpeed*5));	// this works to turn the whole thing			
				}
                                
								if (myRan==5) {
					smoke5.emit = true;
					smoke2.emit=true;
					transform.Rotate (Vector3.up  * (-mySpeed*5));	// this works to turn the whole thing			
				}
                               
								if (myRan==6) {
					smoke6.emit = true;
					smoke3.emit=true;
					transform.Rotate (Vector3.up  * (mySpeed*5));	// this works to turn the whole thing			
				}
								
								if (myRan==7) {
					smoke7.emit = true;
					smoke1.emit=true;
					transform.Rotate (Vector3.up  * (mySpeed*5));	// this works to turn the whole thing			
				}

			}
		}
        // Below 9 the liftoff smoke turns on, but the dropHeight block below switches it off again
        // whenever y is also below dropHeight.
        if (transform.position.y < 9){
			LiftoffSmoke.emit = true;
             }
	

		 // This runs after the band logic, so its emitter states override the earlier ones for
		 // this step. The divisor of 50 makes the last part of the drop faster.
		 if (transform.position.y < dropHeight) {
             LiftoffSmoke.emit = false;
			smoke1.emit = false;
			smoke2.emit = true;
			smoke3.emit = true;
			smoke4.emit = false;
			smoke.emit=false;
			blueLight.enabled=false;
			highlight.enabled=false;
			mySpeed = transform.position.y/-50;
		}
		
		// The height is clamped rather than translated further, and killall ends the sequence.
		if (transform.position.y < landedHeight) {
			var position = transform.position;
        		position.y = landedHeight;
        		transform.position = position;
			killall();
		} else {
		// Translate uses the object's own up axis, so the motion follows any tilt of the object.
		transform.Translate (Vector3.up * mySpeed);
		}
		
	}
	}

    /// <summary>
    /// This method's body is empty.
    /// </summary>
    public void Main()
{

}

}

/*
 * Scripts a rocket launch: Shift+L arms it, then each physics step speeds the object upward and
 * turns its child particle emitters and lights on or off by altitude; above 1100 it snaps back to
 * its start point and disarms.
 */
using UnityEngine;

[System.Serializable]
public class BlastOff : MonoBehaviour {
	public float mySpeed = 1;
	public float decisionSpeed = 20;
	public float newTime = 0;
	public int sideJet = -1;
	public GameObject SparkStation;
	public Vector3 home;
	public float resetTime;
	
	public int startFire =1;
	public int sj1 =11;
	public int sj2 =9;
	public int nothing =1;
	
	public int stopfire=30;
	public int stopsmoke=11;
	
	public void Start ()
	{
		// A sideJet value above resetTime keeps FixedUpdate idle until the key press sets it to
		// zero.
		sideJet = (int)(resetTime +1);

			home = this.transform.position;
			mySpeed = 0.01f;
	}
	public void Update ()
	{
		if(Input.GetKeyDown(KeyCode.L))
		if(Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift))
		{
			sideJet = 0;
			newTime = Time.frameCount + decisionSpeed;
		}
	}
	public void FixedUpdate ()
	{
		var altitude= this.transform.position.y;
		if(altitude > 1100)
		{
			this.transform.position = home;
			var angles= new Quaternion();
			angles.eulerAngles = new Vector3(0,90,0);
			this.transform.rotation = angles;
			mySpeed = 0.01f;
			sideJet = (int)(resetTime +1);
			return;
		}
		// Once armed, sideJet rises by one about every decisionSpeed frames, so with resetTime 5
		// and decisionSpeed 20 it passes 5 after about 120 frames and the rocket stops where it
		// is.
		if(sideJet > resetTime)
		return;
		var fire = this.transform.Find("Fire");
		var mainFire = fire.GetComponent<ParticleEmitter>();

		var blueLight = this.transform.Find("BlueLight");
		var blueLamp = blueLight.GetComponent<Light>();

		var jetTwo = this.transform.Find("SmallJetTwo");
		var jetTwoFire = jetTwo.GetComponent<ParticleEmitter>();

		var jetOne = this.transform.Find("SmallJetOne");
		var jetOneFire = jetOne.GetComponent<ParticleEmitter>();

		var liftSmoke = this.transform.Find("LiftoffSmoke");
		var smoke = liftSmoke.GetComponent<ParticleEmitter>();

		var burnLight = this.transform.Find("BurnLight");
		var burnLamp = burnLight.GetComponent<Light>();

		var sparkFire = SparkStation.GetComponent<ParticleEmitter>();


		if(newTime < Time.frameCount)
		{
			newTime = Time.frameCount + decisionSpeed;
			sideJet = (sideJet +1);
		}
		// Ignition effects start only between nothing and startFire; smoke and sparks end above
		// stopsmoke.
		if(altitude < nothing)
		{

		}
		else
		{
			if(altitude < startFire)
			{
				mainFire.emit = true;
				smoke.emit = true;
				sparkFire.emit = true;
				jetOneFire.emit = false;
				jetTwoFire.emit = false;

			}
			else
			{
				if(altitude > stopsmoke)
				{
					smoke.emit = false;
					sparkFire.emit = false;
					burnLamp.enabled = true;
				}
			}
		}

		// Later checks override earlier ones: above sj1 (11) the second jet replaces the first one
		// lit above sj2 (9), and above stopfire every jet goes out.
		if(altitude > sj2)
		{
			jetOneFire.emit = true;
			jetTwoFire.emit=false;
		}

		if(altitude > sj1)
		{
			jetTwoFire.emit = true;
			jetOneFire.emit=false;
		}
		if(altitude > 2.5f)
		{
			burnLamp.enabled =true;
		}

		if(altitude > 15)
		{
			burnLamp.enabled = false;
			blueLamp.enabled =true;
		}

		if(altitude > (stopfire))
		{
			mainFire.emit = false;
			jetOneFire.emit = false;
			jetTwoFire.emit=false;
		}

		// Each jet's 30-unit band yaws the rocket a different way; with 9 and 11 the bands overlap
		// from 11 to 39 and cancel, leaving turns only at 9–11 and 39–41.
		if(altitude > sj2  && altitude <(sj2 +30))
			this.transform.Rotate(Vector3.up * mySpeed); 

		if(altitude > sj1  && altitude <(sj1 +30))
			this.transform.Rotate(Vector3.up * -mySpeed);

		if(altitude > 1000)
		{
			blueLamp.enabled =false;
		}

		

		// Speed grows 10% per step from 0.01 and is capped at 2, which 0.01 reaches after about 56
		// steps.
		mySpeed *= 1.1f;

		if(mySpeed > 2)
			mySpeed = 2;

		this.transform.Translate(Vector3.up * mySpeed);

		// Below sj1 the rocket also pitches forward at a fifth of its climb speed.
		if(altitude <sj1)
		this.transform.Rotate(Vector3.right * (mySpeed/5));
	}
}

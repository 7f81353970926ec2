/*
 * Drives a rover from keyboard and mouse input, switches cameras and lights, and draws a target
 * and map overlay. Update handles one-shot keys: splash screen, mouse look, the staged sun-shield
 * animation, target cycling, labels, camera and light cycling, and sunlight tweaks. FixedUpdate
 * handles pilot and spacesuit switching, Shift plus digit light toggles, braking with wheel smoke,
 * position reset, docking, and finally moving the chassis by translation. OnGUI reads the speed
 * fields and the chosen target to draw the overlay. The speed and rotation fields are static, so
 * every instance and any other script share one set of values.
 */
using UnityEngine;


#pragma warning disable 219, 414


[System.Serializable]
public class RoverCommandScript : MonoBehaviour {
	/// <summary>
	/// Copied into vehicleSpeed by Start, so the rover can begin already moving.
	/// </summary>
	public float startingSpeed;
	public  GameObject outsider;
	public  GameObject pilot;
	public  GameObject spareSuit;
	public  Light sunlight;
	public  bool parkingBrake;
	/// <summary>
	/// Multiplies the per-step Translate distance; Start replaces 0 with 1 so the rover is never
	/// frozen by an unset value.
	/// </summary>
	public  float speedScaler = 0;
	/// <summary>
	/// Speed fields are kept per fixed step; FixedUpdate clamps vehicleSpeed to the range -10 to
	/// 35.
	/// </summary>
	public static float vehicleSpeed;
	public static float vehicleSideSpeed;
	public static float vehicleRotationSpeed;
	public static float currentRotation;
	/// <summary>
	/// Index shared by both the Alpha1 and Alpha3 camera cycles, so switching lists carries the
	/// index across.
	/// </summary>
	public int setCamera = 0;
	public static Camera activeCamera;
	public string activeCameraTag;
	public  Camera[] RoverCameras;
	public  Camera[] ExternalCameras;
	public int setLight = 0;
	public static Light activeLight;
	public  Light[] RoverLights;
	public  Light[] ExternalLights;
	/// <summary>
	/// When true, the Alpha0 toggle and Start enable every light in the scene; Start sets it to
	/// true.
	/// </summary>
	public static bool lightsout;
	public static bool pleaseActivatePilotLocation;
	/// <summary>
	/// False while the astronaut is outside; FixedUpdate then stops before any driving code runs.
	/// </summary>
	public static bool isPilot = false;
	public bool activePilot;
	public static float twistAxisAmount;
	public static GameObject objectUnderMouse;
	public  AudioSource audioSource;
	public Transform theChassis;
	public  GameObject dockLeft;
	public  GameObject dockRight;
	public  Texture2D mapTexture;
	public  GUITexture helpTexture;
	public bool hideLabels = false;
	public bool docked;
	/// <summary>
	/// Signed step added to the dock's z scale each fixed step; 0 means no docking animation is
	/// running.
	/// </summary>
	public  float growDock;
	public  bool hideGUI;
	/// <summary>
	/// Set to -1 on leaving the rover and to 1 on boarding.
	/// </summary>
	public float convertible;
	public GameObject northObject;
	public  Texture2D currentObjectTexture;
	public  Texture2D DestLZ;
	public  Texture2D DestHAB;
	public  Texture2D DestRover;
	public  Texture2D DestFuel;
	/// <summary>
	/// Target index 0 to 6, advanced by Tab and read by OnGUI to pick object1 to object7.
	/// </summary>
	public int currentObjectNumber = 0;
	public GameObject currentObject;
	public  bool showSplash;
	public  GameObject object1;
	public  GameObject object2;
	public  GameObject object3;
	public  GameObject object4;
	public  GameObject object5;
	public  GameObject object6;
	public  GameObject object7;
	public  bool sunShieldOpen;
	/// <summary>
	/// Direction of the sun-shield animation: 1 opens, -1 closes, 0 idle.
	/// </summary>
	public int sunShield;
	/// <summary>
	/// Which shield piece, Top1 to Top5, the animation shows or hides next.
	/// </summary>
	public int sunShieldCount;
	public  GameObject x1;
	public  GameObject x2;
	public  GameObject x3;
	public  GameObject x4;
	public  GameObject x5;
	public  GameObject x6;
	public static Light[] lights;
	public  Camera firstCamera;
	
	/// <summary>
	/// Sets the starting camera label and speeds, then enables every light in the scene, since
	/// lightsout starts true. It also caches the chassis and its AudioSource; the spacesuit methods
	/// start and stop that audio later.
	/// </summary>
	public void  Start (){
			activeCameraTag="Bubble View";	
			activeCamera = firstCamera;
		
				if (speedScaler == 0)
					speedScaler =1;
					
			vehicleSpeed = startingSpeed;     // Current speed
			vehicleSideSpeed = 0.0f;     // Current speed
			vehicleRotationSpeed = 0.0f; // Current rotation speed

			isPilot = true;
			pleaseActivatePilotLocation = false;
			lightsout = true;
			lights = FindObjectsOfType(typeof(Light)) as Light[];
			for (int i= 0; i <lights.Length; i++) {
				lights[i].enabled = lightsout;
			}


			// The child is looked up by the name "Chasis" exactly as spelled in the hierarchy.
			theChassis = transform.Find("Chasis");
			audioSource = theChassis.transform.GetComponent(typeof(AudioSource)) as AudioSource;
		
		showSplash = true;
	}
	/// <summary>
	/// Returns the shared static speed, so every instance reports the same value.
	/// </summary>
	public float VehicleSpeed()
	{
		return vehicleSpeed;
	}
	/// <summary>
	/// Disables every camera found in the scene except activeCamera, which it enables, leaving
	/// exactly that one rendering.
	/// </summary>
	public void useThisCamera() {
		Camera[] myCams;

				myCams = FindObjectsOfType(typeof(Camera)) as Camera[];

		for (int cam = 0; cam <myCams.Length; cam++) {				
					if (activeCamera != myCams[cam])
						myCams[cam].enabled=false;
					else
						activeCamera.enabled = true;
		}
	}
	
	// Update is called once per frame
	
	public void  Update (){
		// The splash closes on the first Fire1 press; H can bring it back.
		if(Input.GetButton("Fire1") && showSplash) {
			helpTexture.enabled = false;
			showSplash = false;
		}
		// Fire2 toggles navigation on OldMouseLook if the active camera has it, otherwise on
		// MouseLook. The cursor is shown whenever navigation is off.
		if (Input.GetButtonDown ("Fire2")) {
			OldMouseLook oldMouseLook = (OldMouseLook)activeCamera.GetComponent("OldMouseLook");
			if(!oldMouseLook) {
				MouseLook mouseLook = (MouseLook)activeCamera.GetComponent("MouseLook");
				if(mouseLook) {
					mouseLook.toggleNavigation () ;
					Screen.showCursor = !(mouseLook.checkNavigation());
				}
			} else {
				oldMouseLook.toggleNavigation();
				Screen.showCursor = !(oldMouseLook.checkNavigation());
			}
		}

		// One shield piece changes per frame. Opening starts at count 0, so frames show pieces 1
		// to 5, and at count 6 the animation stops. Closing starts at 6, so frames hide pieces 5
		// to 1, and at count 0 it stops. The return at each end skips all other input handling for
		// that frame.
		if(sunShield != 0) {
			if(sunShield<0) {
				sunShieldCount--;
				if(sunShieldCount <1) {
					sunShield = 0;
					return;
				}
			} else if (sunShield >0) {
				sunShieldCount++;
				if(sunShieldCount >5) {
					sunShield = 0;
					return;
				}
			}
	
			Transform sunShieldPiece = null;
				if(sunShieldCount==5)
					sunShieldPiece = transform.Find("Chasis/Top5");
				else if(sunShieldCount==4)
					sunShieldPiece = transform.Find("Chasis/Top4");
				else if(sunShieldCount==3)
					sunShieldPiece = transform.Find("Chasis/Top3");
				else if(sunShieldCount==2)
					sunShieldPiece = transform.Find("Chasis/Top2");
				else if(sunShieldCount==1)
					sunShieldPiece = transform.Find("Chasis/Top1");

			// sunShieldOpen decides whether the current piece is shown or hidden, so one counter
			// serves both directions.
			sunShieldPiece.gameObject.active = sunShieldOpen;
		}

		// The chain is if and else, so a frame with Tab, Y, X or H pressed ignores the digit and
		// sunlight keys below.
		if(Input.GetKeyDown(KeyCode.Tab)) {
			currentObjectNumber++;
			// Wraps after 6 to match the seven targets handled in OnGUI.
			if(currentObjectNumber > 6)
				currentObjectNumber = 0;
		} else if(Input.GetKeyDown(KeyCode.Y)) {
			sunShieldOpen = !sunShieldOpen;
			if(sunShieldOpen) {
				sunShieldCount = 0;
				sunShield = 1;
			} else {
				// Closing starts at 6 because the count is decremented before use, so Top5 is
				// hidden first.
				sunShieldCount = 6;
				sunShield = -1;
			}
		} else if(Input.GetKeyDown(KeyCode.X)) {
			hideLabels = !hideLabels;
			x1.SetActiveRecursively(!hideLabels);
			x2.SetActiveRecursively(!hideLabels);
			x3.SetActiveRecursively(!hideLabels);
			x4.SetActiveRecursively(!hideLabels);
			x5.SetActiveRecursively(!hideLabels);
			x6.SetActiveRecursively(!hideLabels);
		} else if(Input.GetKeyDown(KeyCode.H)) {
			showSplash =  !showSplash;
			if(!showSplash)
				helpTexture.enabled = false;
			else
				helpTexture.enabled = true;
		} else {
	if(Input.GetKeyDown(KeyCode.Alpha1))
	{
		// Advances first, then wraps to 0 once past the end of RoverCameras. The labels below
		// assume indices 0 to 5.
		setCamera++;
		if(setCamera>(RoverCameras.Length-1))
				setCamera=0;
		if(setCamera==1)
						activeCameraTag="Pilot View";
		if(setCamera==2)
						activeCameraTag="Chase Plane View";				
		if(setCamera==3)
						activeCameraTag="Docking Port View";				
		if(setCamera==4)
						activeCameraTag="Front Wheel View";				
		if(setCamera==5)
						activeCameraTag="Tower View";				
		if(setCamera==0)
						activeCameraTag="Bubble View";	
		activeCamera = RoverCameras[setCamera];
		useThisCamera();
	}
	else if(Input.GetKeyDown(KeyCode.Alpha3))
	{
		// Same shared index as Alpha1, wrapped against ExternalCameras instead. The labels cover
		// indices 0 to 8.
		setCamera++;
		if(setCamera>(ExternalCameras.Length-1))
				setCamera=0;
		if(setCamera==2)
						activeCameraTag="Athlete View";
		if(setCamera==3)
						activeCameraTag="Galileo Base View";				
		if(setCamera==4)
						activeCameraTag="LOX Plant 1 View";				
		if(setCamera==5)
						activeCameraTag="LOX Plant 2 View";				
		if(setCamera==6)
						activeCameraTag="Damaged Rover View";	
		if(setCamera==7)
						activeCameraTag="Copernicus Base View";	
		if(setCamera==8)
						activeCameraTag="LZ Beta Lander View";				
		if(setCamera==0)
						activeCameraTag="LZ Beta Ascent Vehicle View";	
		if(setCamera==1)
						activeCameraTag="LZ Beta Ascent Ground View";
		activeCamera = ExternalCameras[setCamera];
		useThisCamera();
	}
	else if(Input.GetKeyDown(KeyCode.Alpha2))
	{
		// Picks the next light in the list and flips its state rather than forcing it on; setLight
		// is shared with the Alpha4 branch.
		setLight++;
				if(setLight>(RoverLights.Length-1))
				setLight=0;
				activeLight = RoverLights[setLight];
			activeLight.enabled = !activeLight.enabled;
	}
	else if(Input.GetKeyDown(KeyCode.Alpha4))
	{
		setLight++;
				if(setLight>(ExternalLights.Length-1))
				setLight=0;
				activeLight = ExternalLights[setLight];
			activeLight.enabled = !activeLight.enabled;
	}

	else if(Input.GetKeyDown(KeyCode.Alpha0))
	{
		lightsout = !lightsout;
		// Lights are fetched again on each press, so lights added since Start are included.
		lights = FindObjectsOfType(typeof(Light)) as Light[];
		for (var i= 0; i <lights.Length; i++) {
					lights[i].enabled = lightsout;
				}
		
	}
			else if(Input.GetKeyDown(KeyCode.B)) {
				Color sunColor = sunlight.color;
				// Each press adds 0.05 to the blue channel; past 2 it drops back to 0. Starting
				// from 1.0, for example, 21 presses pass 2 and reset it.
				sunColor.b +=0.05f;
				sunlight.color = sunColor;
				if(sunlight.color.b > 2) {
					sunColor = sunlight.color;
					sunColor.b = 0;
					sunlight.color = sunColor;
				}
			} else if(Input.GetKeyDown(KeyCode.Comma)) {
				sunlight.enabled = true;
				// Dimming by 0.1 per press; below 0.2 the sun is held at 0.1 intensity with blue
				// forced to 2.
				sunlight.intensity -=.1f;
				if(sunlight.intensity <.2f) {
					Color sunColor = sunlight.color;
					sunColor.b = 2;
					sunlight.color = sunColor;
					sunlight.intensity = 0.1f;
				}
			} else if(Input.GetKeyDown(KeyCode.Period)) {
				sunlight.enabled = true;
				Color sunColor = sunlight.color;
				// Brightening copies red into blue and adds 0.1 per press. Once intensity is above
				// 0.3, a press sets it to 0.4 instead.
				sunColor.b = sunlight.color.r;
				sunlight.color = sunColor;
				if(sunlight.intensity >.3f)
					sunlight.intensity = 0.4f;
				else
					sunlight.intensity +=.1f;
			} else if(Input.GetKeyDown(KeyCode.C))
				hideGUI = !hideGUI;
		}
	}
	
	//Fixed UPDATE
	public void  FixedUpdate (){
		// Rotation speed is rebuilt from input every step, so turning stops as soon as the axis is
		// released.
		activePilot = isPilot;
		vehicleRotationSpeed = 0;
		
		bool vehicleMoving =false;
		// vehicleMoving reflects speeds from the previous step, before this step's input changes
		// them.
		if(vehicleSpeed!=0 || vehicleSideSpeed!=0 || vehicleRotationSpeed!=0)
			vehicleMoving = true;
		else
			vehicleMoving = false;
		// wasMoving starts equal to vehicleMoving, and only the smoke branch below makes them
		// differ.
		bool wasMoving = vehicleMoving;
			
			
		// The digit keys pick a light number for this step. Holding Shift then toggles
		// lights[lightNumber - 1] in FindObjectsOfType order.
		int lightNumber = 0;
		if(Input.GetKeyDown(KeyCode.Alpha2))
				lightNumber = 2;
		else if (Input.GetKeyDown(KeyCode.Alpha4))
				lightNumber = 4;
		else if (Input.GetKeyDown(KeyCode.Alpha5))
				lightNumber = 5;
		else if (Input.GetKeyDown(KeyCode.Alpha6))
				lightNumber = 6;
		else if (Input.GetKeyDown(KeyCode.Alpha7))
				lightNumber = 7;
		else if (Input.GetKeyDown(KeyCode.Alpha8))
				lightNumber = 8;
		else if (Input.GetKeyDown(KeyCode.Alpha9))
				lightNumber = 9;
		else if (Input.GetKeyDown(KeyCode.O)) {
			// Leaving the rover zeroes all speeds inside activateSpacesuit before isPilot stops
			// further driving.
			isPilot = false;
			activateSpacesuit();
			activeCameraTag="Lunar Astronaut View";				
		} else if(Input.GetKeyDown(KeyCode.P)) {
			isPilot = true;
			deactivateSpacesuit();
		}

		if(lightNumber!=0)
		if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
				lights = FindObjectsOfType(typeof(Light)) as Light[];
			// The bounds check skips digits higher than the number of lights found, e.g. Shift+9
			// with only 6 lights does nothing.
			if(lightNumber <= lights.Length)
			lights[(lightNumber-1)].enabled = !lights[(lightNumber-1)].enabled;
			
			lightNumber = 0;
		}

		if (isPilot == false) 
			return;


		// This local hides the theChassis field for the rest of the method.
		Transform theChassis = transform.Find("Chasis");

		bool up =false;

	    // Check for key input
		if( Input.GetButton ("Jump"))
			up=true;

		//Fire1 also closes the starting splash screen on mouse click
		if( Input.GetButton ("Fire1")) {
			up=true;
			if(showSplash) {
				helpTexture.enabled = false;
				showSplash = false;
			}
		}

		////Skid Script
		if (up) {
			// Braking removes 0.5 speed per step until the magnitude is 2 or less, then snaps to
			// 0. From 10, for example, it takes 16 steps to reach 2 and one more to stop. Side
			// speed drops by 0.1 until within 0.2.
			if (Mathf.Abs(vehicleSpeed)>2)
				vehicleSpeed -=Mathf.Sign(vehicleSpeed)*0.5f;
			else
				vehicleSpeed =0;
				
		    if (Mathf.Abs(vehicleSideSpeed)> 0.2f)
		    	vehicleSideSpeed -=Mathf.Sign(vehicleSideSpeed)*0.1f;
		    else
				vehicleSideSpeed = 0.0f;
		    
			
			if(vehicleMoving) {
				// Smoke turns on only while braking fast, side speed above 2 or forward speed
				// above 5. Clearing wasMoving then keeps the block below from turning it straight
				// off again.
				if (Mathf.Abs(vehicleSideSpeed) >2 || Mathf.Abs(vehicleSpeed)>5) {
					Transform midLeft = transform.Find("Chasis/LeftMidWheelJoint/LERShocks/MiddleWheelSmoke");
					ParticleEmitter emitterMidLeft = (ParticleEmitter)midLeft.GetComponent(typeof(ParticleEmitter));
					emitterMidLeft.emit = true;

					Transform midRight = transform.Find("Chasis/RightMidWheelJoint/LERShocks/MiddleWheelSmoke");
					ParticleEmitter emitterMidRight = (ParticleEmitter)midRight.GetComponent(typeof(ParticleEmitter));
					emitterMidRight.emit = true;
				
					wasMoving = false;
				}
				
			}
		}
		
		// Unless the braking branch above cleared wasMoving, both smoke emitters are switched
		// off.
		if(vehicleMoving==wasMoving) {
			Transform midLeft2 = transform.Find("Chasis/LeftMidWheelJoint/LERShocks/MiddleWheelSmoke");
			ParticleEmitter emitterMidLeft2 = (ParticleEmitter)midLeft2.GetComponent(typeof(ParticleEmitter));
			emitterMidLeft2.emit = false;
			Transform midRight2 = transform.Find("Chasis/RightMidWheelJoint/LERShocks/MiddleWheelSmoke");
			ParticleEmitter emitterMidRight2 = (ParticleEmitter)midRight2.GetComponent(typeof(ParticleEmitter));
			emitterMidRight2.emit = false;
		}

		theChassis.rigidbody.maxAngularVelocity = 10;

		// Holding Escape moves the chassis to (58, 14, -5) and zeroes its linear and angular
		// velocity.
		if (Input.GetKey (KeyCode.Escape)) {
			Vector3 resetPosition = theChassis.transform.position;
			resetPosition.x = 58;
			theChassis.transform.position = resetPosition;
			resetPosition = theChassis.transform.position;
			resetPosition.y = 14;
			theChassis.transform.position = resetPosition;
			resetPosition = theChassis.transform.position;
			resetPosition.z = -5;
			theChassis.transform.position = resetPosition;
			Quaternion resetRotation = theChassis.transform.rotation;
			resetRotation.x = 0;
			theChassis.transform.rotation = resetRotation;
			resetRotation = theChassis.transform.rotation;
			resetRotation.y = 0;
			theChassis.transform.rotation = resetRotation;
			resetRotation = theChassis.transform.rotation;
			resetRotation.z = 0;
			theChassis.transform.rotation = resetRotation;
			theChassis.rigidbody.velocity = new Vector3(0,0,0);
			theChassis.rigidbody.angularVelocity = new Vector3(0,0,0);
		}
  
		// Docking starts only when both ProximitySwitch components report canDock; when already
		// docked, K retracts instead.
		if (Input.GetKeyDown(KeyCode.K)) {
			if(!docked) {
				ProximitySwitch DockSwitchLeft = (ProximitySwitch)dockLeft.GetComponent("ProximitySwitch");
				ProximitySwitch DockSwitchRight = (ProximitySwitch)dockRight.GetComponent("ProximitySwitch");
				if(DockSwitchLeft.canDock == true &&
				   DockSwitchRight.canDock == true	) {
					up = true;
					growDock = 0.0001f;
				}
			} else {
				growDock = -0.0001f;
			}
		}
		//////   BEGIN Docking logic
		if (growDock != 0.0f) {
			// The dock's z scale changes by 0.0001 per step; growing from 0.001 past 0.03 takes
			// about 290 steps. Crossing either limit sets docked and stops the animation.
			Transform dock = transform.Find("Chasis/Dock");
			float dockscale = dock.transform.localScale.z + growDock;
			Vector3 dockScaleVector = dock.transform.localScale;
			dockScaleVector.z = dockscale;
			dock.transform.localScale = dockScaleVector;
			if(dock.transform.localScale.z > 0.03f) {
				docked = true;
				growDock = 0.0f;
			}
			if(dock.transform.localScale.z < 0.001f) {
				docked = false;
				growDock = 0.0f;
			}
		}
		//////   END Docking logic

		if(docked==true)
			return;
				
		// Acceleration is the axis times 0.15 per step, so full forward from 0 reaches the 35 cap
		// in about 234 steps. Any throttle input releases the parking brake.
		float ForwardSpeed = Input.GetAxis("Vertical") * 0.3f;

		if (ForwardSpeed!= 0) {
			parkingBrake = false;
			vehicleSpeed += ForwardSpeed * 0.5f ;   // Smooth out the acceleration
			if (vehicleSpeed > 35)
				vehicleSpeed = 35;
					
			if (vehicleSpeed < -10)
				vehicleSpeed = -10;
		}

		// Turn wheels at a constant speed 
		vehicleRotationSpeed  = Input.GetAxis("Horizontal")  * 0.5f;
			
		
		//Strafe
		if(Input.GetKey(KeyCode.Q))
			vehicleSideSpeed -= 0.01f;
		else if (Input.GetKey(KeyCode.E))
			vehicleSideSpeed += 0.01f;
					
		//Spin controler axis
		twistAxisAmount = 0;
		
		// The Twist axis strafes only past a 0.3 dead zone, in the direction opposite to Q and E
		// for positive values.
		if (Input.GetAxis("Twist") != 0.0f) {
			twistAxisAmount = Input.GetAxis("Twist");
			if(Input.GetAxis("Twist") > 0.3f)
				vehicleSideSpeed -= 0.01f;
			else if(Input.GetAxis("Twist") < -0.3f)
				vehicleSideSpeed += 0.01f;
		}

		// The brake only zeroes rigidbody velocity; the Translate calls below still move the
		// chassis by vehicleSpeed.
		if (parkingBrake)
			theChassis.rigidbody.velocity = new Vector3 (0, 0, 0);
					
		// Movement is a direct translate in the chassis' local axes of speed times speedScaler per
		// fixed step, separate from physics forces.
		theChassis.Translate(Vector3.forward  * (vehicleSpeed * speedScaler));
		theChassis.Translate(Vector3.right  * (vehicleSideSpeed * speedScaler));
		
		if(vehicleRotationSpeed != 0) {
			// currentRotation is kept in the range 0 to 360. Turning in place rotates twice as
			// fast, e.g. full axis input gives 1 degree per step instead of 0.5.
			currentRotation += vehicleRotationSpeed;
			if(currentRotation >360)
				currentRotation -= 360;
			else if (currentRotation <0)
				currentRotation +=360;
			if (vehicleSpeed ==0 && vehicleSideSpeed ==0)
				theChassis.transform.Rotate(Vector3.up * (vehicleRotationSpeed*2));
			else
				theChassis.transform.Rotate(Vector3.up * vehicleRotationSpeed);
		}
		
		// Slow down wheel rotation over time
		if (vehicleSpeed != 0.0f && Mathf.Abs(vehicleRotationSpeed) > 1)    
			vehicleRotationSpeed -= Mathf.Sign(vehicleRotationSpeed) * 0.1f;

	}
	public void HandleRotationClamp () {
		
	}
	/// <summary>
	/// Draws nothing while the splash or hideGUI is on. Otherwise it shows the chosen target's
	/// picture, name and distance, a map with rover R and target X markers, the speed readout and
	/// the camera label.
	/// </summary>
	public void OnGUI() {
		if(showSplash)
			return;
			
		if(hideGUI)
			return;
			
		float objX = 0;
		float objZ = 0;
		string objName = null;
		if(currentObjectNumber==0) {
			currentObject = object1;
			objName="Landing Zone Alpha";
			currentObjectTexture = DestLZ;
			objX=99;
			objZ=114;					
		} 						
		if(currentObjectNumber==1) {
			currentObject = object2;
			objName="Galileo Base";
			currentObjectTexture = DestHAB;
			objX=112;
			objZ=98;
		} 						
		if(currentObjectNumber==2) {
			currentObject = object3;
			objName="LOX Plant 1";
			currentObjectTexture = DestFuel;
			objX=118;
			objZ=62;
		} 						
		if(currentObjectNumber==3) {
			currentObject = object4;
			objName="LOX Plant 2";
			currentObjectTexture = DestFuel;
			objX=93;
			objZ=26;
		} 						
		if(currentObjectNumber==4) {
			currentObject = object5;
			objName="Copernicus Base";
			currentObjectTexture = DestHAB;
			objX=25;
			objZ=41;
		} 						
		if(currentObjectNumber==5) {
			currentObject = object6;
			objName="Landing Zone Beta";
			currentObjectTexture = DestLZ;
			objX= 7;
			objZ= 11;
		} 						
		if(currentObjectNumber==6) {
			currentObject = object7;
			objName="Damaged Rover";
			currentObjectTexture = DestRover;
			objX=22;
			objZ=72;
		}
		// Target coordinates are on a 128-unit map drawn at 256 pixels, so they are doubled: 99
		// becomes 198.
		objX = ((objX /128)*256);
		objZ = ((objZ /128)*256);
			
		int distance = (int)distanceTo(currentObject);
		GUI.Label(new Rect(4,Screen.height-256,256,280), currentObjectTexture);
		GUI.Box(new Rect(Screen.width-256,Screen.height-280,256,280),"");
		GUI.Box(new Rect(Screen.width-256,Screen.height-280,256,24),"Map");
		GUI.Label(new Rect(4+(Screen.width-256),Screen.height-256,256,256), mapTexture);
		Vector3 roverX = theChassis.transform.localPosition;
		Vector3 roverZ = theChassis.transform.localPosition;
		// Rover local position is treated as 14 units per map width, giving x/14*256 pixels; x = 7
		// puts the R at 128 pixels.
		roverX.x = 128*(roverX.x/14);
		roverZ.z = 128*(roverZ.z/14);
		roverX.x = ((roverX.x /128)*256);
		roverZ.z = ((roverZ.z /128)*256);
		GUI.Label(new Rect(Screen.width-256+roverX.x,Screen.height-roverZ.z,150,50),"R");
		
		
		GUI.Label(new Rect(Screen.width-256+objX,Screen.height-objZ-3,150,50),"X");
		
		GUI.Box(new Rect(0,Screen.height-280,256,280),"");
		GUI.Box(new Rect(0,Screen.height-280,256,24),"Target");
		GUI.Box(new Rect(258,Screen.height-64,Screen.width-516,64),"Rover Info");
		
		GUI.Label(new Rect(32,Screen.height-64,400,128), "Target: " +objName);
		GUI.Label(new Rect(38,Screen.height-44,400,128), "Distance: " +distance);
			
		int speed = (int)vehicleSpeed;
		// Side speed is scaled by 10/6.5 for display, so 0.65 shows as 1 KPH; all three values are
		// truncated to integers.
		int sideSpeed = (int)(vehicleSideSpeed*10/6.5f);
		int spinSpeed = (int)(vehicleRotationSpeed*10);
		GUI.Label(new Rect(350,Screen.height-30,100,20), "Side:"+sideSpeed+" KPH");
		GUI.Label(new Rect(450,Screen.height-30,100,20), "Spin:"+spinSpeed+" DEG");
		GUI.Label(new Rect(550,Screen.height-30,100,20), "Speed:"+speed+" KPH");
		
		float rot = theChassis.transform.rotation.eulerAngles.y;
		string face = null;
		
		rot = 360-rot;
		
		rot +=90;			

		if(rot>360)
			rot-=360;
		if(rot>0)
			face = "E";
		if(rot>22.5f)
			face = "NE";
		if(rot>67.5f)
			face = "N";
		if(rot>112.5f)
			face = "NW";
		if(rot>157.5f)
			face = "W";
		if(rot>202.5f)
			face = "SW";
		if(rot>247.5f)
			face = "S";
		if(rot>292.5f)
			face = "SE";
		if(rot>337.5f)
			face = "E";
		
		GUI.Box(new Rect(Screen.width/2-150,10,300,30), "Camera: "+activeCameraTag);
	}

	/// <summary>
	/// Stops the rover and its sound, hides the pilot and spare suit, and puts the outsider 2 units
	/// above the Step child. It then looks through the outsider's AstroCam and turns off the
	/// interior light.
	/// </summary>
	public void activateSpacesuit() {
		vehicleSpeed = 0;
		vehicleRotationSpeed = 0;
		vehicleSideSpeed = 0;
		audioSource.Stop();
		pilot.SetActiveRecursively(false);
		spareSuit.SetActiveRecursively(false);
		outsider.SetActiveRecursively(true);
		Transform myRamp = transform.Find("Chasis/Step");
		Vector3 myPos = myRamp.transform.position;
		
		Vector3 outsiderPos = outsider.transform.position;
		outsiderPos.x = myPos.x;
		outsider.transform.position = outsiderPos;
		outsiderPos = outsider.transform.position;
		outsiderPos.z = myPos.z;
		outsider.transform.position = outsiderPos;
		outsiderPos = outsider.transform.position;
		outsiderPos.y = myPos.y+2;
		outsider.transform.position = outsiderPos;

		Transform myCam = outsider.transform.Find("AstroCam");
		activeCamera = (Camera)myCam.GetComponent(typeof(Camera));
		activeCamera.enabled = true;
		Transform interiorLight = transform.Find("Chasis/InteriorLight");	
		Light light = (Light)interiorLight.GetComponent(typeof(Light));
		light.enabled = false;
		convertible = -1;
	}
	/// <summary>
	/// World-space distance from the chassis to the target; OnGUI truncates it to a whole number.
	/// </summary>
	public float distanceTo(GameObject myTarget)
	{
		return Vector3.Distance(theChassis.transform.position, myTarget.transform.position);
	}
	
	/// <summary>
	/// Reverses activateSpacesuit: restarts the audio, shows the pilot and spare suit, and hides
	/// the outsider. It then uses the PilotCamera child and turns the interior light back on. It
	/// leaves speeds at zero, so driving resumes from rest.
	/// </summary>
	public void deactivateSpacesuit() {
		audioSource.Play();
		pilot.SetActiveRecursively(true);
		spareSuit.SetActiveRecursively(true);
		outsider.SetActiveRecursively(false);
		Transform myCam = transform.Find("Chasis/PilotCamera");
		activeCamera = (Camera)myCam.GetComponent(typeof(Camera));
		activeCamera.enabled = true;
		Transform interiorLight = transform.Find("Chasis/InteriorLight");	
		Light light = (Light)interiorLight.GetComponent(typeof(Light));
		light.enabled = true;
		convertible = 1;
	}

	public void MyUpdate () {
	}

	public void Main () {}
		
}

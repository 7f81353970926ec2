// Builds, in code, the one scene that holds every component of the project, laid out and set as a
// designer would in the editor. Missing art is a blank placeholder: no meshes, and one blank texture
// where a field wants one.
using UnityEngine;

/// <summary>
/// Build first empties the engine's scene, then lays down the terrain and stores it in the static
/// field, because Ground reads that field to set the height of every object it places. Each
/// scripted object is then made through Add and its helpers, with its public fields filled in just
/// after its component is added. BuildRover comes last and wires the rover's command script to the
/// sun, the texture, and the cameras, lights, targets and panels it creates. Every camera carries
/// the MainCamera tag, so which one Camera.main returns depends on which are enabled.
/// </summary>
public static class Scene
{
	static Terrain terrain;

	public static void Build()
	{
		// Clearing first means a second Build starts from nothing, with no objects, trigger pairs,
		// held input or frame count left from the last scene.
		Engine.Clear();
		// The position -128 with a size of 256 spans world x and z from -128 to 128; SampleHeight
		// clamps points beyond that to the edge.
		terrain = Add("Terrain", null, -128, 0, -128).AddComponent<Terrain>();
		terrain.size = new Vector3(256, 0, 256);
		// With 17 samples over 256 units there is one sample every 16 units, and the first index
		// follows x.
		terrain.heights = new float[17, 17];
		// A slope that rises 1 in 16 toward +x.
		for (int i = 0; i < 17; i++)
			for (int j = 0; j < 17; j++)
				terrain.heights[i, j] = i;
		// This one texture fills every texture field; its name is what the host's Format and
		// GUI.Label print for it.
		var blank = new Texture2D(1, 1);
		blank.name = "blank";
		Light sun = AddLight("Sun", null, 0, 200, 0);
		sun.intensity = 0.3f;

		Add("Tree", null, 10, 40, 10).AddComponent<ClingToTerrain>();
		Ground("Chain", -20, 40).AddComponent<CloneObject>().pin = true;
		Animation moves = Ground("Athlete", 30, 30).AddComponent<Animation>();
		moves.states.Add(new AnimationState { name = "Walk" });
		moves.states.Add(new AnimationState { name = "Wave" });
		moves.gameObject.AddComponent<ActivateAthlete>();

		GameObject[] route = { Ground("Waypoint1", -40, -20), Ground("Waypoint2", -40, 20), Ground("Waypoint3", -10, 0) };
		GameObject astroWalker = Ground("AstroWalker", -30, -30);
		astroWalker.AddComponent<Rigidbody>();
		var astro = astroWalker.AddComponent<AstroGoToThere>();
		// Each mover gets its own array, so changing one script's myTarget leaves the others'
		// alone, though all three share the same waypoint objects.
		astro.myTarget = (GameObject[])route.Clone();
		astro.mySpeed = 0.1f;
		var truck = Ground("Truck", -20, -30).AddComponent<GoToThere>();
		truck.myTarget = (GameObject[])route.Clone();
		truck.mySpeed = 0.5f;
		var hauler = Ground("Hauler", -10, -30).AddComponent<xGoToThere>();
		hauler.myTarget = (GameObject[])route.Clone();
		hauler.mySpeed = 0.5f;

		GameObject ascent = Ground("AscentVehicle", -60, -60);
		ascent.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
		foreach (string name in new[] { "Fire", "SmallJetOne", "SmallJetTwo", "LiftoffSmoke" })
			AddEmitter(name, ascent);
		AddLight("BlueLight", ascent, 0, 3, 0);
		AddLight("BurnLight", ascent, 0, -1, 0);
		var blastOff = ascent.AddComponent<BlastOff>();
		// The station sits where the vehicle starts but has no parent, so moving the vehicle does
		// not carry it along.
		blastOff.SparkStation = AddEmitter("SparkStation", null).gameObject;
		blastOff.SparkStation.transform.position = ascent.transform.position;
		blastOff.resetTime = 100;
		blastOff.startFire = 5;

		GameObject lander = Add("Lander", null, -90, 0, -100);
		AddLight("BigLight", lander, 0, -2, 0);
		AddLight("highlight", lander, 0, 2, 0);
		foreach (string name in new[] { "BigFire", "f1", "f2", "f3", "f4", "f5", "f6", "f7", "LiftJet" })
			AddEmitter(name, lander);
		var landing = lander.AddComponent<landnow>();
		landing.landingPad = Ground("LandingPad", -90, -100);
		// This must come after the loop that adds the LiftJet emitter under the lander.
		landing.LiftJet = lander.transform.Find("LiftJet").gameObject;
		landing.startHeight = 120;
		landing.slowHeight = 50;
		landing.dropHeight = 6;
		landing.landedHeight = 3;

		GameObject port = Ground("Port", 20, 20);
		port.AddComponent<PortAccessTrigger>();
		var portTrigger = port.AddComponent<Collider>();
		portTrigger.isTrigger = true;
		// Triggers fire when centres are closer than the two radii together, so with a default 0.5
		// collider anything within 3.5 counts; the crate starts about 10 away.
		portTrigger.radius = 3;
		Ground("Crate", 30, 20).AddComponent<Rigidbody>().gameObject.AddComponent<Collider>();

		BuildRover(sun, blank);
	}

	static void BuildRover(Light sun, Texture2D blank)
	{
		GameObject rover = Add("Rover", null, 0, 0, 0);
		// The rover root is at the origin, so this is also the world position; the terrain there
		// is 11.125 high, putting the chassis 1.375 above it.
		GameObject chassis = Add("Chasis", rover, 50, 12.5f, 0);
		chassis.AddComponent<Rigidbody>();
		chassis.AddComponent<AudioSource>();
		for (int i = 1; i <= 5; i++)
			Add("Top" + i, chassis, 0, 1.5f, i * 0.4f - 1.2f).active = false;
		Add("Dock", chassis, 0, 0, 2.5f).transform.localScale = new Vector3(1, 1, 0.002f);
		Add("Step", chassis, -1.5f, -1, 0);
		AddLight("InteriorLight", chassis, 0, 1, 0);
		AddWheel("LeftMidWheelJoint", chassis, -1.5f);
		AddWheel("RightMidWheelJoint", chassis, 1.5f);
		GameObject northPole = Add("NorthPole", null, 0, 0, 1000);
		Add("Compass", chassis, 0, 1.2f, 1).AddComponent<Compass>().northPole = northPole;

		var command = rover.AddComponent<RoverCommandScript>();
		command.speedScaler = 0.01f;
		command.sunlight = sun;
		command.mapTexture = command.currentObjectTexture = blank;
		command.DestLZ = command.DestHAB = command.DestRover = command.DestFuel = blank;
		command.northObject = northPole;
		command.pilot = Add("Pilot", chassis, 0.4f, 0.5f, 0.5f);
		command.spareSuit = Add("SpareSuit", chassis, -0.4f, 0.5f, -0.5f);
		command.outsider = Ground("Astronaut", 45, 5);
		command.outsider.AddComponent<FPSWalker>();
		AddCamera("AstroCam", command.outsider, 0, 1.7f, 0);
		// This comes after AddCamera so the astronaut's camera starts inactive along with it.
		command.outsider.SetActiveRecursively(false);
		command.helpTexture = Add("HelpSplash", null, 0, 0, 0).AddComponent<GUITexture>();
		command.RoverLights = new[] { AddLight("HeadLight", chassis, 0, 0.5f, 2), AddLight("TailLight", chassis, 0, 0.5f, -2) };
		command.ExternalLights = new[] { AddLight("GalileoLight", null, 112, 20, 98), AddLight("CopernicusLight", null, 25, 20, 41) };

		string[] roverViews = { "BubbleCam", "PilotCamera", "ChasePlaneCam", "DockingPortCam", "FrontWheelCam", "TowerCam" };
		command.RoverCameras = new Camera[roverViews.Length];
		for (int i = 0; i < roverViews.Length; i++)
			command.RoverCameras[i] = AddCamera(roverViews[i], chassis, 0, 2, i - 2);
		command.firstCamera = command.RoverCameras[0];
		command.RoverCameras[0].gameObject.AddComponent<MouseLook>();
		command.RoverCameras[1].gameObject.AddComponent<OldMouseLook>();
		// The chase plane flies behind the rover, off it, and keeps the chassis in view.
		command.RoverCameras[2].transform.parent = null;
		// Set after unparenting, so this is a world position: 15 behind the chassis's start and
		// 7.5 above it.
		command.RoverCameras[2].transform.position = new Vector3(50, 20, -15);
		command.RoverCameras[2].gameObject.AddComponent<CamFollow>().myTarget = chassis;
		string[] externalViews = { "AscentCam", "AscentGroundCam", "AthleteCam", "GalileoCam", "LOXPlant1Cam", "LOXPlant2Cam", "DamagedRoverCam", "CopernicusCam", "LanderCam" };
		command.ExternalCameras = new Camera[externalViews.Length];
		for (int i = 0; i < externalViews.Length; i++)
			command.ExternalCameras[i] = AddCamera(externalViews[i], null, i * 10 - 40, 30, -50);

		// The targets lie at their places on the map; the labels x1..x6 stand above the first six.
		string[] targets = { "LandingZoneAlpha", "GalileoBase", "LOXPlant1", "LOXPlant2", "CopernicusBase", "LandingZoneBeta", "DamagedRover" };
		float[] targetX = { 99, 112, 118, 93, 25, 7, 22 }, targetZ = { 114, 98, 62, 26, 41, 11, 72 };
		for (int i = 0; i < targets.Length; i++) {
			GameObject target = Ground(targets[i], targetX[i], targetZ[i]);
			// The fields object1 to object7 and x1 to x6 are found by name; if one is renamed
			// GetField gives null and SetValue throws.
			typeof(RoverCommandScript).GetField("object" + (i + 1)).SetValue(command, target);
			if (i < 6) {
				// A child of its target, so the label stays 10 above it.
				GameObject label = Add("x" + (i + 1), target, 0, 10, 0);
				label.AddComponent<LookAtCam>();
				typeof(RoverCommandScript).GetField("x" + (i + 1)).SetValue(command, label);
			}
		}

		// The docking panels sit on the chassis; the station's reed switches are 0.7 in front of them.
		command.dockLeft = AddPanel("DockLeft", chassis, -1);
		command.dockRight = AddPanel("DockRight", chassis, 1);
	}

	static GameObject Add(string name, GameObject parent, float x, float y, float z)
	{
		var added = new GameObject(name);
		if (parent)
			added.transform.parent = parent.transform;
		// The position is set after parenting so it is relative to the parent; for top objects it
		// is the world position.
		added.transform.localPosition = new Vector3(x, y, z);
		return added;
	}

	// An object standing on the terrain.
	static GameObject Ground(string name, float x, float z)
	{
		// The height is measured from the terrain's own position, which is 0 here; for x -30 the
		// local x is 98, a sample index of 6.125, so y is 6.125.
		return Add(name, null, x, terrain.SampleHeight(new Vector3(x, 0, z)), z);
	}

	static Light AddLight(string name, GameObject parent, float x, float y, float z)
	{
		return Add(name, parent, x, y, z).AddComponent<Light>();
	}

	static Camera AddCamera(string name, GameObject parent, float x, float y, float z)
	{
		var camera = Add(name, parent, x, y, z).AddComponent<Camera>();
		camera.gameObject.tag = "MainCamera";
		return camera;
	}

	// Switched off in the inspector; the scripts turn it on.
	static ParticleEmitter AddEmitter(string name, GameObject parent)
	{
		var emitter = Add(name, parent, 0, 0, 0).AddComponent<ParticleEmitter>();
		emitter.emit = false;
		return emitter;
	}

	static void AddWheel(string name, GameObject chassis, float x)
	{
		GameObject joint = Add(name, chassis, x, -0.8f, 0);
		joint.AddComponent<WheelCollider>().radius = 0.6f;
		joint.AddComponent<WheelLockController>().rotationAngle = 45;
		// Both wheels reuse these child names, so only a path through the joint tells them apart;
		// the host's Find by bare name returns the left wheel's.
		GameObject shocks = Add("LERShocks", joint, 0, 0, 0);
		AddEmitter("MiddleWheelSmoke", shocks);
		GameObject wheelLock = Add("LERWheelLock", shocks, 0, 0, 0);
		wheelLock.AddComponent<wheelspinnerscontroller>();
		Add("LERWheel", wheelLock, 0, 0, 0);
	}

	static GameObject AddPanel(string name, GameObject chassis, float x)
	{
		GameObject panel = Add(name, chassis, x, 0, 3);
		panel.AddComponent<Renderer>();
		panel.AddComponent<ProximitySwitch>();
		GameObject reed = Add(name.Replace("Dock", "Reed"), null, 0, 0, 0);
		// For DockLeft this is the world point (49, 12.5, 3.7) while the chassis sits at its
		// start; the reed has no parent, so it stays there when the rover moves.
		reed.transform.position = panel.transform.position + new Vector3(0, 0, 0.7f);
		reed.tag = "ReedSwitch";
		return panel;
	}
}

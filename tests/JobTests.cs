/*
 * Rebuilds the example scene before every test and plays it only through text command lines, then
 * reads back positions, components and the rover script's static fields to check each job.
 * SceneTest's constructor calls Scene.Build, and xUnit makes a new test-class instance for each
 * test, so every test starts from a fresh build. Run feeds its lines to Commands.Execute in order
 * through one shared StringWriter and returns all that was written, so one call can both advance
 * the scene and capture printed output such as that of "gui". State carries over between Run calls
 * inside a test, so each assertion sees the effect of every earlier line.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the scene of examples/Host and plays it with the program's own commands.
/// </summary>
public abstract class SceneTest
{
	/// <summary>
	/// Tests run one at a time because the scene lives in static state, such as Engine.objects and
	/// RoverCommandScript.vehicleSpeed, which a build in a parallel test would overwrite.
	/// </summary>
	protected SceneTest()
	{
		Scene.Build();
	}

	protected static string Run(params string[] lines)
	{
		var output = new StringWriter();
		foreach (string line in lines)
			Commands.Execute(line, output);
		return output.ToString();
	}

	protected static T Get<T>(string name) where T : Component
	{
		// The name may be a slash path such as "AscentVehicle/Fire"; the component is read from
		// whatever object Commands.Find returns.
		return Commands.Find(name).GetComponent<T>();
	}

	protected static Vector3 Position(string name)
	{
		return Commands.Find(name).transform.position;
	}

	protected static float Ground(Vector3 position)
	{
		return Terrain.activeTerrain.SampleHeight(position);
	}

	protected static void AssertFacing(string name, Vector3 target)
	{
		Transform looking = Commands.Find(name).transform;
		// Forward is rotation times Vector3.forward, so the dot with the unit vector to the target
		// is the cosine of the angle between them; xUnit rounds both sides to three places, so
		// this passes for a cosine of about 0.9995 or more, an angle within about 1.8 degrees.
		Assert.Equal(1, Vector3.Dot(looking.forward, (target - looking.position).normalized), 3);
	}
}

/// <summary>
/// One short test for each job of shared/JOBS.md, in its order.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void ClingToTerrainTakesTheTerrainHeight()
	{
		// After one "1" line the tree's height must match 8.625 to three places; x and z are not
		// checked.
		Run("1");
		Assert.Equal(8.625, Position("Tree").y, 3);
	}

	[Fact]
	public void CloneChainFillsTheGapAndDropsCopiesThatComeTooClose()
	{
		var root = Get<CloneObject>("Chain");
		Run("1");
		CloneObject end = root.nextClone;
		Assert.Equal(42, end.transform.position.z, 3);
		// LinksBack lists z from the moved end back through previousClone, so with the end at 50
		// the chain must read 50, 46, 44, 42, 40.
		Run("move " + end.name + " -20 6.75 50", "10");
		Assert.Equal(new[] { 50, 46, 44, 42, 40.0 }, LinksBack(end));
		Run("move " + end.name + " -20 6.75 47", "5");
		// With the end at 47, the link that stood at 46 is no longer in the walk.
		Assert.Equal(new[] { 47, 44, 42, 40.0 }, LinksBack(end));
		Run("move " + end.name + " -20 6.75 42.5", "2");
		Run("move " + end.name + " -20 6.75 41", "2");
		// After the end is moved to 42.5 and then 41, the walk finds only the end itself.
		Assert.Equal(new[] { 41.0 }, LinksBack(end));
		// The root component is gone as well; a destroyed Object converts to false through the
		// stub's bool operator.
		Assert.False(root);
	}

	static double[] LinksBack(CloneObject end)
	{
		var zs = new System.Collections.Generic.List<double>();
		// The walk stops at the first link that is null or destroyed, since both convert to false;
		// z is rounded to two places so that the exact double comparisons above can hold.
		for (CloneObject link = end; link; link = link.previousClone)
			zs.Add(System.Math.Round(link.transform.position.z, 2));
		return zs.ToArray();
	}

	[Fact]
	public void AthletePlaysWhenActivatedAndLocksAtLockTime()
	{
		var moves = Get<Animation>("Athlete");
		Run("10");
		// Before "activated" is set, every animation state has speed 0.
		Assert.All(moves.states, state => Assert.Equal(0, state.speed));
		Run("set Athlete activated true", "260");
		Assert.True(Get<ActivateAthlete>("Athlete").locked);
		Run("20");
		// Twenty lines after the lock, every state sits at time 5.
		Assert.All(moves.states, state => Assert.Equal(5, state.time));
	}

	[Fact]
	public void AstroWalkerHopsTowardItsWaypoint()
	{
		float before = Vector3.Distance(Position("AstroWalker"), Position("Waypoint1"));
		Run("1");
		var body = Get<Rigidbody>("AstroWalker");
		// Vertical velocity is exactly 1 after the first step and 0.8 after ten more, while the
		// walker gets more than one unit closer to Waypoint1.
		Assert.Equal(1, body.velocity.y);
		Run("10");
		Assert.Equal(0.8, body.velocity.y, 3);
		Assert.True(Vector3.Distance(Position("AstroWalker"), Position("Waypoint1")) < before - 1);
	}

	[Fact]
	public void AscentVehicleClimbsOnShiftLAndGoesHomeAbove1100()
	{
		Vector3 home = Position("AscentVehicle");
		// "L" without LeftShift must leave the vehicle exactly at its start.
		Run("L", "50");
		Assert.Equal(home, Position("AscentVehicle"));
		Run("LeftShift L", "3");
		Assert.True(Get<ParticleEmitter>("AscentVehicle/Fire").emit);
		// After 100 more, the vehicle is above y 100 with mySpeed 2, its fire stopped, BurnLight
		// off and BlueLight on.
		Run("100");
		Assert.True(Position("AscentVehicle").y > 100);
		Assert.Equal(2, Get<BlastOff>("AscentVehicle").mySpeed);
		Assert.False(Get<ParticleEmitter>("AscentVehicle/Fire").emit);
		Assert.False(Get<Light>("AscentVehicle/BurnLight").enabled);
		Assert.True(Get<Light>("AscentVehicle/BlueLight").enabled);
		// After 500 more it is back at its start with mySpeed 0.01, and it is still there 50 lines
		// later.
		Run("500");
		Assert.Equal(home, Position("AscentVehicle"));
		Assert.Equal(0.01f, Get<BlastOff>("AscentVehicle").mySpeed);
		Run("50");
		Assert.Equal(home, Position("AscentVehicle"));
		// With resetTime set to 0, a second LeftShift L launch must keep the height rising from
		// one line to the next.
		Run("set AscentVehicle resetTime 0", "LeftShift L", "10");
		float climbed = Position("AscentVehicle").y;
		Run("1");
		Assert.True(Position("AscentVehicle").y > climbed);
	}

	[Fact]
	public void ChaseCameraFacesItsTarget()
	{
		// The chassis is moved first, so the camera must turn toward a spot it was not already
		// facing.
		Run("move Rover/Chasis 60 12.5 10", "1");
		AssertFacing("ChasePlaneCam", Position("Rover/Chasis"));
	}

	[Fact]
	public void CompassTurnsByTheLookRotationTowardNorth()
	{
		Vector3 compass = Position("Rover/Chasis/Compass");
		// LookRotation gives a quaternion whose y is the expected turn.
		float turn = Quaternion.LookRotation(compass - Position("NorthPole")).y;
		Run("1");
		Quaternion turned = Commands.Find("Rover/Chasis/Compass").transform.rotation;
		// The transform normalizes every rotation set on it, which scales y and w by the same
		// factor, so y divided by w is compared instead of y itself.
		Assert.Equal(turn, turned.y / turned.w, 4);
	}

	[Fact]
	public void AstronautFallsWalksJumpsAndTakesThePilotSeatAtATrigger()
	{
		// "O" puts the astronaut out; 50 lines later it must rest on the terrain to three places.
		Run("O", "50");
		Vector3 landed = Position("Astronaut");
		Assert.Equal(Ground(landed), landed.y, 3);
		Run("Jump");
		Assert.True(Position("Astronaut").y > landed.y);
		// Walking with Vertical 1 must carry it more than 2 units in z from where it landed.
		Run("60", "20 Vertical=1");
		Assert.True(Position("Astronaut").z > landed.z + 2);
		Assert.False(RoverCommandScript.isPilot);
		// Moving it to this spot must make it the pilot within one line.
		Run("move Astronaut 20 9.25 21", "1");
		Assert.True(RoverCommandScript.isPilot);
	}

	[Fact]
	public void TrucksDriveOnTheTerrainTowardTheirWaypoint()
	{
		// Run is cumulative, so Hauler's starting distance is measured after Truck's ten lines,
		// and each truck must end on the ground and at least 4 units closer to Waypoint1.
		foreach (string truck in new[] { "Truck", "Hauler" }) {
			float before = Vector3.Distance(Position(truck), Position("Waypoint1"));
			Run("10");
			Assert.Equal(Ground(Position(truck)), Position(truck).y, 3);
			Assert.True(Vector3.Distance(Position(truck), Position("Waypoint1")) < before - 4);
		}
	}

	[Fact]
	public void LabelFacesTheMainCamera()
	{
		Run("1");
		AssertFacing("x1", Camera.main.transform.position);
	}

	[Fact]
	public void PortPushesUpARigidbodyEnteringStayingAndLeaving()
	{
		var crate = Get<Rigidbody>("Crate");
		Run("move Crate 21 9.25 20", "2");
		// Two lines at the first spot give a vertical velocity of 0.4, and two more at the second
		// bring it to 0.6.
		Assert.Equal(0.4, crate.velocity.y, 3);
		Run("move Crate 30 9.25 20", "2");
		Assert.Equal(0.6, crate.velocity.y, 3);
	}

	[Fact]
	public void PanelTurnsGreenWithAReedSwitchInTheBand()
	{
		Run("1");
		Assert.True(Get<ProximitySwitch>("DockLeft").canDock);
		// DockLeft must report canDock and show green after one line, with no input given.
		Assert.Equal(Color.green, Get<Renderer>("DockLeft").material.color);
	}

	[Fact]
	public void RoverDrivesStrafesBrakesAndResets()
	{
		Run("300 Vertical=1");
		// Three hundred lines of Vertical 1 give a speed of exactly 35.
		Assert.Equal(35, RoverCommandScript.vehicleSpeed);
		Assert.True(Position("Rover/Chasis").z > 30);
		Run("Jump");
		Assert.True(Get<ParticleEmitter>("Rover/Chasis/LeftMidWheelJoint/LERShocks/MiddleWheelSmoke").emit);
		// After "100 Jump" the speed is 0 and the smoke has stopped.
		Run("100 Jump");
		Assert.Equal(0, RoverCommandScript.vehicleSpeed);
		Assert.False(Get<ParticleEmitter>("Rover/Chasis/RightMidWheelJoint/LERShocks/MiddleWheelSmoke").emit);
		Run("10 Q", "10 Twist=1");
		// Q followed by Twist 1 gives a side speed of -0.2 to three places.
		Assert.Equal(-0.2, RoverCommandScript.vehicleSideSpeed, 3);
		Run("5 Jump", "10 Horizontal=1", "Escape");
		// Escape must put the chassis back at (58, 14, -5) with no rotation and zero velocity,
		// whatever turning came before.
		Assert.Equal(new Vector3(58, 14, -5), Position("Rover/Chasis"));
		Assert.Equal(Quaternion.identity, Commands.Find("Rover/Chasis").transform.rotation);
		Assert.Equal(Vector3.zero, Get<Rigidbody>("Rover/Chasis").velocity);
	}

	[Fact]
	public void KeysOneAndThreeSwitchCamerasWithTheirLabels()
	{
		var rover = Get<RoverCommandScript>("Rover");
		Run("Alpha1");
		Assert.Equal("Pilot View", rover.activeCameraTag);
		// Of all cameras in the scene, only PilotCamera may be enabled after Alpha1.
		Assert.Equal(new[] { "PilotCamera" }, Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).Select(c => c.name));
		Run("Alpha3");
		Assert.Equal("Athlete View", rover.activeCameraTag);
		// Alpha3 must switch the tag and the static activeCamera together, and turn the pilot
		// camera off.
		Assert.Same(Get<Camera>("AthleteCam"), RoverCommandScript.activeCamera);
		Assert.False(Get<Camera>("Rover/Chasis/PilotCamera").enabled);
	}

	[Fact]
	public void LightKeysToggleLightsAndSunKeysTuneTheSun()
	{
		Run("1", "Alpha2", "Alpha4");
		Assert.False(Get<Light>("TailLight").enabled);
		Assert.False(Get<Light>("GalileoLight").enabled);
		Run("Alpha0");
		// The as-cast works because the stub builds the result array with the requested element
		// type.
		Light[] lights = Object.FindObjectsOfType(typeof(Light)) as Light[];
		Assert.All(lights, light => Assert.False(light.enabled));
		Run("LeftShift Alpha5");
		// The stub lists lights by the order their objects were created, so index 4 relies on the
		// order in which Scene.Build creates its lights.
		Assert.Equal(new[] { lights[4] }, lights.Where(light => light.enabled));
		var sun = Get<Light>("Sun");
		Run("B");
		// B gives the sun a blue component of 1.05.
		Assert.Equal(1.05, sun.color.b, 3);
		Run("Comma", "Comma", "Comma");
		Assert.Equal(0.1, sun.intensity, 3);
		// Three Commas give intensity 0.1 and blue exactly 2; five Periods then give 0.4 and
		// exactly 1.
		Assert.Equal(2, sun.color.b);
		Run("Period", "Period", "Period", "Period", "Period");
		Assert.Equal(0.4, sun.intensity, 3);
		Assert.Equal(1, sun.color.b);
	}

	[Fact]
	public void SunShieldOpensOneTopAFrameAndClosesBackward()
	{
		Run("Y", "2");
		// Two lines after Y, Top1 and Top2 are active; five more and all five are.
		Assert.Equal(new[] { true, true, false, false, false }, Tops());
		Run("5");
		Assert.All(Tops(), Assert.True);
		Run("Y", "2");
		// Closing starts from Top5: two lines after the second Y, Top4 and Top5 are off and Top1
		// to Top3 are still on.
		Assert.Equal(new[] { true, true, true, false, false }, Tops());
		Run("5");
		Assert.All(Tops(), Assert.False);
	}

	static bool[] Tops()
	{
		// Reads the active flag of Top1 to Top5 under the chassis by path.
		return Enumerable.Range(1, 5).Select(i => Commands.Find("Rover/Chasis/Top" + i).active).ToArray();
	}

	[Fact]
	public void DisplayKeysHideLabelsSplashAndHud()
	{
		Run("X");
		// X toggles label x6 off and back on.
		Assert.False(Commands.Find("x6").active);
		Run("X");
		Assert.True(Commands.Find("x6").active);
		Run("Fire1");
		Assert.False(Get<GUITexture>("HelpSplash").enabled);
		Run("H");
		Assert.True(Get<GUITexture>("HelpSplash").enabled);
		Run("H", "C");
		// After H and C, the whole "gui" output, trimmed, must be exactly "cursor shown".
		Assert.Equal("cursor shown", Run("gui").Trim());
	}

	[Fact]
	public void HudShowsTargetDistanceSpeedAndCamera()
	{
		// Before Fire1 the HUD shows no target line.
		Assert.DoesNotContain("Target", Run("1", "gui"));
		Run("Fire1");
		// The distance is cast to int, so it is cut toward zero: 87.9 would be expected as
		// "Distance: 87".
		int distance = (int)Vector3.Distance(Position("Rover/Chasis"), Position("LandingZoneAlpha"));
		string hud = Run("gui");
		foreach (string shown in new[] { "Target: Landing Zone Alpha", "Distance: " + distance, "Speed:0 KPH", "Map", "Camera: Bubble View" })
			Assert.Contains(shown, hud);
		// Tab moves on to the next target.
		Assert.Contains("Target: Galileo Base", Run("Tab", "gui"));
	}

	[Fact]
	public void SpacesuitPutsTheAstronautOutAndBack()
	{
		Run("O");
		Assert.True(Commands.Find("Astronaut").active);
		// The astronaut appears 2 units above the Step, with AstroCam active, the pilot and spare
		// suit hidden, the interior light off and the chassis audio stopped; P must undo all of
		// these.
		Assert.Equal(Position("Rover/Chasis/Step") + Vector3.up * 2, Position("Astronaut"));
		Assert.Same(Get<Camera>("AstroCam"), RoverCommandScript.activeCamera);
		Assert.False(Commands.Find("Rover/Chasis/Pilot").active || Commands.Find("Rover/Chasis/SpareSuit").active);
		Assert.False(Get<Light>("Rover/Chasis/InteriorLight").enabled);
		Assert.False(Get<AudioSource>("Rover/Chasis").isPlaying);
		Run("P");
		Assert.False(Commands.Find("Astronaut").active);
		Assert.Same(Get<Camera>("Rover/Chasis/PilotCamera"), RoverCommandScript.activeCamera);
		Assert.True(Commands.Find("Rover/Chasis/Pilot").active && Commands.Find("Rover/Chasis/SpareSuit").active);
		Assert.True(Get<Light>("Rover/Chasis/InteriorLight").enabled);
		Assert.True(Get<AudioSource>("Rover/Chasis").isPlaying);
	}

	[Fact]
	public void DockGrowsUntilDockedThenRetracts()
	{
		var rover = Get<RoverCommandScript>("Rover");
		Run("1", "K", "300");
		// K followed by 300 lines docks the rover.
		Assert.True(rover.docked);
		Vector3 parked = Position("Rover/Chasis");
		Run("10 Vertical=1");
		// While docked, ten lines of Vertical 1 must leave the chassis exactly in place.
		Assert.Equal(parked, Position("Rover/Chasis"));
		Run("K", "300");
		Assert.False(rover.docked);
		// K again undocks, and the dock's local z scale shrinks below 0.001.
		Assert.True(Commands.Find("Rover/Chasis/Dock").transform.localScale.z < 0.001f);
	}

	[Fact]
	public void Fire2TogglesMouseLookOnTheActiveCamera()
	{
		Run("Fire2");
		// Fire2 hides the cursor on the default camera, and five lines with Mouse_X 3 turn
		// BubbleCam to a yaw of 75.
		Assert.Contains("cursor hidden", Run("gui"));
		Run("5 Mouse_X=3");
		Assert.Equal(75, Commands.Find("BubbleCam").transform.rotation.eulerAngles.y, 2);
		Run("Fire2");
		Assert.Contains("cursor shown", Run("gui"));
		Run("Alpha1", "Fire2");
		// After Alpha1, Fire2 acts on the pilot camera, whose checkNavigation must then return
		// true.
		Assert.True(Get<OldMouseLook>("PilotCamera").checkNavigation());
		Assert.Contains("cursor hidden", Run("gui"));
	}

	[Fact]
	public void WheelLockFollowsTheTravelDirectionAndSitsOnTheGround()
	{
		Run("1", "set Rover vehicleSideSpeed 1", "1");
		Transform wheelLock = Commands.Find("Rover/Chasis/LeftMidWheelJoint/LERShocks/LERWheelLock").transform;
		// A side speed of 1 alone sets the wheel lock's local yaw to 90; with side speed 0 and
		// Horizontal 1 it becomes 45.
		Assert.Equal(90, wheelLock.localEulerAngles.y, 2);
		Run("set Rover vehicleSideSpeed 0", "Horizontal=1");
		Assert.Equal(45, wheelLock.localEulerAngles.y, 2);
		Vector3 shocks = Position("Rover/Chasis/LeftMidWheelJoint/LERShocks");
		// The shocks must stay 0.3 above the terrain, to three places.
		Assert.Equal(Ground(shocks) + 0.3, shocks.y, 3);
	}

	[Fact]
	public void WheelRollsByTheCombinedSpeed()
	{
		Run("1", "set Rover vehicleSpeed 3", "set Rover vehicleSideSpeed 4", "1");
		// With vehicleSpeed 3 and vehicleSideSpeed 4, one line must turn LERWheel to a local x
		// angle of 10.
		Assert.Equal(10, Commands.Find("LERWheel").transform.localEulerAngles.x, 2);
	}

	[Fact]
	public void LanderDropsOnShiftKFiringByBandAndStopsAtLandedHeight()
	{
		Run("K", "5");
		// K without LeftShift leaves the lander at height 120.
		Assert.Equal(120, Position("Lander").y);
		Run("LeftShift K", "5");
		Assert.True(Get<Light>("Lander/highlight").enabled && Get<ParticleEmitter>("Lander/BigFire").emit);
		// Steps are taken one line at a time, so the check runs just after the lander first drops
		// to 39 or below.
		while (Position("Lander").y > 39)
			Run("1");
		Assert.True(Get<ParticleEmitter>("Lander/f2").emit && Get<Light>("Lander/BigLight").enabled);
		Assert.False(Get<ParticleEmitter>("Lander/f1").emit);
		Run("1000");
		// After 1000 more lines the lander rests at exactly 3, with landing false and every listed
		// emitter and light off.
		Assert.Equal(3, Position("Lander").y);
		Assert.False(Get<landnow>("Lander").landing);
		foreach (string part in new[] { "BigFire", "f1", "f2", "f3", "f4", "f5", "f6", "f7", "LiftJet" })
			Assert.False(Get<ParticleEmitter>("Lander/" + part).emit);
		Assert.False(Get<Light>("Lander/BigLight").enabled || Get<Light>("Lander/highlight").enabled);
	}
}

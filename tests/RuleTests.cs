/*
 * Checks the limits and edge cases the jobs depend on: the rover's speed clamps and braking, its
 * turning rates, the wrap-around of cameras, lights and targets, the docking band, the quadrant
 * angle helper, waypoint looping and clone spawning. Each test starts from a freshly built scene
 * and often uses "set" to give a field an exact value before a single input.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, where a fault could hide.
/// </summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void RoverSpeedClampsAndBrakingSnapsToZero()
	{
		Run("100 Vertical=-1");
		// Reversing for 100 lines stops at exactly -10.
		Assert.Equal(-10, RoverCommandScript.vehicleSpeed);
		Run("set Rover vehicleSpeed 3", "Jump");
		// One Jump takes a speed of 3 down to 2.5; Fire1 takes 2 straight to 0.
		Assert.Equal(2.5, RoverCommandScript.vehicleSpeed, 3);
		Run("set Rover vehicleSpeed 2", "Fire1");
		Assert.Equal(0, RoverCommandScript.vehicleSpeed);
		Run("set Rover vehicleSideSpeed 0.5", "Jump");
		// Jump takes a side speed of 0.5 down to 0.4, but 0.2 goes straight to 0.
		Assert.Equal(0.4, RoverCommandScript.vehicleSideSpeed, 3);
		Run("set Rover vehicleSideSpeed 0.2", "Jump");
		Assert.Equal(0, RoverCommandScript.vehicleSideSpeed);
	}

	[Fact]
	public void RoverTurnsTwiceAsFastWhenStoppedAndParkingBrakeStillsIt()
	{
		Transform chassis = Commands.Find("Rover/Chasis").transform;
		Run("10 Horizontal=1");
		// Ten lines of Horizontal 1 at rest turn the chassis 10 degrees, while ten more at speed 1
		// add only 5.
		Assert.Equal(10, chassis.rotation.eulerAngles.y, 2);
		Run("set Rover vehicleSpeed 1", "10 Horizontal=1");
		Assert.Equal(15, chassis.rotation.eulerAngles.y, 2);
		Get<Rigidbody>("Rover/Chasis").velocity = new Vector3(1, 2, 3);
		Run("set Rover parkingBrake true", "1");
		// With parkingBrake set, one line wipes a velocity of (1, 2, 3) to zero.
		Assert.Equal(Vector3.zero, Get<Rigidbody>("Rover/Chasis").velocity);
	}

	[Fact]
	public void CamerasLightsAndTargetsWrapAround()
	{
		var rover = Get<RoverCommandScript>("Rover");
		for (int i = 0; i < 6; i++)
			Run("Alpha1");
		// Six Alpha1 presses come back to Bubble View, the starting camera.
		Assert.Equal("Bubble View", rover.activeCameraTag);
		Assert.Same(Get<Camera>("BubbleCam"), RoverCommandScript.activeCamera);
		Run("Alpha2", "Alpha2");
		Assert.False(Get<Light>("HeadLight").enabled);
		// Two Alpha2 presses turn HeadLight off and bring setLight back to 0.
		Assert.Equal(0, rover.setLight);
		for (int i = 0; i < 7; i++)
			Run("Tab");
		// Seven Tabs bring currentObjectNumber back to 0.
		Assert.Equal(0, rover.currentObjectNumber);
	}

	[Fact]
	public void DockingIsRefusedUnlessBothPanelsAreGreen()
	{
		Run("move ReedRight 51 12.5 5", "K", "300");
		Assert.False(Get<ProximitySwitch>("DockRight").canDock);
		Assert.Equal(Color.red, Get<Renderer>("DockRight").material.color);
		Assert.False(Get<RoverCommandScript>("Rover").docked);
		// A refused dock leaves the dock's local z scale at 0.002.
		Assert.Equal(0.002, Commands.Find("Rover/Chasis/Dock").transform.localScale.z, 5);
	}

	[Fact]
	public void ProximityBandRunsFrom065To073()
	{
		foreach (float distance in new[] { 0.64f, 0.66f, 0.72f, 0.74f }) {
			Run("move ReedLeft 49 12.5 " + (3 + distance), "1");
			// ReedLeft is placed at z 3 plus each distance, and canDock must be true only strictly
			// between 0.65 and 0.73, so 0.66 and 0.72 pass and 0.64 and 0.74 fail.
			Assert.Equal(distance > 0.65f && distance < 0.73f, Get<ProximitySwitch>("DockLeft").canDock);
		}
	}

	[Fact]
	public void AngleBetweenPointsCoversEachQuadrant()
	{
		var wheel = Get<WheelLockController>("LeftMidWheelJoint");
		Assert.Equal(45, wheel.AngleBetweenPoints(0, 0, 1, 1), 3);
		Assert.Equal(135, wheel.AngleBetweenPoints(0, 0, -1, 1), 3);
		Assert.Equal(225, wheel.AngleBetweenPoints(0, 0, -1, -1), 3);
		Assert.Equal(315, wheel.AngleBetweenPoints(0, 0, 1, -1), 3);
		// Each angle is measured counterclockwise from the +x axis in the range 0 to 360, so
		// straight down (0, -1) gives 270.
		Assert.Equal(270, wheel.AngleBetweenPoints(0, 0, 0, -1), 3);
	}

	[Fact]
	public void WalkersLoopAfterTheLastWaypointAndHaltAtAnEmptySlot()
	{
		foreach (string walker in new[] { "AstroWalker", "Truck", "Hauler" }) {
			Run("set " + walker + " currentTarget 2", "move " + walker + " -10 7.375 1", "1");
			// From target 2, one line must wrap currentTarget back to 0, as printed by "show".
			Assert.Contains("currentTarget = 0", Run("show " + walker));
			Vector3 halted = Position(walker);
			Run("set " + walker + " myTarget none,Waypoint2", "20");
			// With "none" in the first slot of myTarget, twenty lines must leave the walker
			// exactly where it was.
			Assert.Equal(halted, Position(walker));
		}
	}

	[Fact]
	public void PropogateSpawnsALinkedCopyOnlyBeyondASpacer()
	{
		var root = Get<CloneObject>("Chain");
		Run("1");
		CloneObject end = root.nextClone;
		Run("move " + end.name + " -20 6.75 41.5", "set " + end.name + " propogate true");
		// At z 41.5 no copy is made, so the end still links straight back to the root.
		Assert.Same(root, end.previousClone);
		Run("move " + end.name + " -20 6.75 43", "set " + end.name + " propogate true");
		CloneObject spawned = end.previousClone;
		Assert.NotSame(root, spawned);
		Assert.Same(root, spawned.previousClone);
		Assert.Same(end, spawned.nextClone);
		// At z 43 a copy is linked between the root and the end at z 41, and propogate is cleared.
		Assert.Equal(41, spawned.transform.position.z, 3);
		Assert.False(end.propogate);
	}
}

/*
 * Tests the police car scripts against the stub NavMeshAgent, Rigidbody and VehicleControl.
 * ChasingCar builds a police car whose rigidbody starts without gravity, and gives its
 * NavmeshScript an agent and a point to follow. The tests then move targets, run frames and check
 * the settings each script writes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PoliceTests : SceneTest
{
	private static NavmeshScript ChasingCar(GameObject follow)
	{
		GameObject car = new GameObject("PoliceCar");
		// Gravity starts off so the test can see suspension switch it on and back off.
		car.AddComponent<Rigidbody>().useGravity = false;
		NavmeshScript chase = car.AddComponent<NavmeshScript>();
		chase.mNavMeshAgent = car.AddComponent<NavMeshAgent>();
		chase.FollowPosition = follow.transform;
		return chase;
	}

	[Fact]
	public void ChaseFollowsItsPointAndSuspensionHandsTheCarToGravityForTwoSeconds()
	{
		GameObject follow = new GameObject("Follow");
		NavmeshScript chase = ChasingCar(follow);
		NavMeshAgent agent = chase.mNavMeshAgent;
		follow.transform.position = new Vector3(5f, 0f, 9f);
		Host.Frame(Step);
		Assert.Equal(follow.transform.position, agent.destination);
		// Suspension hands the car to gravity and stops the agent. After 1.875 s that still holds;
		// one step later, about two seconds in all, the agent is back on with speed and
		// acceleration 10 and gravity off again.
		chase.PoliceCarAgentSuspension();
		Run(1.875f);
		Assert.Equal((true, false, 0f, 0f), (chase.GetComponent<Rigidbody>().useGravity, agent.enabled, agent.speed, agent.acceleration));
		Run(Step);
		Assert.Equal((false, true, 10f, 10f), (chase.GetComponent<Rigidbody>().useGravity, agent.enabled, agent.speed, agent.acceleration));
	}

	[Fact]
	public void CarDrivesAndNavigatesOnlyWithinRangeOfTheSelectedCar()
	{
		GameObject near = new GameObject("Near");
		GameObject selected = new GameObject("Selected");
		// Only index 1, matching SnakeSelection, is moved. near stays at the origin as the chase
		// point, so the agent keeps the police car there.
		new GameObject("GameController").AddComponent<GameControllerScript>().Cars = new[] { near, selected };
		Constants.SnakeSelection = 1;
		NavmeshScript chase = ChasingCar(near);
		VehicleControl control = chase.gameObject.AddComponent<VehicleControl>();
		chase.gameObject.AddComponent<TurningPoliceCarInAction>().Range = 50f;
		// The police car stays about at the origin, so the distance is about z. At 60 and 70 it
		// exceeds Range 50, which turns driving and navigation off; at 40 they come on with
		// throttle 0.01.
		foreach ((float z, bool inRange) in new[] { (60f, false), (40f, true), (70f, false) })
		{
			selected.transform.position = new Vector3(0f, 0f, z);
			Host.Frame(Step);
			Assert.Equal((inRange ? 0.01f : 0f, inRange, inRange, inRange), (control.minimumAccel, control.active, chase.enabled, chase.mNavMeshAgent.enabled));
		}
	}

	[Fact]
	public void ManoeuvreSteersAndThrottlesThenBrakesThenLetsGo()
	{
		VehicleControl control = new GameObject("PoliceCar").AddComponent<VehicleControl>();
		TestScriptForPoliceCars script = control.gameObject.AddComponent<TestScriptForPoliceCars>();
		(script.SteerValue, script.time1, script.time2, script.time3) = (0.5f, 1f, 0.5f, 0.25f);
		// The asserted changes fit these times counted one after another: steer and throttle just
		// after 1 s, the brake 0.5 s later, and release 0.25 s after that.
		Run(1f);
		Assert.Equal((0f, 0f), (control.steer, control.minimumAccel));
		Run(Step);
		Assert.Equal((0.5f, 1f, false), (control.steer, control.minimumAccel, control.brake));
		Run(0.5f);
		Assert.Equal((true, 1f), (control.brake, control.minimumAccel));
		Run(0.25f);
		Assert.Equal(0f, control.minimumAccel);
	}

	[Fact]
	public void RouteCarDrivesItsWaypointsInOrderThenTheCameraZoomsTurnsAndPullsBack()
	{
		GameObject car = new GameObject("PoliceCar");
		// At speed 1000 a frame's step exceeds the 10 units to the next waypoint, so the stub
		// agent lands exactly on it, as the exact equality requires.
		car.AddComponent<NavMeshAgent>().speed = 1000f;
		Policecarnavmeshscript route = car.AddComponent<Policecarnavmeshscript>();
		// The three waypoints lie at (0, 0, 10), (10, 0, 10) and (20, 0, 10).
		route.targets = Enumerable.Range(1, 3).Select(i => new GameObject("Waypoint")).ToArray();
		for (int i = 0; i < 3; i++)
		{
			route.targets[i].transform.position = new Vector3(10f * i, 0f, 10f);
		}
		route.FollowPosition = new GameObject("Pivot");
		route.FollowPosition.transform.localEulerAngles = new Vector3(0f, 170f, 0f);
		route.SecondCam = new GameObject("SecondCam").AddComponent<Camera>();
		SmoothFollow follow = route.SecondCam.gameObject.AddComponent<SmoothFollow>();
		follow.distance = 29.5f;
		foreach (GameObject target in route.targets)
		{
			Host.Frame(Step);
			Assert.Equal(target.transform.position, car.transform.position);
		}
		// After the last waypoint the agent is off, and the camera still has its starting field of
		// view of 60.
		Assert.Equal((false, 60f), (route.mNavMeshAgent.enabled, route.SecondCam.fieldOfView));
		Run(10f);
		Assert.InRange(route.SecondCam.fieldOfView, 19f, 20f);
		Assert.InRange(follow.distance, 30f, 30.15f);
		// Over 10 s the field of view narrows to about 19 to 20, the follow distance grows from
		// 29.5 to about 30, and the pivot turns from 170 by half of 83 to 211.5.
		Assert.Equal(170f + 0.5f * 83, route.FollowPosition.transform.localEulerAngles.y, 2);
	}
}

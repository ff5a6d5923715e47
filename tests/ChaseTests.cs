/*
 * Tests the robber car's contact and trigger handling. Each test starts with a robber whose
 * VehicleControl is inactive, and one frame has already run its Start. Contacts and triggers are
 * delivered by hand through SendMessage, since the stub engine has no physics, and results are
 * read back from Constants, Time.timeScale and the scene's objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ChaseTests : SceneTest
{
	private readonly GameObject robber;

	public ChaseTests()
	{
		this.robber = new GameObject("RobberCar") { tag = "RobberCar" };
		// With active false, VehicleControl.Update returns at once, so the robber never moves and
		// keeps whatever speed Hit sets.
		this.robber.AddComponent<VehicleControl>().active = false;
		this.robber.AddComponent<HittingInActiveCollsionScript>();
		Host.Frame(Step);
	}

	/// <summary>
	/// Sets the robber's speed before the contact so each call can vary how fast the hit is.
	/// SendMessage then calls OnCollisionEnter on every robber component.
	/// </summary>
	private void Hit(float speed, Collider collider)
	{
		this.robber.GetComponent<VehicleControl>().speed = speed;
		this.robber.SendMessage("OnCollisionEnter", new Collision(collider));
	}

	[Fact]
	public void FastHitSetsThePoliceCarOnFireOnceSlowsTimeAndSendsEveryWheelOffAndSlowHitsDoNothing()
	{
		GameObject police = new GameObject("PoliceCar");
		police.AddComponent<VehicleControl>();
		police.AddComponent<Rigidbody>();
		GameObject fire = Child("Fire", police);
		fire.SetActive(false);
		police.AddComponent<VehicleAlreadyHitCheckScript>().FireObject = fire;
		GameObject wheels = Child("Wheels", police);
		wheels.AddComponent<ChildrenofWheels>();
		GameObject[] all = Enumerable.Range(0, 4).Select(i => Child("Wheel", wheels)).ToArray();
		GameObject body = Child("Body", police);
		body.tag = "PoliceCarInActive";
		Collider collider = body.AddComponent<BoxCollider>();
		// At speed 50 nothing changes, so 50 is below the speed a hit needs.
		Hit(50f, collider);
		Assert.Equal((false, 0, 4), (fire.activeSelf, Constants.CarsHitCounter, wheels.transform.childCount));

		// The second hit at 60 on the same body must leave the counter at 1.
		Hit(60f, collider);
		Hit(60f, collider);
		Assert.Equal((true, 1, 0.3f, false), (fire.activeSelf, Constants.CarsHitCounter, Time.timeScale, police.GetComponent<VehicleControl>().enabled));
		// Each wheel is detached from the car and given a collider and a rigidbody of mass 10
		// moving upward.
		Assert.All(all, w => Assert.True(w.transform.parent == null && w.GetComponent<BoxCollider>() != null && w.GetComponent<Rigidbody>().mass == 10f && w.GetComponent<Rigidbody>().velocity.y > 0f));
		Assert.True(police.GetComponent<Rigidbody>().velocity.y > 0f);
		// Frame scales deltaTime by timeScale, so at 0.3 the slow-motion wait lasts longer in the
		// real seconds passed to Run. These two spans bracket its end.
		Run(4.75f);
		Assert.Equal(0.3f, Time.timeScale);
		Run(0.5f);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void DistanceObjectiveFollowsTheDestinationOnLevelsTenToTwelveUntilTheGameEndsAndItsTriggerCountsUnlessCompleted()
	{
		GameObject destination = new GameObject("Destination") { tag = "destination" };
		destination.transform.position = new Vector3(0f, 40f, 0f);
		// Level 13 leaves the preset -1 untouched, while levels 10 and 12 give 40, the distance
		// from the robber at the origin to the destination at y 40.
		foreach (int level in new[] { 13, 10, 12 })
		{
			Constants.LevelCount = level;
			Constants.DistanceObjectiveValue = -1f;
			Host.Frame(Step);
			Assert.Equal(level < 13 ? 40f : -1f, Constants.DistanceObjectiveValue);
		}
		// With the robber at y 20 the distance would be 20, so the asserted 40 shows the value
		// stays frozen while the game is over and once the level is complete.
		this.robber.transform.position = new Vector3(0f, 20f, 0f);
		Constants.isGameOver = true;
		Host.Frame(Step);
		(Constants.isGameOver, Constants.IsLevelCompleted) = (false, true);
		Host.Frame(Step);
		// While IsLevelCompleted is true the trigger leaves isdestination false; after it is
		// cleared, the same trigger sets it.
		this.robber.SendMessage("OnTriggerEnter", destination.AddComponent<BoxCollider>());
		Assert.Equal((40f, false), (Constants.DistanceObjectiveValue, Constants.isdestination));
		Constants.IsLevelCompleted = false;
		this.robber.SendMessage("OnTriggerEnter", destination.GetComponent<BoxCollider>());
		Assert.True(Constants.isdestination);
	}
}

/*
 * Checks the level's props once a mission is running: the right-button grab and throw, the bobbing
 * buoy, the barrel's splash and slow sinking, the water script feeding its material, and the
 * repeatable random numbers. Objects are found by the names that Scenes gives them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests {
	[Fact]
	public void Fire2GrabsTheBodyUnderTheMouseAndThrowsItOnTheNext () {
		Game.Start ();
		Game.Mission ("drl_1_1");
		Rigidbody crate = Engine.Find ("crate").rigidbody;
		// The crate sits on the camera's forward line, at the camera's height and 5 units ahead of
		// it. The first press logs the grabbed body's name, and the crate is then pulled towards
		// the camera with gravity still off.
		Input.mousePosition = new Vector3 (640, 360, 0);
		Game.Press ("fire2");
		Assert.Contains ("crate", Engine.log);
		Engine.Frames (60);
		Assert.True (crate.transform.position.z < -5.5f);
		Assert.False (crate.useGravity);
		// The second press throws the crate: gravity comes on and it moves at 10 along z.
		Game.Press ("fire2");
		Assert.True (crate.useGravity);
		Assert.Equal (10, crate.velocity.z);
	}

	[Fact]
	public void BuoyBobsBySineOfTimeAndRocks () {
		Game.Start ();
		Game.Mission ("drl_1_1");
		Transform buoy = Engine.Find ("buoy").transform;
		Quaternion rotation = buoy.rotation;
		// After sixty frames, the height matches sin(time) / 100 to five decimal places, and the
		// rotation has changed.
		Engine.Frames (60);
		// Around the scene's start height, 0, whatever the frame rate.
		Assert.Equal (Mathf.Sin (Time.time) / 100, buoy.position.y, 5);
		Assert.NotEqual (rotation, buoy.rotation);
	}

	[Fact]
	public void BarrelSplashesOnceOnWaterThenSinksSlowly () {
		Game.Start ();
		Game.Mission ("drl_1_1");
		Rigidbody barrel = Engine.Find ("barrel").rigidbody;
		// Touching the finish trigger makes no splash. Entering the water cuts the falling speed
		// to a tenth and the spin from 3 to 0.1, and puts one splash at the barrel.
		Game.Touch ("barrel", "finish");
		Assert.Null (Engine.Find ("splash(Clone)"));
		barrel.angularVelocity = new Vector3 (0, 3, 0);
		float falling = barrel.velocity.y;
		Engine.Find ("barrel").SendMessage ("OnTriggerEnter", Engine.Find ("myWater").GetComponent<Collider> ());
		Assert.Equal (falling / 10, barrel.velocity.y, 5);
		Assert.Equal (0.1f, barrel.angularVelocity.y, 5);
		Assert.Equal (barrel.transform.position, Engine.Find ("splash(Clone)").transform.position);
		// A second contact with the water adds no second splash. After 300 frames the barrel sinks
		// at a steady -9.81 / 8.
		Game.Touch ("barrel", "myWater");
		Assert.Single (Engine.Objects, o => o.name == "splash(Clone)");
		Engine.Frames (300);
		Assert.Equal (-9.81f / 8, barrel.velocity.y, 3);
	}

	[Fact]
	public void WaterFeedsItsPresetMaterialEveryFrame () {
		Game.Start ();
		Game.Mission ("drl_1_1");
		SmartWaterBrain water = Game.Find<SmartWaterBrain> ();
		Material material = water.renderer.material;
		// The water's renderer holds the registered material itself, and its textures and floats
		// are refreshed from the script's fields every frame.
		Assert.Same (Resources.Load ("Materials Private/Mobile/SmartWaterPlaneMobile02"), material);
		Assert.Equal ("SmartWater", water.tag);
		Assert.Same (water.caustics [water.index], material.GetTexture ("_Caustics"));
		Assert.Same (water.mainwater [water.index1 + 1], material.GetTexture ("_MainTex1"));
		Assert.Equal (water.indexf1, material.GetFloat ("_Mix"));
		Assert.Equal (water.refractionpower * .5f, material.GetFloat ("_RefractionPower"));
		Assert.Equal (Mathf.Sin (Time.time) * 0.0005f, water.transform.rotation.z);
		float moved = material.GetFloat ("_MovX");
		Engine.Frames (6);
		Assert.True (material.GetFloat ("_MovX") > moved);
		Assert.Same (water.caustics [water.index], material.GetTexture ("_Caustics"));
		// The last preset has an underwater material too, and it is loaded.
		water.watertype = 16;
		// Preset 16 with the underwater flag set switches the renderer to the underwater material,
		// the last in the Scenes list.
		SmartWaterBrain.statusunderwater = true;
		Engine.Frame ();
		SmartWaterBrain.statusunderwater = false;
		Assert.Same (Resources.Load ("Materials Private/Under/SmartwaterUnderGL2"), water.renderer.material);
		Assert.Same (water.DepthMap, water.GenerateDepthMap ("", "", 0, 0));
	}

	[Fact]
	public void RngPrintsTheSameTenValuesFromOneToTwenty () {
		Game.Start ();
		Engine.log.Clear ();
		Game.Mission ("drl_1_1", false);
		// Each load logs ten whole numbers from 1 to 20. A second load logs the same ten in the
		// same order.
		int[] first = Engine.log.Select (int.Parse).ToArray ();
		Engine.log.Clear ();
		Game.Mission ("drl_1_1", false);
		Assert.Equal (10, first.Length);
		Assert.All (first, n => Assert.InRange (n, 1, 20));
		Assert.Equal (first, Engine.log.Select (int.Parse));
		Assert.NotNull (Game.Find<swingmanSensor> ());
	}
}

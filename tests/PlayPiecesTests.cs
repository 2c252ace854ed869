/*
 * Builds small play scenes in code or runs recorded input files on the planet play scene. It
 * checks killers and deaths, moving pieces, the pause menu, path-follower movement and start/stop
 * actions, killer numbering, and camera limiter pointers. Scene registers a scene named Rules
 * whose builder creates the planet, stores it in the static planet field, and passes its transform
 * to the test's callback. link runs after loading, so pieces added by the callback join that
 * planet. Job returns everything printed while a file from host/input runs, and tests match the
 * printed show and state lines. F and Legs build followers on one fixed path and record the
 * waypoints they reach.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayPiecesTests
{
	/// <summary>
	/// Set anew by every Scene call; F and the limiter test read whichever planet was built last.
	/// </summary>
	static CartesianPlanet planet;

	static void Scene (System.Action<Transform> build)
	{
		Runner r = TestHost.Start(null);
		Engine.RegisterScene("Rules", () => {
			planet = Build.Add<CartesianPlanet>(Build.Obj("CartesianPlanet"));
			build(planet.transform);
		});
		r.Load("Rules");
		planet.link();
	}

	static CartesianPathFollower F (CartesianPathFollower.MovementType type, CartesianPathFollower.State state, float x)
	{
		// The name joins type and x, for example PING_PONG0 or CIRCULAR5. Followers built at
		// different x therefore get distinct names, and they sit on the planet.
		return PlayPieces.Follower(type.ToString() + x, planet.transform, type, state, 10f, x, 5f, x + 2f, 5f, x + 2f, 6.5f);
	}

	/// <summary>The waypoints reached, in order, over the fixed steps after a reset.</summary>
	static List<int> Legs (CartesianPathFollower f, int steps)
	{
		// Only the waypoints this follower reaches are recorded, in order.
		var seen = new List<int>();
		f.reset();
		for (int i = 0; i <= steps; i++) {
			// The == here is the vector's tolerance compare. A waypoint is found when the follower
			// is within 1e-5 of it.
			int w = f.waypoints.FindIndex(o => o.transform.position == f.transform.position);
			// An index is added only when it differs from the last one recorded, so resting on a
			// waypoint for many steps counts once. The start position after reset is checked
			// before the first step.
			if (w >= 0 && (seen.Count == 0 || seen[seen.Count - 1] != w)) seen.Add(w);
			f.fixedUpdate();
		}
		return seen;
	}

	/// <summary>Runs a job's input file on the play scene and gives what it printed.</summary>
	static string Job (string file)
	{
		string d = System.AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(d, "host", "input"))) d = Path.GetDirectoryName(d);
		var log = new StringWriter();
		System.IO.TextWriter was = System.Console.Out;
		System.Console.SetOut(log);
		try { TestHost.Start("CartesianPlanetController").RunFile(Path.Combine(d, "host", "input", file)); }
		finally { System.Console.SetOut(was); }
		return log.ToString();
	}

	static T Get<T> (string name) where T : Component { return Runner.Find(name).GetComponent<T>(); }

	[Fact]
	public void EveryKindOfKillerEndsTheRunAndTheFlashResetsTheLevel ()
	{
		string log = Job("death.txt");
		// Each death line's killer id is cut out between "killerId=" and the next "}". For example
		// "killerId=3}" gives 3. Ten deaths are expected.
		var ids = log.Split('\n').Where(l => l.Contains("onDie_Level1")).Select(l => int.Parse(l.Split("killerId=")[1].Split('}')[0])).ToList();
		Assert.Equal(10, ids.Count);
		foreach (string k in new[] { "CartesianKillerRegion", "CartesianThorns", "CartesianEnemyBlock", "CartesianEnemySmasher", "CartesianEnemyFollower" })
			Assert.Contains(Get<CartesianKiller>(k).id, ids);
		// The fruit is printed inactive after pickup but is active again at the end, and the
		// character is back at StartPoint's x. Both show the reset after the flash.
		Assert.Contains("show CartesianFruit0\nCartesianFruit0 active=False", log);
		Assert.True(Runner.Find("CartesianFruit0").activeSelf);
		Assert.Equal(Runner.Find("StartPoint").transform.position.x, Runner.Find("CartesianChar").transform.position.x, 3);
		Assert.True(Runner.Find("SkipLevelHint").activeSelf);
		Assert.Contains("Death_Enemy AudioSource.get_isPlaying\n  = True", log);
		Assert.Contains("Death_Fall AudioSource.get_isPlaying\n  = True", log);
	}

	[Fact]
	public void MovingPiecesCarryLaunchAndMoveTheLimits ()
	{
		string log = Job("moving-pieces.txt");
		// Positions are printed with one decimal, so a prefix such as "(72.8" pins x to one digit.
		Assert.Contains("show PingPong\nPingPong active=True position=(72.8", log);
		Assert.Contains("show CartesianChar\nCartesianChar active=True position=(72.5, 5.1", log);
		Assert.Contains("show CartesianChar\nCartesianChar active=True position=(64.5, 5.4", log);
		Assert.Contains("state=JUMPING", log);
		Assert.Equal(CartesianPathFollower.State.IDLE, Get<CartesianPathFollower>("Lift").state);
		Assert.Matches("Shaker: state=(SHAKING|FALLING)", log);
		Assert.Equal(Runner.Find("LimiterPointerMIN").transform.position.y, Runner.Find("MinLimiter").transform.position.y, 3);
		Assert.True(Runner.Find("CartesianOrbiter").transform.position.x < 56f);
		// InRange needs the lower bound first, so waypoint 0 must be below waypoint 1.
		Assert.InRange(Runner.Find("CartesianMovingPlatform").transform.position.y, Runner.Find("MovingPlatformWaypoint0").transform.position.y, Runner.Find("MovingPlatformWaypoint1").transform.position.y);
	}

	[Fact]
	public void PauseStopsTheWorldAndItsButtonsResumeReplayAndGoOn ()
	{
		string log = Job("pause-menu.txt");
		string[] parts = log.Split("> show CartesianEnemyFollower");
		// The first line after each "show CartesianEnemyFollower" is cut before " layer". The two
		// cuts must match, so the follower did not move between the two shows while paused.
		Assert.Equal(parts[1].Split('\n')[1].Split(" layer")[0], parts[2].Split('\n')[1].Split(" layer")[0]);
		Assert.Contains("state=PAUSE", log);
		Assert.Contains("text=LEVEL 1", log);
		Assert.Contains("state=PLAYING", parts[2]);
		Assert.Contains("currentLevelIdx=1", log);
		Assert.Equal("AdventureMenu", AutoBridgeScene.sceneName);
		// The level reached by next level is unlocked as it starts playing.
		Assert.Equal("LevelBack", Get<MeshRenderer>("Level2").sharedMaterial.name);
		Assert.Equal("LevelLocked", Get<MeshRenderer>("Level3").sharedMaterial.name);
	}

	[Fact]
	public void PathFollowersPingPongCircleSmashAndObeyStartStop ()
	{
		CartesianPathFollower pingPong = null, circle = null, smasher = null, idle = null;
		Scene(p => {
			pingPong = F(CartesianPathFollower.MovementType.PING_PONG, CartesianPathFollower.State.MOVING, 0f);
			circle = F(CartesianPathFollower.MovementType.CIRCULAR, CartesianPathFollower.State.MOVING, 5f);
			smasher = F(CartesianPathFollower.MovementType.SMASHER, CartesianPathFollower.State.MOVING, 10f);
			// The Shaker is added inside the callback, before link runs.
			smasher.smasherMultiplier = 2f;
			Build.Add<Shaker>(smasher.gameObject);
			idle = F(CartesianPathFollower.MovementType.PING_PONG, CartesianPathFollower.State.IDLE, 15f);
		});
		// Ping-pong goes back through waypoint 1 to 0. Circular goes from 2 straight to 0.
		Assert.Equal(new[] { 0, 1, 2, 1, 0, 1 }, Legs(pingPong, 480).GetRange(0, 6));
		Assert.Equal(new[] { 0, 1, 2, 0, 1 }, Legs(circle, 480).GetRange(0, 5));

		// A smasher waits shaking before each leg to an odd waypoint; the shaker runs from the second smash on.
		smasher.reset();
		Assert.Equal(CartesianPathFollower.State.STARTING, smasher.state);
		var states = new List<CartesianPathFollower.State>();
		// Stops after 600 steps or once the shaker leaves IDLE. States are recorded after each
		// step, so the STARTING that reset sets is not in the list.
		for (int i = 0; i < 600 && smasher.shaker.state == Shaker.State.IDLE; i++) {
			smasher.fixedUpdate();
			if (!states.Contains(smasher.state)) states.Add(smasher.state);
		}
		Assert.Equal(Shaker.State.SHAKING, smasher.shaker.state);
		Assert.Equal(CartesianPathFollower.State.SHAKING, smasher.state);
		Assert.Equal(new[] { CartesianPathFollower.State.MOVING, CartesianPathFollower.State.SHAKING }, states);

		idle.reset();
		Vector3 at = idle.transform.position;
		idle.fixedUpdate();
		// One step while idle must not move it.
		Assert.Equal(at, idle.transform.position);
		var go = Build.Add<ActionStartPathFollower>(Build.Obj("Go"), a => a.cartesianPathFollower = idle);
		go.perform();
		Assert.Equal(CartesianPathFollower.State.STARTING, idle.state);
		for (int i = 0; i < 10; i++) idle.fixedUpdate();
		float t = idle.currentTime;
		// A second start while already STARTING switches to MOVING and keeps currentTime, so the
		// follower goes on from where it is.
		go.perform();
		Assert.Equal(CartesianPathFollower.State.MOVING, idle.state);
		Assert.Equal(t, idle.currentTime);
		Build.Add<ActionStopPathFollower>(Build.Obj("Stop"), a => a.cartesianPathFollower = idle).perform();
		at = idle.transform.position;
		idle.fixedUpdate();
		Assert.Equal(CartesianPathFollower.State.IDLE, idle.state);
		Assert.Equal(at, idle.transform.position);
		// The follower must stop where it is, not back at the first waypoint.
		Assert.NotEqual(idle.waypoints[0].transform.position, at);
	}

	[Fact]
	public void KillersAreNumberedLeftToRightAndRideFollowersUnlessStatic ()
	{
		CartesianKiller block = null, thorns = null, smasher = null;
		Scene(p => {
			thorns = Build.Add<CartesianThorns>(Build.Obj("Thorns", p, 5f, 5f));
			block = Build.Add<CartesianEnemyBlock>(Build.Obj("Block", p, 2f, 5f), b => Build.Add<CapsuleCollider>(b.gameObject));
			var f = F(CartesianPathFollower.MovementType.PING_PONG, CartesianPathFollower.State.IDLE, 1f);
			smasher = Build.Add<CartesianEnemySmasher>(Build.Obj("Smasher", f.transform, 7f, 0f));
		});
		// The block at x 2 gets id 0 and the thorns at x 5 get 1, although the thorns were built
		// first. The smasher riding the follower gets 2.
		Assert.Equal(new[] { 0, 1, 2 }, new[] { block.id, thorns.id, smasher.id });
		// Thorns placed straight under the planet are static; the smasher under a follower is not.
		Assert.True(thorns.isStatic);
		Assert.False(smasher.isStatic);
	}

	[Fact]
	public void LimiterPointersMoveTheCameraLimitsWithinTheirBounds ()
	{
		CartesianConstrainer c = null;
		var pointers = new List<ActionSetCartesianLimiter>();
		Scene(p => {
			c = Build.Add<CartesianConstrainer>(Build.Obj("Constrainer", p));
			c.minCartesianCameraLimiter = Build.Add<CartesianCameraLimiter>(Build.Obj("Min", p, 0f, 0f), l => l.type = CartesianCameraLimiter.Type.MIN);
			c.maxCartesianCameraLimiter = Build.Add<CartesianCameraLimiter>(Build.Obj("Max", p, 0f, 12f), l => l.type = CartesianCameraLimiter.Type.MAX);
			c.minCartesianCameraLimiter.other = c.maxCartesianCameraLimiter;
			c.maxCartesianCameraLimiter.other = c.minCartesianCameraLimiter;
			// There are three pointers, each at x 3: one for MIN at y 1, and two for MAX at y 30
			// and y 2.
			foreach (var (type, y) in new[] { (CartesianCameraLimiter.Type.MIN, 1f), (CartesianCameraLimiter.Type.MAX, 30f), (CartesianCameraLimiter.Type.MAX, 2f) })
				pointers.Add(Build.Add<ActionSetCartesianLimiter>(Build.Obj("Set" + type + y, p), a => {
					a.type = type;
					a.cartesianCameraLimiterPointer = Build.Add<CartesianCameraLimiterPointer>(Build.Obj("Pointer" + y, p, 3f, y));
				}));
		});
		c.setup();
		pointers[0].perform();
		// The min limiter takes the pointer's y but is placed at -X_MARGIN, not the pointer's x of
		// 3.
		Assert.Equal(new Vector3(-CartesianCameraLimiter.X_MARGIN, 1f, 0f), c.minCartesianCameraLimiter.transform.position);
		Assert.Equal(5f, planet.minCartesianCameraHeight, 3);
		pointers[1].perform();
		// A MAX pointer at 30 lies past the sky, so the view height is capped at skyRadius plus
		// cameraVerticalSize.
		Assert.Equal(planet.skyRadius + planet.cameraVerticalSize, planet.maxCartesianCameraViewHeight, 3);
		pointers[2].perform();
		// A MAX pointer at 2 is too close to the min limiter at 1, so the expected height is 1 + 2
		// × cameraVerticalSize.
		Assert.Equal(1f + 2f * planet.cameraVerticalSize, planet.maxCartesianCameraViewHeight, 3);
	}
}

/*
 * Adds hazards and moving platforms to a flat planet, placed relative to its start point and
 * ground height, and registers the polar and cartesian prefabs those pieces and the play scene
 * use. AddTo finds the start x and the ground y. Killers and Movers then lay pieces out in
 * planet-local coordinates through Obj, which wraps x onto a 24.8-wide strip. Path followers are
 * built from x, y waypoint pairs, and Platform can give them a riding platform with a matching
 * box. RegisterPrefabs sets the static cloud prefab that PlayScenes hands to its prefab
 * controller, so it must run before the play scene is built.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level pieces around the start point: killers, platforms and moving pieces, the layout chosen
/// by the level index (0 killers, 1 moving pieces, 2 both spread round the planet); and their prefabs.
/// </summary>
public static class PlayPieces
{
	/// <summary>The cartesian cloud moving platforms hang under them.</summary>
	public static GameObject cloud;

	public static void RegisterPrefabs ()
	{
		// P is the polar prefab path. Every prefab in this method goes under it except the two
		// cartesian ones at the end.
		const string P = PrefabContainer.POLAR_PREFAB_PATH;
		// The three enemy prefabs share the body and two-eye rig that Enemy builds. Only the block
		// gets black and white materials for its body and eyes.
		Build.Prefab(P, "PolarEnemyBlock", go => Enemy(Build.Add<PolarEnemyBlock>(go, b => {
			b.black = Build.Mat("EnemyBlack"); b.white = Build.Mat("EnemyWhite");
			b.blackEye = Build.Mat("EyeBlack"); b.whiteEye = Build.Mat("EyeWhite");
		})));
		Build.Prefab(P, "PolarEnemyFollower", go => Enemy(Build.Add<PolarEnemyFollower>(go)));
		Build.Prefab(P, "PolarEnemySmasher", go => Enemy(Build.Add<PolarEnemySmasher>(go)));
		Build.Prefab(P, "PolarThorns", go => { Build.Renderer(go); Build.Add<PolarElementBillboard>(go); });
		Build.Prefab(P, "PolarSpring", go => {
			Build.Add<PolarSpring>(go);
			GameObject s = Build.Obj("SpringSprite", go.transform);
			Build.Renderer(s);
			Build.Add<AnimatedSprite>(s, a => { a.columns = 4; a.frames = 4; });
		});
		// One polar cloud prefab and one polar structure prefab are made per AttachLocation name,
		// as PolarCloud_ or PolarStructure_ followed by that name. This gives every attach
		// location a matching prefab name.
		foreach (string at in System.Enum.GetNames(typeof(CartesianPlatformAttacheable.AttachLocation))) {
			Build.Prefab(P, "PolarCloud_" + at, go => {
				Build.Renderer(go);
				Build.Add<PolarCloud>(go);
				Build.Add<PolarCloudTail>(Build.Obj("Tail", go.transform));
			});
			Build.Prefab(P, "PolarStructure_" + at, go => { Build.Renderer(go); Build.Add<PolarStructure>(go); });
		}
		// Only the cartesian cloud is kept. Both cartesian prefabs go through Piece, so both are
		// non-static and carry the same 4.15 by 0.3 box.
		cloud = Build.Prefab(PrefabContainer.CARTESIAN_PREFAB_PATH, "CartesianCloud", go => Piece<CartesianCloud>(go));
		Build.Prefab(PrefabContainer.CARTESIAN_PREFAB_PATH, "CartesianStructure", go => Piece<CartesianStructure>(go));
	}

	static void Enemy (PolarElement e)
	{
		// The children go under the component's own object, so the rig lives inside the prefab
		// being built.
		Build.Renderer(Build.Obj("Body", e.transform));
		GameObject eyes = Build.Obj("Eyes", e.transform);
		Build.Renderer(Build.Obj("Eye1", eyes.transform));
		Build.Renderer(Build.Obj("Eye2", eyes.transform));
		Build.Add<Eyes>(eyes);
	}

	static void Piece<T> (GameObject go) where T : CartesianPlatformAttacheable
	{
		Build.Add<T>(go, c => c.isStatic = false);
		Build.Box(go, 4.15f, 0.3f, true);
	}

	/// <summary>An object at x wrapped onto the planet's strip.</summary>
	static GameObject Obj (string name, Transform parent, float x, float y)
	{
		// Mathf.Repeat keeps x in [0, 24.8). An offset of -3 lands at 21.8 and one of 27 at 2.2,
		// so pieces placed left or right of the start point wrap around the planet. Local
		// positions under a moving parent go through this too; 0 and 0.6 stay unchanged.
		return Build.Obj(name, parent, Mathf.Repeat(x, 24.8f), y);
	}

	static T E<T> (string name, Transform parent, float x, float y, System.Action<T> set = null) where T : Component
	{
		return Build.Add(Obj(name, parent, x, y), set);
	}

	public static void AddTo (Transform cartesianPlanet, int level)
	{
		Transform p = cartesianPlanet;
		CartesianElementStartPoint start = p.GetComponentInChildren<CartesianElementStartPoint>();
		// Without a start point the layout is anchored at x 3. g is the ground top found there,
		// and every height below is an offset from it.
		float s = start != null ? start.transform.localPosition.x : 3f, g = Ground(p, s);
		// level % 3 picks the layout. 0 gives killers at s. 1 gives every mover and no killers. 2
		// gives killers shifted 12.4, which is half the strip, plus only the first three movers.
		// For level 5, layout 2, the killers start at s + 12.4.
		int layout = level % 3;
		if (layout != 1) Killers(p, layout == 0 ? s : s + 12.4f, g);
		if (layout != 0) Movers(p, s, g, layout == 1);
	}

	/// <summary>Top of the ground under x, the char standing half its height above it.</summary>
	static float Ground (Transform p, float x)
	{
		RaycastHit hit;
		// The ray starts 12 above x in planet space and runs down for up to 20 units, testing only
		// the Colliders layer. The hit is converted back to planet-local y. If nothing is under x,
		// 4.45 is used.
		Vector3 from = p.TransformPoint(new Vector3(x, 12f, 0f));
		if (Physics.Raycast(new Ray(from, Vector3.down), out hit, 20f, 1 << LayerMask.NameToLayer("Colliders")))
			return p.InverseTransformPoint(hit.point).y;
		return 4.45f;
	}

	/// <summary>
	/// Layout around s: a killer region at +3, thorns at -3, the block enemy at s, the follower
	/// enemy at -9, a smasher and a killer at +6.
	/// </summary>
	static void Killers (Transform p, float s, float g)
	{
		E<CartesianKillerRegion>("CartesianKillerRegion", p, s + 3f, g + 0.3f, k => {
			k.width = 2f; k.height = 0.6f; k.killerType = CartesianKiller.KillerType.FALLING;
			Build.Box(k.gameObject, 0.4f, 0.6f, true);
		});
		E<CartesianThorns>("CartesianThorns", p, s - 3f, g + 0.25f, t => Build.Box(t.gameObject, 0.3f, 0.5f, true));
		E<CartesianEnemyBlock>("CartesianEnemyBlock", p, s, g + 1.9f, b => {
			b.height = 0.6f; b.color = CartesianEnemyBlock.Colors.WHITE;
			Build.Add<CapsuleCollider>(b.gameObject, c => c.isTrigger = true);
		});
		E<CartesianEnemyFollower>("CartesianEnemyFollower", p, s - 9f, g + 1.5f, f => {
			f.minDist = 20f; f.velocity = 0.8f; f.height = 0.6f; f.isStatic = false;
			Build.Add<CapsuleCollider>(f.gameObject, c => c.isTrigger = true);
		});
		// The smasher path runs from (s - 1.5, g + 1.9) down to (s, g + 0.6) and starts IDLE. The
		// enemy rides it as a child at local (0, 0), and StartSmasher at (s, g) points to it.
		CartesianPathFollower smasher = Follower("Smasher", p, CartesianPathFollower.MovementType.PING_PONG,
			CartesianPathFollower.State.IDLE, 10f, s - 1.5f, g + 1.9f, s, g + 0.6f);
		E<CartesianEnemySmasher>("CartesianEnemySmasher", smasher.transform, 0f, 0f, k => k.box = Build.Box(k.gameObject, 0.5f, 0.5f, true));
		E<ActionStartPathFollower>("StartSmasher", p, s, g).cartesianPathFollower = smasher;
		E<CartesianKiller>("CartesianKiller", p, s + 6f, g + 1.8f, k => Build.Box(k.gameObject, 0.3f, 0.2f, true));
	}

	/// <summary>
	/// all is true only for layout 1. Layout 2 returns after the ping-pong cloud, the spring and
	/// the orbiter.
	/// </summary>
	static void Movers (Transform p, float s, float g, bool all)
	{
		Platform(Follower("PingPong", p, CartesianPathFollower.MovementType.PING_PONG, CartesianPathFollower.State.MOVING, 10f,
			s, g + 0.05f, s + 4f, g + 0.05f), CartesianPlatform.PlatformTypes.CartesianCloud);
		E<CartesianSpring>("CartesianSpring", p, s - 6f, g + 0.15f, sp => {
			sp.triggerBox = Build.Box(sp.gameObject, 1f, 0.4f, true);
			sp.colliderBox = Build.Box(sp.gameObject, 1f, 0.3f);
		});
		// The carried structure is made non-static at the planet origin and handed to the orbiter
		// as the object it carries.
		CartesianStructure carried = E<CartesianStructure>("CartesianStructure", p, 0f, 0f, c => c.isStatic = false);
		E<CartesianOrbiter>("CartesianOrbiter", p, s + 12f, g + 1.8f, o => { o.speed = 2f; o.attach = carried; });
		if (!all) return;
		Platform(Follower("Circular", p, CartesianPathFollower.MovementType.CIRCULAR, CartesianPathFollower.State.MOVING, 10f,
			s + 8f, g + 1f, s + 10f, g + 1.6f, s + 12f, g + 1f), CartesianPlatform.PlatformTypes.CartesianStructure);
		CartesianPathFollower smasher = Follower("ShakeSmasher", p, CartesianPathFollower.MovementType.SMASHER,
			CartesianPathFollower.State.MOVING, 10f, s + 16f, g + 1.8f, s + 16f, g + 0.3f);
		// These are set after Follower returns, so they replace the EaseInOutSine smasher ease
		// that Follower set.
		smasher.smasherMultiplier = 2f;
		smasher.easeSmasher = Ease.EaseInQuad;
		Build.Add<Shaker>(smasher.gameObject);
		E<CartesianEnemySmasher>("CartesianEnemySmasher", smasher.transform, 0f, 0f, k => k.box = Build.Box(k.gameObject, 0.5f, 0.5f, true));
		// The lift stays idle. Its start and stop objects both sit at its foot, (s - 8, g), and
		// both point to the same follower.
		CartesianPathFollower lift = Follower("Lift", p, CartesianPathFollower.MovementType.PING_PONG, CartesianPathFollower.State.IDLE, 10f,
			s - 8f, g + 0.05f, s - 8f, g + 1.2f);
		Platform(lift, CartesianPlatform.PlatformTypes.CartesianCloud);
		E<ActionStartPathFollower>("StartLift", p, s - 8f, g).cartesianPathFollower = lift;
		E<ActionStopPathFollower>("StopLift", p, s - 8f, g).cartesianPathFollower = lift;
		// The waypoints are made first so the platform's list can hold them. The platform starts
		// at a, 0.3 below ground, and its second waypoint is 1.2 above ground.
		GameObject a = Obj("MovingPlatformWaypoint0", p, s - 4f, g - 0.3f), b = Obj("MovingPlatformWaypoint1", p, s - 4f, g + 1.2f);
		E<CartesianMovingPlatform>("CartesianMovingPlatform", p, s - 4f, g - 0.3f, m => {
			m.speed = 4f; m.waypoints = new List<GameObject> { a, b };
			m.gameObject.layer = LayerMask.NameToLayer("Colliders");
			Build.Box(m.gameObject, 1f, 0.3f);
			Build.Add<Rigidbody>(m.gameObject);
		});
		Transform spinner = E<CartesianSpinner>("CartesianSpinner", p, s + 12f, g + 1.2f, k => k.spinSpeed = 2f).transform;
		E<CartesianThorns>("CartesianThorns", spinner, 0.6f, 0f, t => { t.isStatic = false; Build.Box(t.gameObject, 0.3f, 0.3f, true); });
		// One pointer and one setter are made per limiter type: MIN at g - 3 and MAX at g + 6.
		// Both pointers use x = -X_MARGIN, which Obj wraps to 24.8 - X_MARGIN when X_MARGIN is
		// above 0 and below 24.8.
		foreach (var t in new[] { CartesianCameraLimiter.Type.MIN, CartesianCameraLimiter.Type.MAX }) {
			var pointer = E<CartesianCameraLimiterPointer>("LimiterPointer" + t, p, -CartesianCameraLimiter.X_MARGIN, t == CartesianCameraLimiter.Type.MIN ? g - 3f : g + 6f);
			E<ActionSetCartesianLimiter>("Set" + t + "Limiter", p, 0f, 0f, l => { l.type = t; l.cartesianCameraLimiterPointer = pointer; });
		}
	}

	/// <summary>
	/// xy holds waypoint pairs (x0, y0, x1, y1, ...) and needs an even count of at least two.
	/// Waypoint k is named name + "Waypoint" + k. The follower itself starts on the first pair.
	/// </summary>
	public static CartesianPathFollower Follower (string name, Transform p, CartesianPathFollower.MovementType type,
		CartesianPathFollower.State state, float speed, params float[] xy)
	{
		var w = new List<GameObject>();
		// For the pairs (s, g + 0.05, s + 4, g + 0.05), this makes PingPongWaypoint0 at s and
		// PingPongWaypoint1 at s + 4.
		for (int i = 0; i < xy.Length; i += 2) w.Add(Obj(name + "Waypoint" + i / 2, p, xy[i], xy[i + 1]));
		return E<CartesianPathFollower>(name, p, xy[0], xy[1], f => {
			f.movementType = type; f.state = state; f.speed = speed; f.waypoints = w;
			f.ease = Ease.EaseInOutSine; f.easeSmasher = Ease.EaseInOutSine;
			// Kinematic, so physics forces and gravity do not move the follower.
			Build.Add<Rigidbody>(f.gameObject, r => r.isKinematic = true);
		});
	}

	/// <summary>
	/// Adds a solid 1 by 0.3 platform on the Colliders layer, the layer Ground's ray tests, plus a
	/// same-size box whose centre is raised 0.3. Both are children at the follower's origin, and
	/// the trigger component knows both the follower and the platform.
	/// </summary>
	static void Platform (CartesianPathFollower f, CartesianPlatform.PlatformTypes type)
	{
		CartesianPlatform platform = E<CartesianPlatform>("CartesianPlatform", f.transform, 0f, 0f, c => {
			c.platformType = type; c.platformDimension = 1;
			c.gameObject.layer = LayerMask.NameToLayer("Colliders");
			Build.Box(c.gameObject, 1f, 0.3f);
		});
		E<PathFollowerTrigger>("PathFollowerTrigger", f.transform, 0f, 0f, t => {
			t.pathFollower = f; t.platform = platform;
			t.box = Build.Box(t.gameObject, 1f, 0.3f, true);
			t.box.center = new Vector3(0f, 0.3f, 0f);
		});
	}
}

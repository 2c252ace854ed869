using UnityEngine;
using Xunit;

public class PrototypeTests
{
	static T Get<T> (string name) where T : Component { return Runner.Find(name).GetComponent<T>(); }

	[Fact]
	public void WidgetsAnswerTouchesClicksAndKeys ()
	{
		Runner runner = TestHost.Start("Widgets");
		runner.RunScript("wait 2\nclick 608 448\nclick 224 448\nwait 1\nclick 224 320\nwait 1\nclick 224 192\nwait 1\nclick 144 544\npress J\nwait 60");
		Assert.Equal(Color.red, Get<MeshRenderer>("Box").material.color);
		Assert.Equal("Off", Get<UITexture>("Tex").material.name);
		Assert.Equal("spin", Get<Animation>("Anim").playing);
		Assert.Equal(new[] { "touched", "menu button" }, Get<Console>("Console").messages);
		Assert.Equal(1.5f, Get<AudioSource>("Jump").pitch);
				Assert.Equal(0f, Get<MeshRenderer>("Feedback").material.color.a);
		Assert.Null(GameObject.Find("Spark"));
		Assert.Equal(new Vector3(1.6f, 0.9f, 0f), Get<AutoSetGUI>("Corner").transform.position);
		Assert.Equal(new Vector3(7.5f, 5f, 0f), Runner.Find("Plane").transform.localScale);
		Input.mousePosition = new Vector3(736, 192);
		Input.SetMouseButton(true);
		Engine.Frame();
		Assert.Equal(KGUIButton.GUIButtonStates.ACTIVE, Get<KGUIButton>("KButton").state);
		Input.SetMouseButton(false);
		Engine.Frame();
		Assert.Equal(KGUIButton.GUIButtonStates.NORMAL, Get<KGUIButton>("KButton").state);
	}

	[Fact]
	public void SingingLightsTicksAndTheTriggerGrowsThePlant ()
	{
		Runner runner = TestHost.Start("SeedAndPlant");
		runner.RunScript("wait 30\nhold 9\nwait 130\nrelease 9\nwait 1");
		Seed seed = Get<Seed>("Seed");
		float meter = seed.singMeter;
		Assert.True(Runner.Find("Tick3").activeSelf);
		Assert.False(Runner.Find("Tick4").activeSelf);
		runner.RunScript("wait 30");
		Assert.Equal(meter - 0.2f, seed.singMeter, 2);
		Assert.Equal(1, Get<FruitController>("Fruits").charFruits);
		Assert.False(Runner.Find("SeedGroup").activeSelf);
		Assert.False(Runner.Find("Plant").activeSelf);
		runner.RunScript("wait 150");
		Assert.False(Runner.Find("SeedGraphic").activeSelf);
		Assert.True(Runner.Find("Plant").activeSelf && Runner.Find("Leaf").activeSelf);
	}

	[Fact]
	public void EarlyPrototypesJumpMapAndSwapLevels ()
	{
		Runner runner = TestHost.Start("EarlyPrototypes");
		runner.RunScript("tilt 0 0 0\nwait 30\npress Space\nwait 5\npress Space\nwait 5\npress Space");
		CharController cc = Get<CharController>("Char");
		Assert.Equal(CharController.States.TAKING_OFF_2, cc.state);
		Assert.Equal(CharController.States.TAKING_OFF, cc.lastState);
		runner.RunScript("wait 90");
		Assert.Equal(CharController.States.RUNNING, cc.state);
		Vector3 p = Runner.Find("Char").transform.position, q = Runner.Find("Physic").transform.position;
		Assert.Equal(5f + p.y, q.magnitude, 3);
		Assert.Equal(0f, Vector3.Distance(new Vector3(0f, 5f, 0f), Runner.Find("Tile2(Clone)").transform.position), 3);
		runner.RunScript("press 2\nwait 2\nhold D\nwait 20");
		CartesianPlanet planet = Get<CartesianPlanet>("World");
		Assert.Equal(6, planet.estratos);
		Assert.Same(planet, cc.GetComponent<CartesianElement>().cartesianPlanet);
		Assert.True(Runner.Find("Char").transform.position.x > p.x + 1f);
		Assert.Equal(Get<PolarElement>("PolarChar").worldPosition, Runner.Find("PolarChar").transform.position);
		runner.RunScript("release D\npress 3\nwait 2");
		Assert.Equal(4, Get<CartesianPlanet>("World").estratos);
		Assert.Single(Engine.SceneObjects(), o => o.name == "World");
	}
}

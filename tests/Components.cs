/*
 * Each test starts from a cleared engine, builds its objects through Place, advances time with
 * Engine.Frame or Engine.Run, and then checks positions, the GUI.drawn record or Engine.log. The
 * engine, Input and GUI.drawn are static and shared by every test. That is why the constructor
 * clears the engine and the assembly attribute below runs the tests one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each stand-alone component on an object, run by the engine stand-in.
public class Components
{
	/// <summary>
	/// The position is set before AddComponent on purpose. Outside Engine.Build, AddComponent calls
	/// Engine.Awake at once, so the component already sees where it stands when it wakes.
	/// </summary>
	static T Place<T>(string name, Vector3 position) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// xUnit makes a new instance for each test, so this clear runs before every test and no scene
	/// is carried over from the test before.
	/// </summary>
	public Components() { Engine.Clear(); }

	[Fact]
	public void SampleSceneGUI_button_under_the_mouse_makes_its_effect_and_names_it()
	{
		SampleSceneGUI gui = null;
		// While Engine.building is set, AddComponent does not call Awake. This lets the eleven
		// effect01 to effect11 fields be filled with prefabs by reflection before the script
		// wakes.
		Engine.Build(() =>
		{
			gui = Place<SampleSceneGUI>("gui", Vector3.zero);
			for (int i = 1; i <= 11; i++)
				typeof(SampleSceneGUI).GetField("effect" + i.ToString("00")).SetValue(gui, Engine.MakePrefab(new GameObject("effect" + i)));
		});
		// Input's y counts up from the bottom of the screen, so Screen.height - 45 puts the mouse
		// 45 pixels below the top, at x 75.
		Input.mousePosition = new Vector3(75, Screen.height - 45, 0);
		Input.SetMouseButton(0, true);
		Engine.Frame();
		GameObject effect = GameObject.Find("effect3");
		Assert.Equal(new Vector3(0, 1.5f, 0), effect.transform.position);
		// Only one live object may start with effect, so the press must spawn exactly one instance
		// and nothing more.
		Assert.Single(Engine.Live(), g => g.name.StartsWith("effect"));
		Assert.EndsWith("\"Blood_Myst_Cone\"", GUI.drawn.Last());
	}

	[Fact]
	public void Aim_raytrace_marker_sits_where_the_forward_ray_hits()
	{
		Place<BoxCollider>("wall", new Vector3(0, 0, 10)).size = new Vector3(4, 4, 2);
		Place<aim_raytrace>("gun", Vector3.zero);
		Engine.Frame();
		// The wall is centred at z 10 and is 2 deep, so its near face is at z 9. The ray from the
		// origin along forward meets the wall there first.
		Assert.Equal(new Vector3(0, 0, 9), GameObject.Find("aimpoint").transform.position);
	}

	[Fact]
	public void Falling_target_tips_over_on_a_hit_and_stands_again_after_five_seconds()
	{
		falling_target target = Place<falling_target>("target", Vector3.zero);
		target.gameObject.AddComponent<BoxCollider>();
		target.AS_hit = target.gameObject.AddComponent<AudioSource>();
		Engine.Frame();
		// The collision is called directly, so the test needs no physics contact. The checks after
		// one second look for a tilt of about 90 degrees with the collider off. After five more
		// seconds the collider is on again and the target is nearly upright.
		target.OnCollisionEnter(new Collision());
		Engine.Run(1);
		Assert.Contains("ouch!", Engine.log);
		Assert.InRange(Quaternion.Angle(Quaternion.identity, target.transform.rotation), 89, 111);
		Assert.False(target.collider.enabled);
		Engine.Run(5);
		Assert.True(target.collider.enabled);
		Assert.InRange(Quaternion.Angle(Quaternion.identity, target.transform.rotation), 0, 21);
	}

	[Fact]
	public void IsClicked_is_set_on_a_press_and_cleared_on_release()
	{
		isClicked clicked = Place<isClicked>("button", Vector3.zero);
		Engine.Frame();
		clicked.OnMouseDown();
		Engine.Frame();
		Assert.True(clicked.bClicked);
		// The release is only noticed after a frame with the button held, so the press and the
		// release each get a frame of their own.
		Input.SetMouseButton(0, true);
		Engine.Frame();
		Input.SetMouseButton(0, false);
		Engine.Frame();
		Assert.False(clicked.bClicked);
	}

	[Fact]
	public void Loading_text_is_near_the_top_centre()
	{
		Place<loading_text>("loading", Vector3.zero);
		Engine.Frame();
		Assert.Equal("Label (x:624, y:20, width:1280, height:720) \"LOADING...\"", GUI.drawn.Single());
	}

	[Fact]
	public void Panning_texture_scrolls_the_bump_map_at_half_rate()
	{
		panning_texture panning = Place<panning_texture>("water", Vector3.zero);
		Material material = panning.gameObject.AddComponent<Renderer>().material;
		Engine.Run(1);
		// After one second the main offset has moved by 1, while the _BumpMap offset is compared
		// with 0.5, which is half that rate.
		Assert.Equal(1, material.mainTextureOffset.x, 2);
		Assert.Equal(0.5f, material.GetTextureOffset("_BumpMap").x, 2);
	}

	[Fact]
	public void Straiten_camera_eases_to_the_target_and_zeroes_mouse_look()
	{
		straiten_camera straiten = Place<straiten_camera>("camera", Vector3.zero);
		MouseLook look = straiten.gameObject.AddComponent<MouseLook>();
		look.rotationX = 30;
		straiten.transform.rotation = Quaternion.Euler(0, 90, 0);
		straiten.go_strait = new GameObject("straight");
		straiten.ToggleStraiten();
		// The object starts 90 degrees from the identity, so after 0.1 s an angle between 1 and 89
		// shows that it is moving but has not yet arrived.
		Engine.Run(0.1f);
		float partWay = Quaternion.Angle(Quaternion.identity, straiten.transform.rotation);
		Assert.InRange(partWay, 1, 89);
		Assert.Equal(0, look.rotationX);
		Engine.Run(3);
		Assert.InRange(Quaternion.Angle(Quaternion.identity, straiten.transform.rotation), 0, 0.5f);
	}

	[Fact]
	public void Lerp_follow_eases_after_its_target()
	{
		dota_lerp_follow follow = Place<dota_lerp_follow>("follower", Vector3.zero);
		follow.target = new GameObject("leader").transform;
		follow.target.position = new Vector3(10, 0, 0);
		follow.target.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Run(0.1f);
		Assert.InRange(follow.transform.position.x, 1, 9);
		Engine.Run(3);
		Assert.Equal(10, follow.transform.position.x, 1);
		Assert.InRange(Quaternion.Angle(follow.target.rotation, follow.transform.rotation), 0, 2);
	}

	[Fact]
	public void DeadTime_removes_the_object_after_its_time()
	{
		// deadTime is 1. Running 0.96 s and then 0.06 s more brackets that moment: the object is
		// still live at 0.96 and gone by 1.02.
		Engine.Build(() => Place<DeadTime>("spark", Vector3.zero).deadTime = 1);
		Engine.Run(0.96f);
		Assert.True(GameObject.Find("spark"));
		Engine.Run(0.06f);
		Assert.False(GameObject.Find("spark"));
	}

	[Fact]
	public void DontDestroy_object_outlives_a_level_load()
	{
		// Level 5 is registered as a callback that makes "new level". The load should drop
		// "scenery" but keep the root that DontDestroy marked.
		Engine.levels[5] = () => new GameObject("new level");
		Place<DontDestroy>("kept", Vector3.zero);
		new GameObject("scenery");
		Engine.Frame();
		Application.LoadLevel(5);
		Engine.Frame();
		Assert.True(GameObject.Find("kept"));
		Assert.True(GameObject.Find("new level"));
		Assert.False(GameObject.Find("scenery"));
	}
}

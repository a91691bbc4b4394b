using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the boot scene and each level scene, setting the inspector fields as the engine's scene
/// files would: blank placeholder objects named after the fields stand in for the missing art.
/// </summary>
public static class GameScene
{
	// Gold, silver and bronze egg times of each level scene; the hub and the bonus level are untimed.
	static readonly Dictionary<string, float[]> eggTimes = new Dictionary<string, float[]>
	{
		{ "LevelSelect", new float[] { 970, 980, 990 } },
		{ "Level1", new float[] { 30, 60, 90 } },
		{ "Level2", new float[] { 45, 90, 135 } },
		{ "Level3", new float[] { 60, 120, 180 } },
		{ "Level4", new float[] { 90, 180, 270 } },
		{ "AppleBonus", new float[] { 970, 980, 990 } },
	};
	const string KeyLevel = "Level3";

	// Sizes of the lists the game's code indexes.
	static readonly Dictionary<string, int> listSizes = new Dictionary<string, int>
	{
		{ "DeathTicks", 41 }, { "eggs", 4 }, { "dials", 3 }, { "BonusBanner", 3 }, { "BonusCoins", 3 },
		{ "LevelNamePlates", 6 }, { "itemSounds", 4 }, { "checkpoints", 3 },
	};

	/// <summary>
	/// Empties the world, builds the boot scene with its save folder and runs Awake.
	/// </summary>
	public static void Boot(string saveFolder)
	{
		Engine.Clear();
		Application.persistentDataPath = saveFolder;
		Application.dataPath = Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);
		Engine.LevelSceneBuilder = BuildLevel;
		List<MonoBehaviour> scene = new List<MonoBehaviour>();

		GameManager game = Add<GameManager>("GameManager", scene);
		game.levelsText = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "JSON", "Levels.json")));
		game.startLevel = "LevelSelect";
		game.levelScores = new List<int> { 0, 0, 0, 0, 0 };
		game.levelTimes = new List<int> { 0, 0, 0, 0, 0 };

		Player player = Add<Player>("Player", scene);
		player.r = player.gameObject.AddComponent<Rigidbody>();
		player.gameObject.AddComponent<BoxCollider>();
		GameObject ball = Child(player, "BALL");
		player.GetComponent<PlayerControl>().BALL = ball.AddComponent<Collider>();
		ball.SetActive(false);
		Child(player, "Model");

		GravityManager gravity = Add<GravityManager>("GravityManager", scene);
		gravity.gravityDirection = Quaternion.identity;
		MenuManager menu = Add<MenuManager>("MenuManager", scene);
		foreach (Panel.Type type in new[] { Panel.Type.HUD, Panel.Type.Loading })
		{
			Panel panel = new GameObject(type + "Panel").AddComponent<Panel>();
			panel.type = type;
			menu.panels.Add(panel);
		}
		Add<ScreenFadeInOut>("ScreenFadeInOut", scene).gameObject.AddComponent<Renderer>().material.color = Color.black;
		Child(Add<GameCamera>("GameCamera", scene), "Camera");
		Add<SocialManager>("SocialManager", scene);
		Add<CheatsManager>("CheatsManager", scene);
		Child(Add<Info_BUTTON>("Info_BUTTON", scene), "Help").SetActive(false);
		Add<GravityCrown>("GravityCrown", scene).gameObject.AddComponent<Renderer>();
		Add<Background>("Background", scene).gameObject.AddComponent<Renderer>();

		foreach (MonoBehaviour behaviour in scene)
		{
			Fill(behaviour);
		}
		gravity.slider.onChange.Add(gravity.GravitySlider);
		Engine.Awake();
	}

	/// <summary>
	/// The scene hook: a level scene holds its HUD and LevelManager, and the key level a KeyBox.
	/// </summary>
	static void BuildLevel(string levelName)
	{
		// The HUD's Renderer is the health icon that HUDManager.HealthIcon and HealthIcon.Reset swap.
		HUDManager hud = Add<HUDManager>("HUDManager", null);
		hud.gameObject.AddComponent<Renderer>().material.mainTexture = new Texture { name = "healthFull_TEX" };
		hud.gameObject.AddComponent<HealthIcon>();
		Fill(hud);
		LevelManager level = Add<LevelManager>(levelName, null);
		level.goldTime = eggTimes[levelName][0];
		level.silverTime = eggTimes[levelName][1];
		level.bronzeTime = eggTimes[levelName][2];
		level.levelHasKey = levelName == KeyLevel;
		Fill(level);
		for (int n = 0; n < level.checkpoints.Length; n++)
		{
			level.checkpoints[n].position = new Vector3(10 * n, 0, 0);
		}
		if (level.levelHasKey)
		{
			Add<KeyBox>("KeyBox", null);
		}
	}

	static T Add<T>(string name, List<MonoBehaviour> scene) where T : MonoBehaviour, new()
	{
		T behaviour = new GameObject(name).AddComponent<T>();
		scene?.Add(behaviour);
		return behaviour;
	}

	static GameObject Child(Component owner, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = owner.transform;
		return child;
	}

	/// <summary>
	/// Gives every unset object field a blank placeholder named after the field; lists and arrays
	/// get the size the code indexes. Placeholder GameObjects (UI groups, banners) and the award eggs
	/// start inactive.
	/// </summary>
	static void Fill(MonoBehaviour behaviour)
	{
		foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			Type type = field.FieldType;
			object value = field.GetValue(behaviour);
			int size;
			listSizes.TryGetValue(field.Name, out size);
			if (type.IsArray && value == null)
			{
				Array array = Array.CreateInstance(type.GetElementType(), size);
				for (int n = 0; n < size; n++)
				{
					array.SetValue(Placeholder(type.GetElementType(), field.Name + "[" + n + "]"), n);
				}
				field.SetValue(behaviour, array);
			}
			else if (value is List<GameObject> list && list.Count == 0)
			{
				for (int n = 0; n < size; n++)
				{
					list.Add((GameObject)Placeholder(typeof(GameObject), field.Name + "[" + n + "]"));
				}
			}
			else if (value == null && typeof(UnityEngine.Object).IsAssignableFrom(type) && type != typeof(TextAsset))
			{
				field.SetValue(behaviour, Placeholder(type, field.Name));
			}
		}
	}

	static object Placeholder(Type type, string name)
	{
		if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
		{
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		GameObject placeholder = new GameObject(name);
		if (type == typeof(GameObject))
		{
			placeholder.SetActive(name == "HUDScaler");
			return placeholder;
		}
		// The award eggs start hidden: the clock shows one at a time.
		placeholder.SetActive(!name.StartsWith("eggs["));
		if (type == typeof(Transform))
		{
			return placeholder.transform;
		}
		return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(placeholder, null);
	}
}

// The engine's part for the example and the tests: builds each scene's objects under the names that
// the scripts look up, with placeholder art (a GUITexture's pixelInset is its art's size).
using UnityEngine;

public static class Scenes
{
	/// <summary>Any name without a builder here ("setting", "settings", "store", "Store") is an empty scene.</summary>
	public static void Build(string name)
	{
		if (name == "Menu") MainMenu();
		if (name == "StartMenu") StartMenu();
		if (name == "SelectLevel") SelectLevel();
		if (name == "LoadingScene") LoadingScene();
		if (name == "bikeselection" || name == "vehicleselection") BikeSelection();
		if (name == "StuntLevelselection") StuntLevelSelection();
		if (name.StartsWith("MR3DLevel-")) Riding();
	}

	static GameObject Make(string name, float x, float y, float z = 0, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GUITexture Texture(string name, float x, float y, Transform parent = null)
	{
		GUITexture t = Make(name, x, y, 0, parent).AddComponent<GUITexture>();
		t.pixelInset = new Rect(0, 0, 128, 48);
		return t;
	}

	static GameObject Box(string name, float x, float y, float size, Transform parent = null)
	{
		GameObject g = Make(name, x, y, 0, parent);
		g.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
		return g;
	}

	// The camera looks along +z at the menus' colliders, one world unit a screen pixel.
	static GameObject MainCamera() => Make("Main Camera", 0, 0, -10).AddComponent<Camera>().gameObject;

	static T Script<T>() where T : MonoBehaviour, new() => new GameObject(typeof(T).Name).AddComponent<T>();

	static void MainMenu()
	{
		foreach (string name in new[] { "MenuBg", "dummymenu", "vehicle", "fire", "smoke", "Title_1", "Title_2", "Title_3", "LBoard", "Achivements" })
			Texture(name, 0.5f, 0.5f);
		Texture("PlayBtn", 0.12f, 0.33f);
		Texture("store", 0.15f, 0.24f);
		Texture("SettingsBtn", 0.065f, 0.145f);
		Texture("MGames", 0.23f, 0.145f);
		Script<MSMenu>();
	}

	// Menu's own scene, under a name that no script loads; its tweens bring the buttons up to their rows.
	static void StartMenu()
	{
		foreach (string name in new[] { "MenuBg", "Title", "LBoard", "Achivements", "Google", "store", "promo", "promoClose" })
			Texture(name, 0, 0);
		Texture("PlayBtn", 0.18f, 0);
		Texture("SettingsBtn", 0.36f, 0);
		Texture("MGames", 0.095f, 0);
		Texture("Rateus", 0.6f, 0.45f);
		Texture("buyPro", 0.4f, 0.7f);
		Texture("NotSignedIn", 0.95f, 0.5f);
		Script<Menu>();
	}

	// Two level icons a page, each page 50 units further right, so the page that the container's
	// slide brings in stands where the first page stood.
	static void SelectLevel()
	{
		MainCamera();
		Texture("home", 0.02f, 0.85f);
		Transform levels = Make("Levels", 0, 0).transform;
		Levels script = Script<Levels>();
		for (int i = 1; i <= 10; i++)
		{
			GameObject icon = Box("Level" + i, (i % 2 == 1 ? 400 : 880) + 50 * ((i - 1) / 2), 360, 200, levels);
			icon.AddComponent<GUITexture>();
			typeof(Levels).GetField("lvl" + i)?.SetValue(script, icon);
		}
		script.title = Texture("title", 0.4f, 0.85f).gameObject;
		script.prev = new GUIStyle();
		script.next = new GUIStyle();
	}

	static void LoadingScene()
	{
		Texture("vehicle", 0.3f, 0.3f);
		Texture("fire", 0.3f, 0.3f);
		Texture("Loading", 0, 0);
		Script<Loading>().loadtext = Make("loadtext", 0.5f, 0.1f).AddComponent<GUIText>();
	}

	static void BikeSelection()
	{
		MainCamera();
		for (int i = 1; i <= 6; i++)
			Box("bike" + i, 140 + 200 * (i - 1), 400, 150);
		Box("FbSharetoUnlock", 640, 150, 100);
		foreach (string name in new[] { "5Unlock", "7Unlock", "8Unlock", "9Unlock", "lock2", "lock3", "lock4", "lock5", "lock6", "play2", "play3", "play4", "play5", "play6" })
			Make(name, 0, 0);
		Script<selectedBikeData>();
	}

	static void StuntLevelSelection()
	{
		MainCamera();
		for (int i = 1; i <= 10; i++)
		{
			Box("level" + i, 160 + 240 * ((i - 1) % 5), i <= 5 ? 500 : 220, 150);
			if (i > 1) Make("lock" + i, 0, 0);
		}
		Script<selectedLevelData>();
	}

	static WheelCollider Wheel(string name, float x, Transform bike)
	{
		WheelCollider wheel = Make(name, x, -0.4f, 0, bike).AddComponent<WheelCollider>();
		wheel.radius = 0.4f;
		wheel.suspensionDistance = 0.2f;
		return wheel;
	}

	// The bike stands with both wheels on the ground; the rider's probe looks up from under the
	// rider, so it meets the ground only when the bike lies turned over on it.
	static void Riding()
	{
		MainCamera().AddComponent<camer>();
		Make("ground", 0, -0.5f).AddComponent<BoxCollider>().size = new Vector3(1000, 1, 20);
		GameObject bike = Make("bike", 0, 0.8f);
		bike.AddComponent<Rigidbody>();
		newbikecopy drive = bike.AddComponent<newbikecopy>();
		bike.AddComponent<JControlledCar>();
		drive.CoM = Make("CoM", 0, -0.2f, 0, bike.transform).transform;
		drive.WheelF = Wheel("WheelF", 1, bike.transform);
		drive.WheelR = Wheel("WheelR", -1, bike.transform);
		drive.WFmesh = Make("WFmesh", 1, -0.4f, 0, bike.transform).transform;
		drive.WRmesh = Make("WRmesh", -1, -0.4f, 0, bike.transform).transform;
		GameObject rider = Make("charwithanimray", 0, 0.6f, 0, bike.transform);
		rider.AddComponent<Animation>();
		Make("probe", 0, -0.3f, 0, rider.transform).AddComponent<playerColDetect>();
		Make("flipEffect", 0, 2).AddComponent<ParticleSystem>();
		Make("FlipText", 0.5f, 0.8f).AddComponent<GUIText>();
		Transform overlay = Make("pauseScreen", 0, 0).transform;
		foreach (string name in new[] { "reset", "mute", "home", "Tgame", "closebutton", "pausetitle", "pause-1" })
			Texture(name, 0, 0.1f, overlay);
		overlay.gameObject.AddComponent<pauseScreen>();
	}
}

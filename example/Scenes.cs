/*
 * Registers a builder for each scene index with SceneManager, which runs the builder after
 * clearing the previous scene's objects. Each builder makes objects, adds components and points
 * their public fields at one another. While a builder runs, SceneManager holds back Awake, so
 * every field set here is in place before any script wakes. Objects passed through Prefab leave
 * the scene and act only through the copies that Instantiate makes.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code in place of Unity's scene files: 0 the menu, 1 a level, 2 the bank.
/// Each object carries the scripts and the fields that the scene would set.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		SceneManager.Register (0, Menu);
		SceneManager.Register (1, Level);
		SceneManager.Register (2, Bank);
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject gameObject = new GameObject (name);
		gameObject.transform.parent = parent ? parent.transform : null;
		// Reparenting keeps the world position, so a new object at the origin would keep a local
		// offset. For example, a Gun made under Police at (30, 0, 0) would sit at local (-30, 0,
		// 0); resetting puts the child on its parent's origin.
		gameObject.transform.localPosition = Vector3.zero;
		// An inactive object is not woken or updated until something activates it, and
		// GameObject.Find skips it.
		gameObject.SetActive (active);
		return gameObject;
	}

	static GameObject Prefab (string name)
	{
		// Once out of the scene the object is not found, started or updated, so its scripts run
		// only on copies made by Instantiate.
		return SceneManager.Prefab (new GameObject (name));
	}

	/// <summary>
	/// An empty object at (x, 0, z).
	/// </summary>
	static Transform Spot (string name, float x, float z)
	{
		Transform spot = Make (name).transform;
		spot.position = new Vector3 (x, 0, z);
		return spot;
	}

	/// <summary>
	/// A panel whose buttons tween in from below.
	/// </summary>
	static GameObject Panel (string name, int buttons, GameObject parent = null)
	{
		GameObject panel = Make (name, parent);
		for (int i = 0; i < buttons; i++) {
			// Buttons are named after the panel and numbered from 1: PausePanel with 4 gives
			// PausePanelButton1 to PausePanelButton4.
			TweenPosition tween = Make (name + "Button" + (i + 1), panel).AddComponent<TweenPosition> ();
			// Each button starts at its tween's from, 500 below the panel, so PlayForward to the
			// unset to of zero brings it up to the panel's origin.
			tween.from = tween.transform.localPosition = new Vector3 (0, -500, 0);
		}
		return panel;
	}

	static void Menu ()
	{
		Make ("Main Camera").AddComponent<Camera> ().tag = "MainCamera";
		Make ("BGsound").AddComponent<AudioSource> ().gameObject.AddComponent<BGSoundScript> ();
		Make ("BtnTap").AddComponent<AudioSource> ();
		LevelSelectionSMR menu = Make ("MenuManager").AddComponent<LevelSelectionSMR> ();
		// Find already works mid-build because the camera object is active and in the scene.
		menu.MainCamera = GameObject.Find ("Main Camera");
		menu.MainMenuObj = Make ("MainMenu");
		menu.LevelSelectionObj = Make ("LevelSelection", null, false);
		menu.LevelBtnParent = Make ("Levels", menu.LevelSelectionObj);
		// Ten buttons, Level1 to Level10, each holding a Lock child, sit under Levels inside the
		// hidden LevelSelection.
		for (int i = 1; i <= 10; i++) {
			Make ("Lock", Make ("Level" + i, menu.LevelBtnParent).AddComponent<Button> ().gameObject);
		}
		menu.loadingimage = Make ("Loading", null, false);
		Make ("ztester").AddComponent<ztester> ().TTT = Make ("ZText").AddComponent<Text> ();
	}

	static void Level ()
	{
		// The ground is a 500 by 500 box at the origin, so a ray cast straight down at (x, z) hits
		// it when x and z lie between -250 and 250.
		Make ("Ground").AddComponent<Collider> ().size = new Vector3 (500, 0.1f, 500);
		GameObject rig = Make ("CameraRig");
		rig.AddComponent<SmoothFollow> ();
		// The MainCamera tag lets Camera.main resolve to this camera; the radar and end cameras
		// carry no tag.
		Make ("Main Camera", rig).AddComponent<Camera> ().tag = "MainCamera";
		Make ("BtnTap").AddComponent<AudioSource> ();
		Make ("LevelSuccessSound", Make ("Audios")).AddComponent<AudioSource> ();

		GameObject gameplayUI = Make ("GameplayUI");
		GameObject player = Make ("Player");
		player.tag = "Player";
		// Layer 8 is the one LayerMask names Shootable, so GetMask("Shootable") gives 1 << 8 =
		// 256, which includes the player.
		player.layer = 8;
		Animator heroAnim = player.AddComponent<Animator> ();
		player.AddComponent<CapsuleCollider> ().size = new Vector3 (1, 2, 1);
		player.AddComponent<NavAgentMove> ();
		HeroHealth hero = player.AddComponent<HeroHealth> ();
		hero.nma = player.AddComponent<NavMeshAgent> ();
		hero.PlayerSlider = Make ("HealthSlider", gameplayUI).AddComponent<Slider> ();
		// Slider values are clamped to 0 to 1, so this is a full bar.
		hero.PlayerSlider.value = 1f;
		player.AddComponent<IsHittingScript> ();
		player.AddComponent<PlayerMovement> ();
		player.AddComponent<bl_MiniMapItem> ();
		Make ("EndCam", player, false).AddComponent<Camera> ();
		Make ("HeroWeapon", player).AddComponent<SphereCollider> ().gameObject.AddComponent<WeaponHit> ().hasBat = true;
		Make ("HeroUIController").AddComponent<HeroUIController> ().HeroAnim = heroAnim;

		GameObject car = Make ("Car");
		car.AddComponent<EVP.RigidbodyPause> ();
		MyGameManager gm = Make ("GameManager").AddComponent<MyGameManager> ();
		gm.HERO = new[] { rig, player };
		// The car that carries RigidbodyPause goes second, at the index MyGameManager's comment
		// names.
		gm.MYCAR = new[] { Make ("CarModel", car), car };
		gm.JewelleryShop = Make ("JewelleryShop", null, false);
		gm.MapAncor = Make ("MapAncor");

		UIManager ui = Make ("UIManager").AddComponent<Image> ().gameObject.AddComponent<UIManager> ();
		ui.GM = gm;
		ui.GameplayUI = gameplayUI;
		ui.PausePanel = Panel ("PausePanel", 4);
		ui.LevelSuccessPanel = Panel ("LevelSuccessPanel", 3);
		ui.LevelFailPanel = Panel ("LevelFailPanel", 3);
		ui.RadarCam = Make ("RadarCam");
		ui.RadarCam.AddComponent<Camera> ();
		ui.loading = Make ("Loading", null, false);
		ui.Brief = Make ("Brief");
		// Only from is set: the brief stays at the origin until its tween plays.
		ui.Brief.AddComponent<TweenPosition> ().from = new Vector3 (0, 800, 0);
		ui.BriefText = Make ("BriefText", ui.Brief).AddComponent<Text> ();
		ui.okbutton = Make ("OK", ui.Brief);
		ui.okbutton.AddComponent<Button> ().interactable = false;
		ui.CarAudio = Make ("CarAudio", car);
		ui.Tutorial1 = Make ("Tutorial1", null, false);
		ui.MiniMapCanvas = Make ("MiniMap").AddComponent<Canvas> ();
		ui.SpeedText = 0.05f;

		AssignPArticleList particles = Make ("ParticleList").AddComponent<AssignPArticleList> ();
		particles.particlesList = new GameObject[9];
		for (int i = 0; i < 9; i++) {
			particles.particlesList [i] = Prefab ("Splash" + i);
		}
		particles.bloodParticle = Prefab ("BloodSplash");

		Character ("Civilian1", "Enemy", 5, 5);
		Character ("Civilian2", "Enemy", -5, 5);
		GameObject police = Character ("Police", "Enemy", 30, 0);
		// Only the police gets FollowObjectStart; the civilians keep its default.
		police.GetComponent<NavAgentMove> ().FollowObjectStart = true;
		GameObject gun = Make ("Gun", police);
		gun.AddComponent<ParticleSystem> ();
		gun.AddComponent<LineRenderer> ();
		gun.AddComponent<AudioSource> ();
		CompleteProject.EnemyShooting shooting = gun.AddComponent<CompleteProject.EnemyShooting> ();
		shooting.ShootingOrigin = Make ("Muzzle", gun);
		// The muzzle sits 0.5 up and 1 ahead of the gun; with the police at (30, 0, 0) and no
		// rotation, that is world (30, 0.5, 1).
		shooting.ShootingOrigin.transform.localPosition = new Vector3 (0, 0.5f, 1);
		shooting.faceLight = Make ("GunLight", gun).AddComponent<Light> ();
		GameObject range = Make ("PoliceRange", police);
		range.AddComponent<SphereCollider> ().size = new Vector3 (20, 20, 20);
		// The 20-unit range box around the police drives the same EnemyShooting the gun carries.
		range.AddComponent<EnemyShootingAttack> ().EnemyShoots = shooting;

		// The prisoner is built as a full character, then taken out of the scene with its
		// children, so it serves only as the template the generator copies.
		GameObject prisoner = SceneManager.Prefab (Character ("Prisoner", "Prisoner", 0, 0));
		// Instantiate copies the public enabled field, so every copy starts with NavAgentMove
		// disabled.
		prisoner.GetComponent<NavAgentMove> ().enabled = false;
		prisoner.AddComponent<PolicePrefatHit> ();
		prisoner.AddComponent<RandomIdleAnim> ();
		Generate_Prisoner generator = Make ("EnemyGenerator").AddComponent<Generate_Prisoner> ();
		// The frame loop never starts a disabled behaviour, so Start, which spawns one prisoner
		// per spawn point, waits until something enables the generator.
		generator.enabled = false;
		generator.Prisoner = prisoner;
		generator.SpawnPoints = new[] { Spot ("PrisonSpawn1", -20, -20), Spot ("PrisonSpawn2", 20, -20) };
		generator.Target = Spot ("Gangster", 0, -10).gameObject;
		// Two kills complete the level, matching the two spawn points.
		generator.KillsToComplete = 2;
		gm.EnemyGenerator = generator.gameObject;

		// The zombie template never wakes itself; only copies of it do.
		GameObject zombie = Prefab ("Zombie");
		zombie.AddComponent<Animator> ();
		zombie.AddComponent<NavMeshAgent> ();
		zombie.AddComponent<EnemyMovement> ();
		EnemyManager enemies = Make ("EnemyManager").AddComponent<EnemyManager> ();
		enemies.playerHealth = hero;
		enemies.enemy = zombie;
		enemies.spawnPoints = new[] { Spot ("ZombieSpawn1", -50, 50), Spot ("ZombieSpawn2", 50, 50) };
		enemies.spawnTime = 10f;
		GameObject gameOver = Make ("GameOverManager");
		gameOver.AddComponent<Animator> ();
		gameOver.AddComponent<GameOverManager> ().playerHealth = hero;
		Make ("ScoreText").AddComponent<Text> ().gameObject.AddComponent<ScoreManager> ();
	}

	/// <summary>
	/// A character with an animator, agent, collider, health bar, money to drop, a forearm weapon, and
	/// an agent script that chases what it follows.
	/// </summary>
	static GameObject Character (string name, string tag, float x, float z)
	{
		// Spot places the body at (x, 0, z), and Make puts each child on that same point.
		GameObject body = Spot (name, x, z).gameObject;
		body.tag = tag;
		body.AddComponent<Animator> ();
		body.AddComponent<CapsuleCollider> ().size = new Vector3 (1, 2, 1);
		HealthScript health = body.AddComponent<HealthScript> ();
		health.nma = body.AddComponent<NavMeshAgent> ();
		health.Bar = Make ("Bar", Make (name + "HealthBar", body));
		health.Bar.transform.localScale = new Vector3 (1, 2, 1);
		health.Money = Make (name + "Money", body, false);
		// Each call makes its own MoneyParticle and Blood templates, so the level's four
		// characters give four of each.
		health.moneyParticle = Prefab ("MoneyParticle");
		health.BloodParticle = Prefab ("Blood");
		health.forearm = Make (name + "Forearm", body);
		health.forearm.AddComponent<SphereCollider> ();
		health.forearm.AddComponent<WeaponHit> ();
		body.AddComponent<AIEnemyHit> ();
		body.AddComponent<IsHittingScript> ();
		body.AddComponent<bl_MiniMapItem> ();
		// Every character, civilians included, has police set on its NavAgentMove.
		body.AddComponent<NavAgentMove> ().police = true;
		return body;
	}

	static void Bank ()
	{
		Make ("Player").tag = "Player";
		Make ("BtnTap").AddComponent<AudioSource> ();
		GameObject manager = Make ("GameManager");
		BankGameManager bank = manager.AddComponent<BankGameManager> ();
		// The two managers share one GameplayUI object that starts inactive; ShipGameManager's
		// StartBtnPressed activates it.
		bank.GameplayUI = manager.AddComponent<ShipGameManager> ().GameplayUI = Make ("GameplayUI", null, false);
		bank.CashPlacesParent = Make ("CashPlaces");
		for (int i = 1; i <= 3; i++) {
			Make ("CashPlace" + i, bank.CashPlacesParent);
		}
		bank.DriveCarPlace = Make ("DriveCarPlace");
		bank.LevelSuccessPanel = Make ("LevelSuccessPanel");
		bank.LevelFailPanel = Make ("LevelFailPanel");
		bank.PausePanel = Make ("PausePanel");
		// Each panel starts at its tween's from, 500 below the origin, so PlayForward to the unset
		// to brings it to (0, 0, 0).
		foreach (GameObject panel in new[] { bank.LevelSuccessPanel, bank.LevelFailPanel, bank.PausePanel }) {
			panel.AddComponent<TweenPosition> ().from = panel.transform.localPosition = new Vector3 (0, -500, 0);
		}
		bank.FirstDoorAnimation = Make ("FirstDoor").AddComponent<TweenPosition> ();
		bank.FirstDoorAnimation.to = new Vector3 (2, 0, 0);
		GameObject frame = Make ("SecondDoorFrame");
		frame.AddComponent<TweenRotation> ().to = new Vector3 (0, 90, 0);
		// The door turns inside a frame that turns too; if both play forward, their 90-degree
		// turns about y add up to 180 degrees in world space.
		bank.SecondDoorAnimation = Make ("SecondDoor", frame).AddComponent<TweenRotation> ();
		bank.SecondDoorAnimation.to = new Vector3 (0, 90, 0);
		GameObject introCam = Make ("IntroCam");
		introCam.AddComponent<Camera> ();
		introCam.AddComponent<AnimationCamScript> ();
		introCam.AddComponent<AnimationCompleteMethods> ();
	}
}

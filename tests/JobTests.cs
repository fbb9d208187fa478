/*
 * Drives the game's scripts through whole scenes: scene 0 holds the menus, scene 1 the prisoner
 * level and scene 2 the bank level. Each test loads a scene with Load or Play and presses buttons
 * by calling their handlers or sending messages. It then advances simulated time with
 * SceneManager.Run and checks objects found by name or tag. Load clears PlayerPrefs and resets the
 * time scale and the static prisoner death count, so any preference a test sets must come after
 * its Load. Paired Run calls bracket a timed event, with one just before it fires and one just
 * after.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// One test a job of the game, through its scripts as the example's scenes join them.
/// </summary>
public class JobTests
{
	[Fact]
	public void LevelSelectionUnlocksButtonsAndLoadsTheChosenLevel ()
	{
		// Set before Load so the menu opens straight on level selection; the assertion after it
		// expects the menu to clear the flag once used.
		LevelSelectionSMR.LevelSelect = true;
		Load (0, unlocked: 3);
		LevelSelectionSMR menu = Get<LevelSelectionSMR> ("MenuManager");
		Assert.True (menu.LevelSelectionObj.activeSelf && !menu.MainMenuObj.activeSelf && !LevelSelectionSMR.LevelSelect);
		// With three levels unlocked, buttons 0 to 2 must be interactable with their first child
		// hidden, and buttons 3 to 9 the reverse.
		for (int i = 0; i < 10; i++) {
			Transform button = menu.LevelBtnParent.transform.GetChild (i);
			Assert.Equal (i < 3, button.GetComponent<Button> ().interactable);
			Assert.Equal (i >= 3, button.GetChild (0).gameObject.activeSelf);
		}
		menu.BackBtnPressed ();
		Assert.True (menu.MainMenuObj.activeSelf && !menu.LevelSelectionObj.activeSelf);

		// The button handler is sent the level as a float and its console output is captured,
		// since the ad calls are only visible as printed text.
		string said = Output (() => Find ("MenuManager").SendMessage ("LevelSelectBtnPressed", 3f));
		Assert.Contains ("interstitial 2", said);
		Assert.Contains ("banner would hide", said);
		Assert.True (menu.loadingimage.activeSelf);
		// Fifty milliseconds of play are enough for the load into scene 1; the new GameManager
		// reading 3 shows the chosen level was stored before the switch.
		SceneManager.Run (0.02f);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (3, Get<MyGameManager> ("GameManager").CurrentLevel);

		// A second pass with the BtnTap object removed and Sound set after Load. No assertion
		// follows the final Run, so it passes only if nothing throws.
		LevelSelectionSMR.LevelSelect = true;
		Load (0, without: "BtnTap");
		PlayerPrefs.SetInt ("Sound", 1);
		Find ("MenuManager").SendMessage ("BackBtnPressed");
		Find ("MenuManager").SendMessage ("LevelSelectBtnPressed", 2f);
		// Right after the press, both the main menu and the loading screen still exist; the scene
		// changes only once time runs.
		Assert.True (Find ("MainMenu") && Find ("Loading"));
		SceneManager.Run (0.02f);
	}

	[Fact]
	public void BriefIsTypedThenOkStartsTheLevel ()
	{
		// Only Load is called, not Play, so the brief is still showing. Gameplay UI, minimap and
		// camera follow must stay off until OK is pressed.
		Load (1);
		UIManager ui = Get<UIManager> ("UIManager");
		Assert.False (ui.GameplayUI.activeSelf || ui.MiniMapCanvas.enabled || Get<SmoothFollow> ("CameraRig").enabled);
		Assert.Equal (ui.Brief.GetComponent<TweenPosition> ().to, ui.Brief.transform.localPosition);
		// After half a second the brief text is only a prefix of the full string and OK is locked;
		// by two seconds the text is complete and OK works.
		SceneManager.Run (0.5f);
		Assert.StartsWith (ui.BriefText.text, "Tutorial \n How to Play!");
		Assert.False (ui.okbutton.GetComponent<Button> ().interactable);
		SceneManager.Run (1.5f);
		Assert.Equal ("Tutorial \n How to Play!", ui.BriefText.text);
		Assert.True (ui.okbutton.GetComponent<Button> ().interactable);

		// OK must switch the gameplay pieces on, slide the brief back to its tween start, play the
		// tap sound and show the first tutorial. A tenth of a second later, two prisoners exist.
		Find ("UIManager").SendMessage ("OkButtonPressed");
		Assert.True (ui.GameplayUI.activeSelf && ui.MiniMapCanvas.enabled && Get<SmoothFollow> ("CameraRig").enabled);
		Assert.Equal (ui.Brief.GetComponent<TweenPosition> ().from, ui.Brief.transform.localPosition);
		Assert.True (Get<AudioSource> ("BtnTap").isPlaying && ui.Tutorial1.activeSelf);
		SceneManager.Run (0.1f);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Prisoner").Length);

		// Repeated without BtnTap, prisoners must still spawn.
		Load (1, without: "BtnTap");
		Find ("UIManager").SendMessage ("OkButtonPressed");
		SceneManager.Run (0.1f);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Prisoner").Length);
	}

	[Fact]
	public void PauseStopsTheLevelAndResumeRestartsIt ()
	{
		Play ();
		UIManager ui = Get<UIManager> ("UIManager");
		Transform police = Find ("Police").transform;
		// During pause, the police position must not change over 0.2 s. The car is flagged paused,
		// every NavMeshAgent's Animator is off and each pause-panel child sits at its tween end.
		ui.PauseBtnPressed ();
		Vector3 stoppedAt = police.position;
		SceneManager.Run (0.2f);
		Assert.Equal (stoppedAt, police.position);
		Assert.True (Get<EVP.RigidbodyPause> ("Car").pause);
		Assert.All (Object.FindObjectsOfType (typeof(NavMeshAgent)), a => Assert.False (((NavMeshAgent)a).GetComponent<Animator> ().enabled));
		Assert.All (ui.PausePanel.transform.Cast<Transform> (), b => Assert.Equal (b.GetComponent<TweenPosition> ().to, b.localPosition));
		Assert.False (ui.GameplayUI.activeSelf || ui.CarAudio.activeSelf || Get<MyGameManager> ("GameManager").MapAncor.activeSelf);

		// Time is forced to zero first, so the 1 expected afterwards has to come from
		// ResumeBtnPressed itself.
		Time.timeScale = 0f;
		ui.ResumeBtnPressed ();
		SceneManager.Run (0.2f);
		Assert.NotEqual (stoppedAt, police.position);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Get<EVP.RigidbodyPause> ("Car").pause);
		Assert.True (police.GetComponent<Animator> ().enabled && ui.GameplayUI.activeSelf && ui.CarAudio.activeSelf);
		Assert.All (ui.PausePanel.transform.Cast<Transform> (), b => Assert.Equal (b.GetComponent<TweenPosition> ().from, b.localPosition));
	}

	[Fact]
	public void RestartNextAndHomeLoadTheirScenes ()
	{
		Load (1, level: 2);
		GameObject loading = Get<UIManager> ("UIManager").loading;
		// A time scale of 0.3 before Restart proves that Restart puts it back to 1.
		Time.timeScale = 0.3f;
		Find ("UIManager").SendMessage ("RestartBtnPressed");
		// The loading object belongs to the old scene and is checked before the reload. Scene 1
		// reloads at once, and the fresh UIManager's loading object is inactive.
		Assert.True (loading.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1, Application.loadedLevel);
		Assert.False (Get<UIManager> ("UIManager").loading.activeSelf);

		// Next leads to scene 0 with level selection open, while Home, below, opens the main menu
		// instead.
		Find ("UIManager").SendMessage ("NextBtnPressed");
		SceneManager.Run (0f);
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Get<LevelSelectionSMR> ("MenuManager").LevelSelectionObj.activeSelf);

		Load (1, without: "BtnTap");
		PlayerPrefs.SetInt ("Sound", 1);
		Find ("UIManager").SendMessage ("HomeBtnPressed");
		SceneManager.Run (0f);
		Assert.True (Get<LevelSelectionSMR> ("MenuManager").MainMenuObj.activeSelf);
		Assert.False (Get<LevelSelectionSMR> ("MenuManager").LevelSelectionObj.activeSelf);
	}

	[Fact]
	public void TheLastKillCompletesTheLevel ()
	{
		Play ();
		UIManager ui = Get<UIManager> ("UIManager");
		Animator hero = Get<Animator> ("Player");
		// Attack1 is set beforehand so the test can see level completion clear it.
		hero.SetBool ("Attack1", true);
		// Two kill reports match the two prisoners Play spawns; the second one completes the
		// level.
		Get<Generate_Prisoner> ("EnemyGenerator").EnemyKillCount ();
		Get<Generate_Prisoner> ("EnemyGenerator").EnemyKillCount ();

		// The kill reports leave HealthScript's static death counter at zero, since the two counts
		// are kept apart.
		Assert.Equal (0, HealthScript.prisonerDeathCount);
		Assert.False (ui.RadarCam.activeSelf || ui.GameplayUI.activeSelf || Get<MyGameManager> ("GameManager").MapAncor.activeSelf);
		Assert.False (Get<NavAgentMove> ("Player").enabled);
		Assert.All (GameObject.FindGameObjectsWithTag ("Prisoner"), p => Assert.False (p.GetComponent<AIEnemyHit> ().enabled));
		Assert.True (Find ("Audios").transform.FindChild ("LevelSuccessSound").GetComponent<AudioSource> ().isPlaying);
		Assert.True (Get<EVP.RigidbodyPause> ("Car").pause);
		// Completing level 1 raises UnlockedLevel from the 1 that Load stored to 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.True (hero.GetBool ("LevelSuccess") && !hero.GetBool ("Attack1"));
		// The third child of the success panel is still at its tween start at 2.9 s and at its end
		// by 3.1 s.
		Transform button = ui.LevelSuccessPanel.transform.GetChild (2);
		SceneManager.Run (2.9f);
		Assert.Equal (button.GetComponent<TweenPosition> ().from, button.localPosition);
		SceneManager.Run (0.2f);
		Assert.Equal (button.GetComponent<TweenPosition> ().to, button.localPosition);
	}

	[Fact]
	public void HeroIsHurtThenKilledOnce ()
	{
		Load (1);
		HeroHealth hero = Get<HeroHealth> ("Player");
		UIManager ui = Get<UIManager> ("UIManager");
		// Health starts at 100 and the slider shows the fraction left: 30 damage gives 0.7.
		// Reaching exactly 0 after 70 more does not kill the hero; the next hit does.
		hero.TakeDamage (30f);
		Assert.Equal (0.7f, hero.PlayerSlider.value, 3);
		hero.TakeDamage (70f);
		Assert.False (hero.Herodie);

		hero.TakeDamage (10f);
		Assert.True (hero.Herodie);
		// Death slows time to 0.3, removes Main Camera, shows EndCam, pauses the car and slides
		// every fail-panel child to its tween end.
		Assert.Equal (0.3f, Time.timeScale);
		Assert.False (Find ("Main Camera") || ui.GameplayUI.activeSelf || Get<MyGameManager> ("GameManager").MapAncor.activeSelf);
		Assert.True (Find ("EndCam") && Get<EVP.RigidbodyPause> ("Car").pause);
		Assert.All (ui.LevelFailPanel.transform.Cast<Transform> (), b => Assert.Equal (b.GetComponent<TweenPosition> ().to, b.localPosition));
		// The time scale is reset before a further hit; it must stay 1, so death handling runs
		// only once.
		Time.timeScale = 1f;
		hero.TakeDamage (10f);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void PrisonerBarShrinksThenItDiesAndDropsMoney ()
	{
		Play ();
		GameObject[] prisoners = GameObject.FindGameObjectsWithTag ("Prisoner");
		HealthScript health = prisoners [0].GetComponent<HealthScript> ();
		// Bar height is twice the health fraction: 100 − 30 = 70 gives 1.4, while the untouched
		// prisoner keeps 2.
		health.DecreaseHealth (30f);
		Assert.Equal (1.4f, health.Bar.transform.localScale.y, 3);
		Assert.Equal (2f, prisoners [1].GetComponent<HealthScript> ().Bar.transform.localScale.y);
		// At 100 − 110 = −10 the bar bottoms out at 0 yet the collider stays on; only after two
		// more hits is it disabled.
		health.DecreaseHealth (80f);
		Assert.Equal (0f, health.Bar.transform.localScale.y);
		Assert.True (prisoners [0].GetComponent<CapsuleCollider> ().enabled);

		health.DecreaseHealth (10f);
		health.DecreaseHealth (10f);
		Assert.False (prisoners [0].GetComponent<CapsuleCollider> ().enabled);
		// By 2.6 s the bar is destroyed, the hit and minimap scripts are gone or off and the death
		// count is 1. The money is active, detached from its parent and carries a money particle
		// clone.
		SceneManager.Run (2.6f);
		Assert.False (health.Bar);
		Assert.False (health.GetComponent<AIEnemyHit> ().enabled);
		Assert.False (health.GetComponent<bl_MiniMapItem> ());
		Assert.Equal (1, HealthScript.prisonerDeathCount);
		Assert.True (health.Money.activeSelf && health.Money.transform.parent == null);
		Assert.Equal ("MoneyParticle(Clone)", health.Money.transform.GetChild (0).name);
		// The surviving prisoner must be moving and following the Player.
		NavAgentMove other = prisoners [1].GetComponent<NavAgentMove> ();
		Assert.True (other.enabled && other.FollowObject == Find ("Player"));
	}

	[Fact]
	public void CivilianFollowsTheHeroAndDiesOnce ()
	{
		Play ();
		HealthScript civilian = Get<HealthScript> ("Civilian1");
		Vector3 start = civilian.transform.position;
		// 25 damage leaves 75 health and a bar of 2 × 0.75 = 1.5, and triggers the hit animation
		// and a blood clone.
		civilian.ApplyDamageCivil (25f);
		Assert.Equal (75f, civilian.currentHealth);
		Assert.Equal (1.5f, civilian.Bar.transform.localScale.y);
		Assert.True (civilian.anim.GetBool ("GetHit") && Find ("Blood(Clone)"));
		Assert.Same (Find ("Player"), civilian.GetComponent<NavAgentMove> ().FollowObject);
		// The civilian follows the Player while both prisoners follow the Gangster.
		Assert.All (GameObject.FindGameObjectsWithTag ("Prisoner"), p => Assert.Same (Find ("Gangster"), p.GetComponent<NavAgentMove> ().FollowObject));
		// After the hit the civilian holds still until at least 1.9 s and moves by 3.1 s, by which
		// time the blood is gone.
		SceneManager.Run (1.9f);
		Assert.Equal (start, civilian.transform.position);
		SceneManager.Run (1.2f);
		Assert.NotEqual (start, civilian.transform.position);
		Assert.False (Find ("Blood(Clone)"));

		// Four more 25-point hits bring the total to 125 and kill the civilian. Its death counts
		// into the same static counter as prisoners, and the object is removed within 15.1 s.
		for (int i = 0; i < 4; i++) {
			civilian.ApplyDamageCivil (25f);
		}
		Assert.True (civilian.isDead && civilian.anim.GetBool ("Dead"));
		Assert.False (civilian.GetComponent<NavAgentMove> ().enabled || civilian.GetComponent<AIEnemyHit> ().enabled || civilian.GetComponent<CapsuleCollider> ().enabled);
		Assert.False (civilian.forearm.GetComponent<WeaponHit> ().enabled || civilian.GetComponent<bl_MiniMapItem> ());
		Assert.True (civilian.Money.activeSelf);
		Assert.Equal (1, HealthScript.prisonerDeathCount);
		SceneManager.Run (15.1f);
		Assert.False (Find ("Civilian1"));
	}

	[Fact]
	public void WeaponsHitOncePerSwing ()
	{
		Play ();
		GameObject prisoner = GameObject.FindGameObjectWithTag ("Prisoner");
		GameObject weapon = prisoner.transform.FindChild ("PrisonerForearm").gameObject;
		Collider hero = Get<Collider> ("Player");
		// Each swing arms the hit twice and enters twice before the exit. Two swings costing 20 in
		// all show that one swing deals its 10 only once.
		for (int swing = 0; swing < 2; swing++) {
			prisoner.SendMessage ("isHittingtrue");
			weapon.SendMessage ("OnTriggerEnter", hero);
			prisoner.SendMessage ("isHittingtrue");
			weapon.SendMessage ("OnTriggerEnter", hero);
			weapon.SendMessage ("OnTriggerExit", hero);
		}
		Assert.Equal (80f, Get<HeroHealth> ("Player").CurrentHealth);

		// The hero's weapon takes 25 from the civilian and spawns a blood splash plus exactly one
		// object named Splash. Both must be gone after 3.1 s.
		Find ("Player").SendMessage ("isHittingtrue");
		Find ("HeroWeapon").SendMessage ("OnTriggerEnter", Get<Collider> ("Civilian1"));
		Assert.Equal (75f, Get<HealthScript> ("Civilian1").currentHealth);
		Assert.True (Find ("BloodSplash(Clone)"));
		Assert.Single (Object.FindObjectsOfType (typeof(Transform)), t => t.name.StartsWith ("Splash"));
		SceneManager.Run (3.1f);
		Assert.False (Find ("BloodSplash(Clone)"));
		Assert.DoesNotContain (Object.FindObjectsOfType (typeof(Transform)), t => t.name.StartsWith ("Splash"));

		Load (1);
		// The flag is changed before OK so the prisoners spawned afterwards carry it; a single bat
		// hit then costs 20.
		Get<Generate_Prisoner> ("EnemyGenerator").Prisoner.transform.FindChild ("PrisonerForearm").GetComponent<WeaponHit> ().hasBat = true;
		Find ("UIManager").SendMessage ("OkButtonPressed");
		SceneManager.Run (0.1f);
		prisoner = GameObject.FindGameObjectWithTag ("Prisoner");
		prisoner.SendMessage ("isHittingtrue");
		prisoner.transform.FindChild ("PrisonerForearm").gameObject.SendMessage ("OnTriggerEnter", Get<Collider> ("Player"));
		Assert.Equal (80f, Get<HeroHealth> ("Player").CurrentHealth);
	}

	[Fact]
	public void PoliceShootsTheHeroInRange ()
	{
		Load (1);
		GameObject police = Find ("Police");
		Animator anim = police.GetComponent<Animator> ();
		CompleteProject.EnemyShooting gun = Get<CompleteProject.EnemyShooting> ("Gun");
		// Entering the range draws the pistol, zeroes AxisY and makes the agent stop 7 units
		// short.
		Find ("PoliceRange").SendMessage ("OnTriggerEnter", Get<Collider> ("Player"));
		Assert.True (anim.GetBool ("Pistol") && anim.GetFloat ("AxisY") == 0f);
		Assert.Equal (7f, police.GetComponent<NavMeshAgent> ().stoppingDistance);
		// The first shot lands between 0.44 s and 0.48 s for 5 damage. Sound, particles, line and
		// face light are on, with the police facing almost exactly along −x.
		SceneManager.Run (0.44f);
		Assert.Equal (100f, Get<HeroHealth> ("Player").CurrentHealth);
		SceneManager.Run (0.04f);
		Assert.Equal (95f, Get<HeroHealth> ("Player").CurrentHealth);
		Assert.True (gun.GetComponent<AudioSource> ().isPlaying && gun.GetComponent<ParticleSystem> ().isPlaying);
		Assert.True (gun.GetComponent<LineRenderer> ().enabled && gun.faceLight.enabled);
		Assert.True (police.transform.forward.x < -0.99f);
		SceneManager.Run (0.04f);
		// By 0.52 s the line and light are off again.
		Assert.False (gun.GetComponent<LineRenderer> ().enabled || gun.faceLight.enabled);

		// After leaving the range, a second passes with no more damage. The pistol is put away,
		// AxisY returns to 1 and the stopping distance to 0.
		Find ("PoliceRange").SendMessage ("OnTriggerExit", Get<Collider> ("Player"));
		SceneManager.Run (1f);
		Assert.Equal (95f, Get<HeroHealth> ("Player").CurrentHealth);
		Assert.True (!anim.GetBool ("Pistol") && anim.GetFloat ("AxisY") == 1f);
		Assert.Equal (0f, police.GetComponent<NavMeshAgent> ().stoppingDistance);
	}

	[Fact]
	public void AgentsWalkChaseAndAttack ()
	{
		Play ();
		// A click at (10, 0) must walk the player to x ≈ 10 within 3.5 s; six seconds later the
		// police are attacking rather than walking.
		SceneManager.Click (10f, 0f);
		SceneManager.Run (3.5f);
		Assert.Equal (10f, Find ("Player").transform.position.x, 1);
		SceneManager.Run (6f);
		Animator police = Get<Animator> ("Police");
		Assert.True (police.GetBool ("Attack") && !police.GetBool ("Walking") && police.GetFloat ("AxisY") == 0f);

		GameObject[] prisoners = GameObject.FindGameObjectsWithTag ("Prisoner");
		// A prisoner hit while aimed at the Gangster keeps moving and turns to follow the Player.
		// One aimed at the Player stops moving and cycles idle animations.
		prisoners [0].GetComponent<PolicePrefatHit> ().StartHit (Find ("Gangster"));
		prisoners [1].GetComponent<PolicePrefatHit> ().StartHit (Find ("Player"));
		Assert.True (prisoners [0].GetComponent<NavAgentMove> ().enabled);
		SceneManager.Run (7f);
		Assert.Same (Find ("Player"), prisoners [0].GetComponent<NavAgentMove> ().FollowObject);
		Assert.False (prisoners [1].GetComponent<NavAgentMove> ().enabled);
		Assert.False (prisoners [0].GetComponent<RandomIdleAnim> ().enabled);
		Assert.DoesNotContain (Enumerable.Range (1, 4), i => prisoners [0].GetComponent<Animator> ().GetBool ("RandomIdle" + i));
		Animator idle = prisoners [1].GetComponent<Animator> ();
		// Sampled every 10 s, exactly one of RandomIdle1 to RandomIdle4 must be set each time.
		for (int pick = 0; pick < 20; pick++) {
			Assert.Single (Enumerable.Range (1, 4), i => idle.GetBool ("RandomIdle" + i));
			SceneManager.Run (10f);
		}
	}

	[Fact]
	public void EnemiesSpawnUntilTheHeroFalls ()
	{
		Load (1);
		// The first zombie appears by 10.1 s at |x| = 50 and moves toward the origin within 0.1 s.
		SceneManager.Run (10.1f);
		GameObject zombie = Find ("Zombie(Clone)");
		Assert.Equal (50f, System.Math.Abs (zombie.transform.position.x), 0);
		Vector3 spawned = zombie.transform.position;
		SceneManager.Run (0.1f);
		Assert.True (Vector3.Distance (zombie.transform.position, Vector3.zero) < Vector3.Distance (spawned, Vector3.zero));
		Assert.Equal ("Score: 0", Get<Text> ("ScoreText").text);

		// After 100 damage and another 10 s, the game-over flag is set and still only one
		// EnemyMovement exists, so spawning has stopped.
		Get<HeroHealth> ("Player").TakeDamage (100f);
		SceneManager.Run (10f);
		Assert.True (Get<Animator> ("GameOverManager").GetBool ("GameOver"));
		Assert.Single (Object.FindObjectsOfType (typeof(EnemyMovement)));
	}

	[Fact]
	public void UnlockedLevelsAreKeptInTheirFile ()
	{
		// The save file is deleted first, so the test starts with no stored levels.
		new UnlockBinaryManager ().Delete ();
		Load (0);
		ztester tester = Get<ztester> ("ztester");
		tester.initi ();
		Assert.Equal ("1", tester.TTT.text);
		// Two additions after the initial 1 leave [1, 3] in the file.
		tester.AddnewLevel ();
		tester.AddnewLevel ();
		Assert.Equal (new[] { 1, 3 }, new UnlockBinaryManager ().Load ());
		new UnlockBinaryManager ().Save (new System.Collections.Generic.List<int> { 1, 3, 5 });
		tester.clearText ();
		// getLevel prefixes each stored number with a space, so [1, 3, 5] reads " 1 3 5".
		tester.getLevel ();
		Assert.Equal (" 1 3 5", tester.TTT.text);
		// delete must empty the static list and remove gameInfo.dat under the persistent data
		// path.
		tester.delete ();
		Assert.Empty (UnlockLevelList.levelsUnlockList);
		Assert.False (File.Exists (Application.persistentDataPath + "/gameInfo.dat"));
	}

	[Fact]
	public void BankLevelLeadsThroughCashPlacesDoorsAndPanels ()
	{
		Load (2);
		BankGameManager bank = Get<BankGameManager> ("GameManager");
		// Of the three cash places, only the first starts active.
		Assert.Equal (new[] { true, false, false }, bank.CashPlacesParent.transform.Cast<Transform> ().Select (c => c.gameObject.activeSelf));
		// Completed places stay active. Each report shows the next place between 1.9 s and 2.1 s
		// later, and after the third the drive-car place is active.
		for (int place = 2; place <= 4; place++) {
			Find ("GameManager").SendMessage ("CashPlaceDone");
			SceneManager.Run (1.9f);
			Assert.Equal (place - 1, bank.CashPlacesParent.transform.Cast<Transform> ().Count (c => c.gameObject.activeSelf));
			SceneManager.Run (0.2f);
		}
		Assert.Equal (3, bank.CashPlacesParent.transform.Cast<Transform> ().Count (c => c.gameObject.activeSelf));
		Assert.True (bank.DriveCarPlace.activeSelf);

		Find ("GameManager").SendMessage ("OpenFirstDoor");
		Find ("GameManager").SendMessage ("OpenSecondDoor");
		// The first door stays at the origin through 1.4 s and reaches its tween end by 1.6 s; the
		// second door and its parent are both turned 90° about y.
		SceneManager.Run (1.4f);
		Assert.Equal (Vector3.zero, bank.FirstDoorAnimation.transform.localPosition);
		SceneManager.Run (0.2f);
		Assert.Equal (bank.FirstDoorAnimation.to, bank.FirstDoorAnimation.transform.localPosition);
		Assert.Equal (Quaternion.Euler (0, 90, 0), bank.SecondDoorAnimation.transform.localRotation);
		Assert.Equal (Quaternion.Euler (0, 90, 0), bank.SecondDoorAnimation.transform.parent.localRotation);

		// Safe to set here, since no Load follows before the pause.
		PlayerPrefs.SetInt ("Sound", 1);
		bank.PauseBtnPressed ();
		Assert.True (Get<AudioSource> ("BtnTap").isPlaying);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (bank.PausePanel.GetComponent<TweenPosition> ().to, bank.PausePanel.transform.localPosition);
		bank.ResumeBtnPressed ();
		Assert.True (Time.timeScale == 1f && bank.GameplayUI.activeSelf);
		Assert.Equal (bank.PausePanel.GetComponent<TweenPosition> ().from, bank.PausePanel.transform.localPosition);
		bank.DrivePlaceReached ();
		Assert.False (bank.GameplayUI.activeSelf);
		Assert.Equal (bank.LevelSuccessPanel.GetComponent<TweenPosition> ().to, bank.LevelSuccessPanel.transform.localPosition);
		bank.ShowLevelFail ();
		Assert.Equal (bank.LevelFailPanel.GetComponent<TweenPosition> ().to, bank.LevelFailPanel.transform.localPosition);

		// Restart reloads scene 2 at once, so its new GameManager has to be fetched again before
		// Next.
		bank.RestartBtnPressed ();
		Assert.Equal (2, Application.loadedLevel);
		Get<BankGameManager> ("GameManager").NextBtnPressed ();
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal (1, Application.loadedLevel);
		Load (2);
		Get<BankGameManager> ("GameManager").HomeBtnPressed ();
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void BackgroundMusicOutlivesSceneLoads ()
	{
		Load (0);
		GameObject music = Find ("BGsound");
		// The music object must survive both loads as the same instance, with only one
		// BGSoundScript afterwards.
		Application.LoadLevel (1);
		Assert.Same (music, Find ("BGsound"));
		Application.LoadLevel (0);
		Assert.Same (music, Find ("BGsound"));
		Assert.Single (Object.FindObjectsOfType (typeof(BGSoundScript)));
	}

	[Fact]
	public void IntroCameraEndingShowsTheGameplayUI ()
	{
		Load (2);
		BankGameManager bank = Get<BankGameManager> ("GameManager");
		Assert.False (bank.GameplayUI.activeSelf);
		// Either end-of-intro message shows the gameplay UI; the crane-camera one also removes
		// IntroCam.
		Find ("IntroCam").SendMessage ("OnAnimationComplete");
		Assert.True (bank.GameplayUI.activeSelf);

		Load (2);
		Find ("IntroCam").SendMessage ("OnCraneCamAnimComplete");
		Assert.True (Get<BankGameManager> ("GameManager").GameplayUI.activeSelf);
		Assert.False (Find ("IntroCam"));
	}
}

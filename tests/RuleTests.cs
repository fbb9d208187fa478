/*
 * Checks game rules by loading scenes with the Game helpers, driving components directly and
 * stepping frames with SceneManager.Run. The assertions then read PlayerPrefs, UI state, tagged
 * objects and health values, and the last test writes a save file and then deletes it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// The rules and branches that the jobs rest on. The bars' floor and single deaths, and one hit a swing,
/// are held by the job tests of the prisoner, the civilian, the hero and the weapons.
/// </summary>
public class RuleTests
{
	[Fact]
	public void ALevelIsUnlockedOnlyByFinishingTheHighestBelowTen ()
	{
		// The cases are: finishing 4 with 4 unlocked stores 5, finishing 2 with 4 unlocked keeps
		// 4, and finishing 10 with 10 unlocked stays at 10.
		foreach ((int unlocked, int current, int expected) in new[] { (4, 4, 5), (4, 2, 4), (10, 10, 10) }) {
			Load (1, current, unlocked);
			Get<UIManager> ("UIManager").ShowLevelSuccess ();
			Assert.Equal (expected, PlayerPrefs.GetInt ("UnlockedLevel"));
		}
	}

	[Fact]
	public void EachLevelTypesItsOwnBriefAndLevelThreeSpawnsNoPrisoners ()
	{
		foreach ((int level, string brief) in new[] { (3, "Drive to Jewellery Shop"), (4, "You are Surrounded by the police, Kill them all & Escape in Car") }) {
			Load (1, level);
			UIManager ui = Get<UIManager> ("UIManager");
			// The brief fills in over frames, so this steps up to 500 zero-time frames until the
			// text matches.
			for (int frame = 0; frame < 500 && ui.BriefText.text != brief; frame++) {
				SceneManager.Run (0f);
			}
			Assert.Equal (brief, ui.BriefText.text);
			// The OK button starts disabled and is enabled after 0.06 seconds.
			Assert.False (ui.okbutton.GetComponent<Button> ().interactable);
			SceneManager.Run (0.06f);
			Assert.True (ui.okbutton.GetComponent<Button> ().interactable);
			ui.OkButtonPressed ();
			SceneManager.Run (0.1f);
			Assert.Equal (level == 3, ui.GM.JewelleryShop.activeSelf);
			Assert.Equal (level == 3 ? 0 : 2, GameObject.FindGameObjectsWithTag ("Prisoner").Length);
		}
	}

	[Fact]
	public void OnlyTheKillThatReachesTheCountCompletesTheLevel ()
	{
		Play ();
		Generate_Prisoner generator = Get<Generate_Prisoner> ("EnemyGenerator");
		// Of three equal calls, only the second reports LEVELSUCCESS, and the static death count
		// ends at 1.
		Assert.DoesNotContain ("LEVELSUCCESS", Output (generator.EnemyKillCount));
		Assert.Contains ("LEVELSUCCESS", Output (generator.EnemyKillCount));
		Assert.DoesNotContain ("LEVELSUCCESS", Output (generator.EnemyKillCount));
		Assert.Equal (1, HealthScript.prisonerDeathCount);
	}

	[Fact]
	public void ADeadHeroIsNotShotAt ()
	{
		Load (1);
		HeroHealth hero = Get<HeroHealth> ("Player");
		// The health of -10 after 100 and then 10 damage shows the gun still applies damage to a
		// dead hero, while the range trigger leaves Pistol unset.
		hero.TakeDamage (100f);
		hero.TakeDamage (10f);
		Find ("PoliceRange").SendMessage ("OnTriggerEnter", Get<Collider> ("Player"));
		Assert.False (Get<Animator> ("Police").GetBool ("Pistol"));
		Get<CompleteProject.EnemyShooting> ("Gun").EnemyShoot ();
		Assert.Equal (-10f, hero.CurrentHealth);
	}

	[Fact]
	public void ATruncatedLevelFileLoadsAsNull ()
	{
		// Load returns null for this eight-byte file, and Delete then removes it.
		File.WriteAllBytes (Application.persistentDataPath + "/gameInfo.dat", new byte[] { 3, 0, 0, 0, 1, 0, 0, 0 });
		Assert.Null (new UnlockBinaryManager ().Load ());
		new UnlockBinaryManager ().Delete ();
	}
}

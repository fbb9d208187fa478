/*
 * Drives the level's on-screen flow. At start it hides gameplay UI, slides in a brief panel and
 * types out the level objective; the OK button then restores gameplay UI and enables
 * level-specific objects. Pause and resume freeze or release the car and every NavMeshAgent.
 * Success and fail screens pause the car, hide gameplay UI and animate their panels, while
 * restart, next and home set the time scale to 1 and load a scene behind a loading overlay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class UIManager : MonoBehaviour {
	public  MyGameManager GM;
	AudioSource	btnTap;
	public AudioSource	hornSound;
	public GameObject GameplayUI, PausePanel, LevelSuccessPanel, LevelFailPanel;
	public Text gameoverText;
	public GameObject weaponBtn, shieldBtn, RadarCam, loading;
	public AudioSource clicks;

	public GameObject Brief;
	public GameObject okbutton;
	public Text BriefText;
	string[] ObjText;
	public GameObject CarAudio;

	#region MinMap

	public GameObject Tutorial1;
	public Canvas MiniMapCanvas;

	/// <summary>
	/// Shows or hides gameplay UI and the minimap together and toggles camera follow on hero 0;
	/// showing also slides the brief panel back out with its reverse tween.
	/// </summary>
	public void TurnOnOffCanvas (bool isActive)
	{
		GameplayUI.SetActive (isActive);
		MiniMapCanvas.enabled = isActive;
		GM.HERO [0].GetComponent<SmoothFollow> ().enabled = isActive;
		if (isActive==false) {
			print("Current Level from UIMANAGER" +GM.CurrentLevel );
		}
		if (isActive == true) {
			Brief.GetComponent<TweenPosition>().PlayReverse();
			print("Make Active things foR MiniMap...!");

		}
	}
	#endregion



	public float SpeedText;

	
	/// <summary>
	/// Types text one character per wait of speed seconds, starting from an underscore; the OK
	/// button becomes interactable only after the last character's wait. A 10-character string at
	/// 0.05 takes about 0.5 seconds, and an empty string leaves the button disabled.
	/// </summary>
	IEnumerator writeText(Text obj, string text,float speed)
	{
		string gradualText = string.Empty;
		obj.text = "_";
		for (int i = 0; i < text.Length; i++) 
		{
			
			gradualText = gradualText + text[i];
			obj.text = gradualText + string.Empty ;
			
			yield return new WaitForSeconds(speed);
			
			if (i == text.Length-1) {
				okbutton.transform.GetComponentInChildren<Button>().interactable = true;
			}
			
			
		}
		
		obj.text = text;
	}
	/// <summary>
	/// Dismisses the brief by restoring gameplay UI, then enables the tutorial on level 1, the
	/// jewellery shop on level 3, and the prisoner generator on every level except 3, 5 and 7.
	/// </summary>
	public  void OkButtonPressed()
	{

		TurnOnOffCanvas (true);
		if (btnTap)
			btnTap.Play ();
		if(GM.CurrentLevel==1)
		{
			Tutorial1.SetActive(true);
		}
		if (GM.CurrentLevel == 3)
		{
			GM.JewelleryShop.gameObject.SetActive(true);
		}
		if(GM.CurrentLevel!=3 && GM.CurrentLevel!=5 && GM.CurrentLevel!=7)
		{
				GM.EnemyGenerator.GetComponent<Generate_Prisoner> ().enabled = true;
		}
	}
	/// <summary>
	/// ObjText holds one objective per level, so CurrentLevel must be 1 to 10; level 1 reads index
	/// 0. Gameplay UI is hidden before the brief tween and the typing coroutine start.
	/// </summary>
	void Start () {

		ObjText = new string[10];
		ObjText[0] ="Tutorial \n How to Play!";
		ObjText[1] = "Kill Civilians on the Road, Rob Money and Steal a Car";
		ObjText[2] = "Drive to Jewellery Shop";
		ObjText[3] = "You are Surrounded by the police, Kill them all & Escape in Car";
		ObjText[4] = "Drive to Shopping Mall and Rob all Civillians";
		ObjText[5] = "Kill all the Policemen outside Shopping Mall";
		ObjText[6] = "Drive to CITY BANK and Kill all Securities";
		ObjText[7] = "Kill Bank Employees, Get the SAFE KEY";
		ObjText[8] = "Kill & Rob all Money from Bank.";
		ObjText[9] = "Kill all Policemen";

	

		TurnOnOffCanvas (false);
		// When no BtnTap object exists, btnTap stays null, and later calls check it before
		// playing.
		if (GameObject.Find ("BtnTap")) {
				btnTap = GameObject.Find ("BtnTap").GetComponent<AudioSource> ();
		}
		Brief.GetComponent<TweenPosition> ().PlayForward ();
			StartCoroutine ( writeText (BriefText, ObjText [ GM.CurrentLevel - 1], SpeedText) );
		print("Current Level from UIMANAGER" +GM.CurrentLevel );
	}

	/// <summary>
	/// Sets every NavMeshAgent's animator to match flag, then stops the agent when flag is false or
	/// resumes it when true.
	/// </summary>
	void StopEnemy( bool flag)
	{
		foreach (UnityEngine.AI.NavMeshAgent Enemy in FindObjectsOfType(typeof(UnityEngine.AI.NavMeshAgent)) as UnityEngine.AI.NavMeshAgent[])
		{
			
			Enemy.GetComponent<Animator> ().enabled = flag;
			if(!flag){
				
				Enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().Stop();
			}
			else
			{
				Enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().Resume();
			}
			
		}
	}

	
	/// <summary>
	/// Freezes the car body, mutes car audio, halts enemies, slides the pause buttons in and hides
	/// gameplay UI and the map anchor before requesting an interstitial.
	/// </summary>
	public void PauseBtnPressed()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1 && btnTap) {
			btnTap.Play ();
		}

		GM.MYCAR [1].GetComponent<EVP.RigidbodyPause> ().pause = true;
		CarAudio.SetActive (false);
		StopEnemy (false);
		PauseBtnsAnimation ("Pause");
		GameplayUI.SetActive (false);
		GM.MapAncor.SetActive (false);
		print ("Paused button pressed");
		ConsoliAds.Instance.ShowInterstitial(3);
	}
	
	/// <summary>
	/// Any argument other than Pause plays the reverse tweens; PausePanel needs at least four
	/// children, each with a TweenPosition.
	/// </summary>
	void PauseBtnsAnimation(string Param)
	{
		if (Param == "Pause") 
		{
			PausePanel.transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
			PausePanel.transform.GetChild(1).GetComponent<TweenPosition>().PlayForward();
			PausePanel.transform.GetChild(2).GetComponent<TweenPosition>().PlayForward();
			PausePanel.transform.GetChild(3).GetComponent<TweenPosition>().PlayForward();
		}
		else
		{
			PausePanel.transform.GetChild(0).GetComponent<TweenPosition>().PlayReverse();
			PausePanel.transform.GetChild(1).GetComponent<TweenPosition>().PlayReverse();
			PausePanel.transform.GetChild(2).GetComponent<TweenPosition>().PlayReverse();
			PausePanel.transform.GetChild(3).GetComponent<TweenPosition>().PlayReverse();
		}
	}
	
	public void ResumeBtnPressed()
	{
		GM.MYCAR [1].GetComponent<EVP.RigidbodyPause> ().pause = false;
		StopEnemy (true);
		if (PlayerPrefs.GetInt ("Sound") == 1 && btnTap) {
			btnTap.Play ();
		}
		
		
		Time.timeScale = 1f;
		CarAudio.SetActive (true);
		PauseBtnsAnimation ("Reverse");
		GameplayUI.SetActive (true);
		GM.MapAncor.SetActive (true);
		print ("Resume button pressed");
	}
	
	/// <summary>
	/// The time scale is global and carries across scene loads, so it is reset first; reloading the
	/// current scene index restarts the level.
	/// </summary>
	public void RestartBtnPressed()
	{
			if (PlayerPrefs.GetInt ("Sound") == 1 && btnTap) {
			btnTap.Play ();
		}
		
		Time.timeScale = 1f;
		loading.SetActive (true);
				Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Sets the LevelSelect flag before loading scene 0, which the home button loads without
	/// setting it.
	/// </summary>
	public void NextBtnPressed()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1 && btnTap) {
			btnTap.Play ();
		}
		Time.timeScale = 1f;
		LevelSelectionSMR.LevelSelect = true;
		loading.SetActive (true);
		Application.LoadLevel(0);
	}
	
	public void HomeBtnPressed()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1 && btnTap) {
			btnTap.Play ();
		}
		
		Time.timeScale = 1f; 
		loading.SetActive (true);
		Application.LoadLevel(0);
	}
	
	public void EnableGamePlayUI()
	{
		GameplayUI.SetActive (true);
	}
	public void DisableGamePlayUI()
	{
		GameplayUI.SetActive (false);
	}
	
	/// <summary>
	/// Unlocks the next level only when the saved unlocked level equals the current one and is
	/// below 10. With UnlockedLevel 4 and CurrentLevel 4 it becomes 5; replaying level 2 leaves it
	/// at 4; at 10 it stays 10.
	/// </summary>
	public  void ShowLevelSuccess()
	{
		GM.MYCAR [1].GetComponent<EVP.RigidbodyPause> ().pause = true;
		if (PlayerPrefs.GetInt ("UnlockedLevel", 1) == PlayerPrefs.GetInt ("CurrentLevel", 0) && PlayerPrefs.GetInt ("UnlockedLevel", 1) < 10) {
			print ("inside the Level Unclocked Panel Level Complete");
			PlayerPrefs.SetInt ("UnlockedLevel", PlayerPrefs.GetInt ("UnlockedLevel", 1) + 1);

		}
		StopPos (false);
		GM.HERO [1].GetComponent<Animator> ().SetTrigger ("LevelSuccess");
		GM.MapAncor.SetActive (false);
		GameplayUI.SetActive (false);
		if (GameObject.Find ("HeroUIController")) {
			GameObject.Find ("HeroUIController").GetComponent<HeroUIController> ().Attack1Up ();
		}
		if (GameObject.Find ("HeroUIController")) {
			GameObject.Find ("HeroUIController").GetComponent<HeroUIController> ().AttackWeaponUp ();
		}
		// The success buttons slide in after three seconds, while the hero animation and the
		// interstitial start at once.
		StartCoroutine (SuccessButtons ());
		StartCoroutine ("ShowADSuccess");
		ConsoliAds.Instance.ShowInterstitial(4);

	}

	IEnumerator SuccessButtons(){
		yield return new WaitForSeconds(3f);
		LevelSuccesBtnsAnimation ();
	}
	
public  void	ShowLevelFail()
	{
		GM.MYCAR [1].GetComponent<EVP.RigidbodyPause> ().pause = true;
		GM.MapAncor.SetActive (false);
		GameplayUI.SetActive (false);
		LevelFailBtnsAnimation ();
		StartCoroutine ("ShowADFail");
		ConsoliAds.Instance.ShowInterstitial(5);
		
	}

	void LevelFailBtnsAnimation()
	{
		LevelFailPanel.transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
		LevelFailPanel.transform.GetChild(1).GetComponent<TweenPosition>().PlayForward();
		LevelFailPanel.transform.GetChild(2).GetComponent<TweenPosition>().PlayForward();
	}

	void LevelSuccesBtnsAnimation()
	{
		LevelSuccessPanel.transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
		LevelSuccessPanel.transform.GetChild(1).GetComponent<TweenPosition>().PlayForward();
		LevelSuccessPanel.transform.GetChild(2).GetComponent<TweenPosition>().PlayForward();
	}

	IEnumerator ShowADSuccess () {

		yield return new WaitForSeconds (2);
	}

	IEnumerator ShowADFail () {

		yield return new WaitForSeconds (2);
	}

	/// <summary>
	/// Toggles the hero's MonoBehaviour fifth from the end of its component array, so the result
	/// depends on component order; fewer than five components raises an index exception.
	/// </summary>
	public void StopPos(bool isActive)
	{
		MonoBehaviour[] toIgnore = GM.HERO [1].GetComponents<MonoBehaviour> ();
		toIgnore[toIgnore.Length-5].enabled = isActive;
	}
	
}

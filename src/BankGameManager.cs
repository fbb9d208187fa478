/*
 * Drives a level built from a chain of cash pickup spots followed by a drive-to spot, along with
 * the pause, result and navigation buttons. Awake collects the children of CashPlacesParent and
 * shows only the first one. Each CashPlaceDone coroutine then reveals the next spot, and after the
 * last one it reveals DriveCarPlace, whose arrival leads through DrivePlaceReached to the success
 * panel. The button handlers share Time.timeScale and the optional BtnTap click sound.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class BankGameManager : MonoBehaviour {

	public GameObject Player;
	public GameObject CashPlacesParent;
	List<GameObject> CashPlaces;
	public GameObject LastCashPlace;

	/// <summary>
	/// Index of the spot currently shown, and how many spots are still left to complete.
	/// </summary>
	int currentCashPlace;
	int CashPlacesCount;

	public GameObject DriveCarPlace;

	public GameObject GameplayUI;
	public GameObject LevelSuccessPanel,LevelFailPanel,PausePanel;
	AudioSource btnTap;
	public TweenPosition FirstDoorAnimation;
	public TweenRotation SecondDoorAnimation;
	// Use this for initialization
	void Awake () {

		if(GameObject.Find("Player")){
			Player = GameObject.Find("Player");
		}

		if(!Player){
			print("No Player Assigned");
		}

		if(GameObject.Find("BtnTap")){
			btnTap =GameObject.Find("BtnTap").GetComponent<AudioSource>();
		}

		CashPlaces =new List<GameObject>();
		foreach(Transform child in CashPlacesParent.transform)
		{
			CashPlaces.Add(child.gameObject);
			child.gameObject.SetActive(false);
		}

		// Assumes CashPlacesParent has at least one child; all other spots stay hidden until the
		// earlier ones are done.
		CashPlaces[0].SetActive(true);

		CashPlacesCount = CashPlaces.Count;
		print("Total Cash Places: " + CashPlacesCount);

		DriveCarPlace.SetActive(false);


	}
	
	void Start () {
		
	}

	void Update (){
		
	}

	public IEnumerator CashPlaceDone () {
		
		yield return new WaitForSeconds (2);


		// With three spots, the first call shows index 1 and leaves 2, the second shows index 2
		// and leaves 1, and the third leaves 0 and shows DriveCarPlace instead.
		currentCashPlace ++;
		CashPlacesCount --;

		if(CashPlacesCount >0 ){
			CashPlaces[currentCashPlace].SetActive(true);
		}else{
			DriveCarPlace.SetActive(true);
		}
		

	}

	public void DrivePlaceReached() {
		ShowLevelSuccess();

	}


	public void ShowLevelSuccess () {
		GameplayUI.SetActive(false);
		LevelSuccessPanel.GetComponent<TweenPosition>().PlayForward();
		StartCoroutine("ShowADSuccess");

	}

	public void ShowLevelFail () {
		GameplayUI.SetActive(false);
		LevelFailPanel.GetComponent<TweenPosition>().PlayForward();
		StartCoroutine("ShowADFail");
	}

	IEnumerator ShowADSuccess () {

		yield return new WaitForSeconds (2);
	}

IEnumerator ShowADFail () {
		
		yield return new WaitForSeconds (2);
	}


	public IEnumerator OpenFirstDoor(){

		yield return new WaitForSeconds (1.5f);
		print("PLAY DOOR ANIMATION");
		FirstDoorAnimation.PlayForward();
	}

	public IEnumerator OpenSecondDoor(){
		
		yield return new WaitForSeconds (1.5f);
		print("PLAY SECONT DOOR ANIMATION");
		SecondDoorAnimation.PlayForward();
		SecondDoorAnimation.transform.parent.GetComponent<TweenRotation>().PlayForward();
	}

	public void PauseBtnPressed()
	{
		if(PlayerPrefs.GetInt("Sound") == 1 && btnTap)
	   	{
	   		btnTap.Play();
	   	}
		// Freezes scaled time, so physics and WaitForSeconds coroutines stall until Resume sets it
		// back to 1.
		Time.timeScale = 0;
		PausePanel.GetComponent<TweenPosition>().PlayForward();
		GameplayUI.SetActive(false);

	}

	public void ResumeBtnPressed()
	{
		if(PlayerPrefs.GetInt("Sound") == 1 && btnTap)
	   	{
	   		btnTap.Play();
	   	}

		Time.timeScale = 1;
		PausePanel.GetComponent<TweenPosition>().PlayReverse();
		GameplayUI.SetActive(true);
	}
	
	public void RestartBtnPressed()
	{
		if(PlayerPrefs.GetInt("Sound") == 1 && btnTap)
	   	{
	   		btnTap.Play();
	   	}

		// Time scale carries over scene loads, so it is reset before reloading to keep the new
		// scene from starting paused.
		Time.timeScale = 1;
		
		Application.LoadLevel(Application.loadedLevel);
		
	}

	public void NextBtnPressed()
	{
		if(PlayerPrefs.GetInt("Sound") == 1 && btnTap)
	   	{
	   		btnTap.Play();
	   	}

		Time.timeScale = 1;
		PlayerPrefs.SetInt("CurrentLevel",1);
		Application.LoadLevel(1);
		
	}
	public void HomeBtnPressed()
	{
		if(PlayerPrefs.GetInt("Sound") == 1 && btnTap)
	   	{
	   		btnTap.Play();
	   	}
		Time.timeScale = 1;
		
		Application.LoadLevel(0);
		
	}
	
	public void EnableGamePlayUI(){
		GameplayUI.SetActive(true);
	}

	public void DisableGamePlayUI(){
		GameplayUI.SetActive(false);
	}

}

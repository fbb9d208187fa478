/*
 * Runs the menu scene. It shows either the main menu or the level list, enables the first ten
 * level buttons up to the saved UnlockedLevel, and when a level is picked it stores it as
 * CurrentLevel and loads scene 1 asynchronously behind a loading image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 
public class LevelSelectionSMR : MonoBehaviour {

	public GameObject LevelBtnParent;
	GameObject[] LevelButtons;
	int UnlockedLevel;
	AudioSource btnTap;
	public GameObject loadingimage;
	public GameObject MainCamera;
	GameObject BGSound;
	public GameObject LevelSelectionObj,MainMenuObj;
	private AsyncOperation async; 
	// Set by the level's Next button: the menu then opens on level selection.
	public static bool LevelSelect;
	// Use this for initialization
	void Start () {
		BGSound = GameObject.Find("BGsound");
		if(BGSound){
			BGSound.transform.position = MainCamera.transform.position;
		}

		if(GameObject.Find("BtnTap")){
			btnTap =GameObject.Find("BtnTap").GetComponent<AudioSource>();
		}

		if(LevelSelect){
			LevelSelect = false;
			MainMenuObj.SetActive(false);
			LevelSelectionObj.SetActive(true);
		}

		



		// Defaults to 1, so with nothing saved only level one is playable.
		UnlockedLevel =PlayerPrefs.GetInt("UnlockedLevel", 1);

		LevelButtons = new GameObject[10];
		for( int i = 0; i < 10; i++)
		{
			LevelButtons[i] = LevelBtnParent.transform.GetChild(i).gameObject;
			
			// Button i stands for level i+1. With UnlockedLevel 3, indexes 0 to 2 become clickable
			// and hide their first child, while the rest show it. LevelBtnParent needs at least
			// ten children.
			if(i+1 <= UnlockedLevel){
				LevelBtnParent.transform.GetChild(i).gameObject.GetComponent<Button>().interactable =true;
				LevelBtnParent.transform.GetChild(i).gameObject.transform.GetChild(0).gameObject.SetActive(false);
			}else{
				LevelBtnParent.transform.GetChild(i).gameObject.GetComponent<Button>().interactable =false;
				LevelBtnParent.transform.GetChild(i).gameObject.transform.GetChild(0).gameObject.SetActive(true);
			}
		}
	}
	
	
	public void StartLoading()
	{
		StartCoroutine("load");
	}
	
	IEnumerator load()
	{
		Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");
		async = Application.LoadLevelAsync(1);
		// Activation is allowed from the start, so the scene switches as soon as loading finishes.
		async.allowSceneActivation = true;
		yield return async;
	}

	public void ActivateScene()
	{
		async.allowSceneActivation = true;
	}

	public void LevelSelectBtnPressed(int levelno)
	{
			if(PlayerPrefs.GetInt("Sound") == 1 && btnTap)
		   	{
		   		btnTap.Play();
		   	}
		// Written before the load starts, so the value is stored by the time scene 1 opens.
		PlayerPrefs.SetInt("CurrentLevel", levelno);
		loadingimage.SetActive(true);
		StartCoroutine(load());
		ConsoliAds.Instance.ShowInterstitial(2);
		ConsoliAds.Instance.HideBanner();

		
	}
	public void BackBtnPressed()
	{
			if(PlayerPrefs.GetInt("Sound") == 1 && btnTap)
		   	{
		   		btnTap.Play();
		   	}
		   	MainMenuObj.SetActive(true);
		   	LevelSelectionObj.SetActive(false);
			ConsoliAds.Instance.ShowInterstitial(0);
	}
}

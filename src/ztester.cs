/*
 * Test harness whose public methods drive UnlockLevelList and report in the TTT text: initialize
 * and show the count, add level 3, append every unlocked level, clear the list and file, or blank
 * the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ztester : MonoBehaviour {

	public Text TTT;
	// Use this for initialization
	void Start () {
		
	}

	public void initi () {

		try {
			UnlockLevelList.initialize ();
			print (UnlockLevelList.levelsUnlockList.Count);
			TTT.text = UnlockLevelList.levelsUnlockList.Count.ToString ();
		} catch (System.Exception ex) {
			
			TTT.text = ex.ToString ();
		}
	}

	public void AddnewLevel()
	{
		UnlockLevelList.AddNewLeveltoList (3);
	}

	public void getLevel()
	{
		foreach (int level in UnlockLevelList.GetUnlockLevels()) {
			print ("TEST " +level);
			TTT.text += " " + level.ToString ();
		}
	}

	public void delete()
	{
		UnlockLevelList.ClearList ();

	}

	public void clearText()
	{
		TTT.text = string.Empty;
	}
	// Update is called once per frame
	void Update () {
		
	}
}

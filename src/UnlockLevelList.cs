using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This Class Implements bool unlocedLevelList class which has List of all unlocked level by user.
/// </summary>
public class UnlockLevelList  {

	public static List<int> levelsUnlockList = null;
	static bool isInitialized = false;
	static UnlockBinaryManager UBM;

	/// <summary>
	/// Initialize  class takes no parameter and initilaize unlocklevellist .
	/// </summary>
	public static void initialize ()
	{
		// Runs once per process. The default list [1] is replaced by the saved list if one loads,
		// otherwise it is saved so the file exists afterwards.
		if (!isInitialized) {
		
			levelsUnlockList = new List<int> ();
			levelsUnlockList.Add (1);
			UBM = new UnlockBinaryManager ();
			if (UBM.Load () != null) {
				levelsUnlockList = UBM.Load ();
					
	
			} else {
				UBM.Save (levelsUnlockList);
				
			}
			isInitialized = true;
		}

	
	}

	/// <summary>
	/// Adds the new levelto list  takes level no and add the list if it does not exit .
	/// </summary>
	public static void AddNewLeveltoList (int levelNo)
	{
		if (!isInitialized) {
			initialize ();
		}
		// A duplicate level is ignored and causes no write.
		if (!levelsUnlockList.Contains (levelNo)) {
			levelsUnlockList.Add (levelNo);
			UBM.Save (levelsUnlockList);
		}
	}

	/// <summary>
	/// Gets the  unlock levels and return the list of unlocked levels.
	/// </summary>
	public static List<int> GetUnlockLevels ()
	{
		if (!isInitialized) {
			initialize ();
		}
		// Rereads the file on every call. If loading fails, the in-memory list is returned.
		if (UBM.Load () != null) {
			levelsUnlockList = UBM.Load ();
		} 

		return levelsUnlockList;
	}

	public static void ClearList ()
	{
		if (!isInitialized) {
			initialize ();
		}
		// isInitialized stays true, so later calls return an empty list rather than the default
		// [1].
		levelsUnlockList.Clear ();
		UBM.Delete ();
	}
	}

/*
 * Persists a list of ints to gameInfo.dat under the persistent data path as a count followed by
 * each value, each written by BinaryWriter as a 4-byte little-endian int.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// This Class saves and returns binary format of unlocked level List
/// </summary>
public class UnlockBinaryManager  {



	public  void Save (List<int> levellist)
	{
		FileStream FS = File.Open (Application.persistentDataPath + "/gameInfo.dat", FileMode.Create);
		BinaryWriter BW = new BinaryWriter (FS);
		BW.Write (levellist.Count);
		foreach (int level in levellist) {
			BW.Write (level);
		}
		BW.Flush ();
		FS.Close ();
	}

	/// <summary>
	/// Returns null when the file is missing or when an IOException occurs mid-read, such as a
	/// truncated file that raises end of stream; otherwise it returns the stored values in order.
	/// </summary>
	public  List<int> Load ()
	{
		List<int> levellist = new List<int> ();
		if (File.Exists (Application.persistentDataPath + "/gameInfo.dat")) {
			FileStream FS = File.Open (Application.persistentDataPath + "/gameInfo.dat", FileMode.Open);
			try {
				BinaryReader BR = new BinaryReader (FS);
				int count = BR.ReadInt32 ();
				for (int i = 0; i < count; i++) {
					levellist.Add (BR.ReadInt32 ());
				}
			} catch (IOException) {
				levellist = null;
			} finally {
				FS.Close ();
			}
			return levellist;
		}
		levellist = null;
		return levellist;
	}

	public void Delete ()
	{
		if (File.Exists (Application.persistentDataPath + "/gameInfo.dat")) {
			File.Delete (Application.persistentDataPath + "/gameInfo.dat");
		

		}
	}
}

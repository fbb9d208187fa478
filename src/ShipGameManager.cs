/*
 * Starts play from a button by activating the inherited gameplay UI.
 */
using UnityEngine;

public class ShipGameManager : GameManager {

	public void StartBtnPressed () {
		StartAnimationDone ();
	}
}

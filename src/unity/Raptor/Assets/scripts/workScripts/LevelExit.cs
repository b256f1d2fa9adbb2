/*
 * Advances to the next level when a living player enters the trigger.
 */
using UnityEngine;

public class LevelExit : MonoBehaviour {
	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Player" && GameMaster.instance.pd.hp > 0) {
			GameMaster.instance.NextLevel ();
		}
	}
}

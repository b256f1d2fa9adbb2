/*
 * When the player enters an open exit, it moves them to teleportLocation and the camera to
 * cameraMoveLocation, then makes DestinationBoard the current room. If that room is the boss room
 * and the boss is still alive, it alerts the boss.
 */
using UnityEngine;

public class SceneExit : MonoBehaviour {
	public Vector3 teleportLocation;
	public Vector3 cameraMoveLocation;
	public SceneExit destinationExit;
	public Dungeon.Room DestinationBoard;
	public bool Open = true;

	void OnTriggerEnter2D (Collider2D col) {
		if (!Open || col.tag != "Player")
			return;
		PlayerData pd = GameMaster.instance.pd;
		pd.transform.position = teleportLocation;
		Camera.main.transform.position = cameraMoveLocation;
		pd.CurrentRoom = DestinationBoard;
		GameObject boss = GameMaster.instance.CurrentDungeon.GetComponent<Dungeon> ().Boss;
		if (DestinationBoard.isBossRoom && boss != null && boss.GetComponent<BasicBoss> ().hp > 0) {
			boss.GetComponent<BasicBoss> ().PlayerEnter (destinationExit);
		}
	}
}

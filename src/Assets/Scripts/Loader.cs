/*
 * Instantiates the GameMaster prefab on Start only when GameMaster.instance is still null.
 */
using UnityEngine;

public class Loader : MonoBehaviour {
    public GameObject gameMaster;

	// Use this for initialization
	void Start () {
        if(GameMaster.instance == null)
        {
            Instantiate(gameMaster);
        }
	}
}

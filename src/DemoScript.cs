using UnityEngine;
using UnityEngine.UI;

public class DemoScript : MonoBehaviour {

	/// <summary>
	/// Each frame, long demo mode labels this Text "Expanded demo". Outside demo mode, the object
	/// destroys itself.
	/// </summary>
	void Update () {
		if(GameMaster.instance != null) {
			if (GameMaster.instance.longDemo) {
				GetComponent<Text> ().text = "Expanded demo";
			} else if (!GameMaster.instance.demo) {
				Destroy(gameObject);
			}
		}
	}
}

using UnityEngine;

public class Marker : MonoBehaviour {

    private float lifetime;

	// Use this for initialization
	void Start () {
        // The marker removes itself two seconds after it starts.
        lifetime = Time.time + 2f;		
	}
	
	// Update is called once per frame
	void Update () {
	    if(Time.time > lifetime)
        {
            Destroy(gameObject);
        }
	}
}

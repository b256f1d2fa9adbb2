/*
 * Sets movementModifier to 0.5 for a BasicEnemy whose collider name contains Eye while it is in
 * the fire, and back to 1 when it leaves.
 */
using UnityEngine;

public class FireSlow : MonoBehaviour {
	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name.Contains("Eye"))
        {
            other.GetComponent<BasicEnemy>().movementModifier = 0.5f;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.name.Contains("Eye"))
        {
            other.GetComponent<BasicEnemy>().movementModifier = 1f;
        }
    }
}

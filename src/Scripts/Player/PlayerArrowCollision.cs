/*
 * Handles a player arrow's trigger contacts: a wall destroys it, fire sets it burning for the rest
 * of its flight, and the first enemy it touches takes damage before the arrow is destroyed.
 */
using UnityEngine;

public class PlayerArrowCollision : MonoBehaviour {

    private PlayerData pd;
    private bool isOnFire;

    void Awake()
    {
        pd = GameMaster.instance.pd;
    }

	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "RoomWall")
        {
            Destroy(gameObject);
        }
        else if (other.tag == "Fire")
        {
            isOnFire = true;
            GetComponent<Animator>().SetBool("Fire", true);
        }
        else if (other.tag == "Enemy")
        {
            BasicEnemy be = other.GetComponent<BasicEnemy>();
            // An arrow that has passed through fire always lands a critical hit.
            if (isOnFire)
            {
                pd.pam.Damage(be, true);
            }
            else 
            {
                pd.pam.Damage(be);
            }
            Destroy(gameObject);
        }
    }
}

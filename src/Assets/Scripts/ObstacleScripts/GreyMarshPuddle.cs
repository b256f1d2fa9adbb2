/*
 * Slows the Player or an Enemy to 0.3 of normal movement on entering the puddle. On leaving,
 * movementModifier is set to 1 outright rather than restored to an earlier value.
 */
using UnityEngine;

public class GreyMarshPuddle : MonoBehaviour {
    

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<PlayerControls>().movementModifier = 0.3f;
        }
        else if (other.tag == "Enemy")
        {
            other.GetComponent<BasicEnemy>().movementModifier = 0.3f;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<PlayerControls>().movementModifier = 1f;
        }
        else if (other.tag == "Enemy")
        {
            other.GetComponent<BasicEnemy>().movementModifier = 1f;
        }
    }
}

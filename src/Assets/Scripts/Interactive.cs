/*
 * Tracks which interactive the player is touching. A Player-tagged collision sets
 * GameMaster.defaultInteractive to this object, and leaving clears it only if it still points
 * here.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class Interactive : MonoBehaviour {
    public string interactiveName;
    
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player") {
            GameMaster.instance.defaultInteractive = this;
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player" && GameMaster.instance.defaultInteractive == this) {
            GameMaster.instance.defaultInteractive = null;
        }
    }

    public virtual void Interaction() {

    }
}

/*
 * Trap that animates when the player, or an enemy close enough, enters its trigger, and that
 * supplies level-scaled damage to CastleWeight. StartDamaging and StopDamaging toggle the Damages
 * flag that CastleWeight reads. Stopping also shakes the camera and plays the sound at a random
 * pitch and at the settings volume.
 */
using UnityEngine;

public class CastleTrap : MonoBehaviour {
    public float baseDamage;
    public float shakeMagnitude;
    public float enemyActivationMaxDistance;

    private bool damages;
    private float damage;
    private Animator anim;
    private AudioSource audioS;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        audioS = GetComponent<AudioSource>();
    }

    // Use this for initialization
    void Start () {
        int level = GameMaster.currentLevel;
        float multiplier;
        // Damage grows by 10% per level: at level 5 the multiplier is 1.5, and at level 0 or below
        // it is 1.
        if (level > 0) multiplier = level / 10f + 1f;
        else multiplier = 1f;
        damage = multiplier * baseDamage;
	}

    public void StartDamaging() {
        damages = true;
    }

    public void StopDamaging() {
        damages = false;
        StartCoroutine(Utils.ShakeCamera(0.1f, shakeMagnitude));
        audioS.pitch = Random.Range(0.8f, 1.2f);
        audioS.volume = GameMaster.instance.settings.soundEffectsVolume;
        audioS.Play();
    }

    public bool Damages
    {
        get
        {
            return damages;
        }
    }

    public float Damage
    {
        get
        {
            return damage;
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        GameObject obj = coll.gameObject;
        if (obj.tag == "Player" || obj.tag == "Enemy")
        {
            // An enemy farther than enemyActivationMaxDistance does not set the trap off; the
            // player always does.
            if (obj.tag == "Enemy" && Vector3.Distance(transform.position, obj.transform.position) > enemyActivationMaxDistance) {
                return;
            }
            anim.SetTrigger("Activate");
        }
    }
}

/*
 * A boss that stands still and alternates between two attacks. A spit runs whenever the attack
 * cooldown is ready. Otherwise it charges a stomp when the player is within stompTriggerDistance.
 * A stomp charges for 1.1 s, then grows stompCollider outward while the camera shakes.
 * FrogStompCollider deals the hit on contact and clears the damaging flag. prepareRoom adds two
 * fire tiles to the room.
 */
using System.Collections;
using UnityEngine;

public class FrogBoss : BasicBoss
{

    public GameObject spitPrefab;
    public float stompTriggerDistance;
    public float stompMaxRange;
    public float stompMagnitude;
    public CircleCollider2D stompCollider;
    public FrogStompCollider stompObjectScript;
    public ParticleSystem particles;
    public AudioClip smashSound;
    public AudioClip spitChargeSound;
    public AudioClip spitSound;
    private bool isStomping = false;
    public GameObject firePrefab;
    public void PlaySmashSound()
    {
        audioSource.clip = smashSound;
        audioSource.Play();
        audioSource.loop = false;
    }

    /// <summary>
    /// Velocity is zeroed every tick so the boss never drifts. An active stomp blocks both attacks.
    /// </summary>
    protected override void FixedUpdateActions()
    {
        rigid.velocity = new Vector2(0f, 0f);
        if (isStomping)
        {
            return;
        }

        if (attackWait < Time.time)
        {
            // Uses the base Attack, which triggers the Attack animation. LaunchSpit fires the
            // actual projectile.
            Attack();
            attackWait = Time.time + attackCooldown;
        }
        else if (Vector3.Distance(playerTransform.position, myTransform.position) <= stompTriggerDistance && !isStomping && !stompObjectScript.damaging)
        {
            StompCharge();
        }
    }

    public void PlaySpitChargeSound() {
        audioSource.clip = spitChargeSound;
        audioSource.Play();
        audioSource.loop = false;
    }

    protected override void Cinematic()
    {
        GameMaster.instance.CinematicMode = false;
        GameMaster.instance.MusicManager.SetMusic(GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>().bossMusic);
    }

    protected override void BossInit()
    {
        anim.Play("Idle");
    }

    /// <summary>
    /// The spit aims at the player's position at launch time, with z set to 1, and carries this
    /// boss's level-scaled damage.
    /// </summary>
    public void LaunchSpit()
    {
        audioSource.clip = spitSound;
        audioSource.Play();
        audioSource.loop = false;
        GameObject spit = Instantiate(spitPrefab, myTransform.position, Quaternion.identity) as GameObject;
        FrogBossSpit spitScript = spit.GetComponent<FrogBossSpit>();
        spitScript.target = new Vector3(GameMaster.instance.pd.transform.position.x, GameMaster.instance.pd.transform.position.y, 1);
        spitScript.damage = this.damage;
        spitScript.Activate();
    }

    private void StompCharge()
    {
        isStomping = true;
        anim.Play("StompCharge");
        anim.SetBool("Stomping", true);
        Invoke("Stomp", 1.1f);
    }

    /// <summary>
    /// If the damaging flag is already set, no second growth routine starts.
    /// </summary>
    public void Stomp()
    {
        if (stompObjectScript.damaging)
        {
            return;
        }
        PlaySmashSound();
        stompObjectScript.damaging = true;
        StartCoroutine(StompRoutine());
        StartCoroutine(Utils.ShakeCamera(0.1f, stompMagnitude));
    }



    /// <summary>
    /// Grows the radius by 1 per step, each step waiting at least 0.01 s. From 0.5 with
    /// stompMaxRange 40, it takes 40 steps and ends at 40.5. Afterwards it resets the radius to 0.5
    /// and clears the flags so a new stomp can begin.
    /// </summary>
    private IEnumerator StompRoutine()
    {

        Debug.Log("stomp routine");
        attacking = false;
        bool stop = false;
        float counter = stompCollider.radius;
        particles.Play();
        while (counter < stompMaxRange && !stop)
        {
            counter++;
            stompCollider.radius = counter;
            // If the boss dies, the growth stops after the current step.
            if (hp <= 0)
            {
                stop = true;
            }
            yield return new WaitForSeconds(0.01f);
        }
        stompCollider.radius = 0.5f;
        isStomping = false;
        stompObjectScript.damaging = false;
        anim.SetBool("Stomping", false);
    }

    public void StompEnd()
    {
        stompObjectScript.damaging = false;
    }

    public override void TakeDamage(float damage, float knockback, Transform damageSource)
    {
        
        base.TakeDamage(damage, knockback, damageSource);
    }

    /// <summary>
    /// Places two fires 80 units left and right of the room centre and adds each to Room.grid as a
    /// FIRE tile at its world position.
    /// </summary>
    protected override void prepareRoom()
    {

        Vector3 left = new Vector3(-80, 0, 10);
        Vector3 right = new Vector3(80, 0, 10);

        Vector3[] vectors = { left, right };
        foreach (Vector3 v in vectors)
        {
            GameObject fire = Instantiate(firePrefab, new Vector3(0,0,0), Quaternion.identity) as GameObject;
            fire.transform.SetParent(room.holder);
            fire.transform.localPosition = new Vector3(v.x, v.y, v.z);
            Room.grid.Add(new Dungeon.PlacedTile(fire, fire.transform.position, Dungeon.PlacedTile.TileType.FIRE));
        }
    }

}

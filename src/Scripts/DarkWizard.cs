/*
 * A boss that never walks. On each action tick it teleports when the player gets too close, and it
 * casts whenever the attack cooldown is ready. A teleport sets teleporting and plays the
 * animation. SetNewTeleportLocation, MoveToTeleportLocation and then TeleportEnded complete it, in
 * that order. A cast sets casting, AttackSpawnMissles fires the missiles, and AttackCastEnd or
 * CastingOff clears the flag. Neither action starts while the other's flag is set.
 */
using System.Collections;
using UnityEngine;

public class DarkWizard : BasicBoss
{

    public float teleportCooldown;
    public float teleportChance;
    public float teleportTriggerDistanc = 5;
    private Vector3 teleportLocation;
    public int roomRows = 0;
    public int roomColumns = 0;
    private float teleportWait;
    private Vector3 roomCenter;
    private bool casting;
    private bool teleporting;
    public GameObject misslePrefab;
    public AudioClip teleportSound;

    /// <summary>
    /// Caches the room centre, which teleport positions are measured from.
    /// </summary>
    protected override void BossInit()
    {
        base.BossInit();
        roomCenter = room.holder.position;
    }

    /// <summary>
    /// Skips the intro: it ends cinematic mode at once and switches to the dungeon's boss music.
    /// </summary>
    protected override void Cinematic()
    {
        GameMaster.instance.CinematicMode = false;
        GameMaster.instance.MusicManager.SetMusic(GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>().bossMusic);
    }

    /// <summary>
    /// Overrides the base movement completely. A teleport and a cast can both start in the same
    /// tick, since both are gated by the same flag check.
    /// </summary>
    protected override void FixedUpdateActions()
    {
        if (!teleporting && !casting)
        {
            if (Vector3.Distance(myTransform.position, GameMaster.instance.pd.transform.position) < teleportTriggerDistanc)
            {
                if (teleportWait < Time.time)
                {
                    Teleport();
                }
            }
            if (attackWait < Time.time)
            {
                AttackStartCast();
                attackWait = Time.time + attackCooldown;
            }
        }
    }

    protected override void Die()
    {
        base.Die();
        anim.SetBool("Dead", true);
    }

    protected void Teleport()
    {
        teleportWait = Time.time + teleportCooldown;
        teleporting = true;
        anim.Play("Teleport");
        audioSource.clip = teleportSound;
        audioSource.Play();
        audioSource.loop = false;
    }

    /// <summary>
    /// Integer division comes before the multiplication. With roomRows 7 the range is ±48, and with
    /// roomRows 6 it is ±32. With 0 rows, (-1) / 2 truncates to 0, so the wizard stays on the
    /// centre line. z is fixed at 1.
    /// </summary>
    public void SetNewTeleportLocation()
    {
        float bottomY = (roomRows - 1) / 2 * -16;
        float upperY = (roomRows - 1) / 2 * 16;
        float leftX = (roomColumns - 1) / 2 * -16;
        float rightX = (roomColumns - 1) / 2 * 16;
        teleportLocation = new Vector3(roomCenter.x + Random.Range(leftX, rightX), roomCenter.y + Random.Range(bottomY, upperY), 1);
    }

    public void MoveToTeleportLocation()
    {
        myTransform.position = teleportLocation;
        rigid.velocity = new Vector2(0, 0);
    }

    public void TeleportEnded()
    {
        teleporting = false;
    }

    protected void AttackStartCast() {
        casting = true;
        anim.Play("CastStomp");
    }

    protected void AttackSpawnMissles()
    {
        StartCoroutine(MisslesSpawn());
    }

    /// <summary>
    /// Fires five missiles 0.1 s apart, each aimed at where the player is at that moment. If the
    /// wizard dies mid-volley, the counter jumps to 10 so the loop ends after the current wait.
    /// </summary>
    protected IEnumerator MisslesSpawn()
    {
        int counter = 0;
        while (counter < 5)
        {
            counter++;
            Vector3 playerPos = GameMaster.instance.pd.transform.position;
            GameObject missle = Instantiate(misslePrefab, myTransform.position, Quaternion.identity) as GameObject;
            missle.GetComponent<AudioSource> ().volume = GameMaster.instance.settings.soundEffectsVolume ;
            EnemyMissle missleScript = missle.GetComponent<EnemyMissle>();
            Vector3 targetPos = new Vector3(playerPos.x, playerPos.y, playerPos.z);
            missleScript.damage = damage;
            missleScript.knockback = knockback;
            missleScript.target = targetPos;
            missleScript.Activate();
            if(hp <= 0) {
                counter = 10;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void AttackCastEnd()
    {
        casting = false;
        Debug.Log("Cast end, casting set to " + casting);
    }

    public void CastingOff()
    {
        casting = false;
    }

    /// <summary>
    /// Random.Range(1, 100) yields 1 to 99, so a teleportChance of 25 teleports on 24 of 99 hits.
    /// This path ignores teleportWait but restarts it.
    /// </summary>
    protected override void TakeDamageActions(Transform damageSource)
    {
        if (UnityEngine.Random.Range(1, 100) < teleportChance && !casting && !teleporting)
        {
            Teleport();
        }
    }

}

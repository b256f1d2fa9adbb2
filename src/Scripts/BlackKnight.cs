/*
 * A melee enemy that, when farther than summonDistance from its target and past its cooldown,
 * stops and spends summonTime summoning an evil spirit into the room. No summon starts while
 * EnemyBuffsManager.playerSlowed is set. The first action tick after the player arrives delays the
 * first summon by 2 seconds. loopSoundContition keeps the base loop sound on only while the knight
 * is walking.
 */
using System.Collections;
using UnityEngine;

public class BlackKnight : BasicEnemy
{
    public float summonTime = 3f;
    public float summonCooldown = 10;
    public GameObject evilSpiritPrefab;
    public float summonDistance = 80;
    public AudioClip summonSound;
    public AudioClip swordSound;
    private bool summoning;
    private float summonWaitTime;
    private bool activated = false;

    /// <summary>
    /// Keeps the loop sound off until the first action tick, which runs only once the player is in
    /// the room.
    /// </summary>
    protected override void Init()
    {
        loopSoundContition = false;
    }

    protected override void FixedUpdateActions()
    {
        if (!activated)
        {
            summonWaitTime = Time.time + 2;
            activated = true;
            loopSoundContition = true;
        }
        base.FixedUpdateActions();
    }

    protected override void Move()
    {
        // While summoning, the knight stays put. Its velocity was already zeroed when the summon
        // began.
        if (summoning)
        {
            loopSoundContition = false;
            return;
        }

        if (Vector3.Distance(myTransform.position, Target.position) > summonDistance &&
            Time.time > summonWaitTime && !EnemyBuffsManager.playerSlowed)
        {
            this.rigid.velocity = new Vector2(0f, 0f);
            anim.SetFloat("Speed", 0f);
            anim.Play("BlackKnightSummon");
            StartCoroutine(SummonEvilSpirit());
            loopSoundContition = false;
        }
        else
        {
            if (!canMove)
            {
                anim.Play("BlackKnightIdle");
                loopSoundContition = false;
            }
            else
            {
                if (!attacking)
                {
                    base.Move();
                    loopSoundContition = true;
                }
                else {
                    loopSoundContition = false;
                }
                // Sum of absolute components, not the true speed: a velocity of (3, -4) gives 7.
                float speed = Mathf.Abs(rigid.velocity.x) + Mathf.Abs(rigid.velocity.y);
                anim.SetFloat("Speed", speed);
            }
        }
    }

    /// <summary>
    /// The cooldown runs from the start of the summon. The summon sound loops for summonTime
    /// seconds. The spirit then appears at the knight's position, takes the knight's room and spawn
    /// point as its own, and joins room.enemies so it counts as an occupant.
    /// </summary>
    public IEnumerator SummonEvilSpirit()
    {
        summoning = true;
        summonWaitTime = Time.time + summonCooldown;
        audioSource.clip = summonSound;
        audioSource.Play();
        audioSource.loop = true;

            yield return new WaitForSeconds(summonTime);
            
        audioSource.Stop();
        audioSource.loop = false;
        GameObject spirit = Instantiate(evilSpiritPrefab, new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z), Quaternion.identity) as GameObject;
        spirit.GetComponent<EvilSpirit>().Room = room;
        spirit.GetComponent<EvilSpirit>().StartPosition = new Vector3(startPosition.x, startPosition.y, startPosition.z);
        spirit.transform.parent = room.holder;
        room.enemies.Add(spirit.GetComponent<BasicEnemy>());
        summoning = false;
    }

    public void PlaySwordSound() {
        audioSource.loop = false;
        audioSource.clip = swordSound;
        audioSource.pitch = Random.Range(0.7f, 1.3f);
        audioSource.Play();
    }

}

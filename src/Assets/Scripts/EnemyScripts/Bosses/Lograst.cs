/*
 * Drives a boss that walks toward the player and melee-attacks within reach, and that switches
 * into a charging dash either at random when far away or after repeated hits. FixedUpdateActions
 * is the per-step entry: it does nothing while stunned, and otherwise routes to Charge when
 * isAngry is set or to Move when it is not. A charge runs in phases. StartCharge sets isAngry and
 * initCharge. Charge then freezes the boss and starts ChargeColor, which sets readyToCharge when
 * the tint finishes, and the next Charge call launches the dash. Collisions and Fire-tagged hits
 * call EndCharge, and a Fire hit also stuns for StunDuration; prepareRoom places the four fire
 * tiles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lograst : BasicBoss
{
	public GameObject firePrefab;
	public float StunDuration;

	public AudioClip chargeSound;
	public AudioClip stunnedSound;

	private float StunWait;
	private bool IdleEnded;
	
	public float chargeSpeed = 200f;
	public float chargeDistance = 80f;
	public float chargeDamage = 30f;
	public float chargeCooldown = 6f;
	public int hitsBeforeCharge = 3;
	private Color defaultColor;
	private bool damageOnTouch = false;
	private bool readyToCharge = false;
	private bool initCharge = false;
	private bool isAngry = false;
	private bool chargeInvulnerable = false;
	private float chargeWait;

	private int hitChargeBuildUp;

	protected override void BossInit()
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		// Copies only RGB so ChargeColor can fade from the original colour; alpha takes the
		// three-argument constructor's value of 1.
		defaultColor = new Color(sprite.color.r, sprite.color.g, sprite.color.b);
		// The first charge can come no sooner than one full cooldown after init.
		chargeWait = Time.time + chargeCooldown;
	}

	protected override void FixedUpdateActions()
	{
		anim.SetFloat("Speed", Mathf.Abs(rigid.velocity.x) + Mathf.Abs(rigid.velocity.y));

		// While stunned, only the Speed parameter updates; the Stunned flag clears on the first
		// step after StunWait passes.
		if(StunWait > Time.time)
		{
		  return;
		}

		anim.SetBool("Stunned", false);

		if(isAngry)
		{
		  Charge();
		}
		else
		{
		  if(canMove)
		  {
		    Move();
		  }

		  // A random charge needs the player beyond chargeDistance, an expired cooldown and a
		  // winning roll; int Random.Range(1, 100) yields 1 to 99, so 49 of 99 values pass.
		  if(Vector3.Distance(myTransform.position, playerData.transform.position) > chargeDistance && !isAngry && UnityEngine.Random.Range(1, 100) > 50
		          && chargeWait < Time.time)
		  {
		    StartCharge();
		  }
		}
	}

	private void StartCharge()
	{
		isAngry = true;
		initCharge = true;
		// Resetting here also covers charges started by hit build-up in TakeDamageActions.
		chargeWait = Time.time + chargeCooldown;
	}

	public void StartIdle()
	{
		anim.SetFloat("Speed", 0f);
		// Move will not walk again until EndIdle sets this back to true.
		IdleEnded = false;
	}
	public void EndIdle()
	{
		IdleEnded = true;
	}

	public void EnableDamage()
	{
		this.CanDamage = true;
	}

	protected override void Attack()
	{
		anim.SetTrigger("Attack");
		attacking = true;
	}


	protected override void Move()
	{
        // Outside reach on either axis the boss walks; inside both it stops and attacks once the
        // attack cooldown expires.
        if (
            Mathf.Abs(myTransform.position.x - playerTransform.position.x) > playerReachXDistance ||
            Mathf.Abs(myTransform.position.y - playerTransform.position.y) > playerReachYDistance)
        {
	       if(attacking)
	       {
	         return;
	       }

	       if(IdleEnded)
	       {
	         anim.Play("Move");
	         MoveTowardsPoint(getBestMove(getPossibleMoveLocations()));
	       }
	       else
	       {
	         return;
	       }
        }
        else
        {
            if (!attacking && attackWait < Time.time)
            {
                attackWait = Time.time + attackCooldown;

                anim.SetFloat("Speed", 0f);
                rigid.velocity = new Vector2(0f, 0f);

                Attack();
            }
        }
	}

	public override void DealDamage(GameObject target)
	{
		// Charge contact damage is applied in OnCollisionEnter2D with chargeDamage, so the normal
		// damage path is skipped while charging.
		if(damageOnTouch)
		{
		  return;
		}

		base.DealDamage(target);
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		// A charging hit on the player deals chargeDamage with knockback 10 and ends the charge;
		// other enemies take 0 damage and knockback 5 without ending it; any other tag except
		// PlayerProjectile ends it.
		if(damageOnTouch && other.collider.tag == "Player")
		{
		  other.transform.GetComponent<PlayerData>().TakeDamage(chargeDamage, 10f, myTransform);
		  EndCharge();
		}

		else if(other.collider.tag == "Enemy")
		{
		  BasicEnemy enemyData = other.collider.GetComponent<BasicEnemy>();
		  enemyData.TakeDamage(0f, 5f, myTransform);
		}

		else if(other.collider.tag != "PlayerProjectile")
		{
		  EndCharge();
		}
	}

	private void Charge()
	{
		// Dash phase, reached only after ChargeColor armed it: one velocity toward the player's
		// current position is set, so the dash runs straight and does not track.
		if(readyToCharge)
		{
		  damageOnTouch = true;
		  rigid.velocity = Utils.VelocityVector(myTransform.position, playerData.transform.position, chargeSpeed);
		  SetFacing(playerData.transform.position);
		  readyToCharge = false;
		  chargeInvulnerable = true;

		  // The hit count toward the next hit-triggered charge starts over.
		  hitChargeBuildUp = 0;
		}
		else if(initCharge)
		{
		  rigid.velocity = new Vector2(0f, 0f);

		  chargeInvulnerable = true;
		  anim.SetTrigger("Angry");
		  canMove = false;
		  StartCoroutine(ChargeColor());

		  initCharge = false;

		  audioSource.Stop();
		  audioSource.clip = chargeSound;
		  audioSource.Play();
		}
	}

	private void EndCharge()
	{
		damageOnTouch = false;
		isAngry = false;
		chargeInvulnerable = false;
		// Restores plain white, not the colour saved in BossInit.
		GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f);
		canMove = true;
	}

	IEnumerator ChargeColor()
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();


		// Lowers green and blue by 0.01 every 0.01 s for up to 50 steps, stopping early if the
		// charge ends; from white it ends near (1, 0.51, 0.51).
		for(float i = 0f; i < 0.5f && isAngry; i += 0.01f)
		{
		  sprite.color = new Color(defaultColor.r, defaultColor.g - i, defaultColor.b - i);
		  yield return new WaitForSeconds(0.01f);
		}

		// Only arms the dash if still angry, so a stun or collision during the wind-up cancels it.
		readyToCharge = isAngry;
	}

	protected override void prepareRoom()
	{
		int cols = GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>().columns;
		int rows = GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>().rows;

		// Integer math on 16-unit tiles: one tile in from the left and right edges, a quarter of
		// the room height above and below centre; 20 columns and 12 rows give x = ±144, y = ±48.
		Vector3 firsPos = new Vector3(-1 * (cols/2) * 16 + 16, rows * 16/4, 10f);
		Vector3 secondPos = new Vector3(-1 * (cols/2) * 16 + 16, rows * 16/-4, 10f);
		Vector3 thirdPos = new Vector3(cols/2 * 16 - 16, rows * 16/4, 10f);
		Vector3 fourthPos = new Vector3(cols/2 * 16 - 16, rows * 16/-4, 10f);

		Vector3[] positions = {firsPos, secondPos, thirdPos, fourthPos};

		foreach(Vector3 pos in positions)
		{
		  GameObject gameObj = GameObject.Instantiate(firePrefab, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		  gameObj.transform.SetParent(room.holder);
		  gameObj.transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
		  // Each fire is registered as a FIRE tile at its world position.
		  Room.grid.Add(new Dungeon.PlacedTile(gameObj, gameObj.transform.position, Dungeon.PlacedTile.TileType.FIRE));
		}
	}

	protected override void Cinematic()
	{
		// No intro: cinematic mode ends at once and the dungeon's boss music starts.
		GameMaster.instance.CinematicMode = false;
		GameMaster.instance.MusicManager.SetMusic(GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>().bossMusic);
	}

	public override void TakeDamage(float damage, float knockback, Transform damageSource)
	{
		// State when charging - enemy is invincible
		if(chargeInvulnerable && damageSource.tag != "Fire")
		{
		  Debug.Log("Charging, cant be hit");
		}
		else
		{
			base.TakeDamage(damage, knockback, damageSource);


			// The Damage animation plays only for knockback hits that leave the boss alive.
			if(knockback > 0f && hp > 0f)
			{
			  anim.SetTrigger("Damage");
			}
		}
	}

	protected override void TakeDamageActions(Transform damageSource)
	{
		// A Fire hit stuns, plays the stun sound and cancels any charge.
		if(damageSource.tag == "Fire")
		{
		  StunWait = Time.time + StunDuration;
		  anim.SetBool("Stunned", true);
		  audioSource.Stop();
		  audioSource.loop = false;
		  audioSource.clip = stunnedSound;
		  audioSource.Play();
		  EndCharge();
		}
		else
		{
		  audioSource.Stop();
		  audioSource.loop = false;
		  audioSource.clip = isHitSound;
		  // Counts non-fire hits; with hitsBeforeCharge 3, the fourth hit starts a charge
		  // regardless of chargeWait.
		  hitChargeBuildUp ++;

		  if(hitChargeBuildUp > hitsBeforeCharge)
		  {
		    StartCharge();
		  }

		  audioSource.Play();
		}
	}
} 

/*
 * Extends the basic enemy into a boss with an on-screen health bar, level scaling, a locked room
 * and a loot drop. PlayerEnter turns on cinematic mode, closes the entrance and runs the Cinematic
 * hook. Die reopens that same exit, so PlayerEnter must run before the boss can die. Init is
 * sealed and wraps the prepareRoom and BossInit hooks around reading the bar's full width and
 * maximum hp.
 */
using UnityEngine;
using UnityEngine.UI;

public class BasicBoss : BasicEnemy {
	private Image hpBar;
	private float maxHp;
	private float maxHpBarWidth;
	/// <summary>
	/// Entrance closed in PlayerEnter and reopened in Die; Die expects PlayerEnter to have set it
	/// already.
	/// </summary>
	protected SceneExit roomExit;

	protected virtual void prepareRoom () {
	}

	public void PlayerEnter(SceneExit entrance) {
		GameMaster.instance.CinematicMode = true;
		roomExit = entrance;
		entrance.Open = false;
		Cinematic ();
	}

	protected virtual void Cinematic () {
	}

	protected override void Die () {
		anim.Play (deathAnimationName);
		GameMaster.instance.MusicManager.PlayVictoryMusic ();
		Vector3 spawnPoint = new Vector3 (myTransform.position.x, myTransform.position.y + 16.0f, myTransform.position.z);
		GameObject loot = (GameObject)Instantiate (dungeon.lootTable[Random.Range(0, dungeon.lootTable.Length)], spawnPoint, Quaternion.identity);
		if (loot.GetComponent<Equipment> () != null) {
			// Item level is an int from level*4 up to but not including level*4+8, so level 2
			// gives 8 to 15.
			loot.GetComponent<Equipment> ().itemLevel = Random.Range (GameMaster.currentLevel * 4, GameMaster.currentLevel * 4 + 8);
			loot.GetComponent<Equipment> ().RandomizeStats ();
		}
		loot.transform.SetParent (GameMaster.instance.CurrentDungeon.transform);
		spawnLevelExit ();
		rigid.isKinematic = true;
		// Shrinking the collider to zero, with a kinematic body, leaves the corpse in the scene
		// without it colliding.
		if (GetComponent<CircleCollider2D> () != null) {
			GetComponent<CircleCollider2D> ().radius = 0;
		} else if (GetComponent<BoxCollider2D> () != null) {
			GetComponent<BoxCollider2D> ().size = new Vector2 (0, 0);
		}
		roomExit.Open = true;
		GameMaster.instance.pd.AddXp (xp);
	}
	protected virtual void TakeDamageActions(Transform damageSource) {
	}

	protected virtual void spawnLevelExit() {
		GameObject levelExit = GameObject.Instantiate(dungeon.levelExit);
		levelExit.transform.SetParent (room.holder);
		int columns = GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>().columns;
		int rows = GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>().rows;
		// Integer division puts the exit one 16-unit tile left of and below the grid centre: 10
		// columns and 8 rows give (64, 48, 10).
		levelExit.transform.localPosition = new Vector3 ((columns / 2  - 1) * 16, (rows / 2 - 1) * 16, 10);
	}
	sealed protected override void Init() {
		prepareRoom ();
		hpBar = GameObject.Find ("BossHp").GetComponent<Image>();
		// The hp at this point counts as a full bar.
		maxHp = hp;
		maxHpBarWidth = hpBar.rectTransform.sizeDelta.x;
		BossInit ();
	}

	protected virtual void BossInit() {
	}

	protected override void BoostStatsForLevel() {
		level = GameMaster.currentLevel;
		if (level > 0) {
			// Level 3 gives a modifier of 2.0 and level 1 about 1.33. Damage is rebuilt from
			// basicDamage, but hp scales its own current value.
			damageLevelModifier = level / 3.0f + 1;
			hpLevelModifier = level / 3.0f + 1;
		} else {
			damageLevelModifier = 1.0f;
			hpLevelModifier = 1.0f;
		}
		damage = basicDamage * damageLevelModifier;
		hp = hp * hpLevelModifier;
	}
	protected override void TakeDamage(float damage) {
		hp -= damage;
		StartCoroutine (TakeDamageFlicker());
		// Fraction of hp left, floored at zero: maxHp 100, hp 25 and a 200-wide bar give a bar 50
		// wide.
		float newBarWidth = hp / maxHp;
		if (newBarWidth < 0.0f)
			newBarWidth = 0;
		Vector2 barSize = new Vector2 (maxHpBarWidth * newBarWidth, hpBar.rectTransform.sizeDelta.y);
		hpBar.rectTransform.sizeDelta = barSize;
		if (isHitSound != null) {
			audioSource.Stop ();
			audioSource.pitch = Random.Range (0.8f, 1.3f);
			audioSource.clip = isHitSound;
			audioSource.Play ();
		}
		if (hp <= 0.0f) {
			Die ();
		}
	}

	public override void TakeDamage(float damage, float knockback, Transform damageSource) {
		// Hits on a dead or unhittable boss are dropped, so this path cannot trigger Die again.
		if (hp <= 0 || hittable == false)
			return;
		base.TakeDamage (damage, knockback, damageSource);
		TakeDamageActions (damageSource);
		StartCoroutine (Knockback (knockback, damageSource));
	}
}

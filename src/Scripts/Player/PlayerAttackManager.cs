/*
 * Runs the player's weapon attacks and applies their damage to enemies. Attack either triggers a
 * melee swing on the hand animator or starts an arrow-launch coroutine, plays the attack sound,
 * and marks the player as attacking. For ranged weapons, the coroutine clears that flag after the
 * weapon's cooldown. Hit handlers call Damage, which scales the player's damage by an optional
 * modifier and a possible critical, then passes it to the enemy along with knockback. Blocking,
 * Damaging and the struck-enemies list are stored here for other components, and this class does
 * not read them itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class PlayerAttackManager : MonoBehaviour {

	public Text PlayerAttackMessage;
	public GameObject PlayerArrowPrefab;

	PlayerData pd;
	AudioSource weaponAttackAudio;
	bool attacking;
	Animator rightHandAnimator;
	bool damaging;
	Settings settings;
    List<BasicEnemy> struckEnemies;

	[HideInInspector]
	public Equipment weapon;
	[HideInInspector]
	public Equipment offhand;

	bool blocking;
	[HideInInspector]
	public bool disableAttack;


	void Awake(){
		rightHandAnimator = GetComponent<Animator> (); 
		weaponAttackAudio = GetComponent<AudioSource> ();
	}
	// Use this for initialization
	void Start () {
		pd = GetComponentInParent<PlayerData> (); 
		settings = GameMaster.instance.settings;
	}


    public AudioSource WeaponAttackAudio
    {
        get { return weaponAttackAudio; }
    }

	public bool Blocking{
		get { return blocking; }
		set { blocking = value; }
	}

	public bool Attacking{
		get{ return attacking; }
		set{ attacking = value; }
	}

	public bool Damaging{
		get{ return damaging; }
	}

	public Animator RightHandAnimator{
		get{ return rightHandAnimator; }
	}

	public void enableAttack(){
		attacking = false;
	}

	public void StartDamaging(){
		damaging = true;
	}

	public void StopDamaging(){
		damaging = false;
	}


    public List<BasicEnemy> StruckEnemies
    {
        get { return struckEnemies; }
    }

	public void Attack(){
		if (weapon != null) {
            struckEnemies = new List<BasicEnemy>();
			if (weapon.weaponType != Equipment.WeaponType.RANGED) {
				rightHandAnimator.SetTrigger ("Attack");

			}else{
				StartCoroutine (LaunchArrow ());
			}
			attacking = true;
			weaponAttackAudio.volume = settings.soundEffectsVolume;
			weaponAttackAudio.Play ();
		}
	}

	public void Damage(BasicEnemy enemy){
        Damage(enemy, false, 0);
	}

    public void Damage(BasicEnemy enemy, bool sureCritical) {
        Damage(enemy, sureCritical, 0);
    }

    public void Damage(BasicEnemy enemy, bool sureCritical, float specialModifier)
    {
        // When disableAttack is set, no damage is dealt at all, including from arrows already in
        // flight, because they also route through this method.
        if (disableAttack)
            return;
        
        // Hit is set before any damage is applied, so a second call for the same enemy does
        // nothing while the flag stays true.
        if (!enemy.Hit)
        {
            enemy.Hit = true;
            float damage = pd.DamageWithBonuses;
            // A modifier of zero or below means no modifier. For example, 10 base damage with a
            // modifier of 1.5 becomes 15.
            if (specialModifier > 0)
            {
                damage *= specialModifier;
            }

            // Random.Range on ints excludes its upper bound, so the roll runs from 1 to 99, and a
            // CriticalHitChance of 25 crits on 25 of those 99 values. A critical multiplies the
            // already modified damage: 15 times 2 gives 30, shown as the floating text "30!".
            if (Random.Range(1, 100) <= pd.CriticalHitChance || sureCritical)
            {
                float critModifier = pd.CriticalHitModifier;
                damage *= critModifier;
                StartCoroutine(Utils.FloatText(damage + "!", enemy.transform.position, PlayerAttackMessage, Color.red));
            }



            float knockbackModifier = pd.KnockbackWithBonuses;

            enemy.TakeDamage(damage, knockbackModifier, pd.transform);

            enemy.MakeUnhitableForAMoment();
        }
    }

	IEnumerator LaunchArrow(){
		GameObject arrow = Instantiate (PlayerArrowPrefab, pd.transform.position, pd.transform.rotation) as GameObject;
		// The arrow starts moving right. Each matching facing below overrides the velocity, and
		// every facing except UP also turns the arrow away from the player's rotation.
		Vector2 direction = new Vector2(weapon.bowArrowSpeed, 0);
		if (pd.pgm.Facing == PlayerGraphicsManager.SpriteDirection.DOWN) {
			direction = new Vector2 (0, -weapon.bowArrowSpeed);
            arrow.transform.rotation = Quaternion.AngleAxis(180, Vector3.forward);
		} 
		if (pd.pgm.Facing == PlayerGraphicsManager.SpriteDirection.UP) {
			direction = new Vector2 (0, weapon.bowArrowSpeed);
		} 
		if (pd.pgm.Facing == PlayerGraphicsManager.SpriteDirection.LEFT) {
			direction = new Vector2 (-weapon.bowArrowSpeed, 0);
            arrow.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
		} 
		if (pd.pgm.Facing == PlayerGraphicsManager.SpriteDirection.RIGHT) {
			direction = new Vector2 (weapon.bowArrowSpeed, 0);
            arrow.transform.rotation = Quaternion.AngleAxis(-90, Vector3.forward);
		} 

		arrow.GetComponent<Rigidbody2D> ().velocity = direction;
		// attacking stays true for the whole cooldown, and PlayerControls checks that flag before
		// allowing the next attack.
		yield return new WaitForSeconds (weapon.bowCooldown);
		enableAttack ();
	}


	public void LaunchProjectile(GameObject projectile, float speed){
		// The velocity stays zero if no facing matches. Unlike in LaunchArrow, RIGHT here leaves
		// the rotation unchanged, while DOWN, UP and LEFT turn it by -90, 90 and 180 degrees.
		Vector2 direction = new Vector2(0, 0);
		if (pd.pgm.Facing == PlayerGraphicsManager.SpriteDirection.DOWN) {
			direction = new Vector2 (0, -speed);
			projectile.transform.rotation = Quaternion.AngleAxis(-90, Vector3.forward);
		} 
		if (pd.pgm.Facing == PlayerGraphicsManager.SpriteDirection.UP) {
			direction = new Vector2 (0, speed);
			projectile.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
		} 
		if (pd.pgm.Facing == PlayerGraphicsManager.SpriteDirection.LEFT) {
			direction = new Vector2 (-speed, 0);
			projectile.transform.rotation = Quaternion.AngleAxis(180, Vector3.forward);
		} 
		if (pd.pgm.Facing == PlayerGraphicsManager.SpriteDirection.RIGHT) {
			direction = new Vector2 (speed, 0);
		} 
			
		projectile.GetComponent<Rigidbody2D> ().velocity = direction;
	}
}

// The enemy, boss and trap prefabs of the worlds, with the animator states and events their scripts
// play, trigger and wait for.
using System;
using System.Linq;
using UnityEngine;

public static partial class Prefabs
{
    // An enemy: body, attack trigger "AttackObject", the states Idle (the default), Attack (AttackEnded at
    // its end) and Death (DestroyEnemy at its end) with the extra events given; setup sets what the kind
    // has of its own, for the enemy and its elite version alike. States without events that a script plays
    // in the middle of an attack (Mummy's Walk, the knight's summon, Lograst's Angry, Damage, Stunned) are
    // left out: entering them would cut the Attack clip short, and its AttackEnded with it, which leaves the
    // enemy attacking for good; playing a state the animator lacks only sets the parameter.
    public static T Enemy<T>(string name, float hp, float damage, bool elite, Action<T> setup = null, (float, string)[] idle = null, (float, string)[] attack = null) where T : BasicEnemy
    {
        GameObject go = Make(name, null, "Enemy");
        Look(go);
        Body(go);
        Box(go, 12, 12, false);
        GameObject attackObject = Make("AttackObject", go);
        Box(attackObject, 24, 24, true);
        attackObject.AddComponent<EnemyAttackManager>();
        Clip(go, "Idle", 1f, true, idle ?? new (float, string)[0]);
        Clip(go, "Attack", 0.5f, false, (attack ?? new (float, string)[0]).Append((0.5f, "AttackEnded")).ToArray());
        Clip(go, "Death", 0.5f, false, (0.5f, "DestroyEnemy"));
        T enemy = go.AddComponent<T>();
        enemy.hp = hp;
        enemy.basicDamage = damage;
        enemy.maxSpeed = 40;
        enemy.updateDelay = 0.1f;
        enemy.startingStuckProof = 1;
        enemy.knockback = 2;
        enemy.lootChance = 60;
        enemy.instantLootChance = 60;
        enemy.xp = 40;
        enemy.attackCooldown = 1;
        enemy.attackSound = Sound(name + "Attack");
        setup?.Invoke(enemy);
        if (elite)
        {
            T eliteEnemy = Enemy<T>("Elite " + name, hp * 2, damage * 2, false, setup, idle, attack);
            eliteEnemy.isElite = true;
            enemy.eliteVersionPrefab = eliteEnemy.gameObject;
        }
        return enemy;
    }

    // A missile of the enemies: flies at its target, explodes on the player, a wall or an obstacle.
    static T Missle<T>(string name) where T : EnemyMissle
    {
        GameObject go = Make(name);
        Look(go);
        Body(go);
        Box(go, 6, 6, true);
        go.AddComponent<AudioSource>();
        Clip(go, "Flying", 1f, true);
        Clip(go, "Explode", 0.2f, false, (0.2f, "DestroyMe"));
        T missle = go.AddComponent<T>();
        missle.maxSpeed = 120;
        missle.deathAnimation = "Explode";
        return missle;
    }

    static GameObject Effect(string name)
    {
        GameObject go = Make(name);
        Look(go);
        return go;
    }

    /** ENEMIES **/

    // Killed once, the mummy breaks and goes on as its lower half (the Break clip also ends the attack it cut).
    static Mummy Mummy()
    {
        return Enemy<Mummy>("Mummy", 16, 2, true, m =>
        {
            m.poisonDamage = 1;
            m.poisonDuration = 3;
            Clip(m.gameObject, "Break", 0.5f, false, (0.5f, "EnableMovement"), (0.5f, "AttackEnded"));
        });
    }

    static Creeper Creeper()
    {
        return Enemy<Creeper>("Creeper", 14, 2, true, c =>
        {
            c.triggerDistance = 64;
            Clip(c.gameObject, "Move", 0.5f, true);
        });
    }

    // The knight summons evil spirits that explode on the player (their attack ends them).
    static BlackKnight BlackKnight()
    {
        EvilSpirit spirit = Enemy<EvilSpirit>("Evil Spirit", 4, 2, false, s =>
        {
            s.explosionSound = Sound("Explosion");
            s.maxSpeed = 60;
        }, attack: new[] { (0.5f, "DestroyEnemy") });
        return Enemy<BlackKnight>("Black Knight", 20, 2, true, k =>
        {
            k.evilSpiritPrefab = spirit.gameObject;
            k.summonSound = Sound("Summon", 1f);
            k.swordSound = Sound("Sword");
            k.loopSoundSource = Make("Steps", k.gameObject).AddComponent<AudioSource>();
            k.loopSoundSource.clip = Sound("Steps");
            k.loopSoundSource.loop = true;
        }, attack: new[] { (0.2f, "PlaySwordSound") });
    }

    // Frogspawn: frogs hatch from it; they hop (pausing between hops) and pull the player with their tongue
    // (Frog.TonguePull drives the player along frog-to-player times pullForce: a negative force pulls).
    static ForestSpawner Frogspawn()
    {
        Frog frog = Enemy<Frog>("Frog", 6, 1, false, f =>
        {
            f.pullForce = -120;
            f.moveSound = Sound("FrogHop");
            Clip(f.gameObject, "Frog", 0.3f, false);
        }, idle: new[] { (0.5f, "MovePause") }, attack: new[] { (0.4f, "StopPulling") });
        return Enemy<ForestSpawner>("Frogspawn", 20, 0, true, s =>
        {
            s.spawnPrefab = frog.gameObject;
            s.maxFrogs = 3;
            s.attackCooldown = 3;
        });
    }

    static FrogShaman FrogShaman()
    {
        EnemyMissle missle = Missle<EnemyMissle>("Shaman Missle");
        return Enemy<FrogShaman>("FrogShaman", 10, 2, true, s =>
        {
            s.buffDuration = 5;
            s.buffValue = 0.05f;
            s.buffChance = 50;
            s.buffChannelTime = 1;
            s.buffEffectPrefab = Effect("Frog Buff");
            s.panicTime = 2;
            s.misslePrefab = missle.gameObject;
            s.channelSound = Sound("Channel");
            s.attackCooldown = 3;
            Clip(s.gameObject, "Cast", 1f, true);
        });
    }

    // The mushroom stands and breathes gas around it, which drifts down and hurts.
    static SwampMushroom SwampMushroom()
    {
        GameObject gas = Effect("Swamp Gas");
        Body(gas);
        Box(gas, 14, 14, true);
        gas.AddComponent<SwampGas>().speed = 8;
        return Enemy<SwampMushroom>("SwampMushroom", 10, 1, true, m =>
        {
            m.gasPrefab = gas;
            m.gasDuration = 1.5f;
            m.updateDelay = 2;
        }, attack: new[] { (0.3f, "SpawnGas") });
    }

    /** BOSSES **/

    // Charges when angry (hit often, or the player far); running into fire stuns it.
    static Lograst Lograst(GameObject fire)
    {
        Lograst boss = Enemy<Lograst>("Lograst", 40, 2, false, idle: new[] { (0f, "StartIdle"), (0.3f, "EndIdle") }, attack: new[] { (0.2f, "EnableDamage") });
        boss.firePrefab = fire;
        boss.StunDuration = 2;
        boss.chargeDamage = 4;
        boss.chargeSound = Sound("LograstCharge");
        boss.stunnedSound = Sound("LograstStunned");
        Clip(boss.gameObject, "Move", 0.5f, true);
        return boss;
    }

    // Grows swamp mushrooms around itself, then spits missiles along the player's row or column.
    static MushroomBoss MushroomBoss(SwampMushroom mushroom)
    {
        MushroomBoss boss = Enemy<MushroomBoss>("MushroomBoss", 40, 1, false, attack: new[] { (0f, "PlayMushroomSpitChargeSound"), (0.3f, "LaunchMissles") });
        boss.misslePrefab = Missle<EnemyMissle>("Mushroom Spit").gameObject;
        boss.spawnPrefab = mushroom.gameObject;
        boss.numberOfSpawns = 2;
        boss.xSpitAttackSplash = boss.ySpitAttackSplash = 24;
        boss.misslesCount = 5;
        boss.attackCooldown = 2;
        boss.mushrromSummonSound = Sound("MushroomSummon");
        boss.mushroomSpitCharge = Sound("MushroomSpitCharge");
        boss.mushroomSpit = Sound("MushroomSpit");
        Clip(boss.gameObject, "SpawnMushrooms", 0.6f, false, (0f, "PlaySummonSound"), (0.4f, "SpawnMushrooms"));
        return boss;
    }

    // Casts missiles at the player; teleports away when the player comes near or, by chance, when hit.
    static DarkWizard DarkWizard()
    {
        DarkWizard boss = Enemy<DarkWizard>("DarkWizard", 30, 1, false);
        boss.teleportCooldown = 5;
        boss.teleportChance = 30;
        boss.teleportTriggerDistanc = 40;
        boss.roomRows = Rows;
        boss.roomColumns = Columns;
        boss.misslePrefab = Missle<EnemyMissle>("Dark Missle").gameObject;
        boss.teleportSound = Sound("Teleport");
        boss.attackCooldown = 3;
        Clip(boss.gameObject, "Teleport", 0.6f, false, (0f, "CastingOff"), (0.2f, "SetNewTeleportLocation"), (0.4f, "MoveToTeleportLocation"), (0.6f, "TeleportEnded"));
        Clip(boss.gameObject, "CastStomp", 1f, false, (0.3f, "AttackSpawnMissles"), (1f, "AttackCastEnd"));
        return boss;
    }

    // Spits at the player (a puddle that hurts where the spit lands); stomps a growing shock wave when near.
    static FrogBoss FrogBoss(GameObject fire)
    {
        FrogBoss boss = Enemy<FrogBoss>("FrogBoss", 40, 2, false, attack: new[] { (0f, "PlaySpitChargeSound"), (0.4f, "LaunchSpit") });
        GameObject puddle = Effect("Frog Puddle");
        Box(puddle, 24, 24, true);
        Clip(puddle, "Puddle", 1f, true);
        Clip(puddle, "Birth", 0.3f, false);
        Clip(puddle, "Death", 0.3f, false, (0.3f, "DestroyMe"));
        FrogBossPuddle puddleScript = puddle.AddComponent<FrogBossPuddle>();
        puddleScript.damage = 1;
        puddleScript.damageCooldown = 0.5f;
        puddleScript.duration = 4;
        FrogBossSpit spit = Missle<FrogBossSpit>("Frog Spit");
        spit.puddlePrefab = puddle;
        boss.spitPrefab = spit.gameObject;
        GameObject stomp = Make("StompCollider", boss.gameObject);
        boss.stompCollider = stomp.AddComponent<CircleCollider2D>();
        boss.stompCollider.isTrigger = true;
        boss.stompObjectScript = stomp.AddComponent<FrogStompCollider>();
        boss.stompObjectScript.frogBossScript = boss;
        boss.particles = boss.gameObject.AddComponent<ParticleSystem>();
        boss.stompTriggerDistance = 40;
        boss.stompMaxRange = 48;
        boss.stompMagnitude = 4;
        boss.attackCooldown = 3;
        boss.firePrefab = fire;
        boss.smashSound = Sound("FrogSmash");
        boss.spitChargeSound = Sound("FrogSpitCharge");
        boss.spitSound = Sound("FrogSpit");
        Clip(boss.gameObject, "StompCharge", 1.2f, false, (1.2f, "StompEnd"));
        return boss;
    }

    /** TRAPS AND GROUND **/

    // A fire (a light of the dungeon): burns who steps in; its light slows the eye biters.
    static GameObject Fire()
    {
        GameObject fire = Tile("Fire", "Fire", false);
        Box(fire, 16, 16, true);
        fire.AddComponent<FireCollision>();
        GameObject light = Make("Light", fire);
        light.AddComponent<CircleCollider2D>().radius = 40;
        light.GetComponent<CircleCollider2D>().isTrigger = true;
        light.AddComponent<FireSlow>();
        return fire;
    }

    // Stepping near the trap drops its weight, which hurts (or crushes) who walks under it while it falls.
    static GameObject CastleTrap()
    {
        GameObject trap = Tile("Castle Trap", "Untagged", false);
        Box(trap, 40, 40, true);
        trap.AddComponent<AudioSource>().clip = Sound("WeightFall");
        Clip(trap, "Ready", 1f, true);
        Clip(trap, "Activate", 1f, false, (0f, "StartDamaging"), (0.6f, "StopDamaging"));
        CastleTrap script = trap.AddComponent<CastleTrap>();
        script.baseDamage = 3;
        script.shakeMagnitude = 4;
        script.enemyActivationMaxDistance = 24;
        GameObject weight = Make("Castle Weight", trap);
        Look(weight);
        Box(weight, 16, 16, false);
        weight.AddComponent<CastleWeight>();
        return trap;
    }

    static GameObject MarshPuddle()
    {
        GameObject puddle = Tile("Marsh Puddle", "Untagged", false);
        Box(puddle, 24, 24, true);
        puddle.AddComponent<GreyMarshPuddle>();
        return puddle;
    }
}

/*
 * Drives a melee enemy that waits at its spawn point until the player's current room is its own
 * room. Once there, every updateDelay seconds it either attacks, when the target is within both
 * reach distances, or walks toward the target along a grid path. The path is a linked chain of
 * PathNode objects that FindNextNode builds greedily in 16-unit steps. Move walks currentNode
 * along that chain and rebuilds it whenever the target has moved. Start scales damage and hp by
 * the dungeon level before the subclass Init hook runs. Die hands out loot or a quest item and xp,
 * and DestroyEnemy removes the object.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(Animator))]
public class BasicEnemy : Damagable
{
    /// <summary>
    /// Holds the counters shared by the nodes of one path. GeneratePathFrom creates a new MovePath
    /// on every call, so each rebuilt path starts counting from zero.
    /// </summary>
    public class MovePath {
        private PathNode startNode;
        public BasicEnemy enemy;
        /// <summary>
        /// Incremented by every PathNode constructor. FindNextNode stops extending the chain once
        /// it passes 100.
        /// </summary>
        public long infiniteLoopCounter = 0;
        /// <summary>
        /// Each constructor takes the current value as its node id and then increments it.
        /// </summary>
        public long maxId = 0;

        /// <summary>
        /// Returns the start node. Callers follow nextNode links from there to read the waypoints.
        /// </summary>
        public static PathNode GeneratePathFrom(Vector3 position, Dungeon.Room room, BasicEnemy enemy) {
            MovePath pathObject = new MovePath();
            pathObject.enemy = enemy;
            pathObject.startNode = PathNode.GetPathFrom(position, room, pathObject);
            return pathObject.startNode;
        }
    }
    /// <summary>
    /// One waypoint in a doubly linked chain. The start node's previousNode points to itself.
    /// </summary>
    public class PathNode {
        public MovePath path;
        public PathNode nextNode = null;
        public PathNode previousNode = null;
        public Dungeon.Room room;
        public Vector3 position;
        public long id;
        /// <summary>
        /// Leaves position and room unset. GetPathFrom fills them in right after construction.
        /// </summary>
        private PathNode (MovePath path) {
            this.path = path;
            this.id = path.maxId;
            path.maxId++;
            path.infiniteLoopCounter++;
        }
        private PathNode (Vector3 position, Dungeon.Room room, MovePath path) {
            this.id = path.maxId;
            path.maxId++;
            path.infiniteLoopCounter++;
            this.position = new Vector3(position.x, position.y, position.z);
            this.room = room;
            this.path = path;
        }

        public static PathNode GetPathFrom(Vector3 position, Dungeon.Room room, MovePath pathObject) {
            PathNode move = new PathNode(pathObject);
            move.path.maxId = 0;
            move.position = room.getNearestMovemntPosition(position);
            move.room = room;
            // Self-link so that FindNextNode can read previousNode.position on the first step
            // without a null check.
            move.previousNode = move;
            // The target is snapped to the nearest movement position so that candidate distances
            // are measured between grid points.
            move.FindNextNode(room.getNearestMovemntPosition(pathObject.enemy.Target.position));
            return move;
        }

        /// <summary>
        /// Recursive step. It picks the free neighbour nearest the target, appends it as nextNode,
        /// and recurses from it. Recursion ends when the pick is within 16 units of the target,
        /// when more than 100 nodes exist, or when it backtracks.
        /// </summary>
        private void FindNextNode(Vector3 targetPos) {
            // Only up to four of the eight slots are filled. Any remaining slots stay at (0,0,0)
            // and are scored like the other candidates.
            Vector3[] moves = getPossibleMoveLocations(position, 16f);

            // Sentinel distance: a candidate farther than 10000 from the target is never chosen.
            float bestDistance = 10000;
            // If no candidate passes the checks, bestMove stays equal to the target.
            Vector3 bestMove = targetPos;
            for(int i = 0; i < moves.Length; i++) {
                
                Dungeon.PlacedTile dungeonBlock = room.getGridElementAtPoint(moves[i]);
                if(dungeonBlock == null) {
                    float candidateDistance = Vector3.Distance(moves[i], targetPos);
                    // Rejects the current cell, the cell just left, and any cell whose position
                    // exactly equals another enemy's transform position.
                    if(candidateDistance < bestDistance && moves[i] != position && moves[i] != previousNode.position && !checkIfOtherEnemyOnPosition(moves[i]))
                    {
                        bestDistance = candidateDistance;
                        bestMove = moves[i];
                    }
                }
            }
            // Runs only when the chosen move is the origin. Instead of ending the chain, it links
            // back to the node two steps earlier and makes that node's previousNode point here, so
            // the chain loops.
            if(bestMove == new Vector3()) {
                nextNode = previousNode.previousNode;
                nextNode.previousNode = this;
                return;
            }

            // Cap on chain length. The last node sends the enemy to the room centre
            // (room.holder.position), and the counter is reset.
            if(path.infiniteLoopCounter > 100) {
                path.infiniteLoopCounter = 0;
                Debug.Log("ERROR id over 1000 ");
                nextNode = new PathNode(room.holder.position, room, path);
                nextNode.previousNode = this;
                return;
            }
            
            // If the pick is more than one step from the target, the chain continues. Otherwise it
            // ends with a node at the target's actual transform position, which is not snapped.
            if(Vector3.Distance(bestMove, targetPos) > 16f)
            {
                nextNode = new PathNode(bestMove, room, path);
                nextNode.previousNode = this;
                nextNode.FindNextNode(targetPos);
            } else {
                nextNode = new PathNode(path.enemy.Target.position, room, path);
                nextNode.previousNode = this;
            }
        }

        /// <summary>
        /// Step neighbours, kept within 128 units horizontally and 64 units vertically of the room
        /// centre. With step 16 and a position 120 units right of the centre, the candidate at 136
        /// is dropped. The candidates at 104 and the two vertical ones are kept.
        /// </summary>
        private Vector3[] getPossibleMoveLocations(Vector3 position, float step)
        {
            Vector3[] locations = new Vector3[8];
            int count = 0;
            for (int x = -1; x < 2; x++)
            {
                for (int y = -1; y < 2; y++)
                {
                    Vector3 candidateLocation = new Vector3(position.x + x * step, position.y + y * step, 0);
                    float maxRangeX = 128;
                    float maxRangeY = 64;
                    // x == 0 ^ y == 0 is true only when exactly one offset is zero, so diagonals
                    // and the current cell are skipped.
                    if (x == 0 ^ y == 0 && Mathf.Abs(candidateLocation.x - room.holder.position.x) <= maxRangeX && Mathf.Abs(candidateLocation.y - room.holder.position.y) <= maxRangeY )
                    {
                        locations[count] = new Vector3(position.x + x * step, position.y + y * step, 0);
                        count++;
                    }
                }
            }

            // If every neighbour is out of bounds, the room centre becomes the only candidate.
            if(count < 1) {
                locations[0] = room.holder.position;
            }
            return locations;
        }

        private bool checkIfOtherEnemyOnPosition(Vector3 position) {
            // Skips null entries and this path's own enemy. A match needs exact position equality.
            foreach(BasicEnemy enemy in room.enemies) {
                if(enemy != null && enemy != path.enemy && enemy.transform.position == position) {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Minimum seconds between two FixedUpdateActions calls.
    /// </summary>
    public float updateDelay;
    public float maxSpeed;
    public float startingStuckProof;
    /// <summary>
    /// Passed to PlayerData.TakeDamage whenever this enemy lands a hit.
    /// </summary>
    public float knockback;
    /// <summary>
    /// Compared against Random.Range(1, 100), which yields 1 to 99. A value of 30 succeeds on 29 of
    /// the 99 results.
    /// </summary>
    public int lootChance;
    public int instantLootChance;
    public float xp;
    protected Dungeon dungeon;
    protected Dungeon.Room room;
    public Dungeon.Room Room
    {
        get
        {
            return room;
        }

        set
        {
            this.room = value;
        }
    }
    protected PlayerData playerData;
    protected float waitBetweenActions;
    protected Transform playerTransform;
    public Transform Target
    {
        get
        {
            return playerTransform;
        }

        set
        {
            playerTransform = value;
        }
    }

    [HideInInspector]
    public float movementModifier = 1;
    public float playerReachXDistance = 16;
    public float playerReachYDistance = 16;
    public float verticalMoveDistance = 16;
    public float horizontalMoveDistance = 16;
    public float sizeX = 16;
    public float sizeY = 16;
    public float basicDamage = 1;
    protected Animator anim;
    public float attackCooldown;
    public bool Attacking
    {
        get
        {
            return attacking;
        }
        set
        {
            attacking = value;
        }
    }
    protected bool attacking;
    protected bool canDamage;
    protected Vector3 startPosition;
    public Vector3 StartPosition
    {
        get
        {
            return startPosition;
        }
    }
    protected float attackWait;

    protected int level;
    [HideInInspector]
    public float damage;
    protected float damageLevelModifier;
    protected float hpLevelModifier;
    /// <summary>
    /// The waypoint currently being steered toward.
    /// </summary>
    protected Vector3 nextMove = new Vector3();
    /// <summary>
    /// Distance within which nextMove counts as reached. Move raises it by 1 each call while the
    /// waypoint is not reached, so a blocked enemy eventually gives up on that waypoint.
    /// </summary>
    protected float stuckProtect = 1;
    protected Settings settings;
    /// <summary>
    /// Target position at the last path build. A change in it triggers a rebuild.
    /// </summary>
    protected Vector3 lastPlayerPosition;
    /// <summary>
    /// Node of the active path that the enemy is currently at.
    /// </summary>
    protected PathNode currentNode = null;
    [HideInInspector]
    public bool canMove = true;
    /// <summary>
    /// State name played by Die.
    /// </summary>
    public string deathAnimationName = "Death";
    public AudioClip attackSound;
    public AudioClip enemySound;
    public AudioClip dieSound;
    public AudioSource loopSoundSource;
    /// <summary>
    /// Lets subclasses switch the loop sound on or off. FixedUpdate reads it every physics step
    /// while the player is in this room.
    /// </summary>
    protected bool loopSoundContition = true;

    public bool isElite = false;
    public GameObject eliteVersionPrefab;
    [HideInInspector]
    public bool dropsQuestItem;

    /// <summary>
    /// Copies the spawn point so the enemy can be reset there whenever the player leaves the room.
    /// </summary>
    void Awake()
    {
        InitDamagableComponents();
        anim = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
        startPosition = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
        // nextMove starts at the spawn point, so with a non-negative startingStuckProof the first
        // Move call finds it already reached and builds a path at once.
        nextMove = startPosition;
        hittable = true;
    }

    public void AttackEnded()
    {
        attacking = false;
        CanDamage = false;
    }

    public bool CanDamage
    {
        get
        {
            return canDamage;
        }

        set
        {
            canDamage = value;
        }
    }

    /// <summary>
    /// Order matters. BoostStatsForLevel scales the stats before Init runs, so subclass setup sees
    /// the final damage and hp.
    /// </summary>
    void Start()
    {
        originalColor = GetComponent<SpriteRenderer>().color;
        settings = GameMaster.instance.settings;
        dungeon = GetComponentInParent<Dungeon>();
        try
        {
            playerData = GameMaster.instance.pd;
            playerTransform = GameMaster.instance.player.transform;
        }
        catch (MissingReferenceException e)
        {
            Debug.LogWarning("Enemy can't find player, probably from previous level");
            Debug.LogWarning(e);
        }

        BoostStatsForLevel();
        stuckProtect = startingStuckProof;
        Init();
    }

    /// <summary>
    /// Scales damage and hp by level / 2 + 1. At level 3 the factor is 2.5, so basicDamage 1
    /// becomes damage 2.5 and hp 10 becomes 25. Level 0 or below keeps the factor at 1.
    /// </summary>
    protected virtual void BoostStatsForLevel()
    {
        level = GameMaster.currentLevel;
        if (level > 0)
        {
            damageLevelModifier = level / 2f + 1f;
            hpLevelModifier = level / 2f + 1f;
        }
        else
        {
            damageLevelModifier = 1;
            hpLevelModifier = 1;
        }

        damage = basicDamage * damageLevelModifier;
        // hp is multiplied in place, starting from its current value.
        hp = hp * hpLevelModifier;

    }

    protected virtual void Init() { }

    /// <summary>
    /// Freezes the enemy while a menu or cinematic is active or either side is dead. Outside the
    /// player's room it silences the loop sound and holds the enemy at its spawn point.
    /// </summary>
    void FixedUpdate()
    {
        if(GameMaster.instance.InMenu || hp <= 0 || GameMaster.instance.CinematicMode || playerData.hp <= 0) {
            rigid.velocity = new Vector2(0f, 0f);
            return;
        }
        if (room == playerData.CurrentRoom)
        {
            if (loopSoundSource != null) {
                if(loopSoundContition)
                {
                    if (!loopSoundSource.isPlaying)
                    {
                        loopSoundSource.volume = settings.soundEffectsVolume;
                        loopSoundSource.Play();
                    }
                } else {
                     loopSoundSource.Stop();
                }
            }
            audioSource.volume = settings.soundEffectsVolume;
            // Range(0, 100) on ints yields 0 to 99, so roughly 30% of physics steps try the idle
            // sound. It plays only when nothing else is playing.
            if (enemySound != null && UnityEngine.Random.Range(0, 100) < 30)
            {
                if (!audioSource.isPlaying)
                {
                    audioSource.Stop();
                    audioSource.pitch = UnityEngine.Random.Range(0.8f, 1.3f);
                    audioSource.clip = enemySound;
                    audioSource.Play();
                }
            }
            audioSource.volume = GameMaster.instance.settings.soundEffectsVolume;

            // Throttles the AI to once per updateDelay seconds, while sounds are still handled
            // every physics step.
            if (waitBetweenActions < Time.time && hp > 0)
            {
                waitBetweenActions = Time.time + updateDelay;
                FixedUpdateActions();
            }
        }
        else
        {
            if (loopSoundSource != null) {
                loopSoundSource.Stop();
            }
            myTransform.position = startPosition;
            rigid.velocity = new Vector2(0, 0);
        }

    }

    /// <summary>
    /// Attacks only when the target is within reach on both axes. With a reach of 16, an offset of
    /// (10, 20) still leads to Move.
    /// </summary>
    protected virtual void FixedUpdateActions()
    {
        if (Mathf.Abs(myTransform.position.x - Target.transform.position.x) > playerReachXDistance || Mathf.Abs(myTransform.position.y - Target.transform.position.y) > playerReachYDistance)
        {
            Move();
        }
        else
        {
            if (attackWait < Time.time)
            {
                Attack();
            }
        }
    }

    /* ATTACK */
    protected virtual void Attack() {
        // The cooldown restarts on every call, even while an attack is already running.
        attackWait = Time.time + attackCooldown;
        rigid.velocity = new Vector2(0f, 0f);
        if (!attacking)
        {
            if (attackSound != null)
            {
                audioSource.Stop();
                audioSource.pitch = Random.Range(0.8f, 1.2f);
                audioSource.clip = attackSound;
                audioSource.loop = false;
                audioSource.Play();
            }
            SetFacing(Target.transform.position);
            // Opens the damage window. DealDamage or AttackEnded closes it again.
            CanDamage = true;
            anim.SetTrigger("Attack");
            attacking = true;
        }
    }

    /// <summary>
    /// Acts only on objects tagged Player and applies the damage to GameMaster's PlayerData rather
    /// than to the target object. It does not check CanDamage itself.
    /// </summary>
    public virtual void DealDamage(GameObject target)
    {
        if (target.tag == "Player")
        {
            PlayerData player = GameMaster.instance.pd;
            player.TakeDamage(damage, knockback, myTransform);
            if(enemySound != null) {
                audioSource.Stop();
                audioSource.pitch = Random.Range(0.8f, 1.3f);
                audioSource.clip = enemySound;
                audioSource.Play();
            }
            CanDamage = false;
        }

    }

    /* MOVE */
    protected virtual void Move()
    {
        if (!canMove)
        {
            this.rigid.velocity = new Vector2(0f, 0f);
            return;
        }
        if (Vector3.Distance(nextMove, myTransform.position) > stuckProtect)
        {
            MoveTowardsPoint(nextMove);
            stuckProtect++;
        }
        else
        {
            if(lastPlayerPosition != Target.transform.position || currentNode == null) {
                if(currentNode == null) {
                    currentNode = MovePath.GeneratePathFrom(myTransform.position, room, this);
                } else {
                    // A rebuild after the target moves starts from the waypoint just reached, not
                    // from the transform.
                    currentNode = MovePath.GeneratePathFrom(nextMove, room, this);
                }
                
                lastPlayerPosition = Target.transform.position;
            } else if(currentNode.nextNode != null) {
                currentNode = currentNode.nextNode;
            }

            // When the chain has run out, the target's live position is used directly.
            if(currentNode.nextNode == null) {
                nextMove = playerTransform.position;
            } else {
                nextMove = currentNode.nextNode.position;
            }
            
            stuckProtect = startingStuckProof;
        }
    }

    /// <summary>
    /// Spawns GameMaster's marker prefab at pos and returns its transform.
    /// </summary>
    public static Transform Mark(Vector3 pos)
    {
        GameObject mark = Instantiate(GameMaster.instance.marker, pos, Quaternion.identity);

        return mark.transform;
    }

    /// <summary>
    /// Returns exactly four neighbours of the nearest movement position, in the order left, down,
    /// up, right, spaced by the horizontal and vertical move distances.
    /// </summary>
    protected Vector3[] getPossibleMoveLocations()
    {
        Vector3 myLastPos = myTransform.position;
        Vector3 closestRoomPos = room.getNearestMovemntPosition(myLastPos);

        /* All positions around current position */
        Vector3[] locations = new Vector3[4];

        int count = 0;
        for (int x = -1; x < 2; x++)
        {
            for (int y = -1; y < 2; y++)
            {
                if (x == 0 ^ y == 0)
                {
                    locations[count] = new Vector3(closestRoomPos.x + x * horizontalMoveDistance, closestRoomPos.y + y * verticalMoveDistance, 0);
                    count++;
                }
            }
        }
        return locations;
    }

    /// <summary>
    /// Picks the free cell nearest the player. If two are equally near, the earlier one wins
    /// because the comparison is strict. If no cell is free, it returns the current position.
    /// </summary>
    protected virtual Vector3 getBestMove(Vector3[] moves)
    {
        int count = 0;
        float currentBestValue = 10000;
        Vector3 currentBestMove = myTransform.position;
        foreach (Vector3 move in moves)
        {
            bool goOn = false;
            if (room.getGridElementAtPoint(move) == null)
            {
                goOn = true;
            }
            if (goOn)
            {
                float value = Vector3.Distance(move, playerTransform.position);
                if (value < currentBestValue)
                {
                    currentBestValue = value;
                    currentBestMove = new Vector3(move.x, move.y, move.z);
                }
            }
            count++;
        }

        return currentBestMove;
    }

    protected void MoveTowardsPoint(Vector3 target)
    {
        Vector3 diff = target - myTransform.position;
        // The direction is normalized, so speed does not depend on distance. A zero difference
        // gives zero velocity. The z component is dropped in the Vector2 conversion.
        Vector2 moveForcesV2 = diff.normalized * maxSpeed * movementModifier;
        rigid.velocity = moveForcesV2;
        SetFacing(target);
    }

    /// <summary>
    /// Flips only the sign of localScale.x and keeps its size. When the target is level on x, the
    /// current facing is kept.
    /// </summary>
    protected void SetFacing(Vector3 target)
    {
        float dir;
        if (target.x < myTransform.position.x)
        {
            dir = -1;
        }
        else if (target.x > myTransform.position.x)
        {
            dir = 1;
        }
        else
        {
            dir = 0; //Preserve direction
        }
        if (dir != 0)
        {
            float xScale = Mathf.Abs(myTransform.localScale.x) * dir;
            myTransform.localScale = new Vector3(xScale, myTransform.localScale.y, myTransform.localScale.z);
        }
    }

    /* DIES */
    protected override void Die()
    {
        // Removing the enemy from the room list takes it out of the occupancy checks that path
        // building runs.
        room.enemies.Remove(this);
        rigid.isKinematic = true;

        // The collider is shrunk to nothing, and the rigidbody made kinematic, so the corpse no
        // longer pushes or blocks while the death animation plays.
        if (GetComponent<CircleCollider2D>() != null)
        {
            GetComponent<CircleCollider2D>().radius = 0;
        }
        else if (GetComponent<BoxCollider2D>() != null)
        {
            GetComponent<BoxCollider2D>().size = new Vector2(0, 0);
        }

        // An enemy carrying a quest item always drops one of the quest's prefabs and skips the
        // random rolls.
        if(!dropsQuestItem) {
            // Range(1, 100) yields 1 to 99. Results 51 to 99 (49 values) roll on the loot table,
            // and results 1 to 50 roll on instant buffs.
            if (UnityEngine.Random.Range(1, 100) > 50)
            {
                if (UnityEngine.Random.Range(1, 100) < lootChance)
                {
                    GameObject loot = Instantiate(dungeon.lootTable[Random.Range(0, dungeon.lootTable.Length)], transform.position, Quaternion.identity) as GameObject;
                    if (loot.GetComponent<Equipment>() != null)
                    {
                        loot.GetComponent<Equipment>().RandomizeStats();
                    }
                    loot.transform.SetParent(GameMaster.instance.CurrentDungeon.transform);
                }
            }
            else
            {
                if (UnityEngine.Random.Range(1, 100) < instantLootChance)
                {
                    GameObject loot = Instantiate(dungeon.instantBuffs[Random.Range(0, dungeon.instantBuffs.Length)], transform.position, Quaternion.identity) as GameObject;
                    loot.transform.SetParent(GameMaster.instance.CurrentDungeon.transform);
                }
            }
        } else {
            GameObject dropObject = Instantiate(GameMaster.instance.CurrentQuest.questItemPrefabs[UnityEngine.Random.Range(0, GameMaster.instance.CurrentQuest.questItemPrefabs.Length)], this.transform.position, Quaternion.identity) as GameObject;
            dropObject.transform.SetParent(GameMaster.instance.CurrentDungeon.transform);
        }
        GameMaster.instance.pd.AddXp(xp);
        anim.Play(deathAnimationName);
    }

    /// <summary>
    /// Removal is separate from Die, so the death animation can play first.
    /// </summary>
    public void DestroyEnemy()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// When two enemies collide, the one nearer the player reverses the other's horizontal velocity
    /// and pauses its own actions for 0.5 s. Enemies whose name contains "spawn" are ignored.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        Transform collisionTransform = col.collider.transform;
        if(collisionTransform.tag == "Enemy" && !collisionTransform.transform.name.Contains("spawn")) {
            if(Vector3.Distance(myTransform.position, playerTransform.position) < Vector3.Distance(collisionTransform.position, playerTransform.position)) { 
                Rigidbody2D rigidbody = collisionTransform.GetComponent<Rigidbody2D>();
                rigidbody.velocity = new Vector2(rigidbody.velocity.x * -1, rigidbody.velocity.y);
                waitBetweenActions = Time.time + 0.5f;
            }
        }
    }

}

/*
 * Builds a procedurally generated dungeon of grid-shaped rooms in a Unity scene. SetupDungeon is a
 * coroutine that scales the dungeon by the current level, builds weighted prefab lists, then calls
 * DungeonSetup on the room under the camera. DungeonSetup lays out each room's floor and border
 * tiles, recursively creates neighbour rooms in the four directions, links their exits in pairs,
 * and fills each room with obstacles, specials, enemies, the boss or first-room content. Floor and
 * wall tiles are only recorded as PlacedTile data until generateBorads calls Generate on every
 * room, so that call must come after the whole recursive build. The room list, used centres, scene
 * counter and boss are kept on the component and shared across the recursion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Dungeon : MonoBehaviour
{
    /// <summary>
    /// Applied to RenderSettings.ambientLight when the dungeon is set up.
    /// </summary>
    public Color lightColor;
    public int columns;
    public int rows;
    /// <summary>
    /// Derived in SetupDungeon as columns * tileWidth and rows * tileHeight, so values set in the
    /// inspector are overwritten.
    /// </summary>
    [HideInInspector] public float roomWidth;
    [HideInInspector] public float roomHeight;
    public float tileWidth;
    public float tileHeight;
    /// <summary>
    /// Weighted prefab entries; GenerateList expands each entry into a flat list that uniform
    /// random picks draw from.
    /// </summary>
    public RandomTile[] floorTiles;
    public RandomTile[] obstacleTiles;
    /// <summary>
    /// World-unit margins checked by the spacing overload of LayoutObjectAtRandom: a cell closer
    /// than this to any border line, or closer than distanceBetweenObstacles to an already placed
    /// obstacle, is rejected.
    /// </summary>
    public float distanceBetweenObstacleAndBorder;
    public float distanceBetweenObstacles;

    public RandomTile[] specialTiles;
    public float distanceBetweenSpecialAndBorder;
    public float distanceBetweenSpecials;

    /// <summary>
    /// When set, the first room gets two copies of the first special prefab, so special must then
    /// hold at least one entry.
    /// </summary>
    public bool spawnSpecialsInFirstRoom;

    public RandomTile[] enemyTiles;
    public float minimalDistanceBetweenEnemyAndBorders;
    public float minimalDistanceBetweenEnemies;
    public GameObject[] bossArray;
    public GameObject[] lootTable;
    public GameObject[] instantBuffs;


    /// <summary>
    /// Inclusive count ranges passed to the layout methods; CalculateDungeonSize raises enemyCount
    /// in place by level.
    /// </summary>
    public MinMax wallCount = new MinMax(5, 9);
    public MinMax lightCount = new MinMax(1, 5);
    public MinMax enemyCount = new MinMax(1, 5);

    public GameObject leftBorderWall;
    public GameObject rightBorderWall;
    public GameObject topBorderWall;
    public GameObject botBorderWall;
    public GameObject leftBotAngleBorderWall;
    public GameObject rightBotAngleBorderWall;
    public GameObject leftTopAngleBorderWall;
    public GameObject rightTopAngleBorderWall;

    /// <summary>
    /// Paired exit prefabs; each is expected to carry a SceneExit component, which DungeonSetup
    /// configures after instantiating it.
    /// </summary>
    public GameObject exitTileLeft;
    public GameObject exitTileRight;
    public GameObject exitTileTop;
    public GameObject exitTileBot;

    public GameObject levelExit;

    /// <summary>
    /// Limits on how deep the room tree may grow from the first room and how many rooms may be
    /// created in total; both are raised by CalculateDungeonSize.
    /// </summary>
    public int maxSceneDepth;
    public int maxSceneCount;

    /// <summary>
    /// Compared against Random.Range(1,100), an int in 1..99, so with 30 an elite replaces a normal
    /// enemy on rolls 1..29.
    /// </summary>
    public int eliteChance = 30;

    public string boardName;
    public int tooltipIndex;

    public AudioClip dungeonMusic;
    public AudioClip bossMusic;
    

    private Camera cam;
    private List<GameObject> floors;
    private List<GameObject> obstacles;
    private List<GameObject> special;
    private List<GameObject> enemies;
    /// <summary>
    /// Both start and end corners of every created room are appended here.
    /// </summary>
    private List<Vector3> usedStartPoints;
    /// <summary>
    /// Centres of all rooms created so far, checked before placing a neighbour so that no two rooms
    /// get the same centre.
    /// </summary>
    private List<Vector3> boardCenters;
    /// <summary>
    /// Filled in post-order by DungeonSetup: a room is added only after all of its neighbour
    /// subtree has been built, so the first room ends up last.
    /// </summary>
    [NonSerialized]
    private List<Room> rooms;
    /// <summary>
    /// Incremented once per DungeonSetup call; the value 1 marks the first room, and comparison
    /// with maxSceneCount stops further branching.
    /// </summary>
    private int sceneCounter;
    private Transform cameraTransform;
    /// <summary>
    /// False while SetupDungeon is running, set to true only after every room has been generated.
    /// </summary>
    private bool dungeonReady;
    /// <summary>
    /// Stays null until the first dead-end room is set up as the boss room; afterwards no further
    /// room can become a boss room.
    /// </summary>
    private GameObject boss;
    List<BasicEnemy> allEnemies;
    public List<BasicEnemy> AllEnemies { get { return allEnemies; } }
    

    public List<Room> Rooms { get { return rooms; } }

    public bool DungeonReady { get { return dungeonReady; } }
    public int ScenesCreated { get { return sceneCounter; } }
    public GameObject Boss { get { return boss; } }

    //Setup the entire scene, create each row 
    public IEnumerator SetupDungeon(Text messageText)
    {
        // Runs the setup as a coroutine, yielding a short wait after each step so that the status
        // text in messageText can update on screen. Size must be computed before the room
        // dimensions and before DungeonSetup reads the depth and count limits.
        CalculateDungeonSize();
        allEnemies = new List<BasicEnemy>();
        // The name is looked up by this dungeon's tooltipIndex and the current language setting.
        boardName = GameMaster.instance.tooltipData.worldNames[tooltipIndex, ((int)GameMaster.instance.settings.tooltipLang)];
        
        roomWidth = columns * tileWidth;
        roomHeight = rows * tileHeight;
       

        RenderSettings.ambientLight = lightColor;
        messageText.text = "Setting start point";
        yield return new WaitForSeconds(0.01f);

        dungeonReady = false;
        cam = Camera.main;
        cameraTransform = cam.transform;
        // The first room is centred on the main camera; StartPoint gives its lower-left corner and
        // EndPoint its upper-right corner.
        Vector3 boardStartPoint = StartPoint(cam.transform.position);
        Vector3 boardEndPoint = EndPoint(boardStartPoint);

        usedStartPoints = new List<Vector3>();
        boardCenters = new List<Vector3>();
        rooms = new List<Room>();

        messageText.text = "Generating tile lists";
        yield return new WaitForSeconds(0.01f);

        floors = GenerateList(floorTiles);
        // Obstacle, special and enemy lists stay null when their arrays are empty, and later code
        // tests for null to skip those layouts.
        if (obstacleTiles.Length > 0) obstacles = GenerateList(obstacleTiles);
        if (specialTiles.Length > 0) special = GenerateList(specialTiles);
        if (enemyTiles.Length > 0) enemies = GenerateList(enemyTiles);

        // Registers the first room's centre before recursion so that no neighbour is ever placed
        // back on top of it.
        boardCenters.Add(cameraTransform.position);
        messageText.text = "Settin up rooms";
        yield return new WaitForSeconds(0.01f);

        // Builds the whole room tree depth-first and returns the first room, which becomes the
        // player's current room.
        GameMaster.instance.pd.CurrentRoom =  DungeonSetup(boardName, 0, boardStartPoint, boardEndPoint, Camera.main.transform.position);
        messageText.text = "Instantiating objects";
        yield return new WaitForSeconds(0.01f);
        // Turns the recorded tiles of every room into scene objects; this must wait until
        // DungeonSetup has returned.
        generateBorads();
        dungeonReady = true;
        messageText.text = "All done!";
        yield return new WaitForSeconds(0.01f);
    }

    /// <summary>
    /// Adds level-based modifiers to the depth, room-count and enemy-count settings. Worked values:
    /// level 2 gives depth +1 and count +2; level 6 gives depth +5, count +6, enemies +2/+4; level
    /// 12 gives depth +6, count +10, enemies +3/+5.
    /// </summary>
    private void CalculateDungeonSize()
    {
        int depthModifier = 0;
        int sceneCountModifier = 0;
        int enemyCountMinMod = 0;
        int enemyCountMaxMod = 0;
        // Integer division keeps every modifier whole; the three bands switch at levels 4 and 9.
        if (GameMaster.currentLevel < 4)
        {
            depthModifier = GameMaster.currentLevel / 2;
            sceneCountModifier = GameMaster.currentLevel;
        }
        else if (GameMaster.currentLevel < 9)
        {
            depthModifier = 3 + GameMaster.currentLevel / 3;
            sceneCountModifier = GameMaster.currentLevel;
            enemyCountMinMod = 2;
            enemyCountMaxMod = 4;
        }else
        {
            depthModifier = 6 + GameMaster.currentLevel / 13;
            sceneCountModifier = 8 + GameMaster.currentLevel / 6;
            enemyCountMinMod = 2 + GameMaster.currentLevel / 10;
            enemyCountMaxMod = 4 + GameMaster.currentLevel / 10;
        }

        maxSceneDepth += depthModifier;
        maxSceneCount += sceneCountModifier;
        enemyCount.min += enemyCountMinMod;
        enemyCount.max += enemyCountMaxMod;
    }


    /// <summary>
    /// Creates one room centred at cameraPosition, then recursively creates its neighbours and
    /// returns the room with its tile list, exits and contents filled. sceneDepthCounter is this
    /// room's distance from the first room in the tree.
    /// </summary>
    private Room DungeonSetup(string boardName, int sceneDepthCounter, Vector3 startPoint, Vector3 endPoint, Vector3 cameraPosition)
    {


        bool firstRoom = false;

        sceneCounter++;

        usedStartPoints.Add(startPoint);
        usedStartPoints.Add(endPoint);
        Room board = new Room(boardName + " " + sceneCounter);

        // Only the very first call sees sceneCounter == 1, so tutorials and starting equipment are
        // placed once.
        if(sceneCounter == 1)
        {
            SetupNewGameRoom(board);
            firstRoom = true;
        }

        // The holder is parented to the dungeon object and placed at the room centre.
        board.holder.transform.position = new Vector3(cameraPosition.x, cameraPosition.y, cameraPosition.z);
        board.holder.transform.SetParent(this.gameObject.transform);
        board.holder.position = cameraPosition;

        board.boardStartPoint = startPoint;
        board.boardEndPoint = endPoint;

        float x = 0f;
        float y = 0f;

        // Both loops use <=, so a room has columns+1 by rows+1 floor cells running from startPoint
        // to endPoint inclusive; x and y are computed the same way as endPoint, so the equality
        // tests against the corners match the last row and column.
        for (int i = 0; i <= columns; i++)
        {
            x = startPoint.x + (tileWidth * i);
            for (int j = 0; j <= rows; j++)
            {
                y = startPoint.y + (tileHeight * j);
                GameObject toInstantiate = floors[Random.Range(0, floors.Count)];
                board.tiles.Add(new PlacedTile(toInstantiate, new Vector3(x, y, 0f), PlacedTile.TileType.FlOOR));

                GameObject tile = null;
                // Cells on the outer ring get a border wall; corner pieces are tested last so they
                // override the straight pieces assigned above.
                if (x == startPoint.x || x == endPoint.x || y == startPoint.y || y == endPoint.y)
                {
                    if (x == startPoint.x) { tile = leftBorderWall; }
                    if (x == endPoint.x) { tile = rightBorderWall; }
                    if (y == startPoint.y) { tile = botBorderWall; }
                    if (y == endPoint.y) { tile = topBorderWall; }
                    if (x == startPoint.x && y == startPoint.y) { tile = leftBotAngleBorderWall; }
                    if (x == startPoint.x && y == endPoint.y) { tile = leftTopAngleBorderWall; }
                    if (x == endPoint.x && y == startPoint.y) { tile = rightBotAngleBorderWall; }
                    if (x == endPoint.x && y == endPoint.y) { tile = rightTopAngleBorderWall; }
                    // Only reached if the matching wall prefab is null; then a random obstacle is
                    // used instead.
                    if (obstacles != null && tile == null)
                    {
                        tile = obstacles[Random.Range(0, obstacles.Count)];
                    }
                    if (tile != null)
                    {
                        PlacedTile placedTile = new PlacedTile(tile, new Vector3(x, y, 0f), PlacedTile.TileType.WALL);
                        // The wall at the middle of each side is kept apart from the tile list:
                        // Room.Generate later either uses the exit placed there or instantiates
                        // this stored wall. With columns 10 the bottom middle is startPoint.x + 5
                        // * tileWidth.
                        if (x == startPoint.x + tileWidth * (columns / 2) && y ==startPoint.y)
                        {
                            board.botExitWall = placedTile;
                        }else if(x == endPoint.x && y == startPoint.y + tileHeight * (rows / 2))
                        {
                            board.rightExitWall = placedTile;
                        }else if (x == startPoint.x && y == startPoint.y + tileHeight * (rows / 2))
                        {
                            board.leftExitWall = placedTile;
                        }else if (x == startPoint.x + tileWidth * (columns / 2)  && y == endPoint.y)
                        {
                            board.topExitWall = placedTile;
                        }else
                        {
                            board.tiles.Add(placedTile);
                        }
                        
                        
                    }
                }


            }

        }
        // Neighbour centres are offset by the room size plus three tiles, so with columns 10 and
        // tileWidth 16 they are 208 units apart, leaving a 48-unit gap between borders.
        float distanceToBorders = 3f;
        int buddyPathCount = 0;

        // A room tries to branch until it has at least one neighbour, the depth limit is reached,
        // or 100 passes fail. A child room has no link to its parent until its own DungeonSetup
        // returns, so every child also tries to branch until the limits stop it.
        if(sceneCounter < maxSceneCount)
        {
            int failsafeCounter = 0;
            while (!board.hasBuddies() && sceneDepthCounter < maxSceneDepth)
            {
                failsafeCounter++;
                if(failsafeCounter > 100)
                {
                    print("buddy failsafe");
                    break;
                }
                // Each pass tries all four directions, each with a 50% chance; any direction whose
                // centre is already used is skipped by continue.
                for (int i = 0; i < 4; i++)
                {
                    float makePath = Random.Range(0f, 1f);
                    if (makePath >= 0.5 && sceneCounter < maxSceneCount)
                    {
                        Vector3 buddyStartPoint = startPoint;
                        Vector3 buddyEndPoint = endPoint;
                        Vector3 currentBoardPosition = cameraPosition;
                        
                        
                        // The left branch puts an exit at the middle of this room's left border,
                        // recursively builds the neighbour, then puts the matching right exit on
                        // the neighbour's right border. Each exit's teleport point lies one tile
                        // inside the other room, next to the far exit, and its camera point is the
                        // other room's centre.
                        if (i == (int)Room.Buddy.LEFT && !board.hasBuddy(Room.Buddy.LEFT))
                        {
                            currentBoardPosition = new Vector3(cameraPosition.x - ((columns + distanceToBorders) * tileWidth), cameraPosition.y, cameraPosition.z);
                            buddyStartPoint = StartPoint(currentBoardPosition);
                            buddyEndPoint = EndPoint(buddyStartPoint);

                            // Checked before the centre is registered or any exit is created, so a
                            // skipped direction leaves no object behind.
                            if (checkIfListContainsPoint(boardCenters, currentBoardPosition)) continue;

                            boardCenters.Add(currentBoardPosition);

                            Vector3 sceneExit = new Vector3(startPoint.x, startPoint.y + (tileHeight * (rows / 2)), 0);
                            board.leftExit = Instantiate(exitTileLeft, sceneExit, Quaternion.identity) as GameObject;
                            // addBuddy also stores the reverse link on the neighbour, so getBuddy
                            // on either side finds the other.
                            board.addBuddy(DungeonSetup(boardName, sceneDepthCounter + 1, buddyStartPoint, buddyEndPoint, currentBoardPosition), (int)Room.Buddy.LEFT);

                            Vector3 destinationSceneExit = new Vector3(buddyEndPoint.x, buddyStartPoint.y + (tileHeight * (rows / 2)), 0);
                            Room nextBuddy = board.getBuddy(Room.Buddy.LEFT);
                            nextBuddy.rightExit = Instantiate(exitTileRight, destinationSceneExit, Quaternion.identity) as GameObject;

                            SceneExit sceneExitScript = board.leftExit.GetComponent<SceneExit>();
                            SceneExit destinationSceneExitScript = nextBuddy.rightExit.GetComponent<SceneExit>();

                            sceneExitScript.DestinationBoard = board.getBuddy(Room.Buddy.LEFT);
                            destinationSceneExitScript.DestinationBoard = board;

                            sceneExitScript.teleportLocation = new Vector3(destinationSceneExit.x - tileWidth, destinationSceneExit.y, destinationSceneExit.z);
                            sceneExitScript.cameraMoveLocation = currentBoardPosition;
                            sceneExitScript.destinationExit = destinationSceneExitScript;
                            destinationSceneExitScript.destinationExit = sceneExitScript;

                            destinationSceneExitScript.teleportLocation = new Vector3(sceneExit.x + tileWidth, sceneExit.y, sceneExit.z);
                            destinationSceneExitScript.cameraMoveLocation = cameraPosition;

                            buddyPathCount++;


                        }
                        else if (i == (int)Room.Buddy.RIGHT && !board.hasBuddy(Room.Buddy.RIGHT))
                        {
                            currentBoardPosition = new Vector3(cameraPosition.x + ((columns + distanceToBorders) * tileWidth), cameraPosition.y, cameraPosition.z);
                            buddyStartPoint = StartPoint(currentBoardPosition);
                            buddyEndPoint = EndPoint(buddyStartPoint);

                            if (checkIfListContainsPoint(boardCenters, currentBoardPosition)) continue;

                            boardCenters.Add(currentBoardPosition);
                            Vector3 sceneExit = new Vector3(endPoint.x, startPoint.y + (tileHeight * (rows / 2)), 0);
                            board.rightExit = Instantiate(exitTileRight, sceneExit, Quaternion.identity) as GameObject;
                            board.addBuddy(DungeonSetup(boardName, sceneDepthCounter + 1, buddyStartPoint, buddyEndPoint, currentBoardPosition), (int)Room.Buddy.RIGHT);

                            Vector3 destinationSceneExit = new Vector3(buddyStartPoint.x, buddyStartPoint.y + (tileHeight * (rows / 2)), 0);
                            Room nextBuddy = board.getBuddy(Room.Buddy.RIGHT);
                            nextBuddy.leftExit = Instantiate(exitTileLeft, destinationSceneExit, Quaternion.identity) as GameObject;

                            SceneExit sceneExitScript = board.rightExit.GetComponent<SceneExit>();
                            SceneExit destinationSceneExitScript = nextBuddy.leftExit.GetComponent<SceneExit>();

                            sceneExitScript.DestinationBoard = board.getBuddy(Room.Buddy.RIGHT);
                            destinationSceneExitScript.DestinationBoard = board;

                            sceneExitScript.teleportLocation = new Vector3(destinationSceneExit.x + tileWidth, destinationSceneExit.y, destinationSceneExit.z);
                            sceneExitScript.cameraMoveLocation = currentBoardPosition;
                            sceneExitScript.destinationExit = destinationSceneExitScript;
                            destinationSceneExitScript.destinationExit = sceneExitScript;

                            destinationSceneExitScript.teleportLocation = new Vector3(sceneExit.x - tileWidth, sceneExit.y, sceneExit.z);
                            destinationSceneExitScript.cameraMoveLocation = cameraPosition;

                            buddyPathCount++;
                        }
                        else if (i == (int)Room.Buddy.BOT && !board.hasBuddy(Room.Buddy.BOT))
                        {
                            currentBoardPosition = new Vector3(cameraPosition.x, cameraPosition.y - ((rows + distanceToBorders) * tileHeight), cameraPosition.z);
                            buddyStartPoint = StartPoint(currentBoardPosition);
                            buddyEndPoint = EndPoint(buddyStartPoint);

                            if (checkIfListContainsPoint(boardCenters, currentBoardPosition)) continue;

                            boardCenters.Add(currentBoardPosition);

                            Vector3 sceneExit = new Vector3(startPoint.x + tileWidth * (columns / 2), startPoint.y, 0);
                            board.botExit = Instantiate(exitTileBot, sceneExit, Quaternion.identity) as GameObject;
                            board.addBuddy(DungeonSetup(boardName, sceneDepthCounter + 1, buddyStartPoint, buddyEndPoint, currentBoardPosition), (int)Room.Buddy.BOT);

                            Vector3 destinationSceneExit = new Vector3(buddyStartPoint.x + tileWidth * (columns / 2), buddyEndPoint.y, 0);
                            Room nextBuddy = board.getBuddy(Room.Buddy.BOT);
                            nextBuddy.topExit = Instantiate(exitTileTop, destinationSceneExit, Quaternion.identity) as GameObject;

                            SceneExit sceneExitScript = board.botExit.GetComponent<SceneExit>();
                            SceneExit destinationSceneExitScript = nextBuddy.topExit.GetComponent<SceneExit>();

                            sceneExitScript.DestinationBoard = board.getBuddy(Room.Buddy.BOT);
                            destinationSceneExitScript.DestinationBoard = board;

                            sceneExitScript.teleportLocation = new Vector3(destinationSceneExit.x, destinationSceneExit.y - tileHeight, destinationSceneExit.z);
                            sceneExitScript.cameraMoveLocation = currentBoardPosition;
                            sceneExitScript.destinationExit = destinationSceneExitScript;
                            destinationSceneExitScript.destinationExit = sceneExitScript;

                            destinationSceneExitScript.teleportLocation = new Vector3(sceneExit.x, sceneExit.y + tileHeight, sceneExit.z);
                            destinationSceneExitScript.cameraMoveLocation = cameraPosition;

                            buddyPathCount++;

                        }
                        else if (i == (int)Room.Buddy.TOP && !board.hasBuddy(Room.Buddy.TOP))
                        {
                            currentBoardPosition = new Vector3(cameraPosition.x, cameraPosition.y + ((rows + distanceToBorders) * tileHeight), cameraPosition.z);
                            buddyStartPoint = StartPoint(currentBoardPosition);
                            buddyEndPoint = EndPoint(buddyStartPoint);
                            if (checkIfListContainsPoint(boardCenters, currentBoardPosition)) continue;

                            boardCenters.Add(currentBoardPosition);
                            Vector3 sceneExit = new Vector3(startPoint.x + tileWidth * (columns / 2), endPoint.y, 0);
                            board.topExit = Instantiate(exitTileTop, sceneExit, Quaternion.identity) as GameObject;
                            board.addBuddy(DungeonSetup(boardName, sceneDepthCounter + 1, buddyStartPoint, buddyEndPoint, currentBoardPosition), (int)Room.Buddy.TOP);

                            Vector3 destinationSceneExit = new Vector3(buddyStartPoint.x + tileWidth * (columns / 2), buddyStartPoint.y, 0);
                            Room nextBuddy = board.getBuddy(Room.Buddy.TOP);
                            nextBuddy.botExit = Instantiate(exitTileBot, destinationSceneExit, Quaternion.identity) as GameObject;

                            SceneExit sceneExitScript = board.topExit.GetComponent<SceneExit>();
                            SceneExit destinationSceneExitScript = nextBuddy.botExit.GetComponent<SceneExit>();

                            sceneExitScript.DestinationBoard = board.getBuddy(Room.Buddy.TOP);
                            destinationSceneExitScript.DestinationBoard = board;

                            sceneExitScript.teleportLocation = new Vector3(destinationSceneExit.x, destinationSceneExit.y + tileHeight, destinationSceneExit.z);
                            sceneExitScript.cameraMoveLocation = currentBoardPosition;
                            sceneExitScript.destinationExit = destinationSceneExitScript;
                            destinationSceneExitScript.destinationExit = sceneExitScript;

                            destinationSceneExitScript.teleportLocation = new Vector3(sceneExit.x, sceneExit.y - tileHeight, sceneExit.z);
                            destinationSceneExitScript.cameraMoveLocation = cameraPosition;
                            buddyPathCount++;
                        }
                    }
                }
            }
        }

        // The placement grid must be filled before any layout below, because each placement
        // removes a cell from it.
        GenerateGrid(board);
        // buddyPathCount counts only paths created from this room, so the first room in
        // depth-first order that finishes without opening a path becomes the boss room. If the
        // limits allow no branching at all, this includes the first room.
        if (buddyPathCount == 0 && boss == null)
        {
            SetupBossRoom(board, cameraPosition);
        }else
        {
            // The first room gets its fixed content and never random enemies; every other non-boss
            // room gets obstacles, specials and enemies.
            if (firstRoom)
            {
                SetupFirstRoom(board);
            }
            else
            {
                if (obstacles != null)
                {
                    LayoutObjectAtRandom(board, obstacles, wallCount.min, wallCount.max, distanceBetweenObstacles, distanceBetweenObstacleAndBorder, PlacedTile.TileType.WALL);
                }
                if (special != null)
                {
                    LayoutObjectAtRandom(board, special, lightCount.min, lightCount.max, distanceBetweenSpecials, distanceBetweenSpecialAndBorder, PlacedTile.TileType.FIRE);
                }
            }
            if (!firstRoom)
            {
                LayoutEnemies(board, enemyCount.min, enemyCount.max);
            }
        }
        
        rooms.Add(board);
        return board;
    }

    /// <summary>
    /// Tutorial signs go in every new first room; the starting equipment only at level 0.
    /// </summary>
    public void SetupNewGameRoom(Room room)
    {
        SpawnTutorials(room);
        if (GameMaster.currentLevel == 0)
        {
            SpawnStartingEquipment(room);
        }
    }

    /// <summary>
    /// Places three different items from GameMaster.startingLoot at three fixed slots in the room.
    /// A picked item is removed from the candidate list so it cannot appear twice. A shield drawn
    /// after the first slot is kept only if the items placed so far include a one-handed weapon;
    /// otherwise it is destroyed and the draw is repeated.
    /// </summary>
    public void SpawnStartingEquipment(Room room)
    {
        int counter = 0;
        List<GameObject> startingItems = new List<GameObject>();
        List<GameObject> instantiatedLoot = new List<GameObject>();
        startingItems.AddRange(GameMaster.instance.startingLoot);
        Vector3[] positions = new Vector3[3];
        positions[0] = new Vector3(0, 20, 10);
        positions[1] = new Vector3(20, 20, 10);
        positions[2] = new Vector3(-20, 20, 10);
        while (counter < 3)
        {
            int randomLoot = UnityEngine.Random.Range(0, startingItems.Count);
            // Null entries are never placed and the loop simply draws again.
            if(startingItems[randomLoot] != null)
            {
                GameObject temporaryObject = Instantiate(startingItems[randomLoot], positions[counter], Quaternion.identity) as GameObject;
                instantiatedLoot.Add(temporaryObject);
                bool spawnLoot = true;
                if(temporaryObject.GetComponent<Equipment>() != null)
                {
                    if (counter > 0 && temporaryObject.GetComponent<Equipment>().equipmentType == Equipment.EquipmentType.SHIELD)
                    {
                       spawnLoot = StartingLootShieldCheck(instantiatedLoot);
                    }
                    // Every equipment item gets randomised stats before the shield decision.
                    temporaryObject.GetComponent<Equipment>().RandomizeStats();
                }
                if (spawnLoot)
                {
                    // After parenting, the local position is set from the slot, so the slots are
                    // offsets from the room centre.
                    temporaryObject.transform.SetParent(room.holder);
                    temporaryObject.transform.localPosition = positions[counter];
                    startingItems.RemoveAt(randomLoot);
                    counter++;
                }
                else
                {
                    instantiatedLoot.Remove(temporaryObject);
                    Destroy(temporaryObject);
                }
            }
        }
    }

    /// <summary>
    /// True as soon as any equipment in the list has weaponType ONE_HAND; an empty list gives
    /// false.
    /// </summary>
    private bool StartingLootShieldCheck(List<GameObject> instantiatedLoot)
    {
        foreach (GameObject item in instantiatedLoot)
        {
            if(item.GetComponent<Equipment>() != null)
            {
                if (item.GetComponent<Equipment>().weaponType == Equipment.WeaponType.ONE_HAND)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Places each tutorial sign from GameMaster at one of five fixed world positions; SetParent
    /// keeps those world positions. The positions array is sized by the sign count and filled for
    /// five entries.
    /// </summary>
    public void SpawnTutorials(Room room)
    {
        int counter = GameMaster.instance.tutorialSigns.Length;
        Vector3[] positions = new Vector3[counter];
        positions[0] = new Vector3(-112, 48, 10);
        positions[1] = new Vector3(112, 48, 10);
        positions[2] = new Vector3(-112, -48, 10);
        positions[3] = new Vector3(0, -48, 10);
        positions[4] = new Vector3(112, -48, 10);
        for (int i = 0; i < counter; i++)
        {
            GameObject temporaryObject = (GameObject)Instantiate(GameMaster.instance.tutorialSigns[i], positions[i], Quaternion.identity);
            temporaryObject.transform.SetParent(room.holder);
        }
    }

    /// <summary>
    /// Marks the room as the boss room and spawns one random boss at its centre, parented to the
    /// dungeon object and registered in the room's enemy list. From level 7 on, normal enemies are
    /// added as well.
    /// </summary>
    public void SetupBossRoom(Room room, Vector3 cameraPosition)
    {
        //Setup boss fight

        room.isBossRoom = true;
        boss = Instantiate(bossArray[Random.Range(0, bossArray.Length)], new Vector3(cameraPosition.x, cameraPosition.y, 0), Quaternion.identity) as GameObject;
        boss.transform.SetParent(this.gameObject.transform);
        boss.GetComponent<BasicBoss>().Room = room;
        room.enemies.Add(boss.GetComponent<BasicEnemy>());

        if(GameMaster.currentLevel > 6)
        {
            LayoutEnemies(room, enemyCount.min, enemyCount.max);
        }
        
    }

    /// <summary>
    /// Gives the first room its fixed objects: two copies of the first special at x = 60 and x =
    /// -60 when enabled, and the enchanter at world position (0, 48, 10).
    /// </summary>
    public void SetupFirstRoom(Room room)
    {
        if (spawnSpecialsInFirstRoom)
        {
            GameObject temporaryObject = Instantiate(special[0], new Vector3(60, 0, 0), Quaternion.identity) as GameObject;
            GameObject temporaryObject2 = Instantiate(special[0], new Vector3(-60, 0, 0), Quaternion.identity) as GameObject;
            temporaryObject.transform.SetParent(room.holder.parent);
            temporaryObject2.transform.SetParent(room.holder.parent);
        }

        GameObject enchanter = (GameObject)Instantiate(GameMaster.instance.enchanterPrefab, new Vector3(0, 48, 10), Quaternion.identity);
        enchanter.transform.SetParent(room.holder);
    }

    /// <summary>
    /// Compares by distance with a 0.01 tolerance instead of exact equality, so centres computed
    /// along different paths still match.
    /// </summary>
    private bool checkIfListContainsPoint(List<Vector3> list, Vector3 point)
    {
        foreach (Vector3 item in list)
        {
            if (Vector3.Distance(item, point) < 0.01f) return true;
        }

        return false;
    }

    /// <summary>
    /// Same tolerance test as checkIfListContainsPoint, but against the stored position of each
    /// PlacedTile.
    /// </summary>
    private bool checkIfListContainsTileAtPoint(List<PlacedTile> list, Vector3 point)
    {
        foreach (PlacedTile item in list)
        {
            if (Vector3.Distance(item.position, point) < 0.01f) return true;
        }

        return false;
    }


    /// <summary>
    /// Creates the scene objects of every room in the rooms list.
    /// </summary>
    public void generateBorads()
    {
        foreach (Room board in rooms)
        {
            board.Generate();
        }
    }

    /// <summary>
    /// Destroys every room holder together with this dungeon object.
    /// </summary>
    public void Remove()
    {
        foreach (Room board in rooms)
        {
            Destroy(board.holder);
            DestroyObject(this.gameObject);
        }
    }



    /// <summary>
    /// Returns the lower-left corner of a room centred at screenCenter, with z set to 0. Example:
    /// columns 10, tileWidth 16 and centre x 0 give x = -80.
    /// </summary>
    private Vector3 StartPoint(Vector3 screenCenter)
    {
        Vector3 startPoint = new Vector3(screenCenter.x - ((tileWidth * columns) / 2), screenCenter.y - ((tileHeight * rows) / 2), 0);
        return startPoint;
    }

    /// <summary>
    /// Returns the upper-right corner one full room width and height from startPoint; continuing
    /// the example above gives x = 80.
    /// </summary>
    private Vector3 EndPoint(Vector3 startPoint)
    {
        Vector3 endPoint = new Vector3(startPoint.x + (columns * tileWidth), startPoint.y + (rows * tileHeight), 0);
        return endPoint;
    }

    //Preparing positions for additional elements --> enemies etc.
    private void GenerateGrid(Room board)
    {
        // Fills preparationGrid and movemntGrid with interior cells one tile in from each border,
        // skipping the middle column and the middle row that line up with the exits. Example:
        // columns 10 and rows 8 give i in 1..8 without 5 and j in 1..6 without 4, so 7 * 5 = 35
        // cells.
        board.preparationGrid.Clear();
        board.grid.Clear();

        for (int i = 1; i < columns-1; i++)
        {
            float x = board.boardStartPoint.x + (tileWidth * i);

            for (int j = 1; j < rows-1; j++)
            {
                if (i != columns / 2 && j != rows / 2)
                {
                    float y = board.boardStartPoint.y + (tileHeight * j);
                    board.preparationGrid.Add(new Vector3(x, y, 0f));
                    board.movemntGrid.Add(new Vector3(x, y, 0f));
                }

            }
        }
    }

    /// <summary>
    /// Draws and removes a random cell, so no two placements in a room share a cell; cells rejected
    /// by a caller are consumed too. The caller must make sure the grid is not empty, otherwise
    /// indexing fails.
    /// </summary>
    private Vector3 RandomPosition(Room board)
    {
        int randomIndex = Random.Range(0, board.preparationGrid.Count);
        Vector3 randomPosition = board.preparationGrid[randomIndex];
        board.preparationGrid.RemoveAt(randomIndex);
        return randomPosition;
    }

    //Randomly layout the enemies based on minimal values
    private void LayoutEnemies(Room room, int min, int max)
    {
        // Spawns between min and max enemies inclusive on free cells, keeping them away from the
        // borders and from each other. Placed enemies are parented to the dungeon object, given
        // the room and the player as target, and added to both the room's list and allEnemies.
        if (enemies == null) return;
        int objectCount = Random.Range(min, max + 1);
        int actualSpawned = 0;
        List<GameObject> instantiatedEnemies = new List<GameObject>();
        while (actualSpawned < objectCount)
        {
            int failsafeCounter = 0;
            Vector3 randomPosition;
            bool validPosition;
            do
            {
                failsafeCounter++;
                // The counter grows while the grid shrinks, so the method gives up early: with 10
                // cells left it returns on the sixth failed draw, leaving fewer enemies than
                // objectCount.
                if (failsafeCounter > room.preparationGrid.Count)
                {
                    return;
                }

                randomPosition = RandomPosition(room);
                validPosition = !(Mathf.Abs(randomPosition.x - room.boardStartPoint.x) < minimalDistanceBetweenEnemyAndBorders
                || Mathf.Abs(randomPosition.x - room.boardEndPoint.x) < minimalDistanceBetweenEnemyAndBorders
                || Mathf.Abs(randomPosition.y - room.boardStartPoint.y) < minimalDistanceBetweenEnemyAndBorders
                || Mathf.Abs(randomPosition.y - room.boardEndPoint.y) < minimalDistanceBetweenEnemyAndBorders);

                if (validPosition && instantiatedEnemies.Count > 0)
                {
                    foreach (GameObject oldEnemy in instantiatedEnemies)
                    {
                        if (Vector3.Distance(randomPosition, oldEnemy.transform.position) < minimalDistanceBetweenEnemies)
                        {
                            validPosition = false;
                            break;
                        }
                    }
                }
            } while (!validPosition);


            GameObject tileChoice = enemies[Random.Range(0, enemies.Count)];
            BasicEnemy enemyScript = tileChoice.GetComponent<BasicEnemy>();
            GameObject temporaryObject = null;
            // An elite is only possible while at least two slots remain, because it counts as two
            // spawns through the extra increment.
            if (enemyScript.eliteVersionPrefab != null && objectCount - actualSpawned > 1)
            {
                if(UnityEngine.Random.Range(1,100) < eliteChance)
                {
                    temporaryObject = Instantiate(enemyScript.eliteVersionPrefab, randomPosition, Quaternion.identity) as GameObject;
                    actualSpawned++;
                }
                else
                {
                    temporaryObject = Instantiate(tileChoice, randomPosition, Quaternion.identity) as GameObject;
                }
            }
            else
            {
                temporaryObject = Instantiate(tileChoice, randomPosition, Quaternion.identity) as GameObject;
            }

            actualSpawned++;
            temporaryObject.transform.SetParent(room.holder.parent);
            instantiatedEnemies.Add(temporaryObject);
            temporaryObject.GetComponent<BasicEnemy>().Room = room;
            temporaryObject.GetComponent<BasicEnemy>().Target = GameMaster.instance.pd.transform;
            room.enemies.Add(temporaryObject.GetComponent<BasicEnemy>());
            allEnemies.Add(temporaryObject.GetComponent<BasicEnemy>());
        }
    }

    /// <summary>
    /// Public entry point to LayoutEnemies, for adding enemies to a room after the dungeon has been
    /// built.
    /// </summary>
    public void addEnemies(Room room, int min, int max)
    {
        LayoutEnemies(room, min, max);
    }


    //Randomly place objects at random position given min and max value and tile array
    private void LayoutObjectAtRandom(Room room, List<GameObject> tileArray, int min, int max, PlacedTile.TileType tileType)
    {
        // Places between min and max objects inclusive on random free cells with no spacing rule.
        // Non-enemy objects are recorded in room.grid with the prefab, not the instance, and enemy
        // objects get their room assigned.
        int objectCount = Random.Range(min, max + 1);

        for (int i = 0; i < objectCount; i++)
        {
            Vector3 randomPosition = RandomPosition(room);
            GameObject tileChoice = tileArray[Random.Range(0, tileArray.Count)];
            GameObject temporaryObject = Instantiate(tileChoice, randomPosition, Quaternion.identity) as GameObject;
            temporaryObject.transform.SetParent(room.holder.parent);
            if (tileType != PlacedTile.TileType.ENEMY)
            {
                room.grid.Add(new PlacedTile(tileChoice, randomPosition, tileType));
            }
            if (tileType == PlacedTile.TileType.ENEMY)
            {
                temporaryObject.GetComponent<BasicEnemy>().Room = room;
            }
        }
    }

    //Same as the method above but keeps a minimal distance between objects and from borders, mainly for obstacles
    private void LayoutObjectAtRandom(Room room, List<GameObject> tileArray, int min, int max, float minimalDistanceBetweenObjects, float minimalDistanceFromBorders, PlacedTile.TileType tileType)
    {
        // Uses the same rejection sampling and early give-up as LayoutEnemies, but checks the
        // given border and object distances. Accepted objects are recorded in room.grid so that
        // the grid query methods on Room can find them.
        int objectCount = Random.Range(min, max + 1);
        List<GameObject> objects = new List<GameObject>();
        for (int i = 0; i < objectCount; i++)
        {
            int failsafeCounter = 0;
            Vector3 randomPosition;
            bool validPosition;
            do
            {
                failsafeCounter++;
                if (failsafeCounter > room.preparationGrid.Count)
                {
                    return;
                }
                randomPosition = RandomPosition(room);
                validPosition = !(Mathf.Abs(randomPosition.x - room.boardStartPoint.x) < minimalDistanceFromBorders
                || Mathf.Abs(randomPosition.x - room.boardEndPoint.x) < minimalDistanceFromBorders
                || Mathf.Abs(randomPosition.y - room.boardStartPoint.y) < minimalDistanceFromBorders
                || Mathf.Abs(randomPosition.y - room.boardEndPoint.y) < minimalDistanceFromBorders);

                if (validPosition && objects.Count > 0)
                {
                    foreach (GameObject oldObject in objects)
                    {
                        if (Vector3.Distance(randomPosition, oldObject.transform.position) < minimalDistanceBetweenObjects)
                        {
                            validPosition = false;
                            break;
                        }
                    }
                }
            } while (!validPosition);

            GameObject tileChoice = tileArray[Random.Range(0, tileArray.Count)];
            GameObject temporaryObject = Instantiate(tileChoice, randomPosition, Quaternion.identity) as GameObject;
            temporaryObject.transform.SetParent(room.holder.parent);
            objects.Add(temporaryObject);
            if (tileType != PlacedTile.TileType.ENEMY)
            {
                room.grid.Add(new PlacedTile(tileChoice, randomPosition, tileType));
            }

            if (tileType == PlacedTile.TileType.ENEMY)
            {
               temporaryObject.GetComponent<BasicEnemy>().Room = room;
            }
        }
    }

    /// <summary>
    /// Repeats each prefab occurenceFactor times, so a uniform index pick is weighted: factors 3
    /// and 1 give a 75% and a 25% chance. Entries with a factor of zero or less are left out.
    /// </summary>
    private List<GameObject> GenerateList(RandomTile[] tiles)
    {
        List<GameObject> tileArray = new List<GameObject>();

        foreach (var tile in tiles)
        {
            for (int i = 0; i < tile.occurenceFactor; i++)
            {
                tileArray.Add(tile.tile);
            }
        }

        return tileArray;
    }

    /// <summary>
    /// Inclusive integer range; callers pass max + 1 to Random.Range so that max itself can be
    /// chosen.
    /// </summary>
    [System.Serializable]
    public class MinMax
    {
        public int min;
        public int max;

        public MinMax(int min, int max)
        {
            this.min = min;
            this.max = max;
        }
    }

    /// <summary>
    /// One weighted entry for GenerateList: the prefab and how many times it appears in the
    /// expanded list.
    /// </summary>
    [System.Serializable]
    public class RandomTile
    {
        public int occurenceFactor;
        public GameObject tile;

        public RandomTile(int occurenceFactor,GameObject tile)
        {
            this.occurenceFactor = occurenceFactor;
            this.tile = tile;
        }
    }

    /// <summary>
    /// Plan for one object: the prefab to instantiate, its world position and its role. Used both
    /// for the tile lists and for the room's occupancy grid.
    /// </summary>
    public class PlacedTile
    {
        public GameObject tile;
        public Vector3 position;
        public TileType tileType;

        public enum TileType { WALL, FIRE, FlOOR, ENEMY }

        public PlacedTile(GameObject tile, Vector3 position, TileType type)
        {
            this.tile = tile;
            this.position = position;
            tileType = type;
        }
    }

    /// <summary>
    /// One room of the dungeon: its bounds, planned tiles, exits, placement grids, enemies and
    /// links to up to four neighbours.
    /// </summary>
    [System.Serializable]
    public class Room
    {
        /// <summary>
        /// Never assigned in the shown code, so it keeps its default of 0.
        /// </summary>
        public int id;
        public List<PlacedTile> tiles;
        public Vector3 boardStartPoint;
        public Vector3 boardEndPoint;
        /// <summary>
        /// Created as a new scene object by both constructors and named after the room.
        /// </summary>
        public Transform holder;
        public GameObject leftExit;
        public GameObject rightExit;
        public GameObject topExit;
        public GameObject botExit;

        public PlacedTile leftExitWall;
        public PlacedTile rightExitWall;
        public PlacedTile topExitWall;
        public PlacedTile botExitWall;

        //Preparation grid before placing elements on the scene
        public List<Vector3> preparationGrid = new List<Vector3>();
        /// <summary>
        /// Holds the same interior cells as preparationGrid but is never drawn from, so it keeps
        /// every cell for getNearestMovemntPosition.
        /// </summary>
        public List<Vector3> movemntGrid = new List<Vector3>();
        /// <summary>
        /// Occupancy list of placed obstacles and specials, exposed read-only through grid.
        /// </summary>
        [NonSerialized]
        protected List<PlacedTile> gridList = new List<PlacedTile>();

        public bool isBossRoom;

        public List<BasicEnemy> enemies = new List<BasicEnemy>();


        /// <summary>
        /// Neighbour links indexed by the Buddy values; NonSerialized keeps these cyclic references
        /// out of Unity serialization.
        /// </summary>
        [NonSerialized]
        protected Room[] buddies = new Room[4];

        public enum Buddy{LEFT = 0, RIGHT = 1, TOP = 2,BOT = 3}

        public Room(string boardName, List<PlacedTile> tiles, Vector3 startPoint, Vector3 endPoint)
        {
            holder = new GameObject(boardName).transform;
            this.tiles = tiles;
            boardStartPoint = startPoint;
            boardEndPoint = endPoint;
        }

        public Room(string boardName)
        {
            holder = new GameObject(boardName).transform;
            tiles = new List<PlacedTile>();
        }

        //Grid element list wannabe getter
        public List<PlacedTile> grid
        {
            // Returns the live list, so callers such as GenerateGrid can clear or add to it
            // directly.
            get
            {
                return gridList;
            }
        }

        /// <summary>
        /// Instantiates every planned tile and parents it to the holder's parent. For each side, an
        /// existing exit object is reparented; otherwise the stored middle wall is instantiated
        /// there, so each side gets exactly one of the two.
        /// </summary>
        public void Generate()
        {
            foreach (var item in tiles)
            {
                GameObject temporaryObject = Instantiate(item.tile, item.position, Quaternion.identity) as GameObject;
                temporaryObject.transform.SetParent(holder.parent);
            }
            if (leftExit != null)
            {
                leftExit.transform.SetParent(holder.parent);
            }else
            {
                GameObject exit = Instantiate(leftExitWall.tile, leftExitWall.position, Quaternion.identity) as GameObject;
                exit.transform.SetParent(holder.parent);
            }
            if (rightExit != null)
            {
                rightExit.transform.SetParent(holder.parent);
            }else
            {
                GameObject exit = Instantiate(rightExitWall.tile, rightExitWall.position, Quaternion.identity) as GameObject;
                exit.transform.SetParent(holder.parent);
            }
            if (topExit != null)
            {
                topExit.transform.SetParent(holder.parent);
            }else
            {
                GameObject exit = Instantiate(topExitWall.tile, topExitWall.position, Quaternion.identity) as GameObject;
                exit.transform.SetParent(holder.parent);
            }
            if (botExit != null)
            {
                botExit.transform.SetParent(holder.parent);
            }else
            {
                GameObject exit = Instantiate(botExitWall.tile, botExitWall.position, Quaternion.identity) as GameObject;
                exit.transform.SetParent(holder.parent);
            }
        }

        /// <summary>
        /// True if any of the four neighbour slots is filled.
        /// </summary>
        public bool hasBuddies()
        {
            for (int i = 0; i < buddies.Length; i++)
            {
                if (buddies[i] != null)
                {
                    return true;
                }
            }
            return false;
        }

        public bool hasBuddy(Buddy buddy)
        {

            int convertedEnum = (int)buddy;
            if (buddies[convertedEnum] != null)
            {
                return true;
            }
            return false;
        }

        public Room getBuddy(Buddy buddy)
        {

            return buddies[(int)buddy];
        }

        //Add the buddy board to the one currently generated, buddies can only have up to four relations,
        public void addBuddy(Room board, int border)
        {
            // Stores the link, then asks the neighbour to store the reverse link. The hasBuddy
            // test ends the recursion: A.addBuddy(B, LEFT) calls B.addBuddy(A, RIGHT), which finds
            // that A already has LEFT and stops.
            buddies[border] = board;

            if (border == (int)Buddy.LEFT && !board.hasBuddy(Buddy.RIGHT)) { board.addBuddy(this, (int)Buddy.RIGHT); }
            else if (border == (int)Buddy.RIGHT && !board.hasBuddy(Buddy.LEFT)) { board.addBuddy(this, (int)Buddy.LEFT); }
            else if (border == (int)Buddy.TOP && !board.hasBuddy(Buddy.BOT)) { board.addBuddy(this, (int)Buddy.BOT); }
            else if (border == (int)Buddy.BOT && !board.hasBuddy(Buddy.TOP)) { board.addBuddy(this, (int)Buddy.TOP); }
        }

        

        /// <summary>
        /// Returns the movement cell closest to point within 16 units, or point itself when no cell
        /// is that close.
        /// </summary>
        public Vector3 getNearestMovemntPosition(Vector3 point)
        {
            float nearestDistance = 16f;
            Vector3 nearestPosition = point;

            foreach (Vector3 item in this.movemntGrid)
            {
                if(Vector3.Distance(item, point) < nearestDistance)
                {
                    nearestDistance = Vector3.Distance(item, point);
                    nearestPosition = item;
                }
            }
            return nearestPosition;
        }

        /// <summary>
        /// Linear scan returning all grid elements whose distance to point is less than range; the
        /// array is empty if none qualify.
        /// </summary>
        public PlacedTile[] getGridElementsInRange(Vector3 point, float range)
        {
            List<PlacedTile> list = new List<PlacedTile>();
            foreach (PlacedTile element in gridList)
            {
                if(Vector3.Distance(element.position, point) < range)
                {
                    list.Add(element);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Keeps shrinking range to the best distance found, so it returns the closest element
        /// within 16 units, or null.
        /// </summary>
        public PlacedTile getGridElementAtPoint(Vector3 point)
        {
            float range = 16f;
            PlacedTile gridElement = null;

            foreach (PlacedTile element in gridList)
            {
                if (Vector3.Distance(element.position, point) < range)
                {
                    gridElement = element;
                    range = Vector3.Distance(element.position, point);
                }
            }

            return gridElement;
        }

        /// <summary>
        /// condition true returns the elements of the given type; false returns every element of
        /// another type.
        /// </summary>
        public PlacedTile[] getGridElementsMatchingTypeCondition(PlacedTile.TileType type, bool condition)
        {
            List<PlacedTile> list = new List<PlacedTile>();
            foreach (PlacedTile element in gridList)
            {
                if((element.tileType == type) == condition)
                {
                    list.Add(element);
                }
            }
            return list.ToArray();
        }
        
    }
}

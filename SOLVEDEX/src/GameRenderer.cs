/*
 * Draws a GameState into the Unity scene each frame, using pooled renderer objects, a tilemap
 * renderer, background and foreground renderers, a score table, flag arrows and the main camera's
 * CameraController. Create makes the container object and runs Init, which loads prefabs from
 * Resources, builds the pools and subscribes to the kill events of the base state's players.
 * Render prepares every pool, hands renderers to players, lets each state object render itself
 * through this instance, then sweeps the pools with DisableUnused and the render map with
 * DestroyUnused. Effect events spawn prefabs by name, and those marked to follow a player are
 * reparented under that player's renderer. Camera follow state (followPlayerId, deadTimer) carries
 * over between frames through GetPlayerToFollow.
 */
using System.Collections.Generic;
using SOLVEDEX;
using UnityEngine;

public class GameRenderer : MonoBehaviour
{
    /// <summary>
    /// Render calls Prepare on each pool before anything is drawn and DisableUnused after every
    /// player and object has rendered, so use of a pool belongs between those two calls.
    /// </summary>
    public RenderPool<PlayerRenderer> playerPool;
    public RenderPool<SpinningFireHazardRenderer> spinningFireHazardPool;
    public RenderPool<SawHazardRenderer> sawHazardPool;
    public RenderPool<PowerUpRenderer> powerUpPool;
    public RenderPool<FlagController> flagsPool;
    public RenderPool<FlagBaseRenderer> flagBasesPool;
    public RenderPool<Transform> quadPool;
    public RenderPool<GunRenderer> gunsPool;
    public RenderPool<CoinRenderer> coinsPool;

    public RenderMap renderMap;

    private ScoreTableController scoreTable;
    private FlagArrowsController flagArrows;
    private CameraController cameraController;

    private OptimizedTilemapRenderer tilemapRenderer;
    private BackgroundRenderer backgroundRenderer;
    private ForegroundRenderer foregroundRenderer;

    /// <summary>
    /// Unscaled seconds the followed player has been dead. It resets to 0 whenever a living own
    /// player or a new random player is chosen.
    /// </summary>
    private float deadTimer;

    /// <summary>
    /// Starts at int.MinValue so the follow lookup finds no match until GetPlayerToFollow picks a
    /// player.
    /// </summary>
    private int followPlayerId = int.MinValue;

    /// <summary>
    /// State whose players currently carry the OnPlayerKilledInBaseState handler;
    /// SubscribeToBaseState detaches from it before attaching to a new state.
    /// </summary>
    private GameState cachedGameState;

    /// <summary>
    /// The optional messageHelper is passed on to each player renderer's Init through the player
    /// pool.
    /// </summary>
    public static GameRenderer Create(Transform parent, AppController appController, GameState baseState, InGameMessagesHelper messageHelper = null)
    {
        GameObject container = new GameObject("StateRender");
        container.transform.SetParent(parent, false);

        var ret = container.AddComponent<GameRenderer>();

        ret.Init(appController, baseState, messageHelper);

        Debug.Log("Game renderer created!");

        return ret;
    }

    public CameraController CameraController
    {
        get
        {
            return cameraController;
        }
    }

    /// <summary>
    /// SetParent with false keeps the new object's local values, so each container sits at this
    /// renderer's origin.
    /// </summary>
    private Transform MakeContainer(string name)
    {
        var container = new GameObject(name).transform;
        container.SetParent(transform, false);
        return container;
    }

    private void Init(AppController appController, GameState baseGameState, InGameMessagesHelper messageHelper)
    {
        renderMap = new RenderMap(MakeContainer("Objects"));

        // One container is shared by both hazard pools.
        var hazardsContainer = MakeContainer("Hazards");

        playerPool = new RenderPool<PlayerRenderer>(Resources.Load<GameObject>("PlayerCharacter"), MakeContainer("Players"), controller =>
        {
            controller.Init(baseGameState, messageHelper, appController);
        });
        spinningFireHazardPool = new RenderPool<SpinningFireHazardRenderer>(Resources.Load<GameObject>("SpinningFireHazard"), hazardsContainer);
        sawHazardPool = new RenderPool<SawHazardRenderer>(Resources.Load<GameObject>("SawHazard"), hazardsContainer);
        powerUpPool = new RenderPool<PowerUpRenderer>(Resources.Load<GameObject>("PowerUp"), MakeContainer("PowerUps"));
        flagsPool = new RenderPool<FlagController>(Resources.Load<GameObject>("Flag"), MakeContainer("Flags"));
        flagBasesPool = new RenderPool<FlagBaseRenderer>(Resources.Load<GameObject>("FlagBase"), MakeContainer("FlagBases"));
        quadPool = new RenderPool<Transform>(Resources.Load<GameObject>("Quad"), MakeContainer("Quads"));
        gunsPool = new RenderPool<GunRenderer>(Resources.Load<GameObject>("Gun"), MakeContainer("Guns"));
        coinsPool = new RenderPool<CoinRenderer>(Resources.Load<GameObject>("CoinCollectable"), MakeContainer("Coins"));

        var scoreTablePrefab = Resources.Load<GameObject>("ScoreTable");
        scoreTable = Instantiate(scoreTablePrefab).GetComponent<ScoreTableController>();
        scoreTable.transform.SetParent(transform, false);
        // Starts hidden; Render shows it only while Tab is held.
        scoreTable.gameObject.SetActive(false);

        var flagArrowsPrefab = Resources.Load<GameObject>("FlagArrows");
        flagArrows = Instantiate(flagArrowsPrefab).GetComponent<FlagArrowsController>();
        flagArrows.transform.SetParent(transform, false);

        cameraController = Camera.main.GetComponent<CameraController>();
        // Camera.main must have a CameraController attached. When appController is null, a null
        // config is passed.
        cameraController.Init(appController, appController != null ? appController.Config : null, baseGameState);

        tilemapRenderer = new OptimizedTilemapRenderer(transform);
        backgroundRenderer = BackgroundRenderer.Create(transform);
        foregroundRenderer = ForegroundRenderer.Create(transform);

        // The death effect prefab is loaded here so it exists before any kill event reaches
        // OnPlayerKilledInBaseState.
        LoadEffectPrefabs();
        SubscribeToBaseState(baseGameState);
    }

    /// <summary>
    /// Removes the handler from the previous state's players before adding it to the new state's
    /// players, so switching states leaves one subscription per player. Players added to the list
    /// after this call are not subscribed.
    /// </summary>
    public void SubscribeToBaseState(GameState baseGameState)
    {
        if (cachedGameState != null)
        {
            for (var i = 0; i < cachedGameState.players.Count; i++)
            {
                var player = cachedGameState.players[i];
                player.OnPlayerKilledEvent -= OnPlayerKilledInBaseState;
            }
        }

        for (var i = 0; i < baseGameState.players.Count; i++)
        {
            var player = baseGameState.players[i];
            player.OnPlayerKilledEvent += OnPlayerKilledInBaseState;
        }

        cachedGameState = baseGameState;
    }

    public void Render(GameState state, int ownPlayer, List<BaseGameStateEvent> stateEvents = null)
    {
        bool showWarToolsAndScoreTable = Input.GetKey(KeyCode.Tab);
        this.scoreTable.gameObject.SetActive(showWarToolsAndScoreTable);

        // The data is refreshed every frame even while the table is hidden.
        this.scoreTable.UpdateData(state);

        this.tilemapRenderer.Render(state.tilemap);
        this.backgroundRenderer.Render(state.tilemap, stateEvents);
        this.foregroundRenderer.Render(state.tilemap, stateEvents);

        // Every pool and the map must be prepared before any player or object claims a renderer.
        renderMap.Prepare();
        playerPool.Prepare();
        spinningFireHazardPool.Prepare();
        sawHazardPool.Prepare();
        powerUpPool.Prepare();
        flagsPool.Prepare();
        flagBasesPool.Prepare();
        quadPool.Prepare();
        gunsPool.Prepare();
        coinsPool.Prepare();

        // These lists only cover the current frame, so an effect is reparented only in the frame
        // its event arrives. HandleEffectEvents must run before the player loop fills them.
        followingEffectEvents.Clear();
        followingEffectGos.Clear();

        if (stateEvents != null)
        {
            HandleEffectEvents(stateEvents);
        }

        foreach (Player player in state.players)
        {
            var playerRenderer = this.playerPool.Get();
            playerRenderer.RenderPlayer(player, state);

            for (var i = 0; i < followingEffectEvents.Count; i++)
            {
                if (player.OwnerId == followingEffectEvents[i].playerId)
                {
                    // Passing true keeps the effect's world position, so it stays where it spawned
                    // but moves with the player from then on.
                    followingEffectGos[i].transform.SetParent(playerRenderer.transform, true);
                }
            }
        }

        foreach (BaseObject obj in state.objects)
        {
            // Each object calls back into this renderer to draw itself.
            obj.Render(this);
        }

        // The sweep runs only after all players and objects have rendered, so anything claimed
        // this frame survives.
        renderMap.DestroyUnused();

        playerPool.DisableUnused();
        spinningFireHazardPool.DisableUnused();
        sawHazardPool.DisableUnused();
        powerUpPool.DisableUnused();
        flagsPool.DisableUnused();
        flagBasesPool.DisableUnused();
        quadPool.DisableUnused();
        gunsPool.DisableUnused();
        coinsPool.DisableUnused();

        // The dead timer is checked inside GetPlayerToFollow before this frame's time is added.
        // The switch therefore happens in the first frame after the total exceeds 2 seconds.
        Player followPlayer = this.GetPlayerToFollow(state, ownPlayer);

        if (followPlayer != null)
        {
            if (followPlayer.IsDead())
            {
                deadTimer += Time.unscaledDeltaTime;
            }

            cameraController.UpdateCamera(state, followPlayer);
        }

        flagArrows.UpdateArrows(state, Camera.main);
    }

    private void OnPlayerKilledInBaseState(Player killer, Player killed, bool finalKill)
    {
        // Only the killed player's position is used; the effect is spawned at the scene root.
        Instantiate(playerDeathEffectPrefab, (Vector3)killed.pos.ToUnityVector(), Quaternion.identity);
    }

    /// <summary>
    /// Parallel lists in which entry i of the events pairs with entry i of the spawned objects.
    /// InstantiateEffectGo fills them and Render clears them.
    /// </summary>
    private List<SOLVEDEX.EffectEvent> followingEffectEvents = new List<SOLVEDEX.EffectEvent>();
    private List<GameObject> followingEffectGos = new List<GameObject>();

    private GameObject playerDeathEffectPrefab;

    private void LoadEffectPrefabs()
    {
        playerDeathEffectPrefab = Resources.Load<GameObject>("PlayerDeathEffect");
    }

    /// <summary>
    /// Events that are not EffectEvent are ignored.
    /// </summary>
    private void HandleEffectEvents(List<BaseGameStateEvent> stateEvents)
    {
        foreach (var stateEvent in stateEvents)
        {
            if (stateEvent is EffectEvent effectEv)
            {
                InstantiateEffectGo(effectEv);
            }
        }
    }

    private void InstantiateEffectGo(EffectEvent effectEv)
    {
        // The prefab name is the enum member's name followed by "Effect", and it is looked up
        // again for every event.
        var effectPrefabName = effectEv.effectType.ToString() + "Effect";
        var effectPrefab = Resources.Load<GameObject>(effectPrefabName);
        if (effectPrefab == null)
        {
            Debug.LogErrorFormat("Effect {0} not found", effectPrefabName);
            // A missing prefab is only logged; nothing is spawned or tracked.
            return;
        }

        var go = Instantiate(effectPrefab);
        go.transform.SetParent(transform, false);
        var effectRenderer = go.GetComponent<EffectRenderer>();
        if (effectRenderer != null)
        {
            effectRenderer.Init(effectEv);
        }
        else
        {
            // The effect object is still spawned and can still follow a player.
            Debug.LogErrorFormat("Effect {0} does not have effect renderer attached", effectPrefabName);
        }

        if (effectEv.followPlayer)
        {
            followingEffectEvents.Add(effectEv);
            followingEffectGos.Add(go);
        }
    }

    /// <summary>
    /// A living own player always wins and resets the timer. Otherwise the previously followed
    /// player is kept, even while dead, until the timer exceeds 2. After that, or if that player is
    /// gone, a random living player is chosen. For example, with the own player dead for 2.1
    /// seconds and two others alive, one of those two is picked. Returns null when no player can be
    /// followed and none is alive.
    /// </summary>
    public Player GetPlayerToFollow(GameState state, int ownPlayerId)
    {
        Player ownPlayer = null;
        for (var i = 0; i < state.players.Count; i++)
        {
            var player = state.players[i];
            if (player.OwnerId == ownPlayerId)
            {
                ownPlayer = player;
                break;
            }
        }

        if (ownPlayer != null && !ownPlayer.IsDead())
        {
            followPlayerId = ownPlayer.OwnerId;
            deadTimer = 0;
        }

        Player playerToFollow = null;

        for (var i = 0; i < state.players.Count; i++)
        {
            var player = state.players[i];
            if (player.OwnerId == followPlayerId)
            {
                playerToFollow = player;
                break;
            }
        }

        if (playerToFollow == null || (playerToFollow.IsDead() && deadTimer > 2))
        {
            tempAlivePlayers.Clear();
            for (var i = 0; i < state.players.Count; i++)
            {
                var player = state.players[i];
                if (!player.IsDead())
                {
                    tempAlivePlayers.Add(player);
                }
            }

            if (tempAlivePlayers.Count > 0)
            {
                // Random.Range with ints excludes the upper bound, so the index stays within the
                // list.
                var index = Random.Range(0, tempAlivePlayers.Count);
                playerToFollow = tempAlivePlayers[index];

                followPlayerId = playerToFollow.OwnerId;
                deadTimer = 0;
            }
        }

        return playerToFollow;
    }

    /// <summary>
    /// Static scratch list shared by every instance to avoid allocating on each call; its contents
    /// are only meaningful during one call.
    /// </summary>
    static List<Player> tempAlivePlayers = new List<Player>();
}

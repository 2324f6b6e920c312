/*
 * Renders one simulated player each frame: RenderPlayer syncs name, arrow, skin, power-up props,
 * sounds, speech bubbles, position and debug bounds, then hands animation to
 * PlayerCharacterAnimation. Awake caches components and child transforms, and Init must follow
 * before the first RenderPlayer because skin and colour code use the AppController it stores. Most
 * work is edge-triggered: prevIdle, prevDead, jetpackActive and the sound and message counters
 * hold the last seen value so an effect fires only on change.
 */
using System.Collections.Generic;
using SOLVEDEX;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UIController = TMPro.TextMeshProUGUI;
using System.Collections;

public class PlayerRenderer : MonoBehaviour
{
    [SerializeField]
    private TopArrowRenderer topArrow;
    [SerializeField]
    private BubbleRenderer bubbleRenderer;
    [SerializeField]
    private BombRenderer bombRenderer;
    /// <summary>
    /// Created lazily by TutorialSpecificRender on first need.
    /// </summary>
    private GameObject downArrowGo;
    public GameObject parachute;
    public Animator parachuteAnimator;
    public AudioSource jetpackAudioSource;
    private ActorParticlesController _actorParticlesController;
    private PlayerCharacterSounds playerCharacterSounds;
    public AudioSource audioSource;
    public AudioClip waterJumpSound;
    public AudioClip hookSound;
    public AudioClip springSound;
    public AudioClip splashSound;
    public AudioClip powerupSound;
    public UIController nameText;
    [SerializeField]
    private BubbleSpeech bubbleSpeech;
    [SerializeField]
    protected SkeletonRenderer chickenSkeletonRenderer;
    [SerializeField]
    private BoneFollower frogBoneFollower;

    [SerializeField] protected Transform characterHolder;
    protected string _charUid;
    protected PlayerCharacterAnimation playerCharacterAnimation;
    /// <summary>
    /// Last seen soundCount; a different count means a new sound event, so repeats of one type
    /// still play.
    /// </summary>
    int lastSoundCount;
    bool isInWater;
    bool desynched;
    bool jetpackActive;
    bool prevParachuteOpen;
    bool prevDead;
    bool prevIdle;
    int animatorOpenId;
    int lastMessageCount;
    private Animator animator;
    private int animatorIsDeadId;
    private InGameMessagesHelper messageHelper;
    /// <summary>
    /// Mode read from the tilemap in Init, used for tutorial rendering and message lookup; name and
    /// arrow colouring query gameState on each call instead.
    /// </summary>
    private GameMode gameMode;
    private IDictionary characterConfig;
    private AppController _appController;

    #region CachedObjects

    private Transform canvasTransform;
    private Transform boundingRectTransform;

    private Transform cachedTransform;

    #endregion

    private void Awake()
    {
        cachedTransform = transform;
        _actorParticlesController = GetComponent<ActorParticlesController>();
        
        // Hashes computed once so SetBool doesn't rehash strings.
        animatorOpenId = Animator.StringToHash("Open");
        animator = GetComponent<Animator>();
        animatorIsDeadId = Animator.StringToHash("IsDead");
        boundingRectTransform = transform.Find("BoundingRect");
        canvasTransform = cachedTransform.Find("Canvas");
    }

    /// <summary>
    /// Starts at -2, so the first RenderPlayer sets up name and arrow for any other owner id.
    /// </summary>
    int lastActor = -2;

    /// <summary>
    /// Rebuilds graphics only when the character uid changes; a new tier or skin override alone
    /// keeps the current instance.
    /// </summary>
    protected virtual void SetSkin(Player player)
    {
        string charUid = player.CharacterUid;
        int tier = player.Tier;
        string skinOveride = player.SkinOveride;

        if (_charUid != null && _charUid.Equals(charUid)) return;

        _charUid = charUid;
        
        if (playerCharacterAnimation != null)
        {
            // The old skin's GameObject is destroyed before the new one is loaded.
            Destroy(playerCharacterAnimation.gameObject);
            playerCharacterAnimation = null;
        }

        Character character = _appController.CharactersManager.GetCharacter(charUid);
        string skinPrefabName = character.GetSkinPrefabName(skinOveride);

        // When no prefab is found, no graphics are created and playerCharacterAnimation stays
        // null.
        GameObject charGraphics = Resources.Load<GameObject>(skinPrefabName);
                
        if (charGraphics != null)
        {
            GameObject instance = Instantiate(charGraphics);
            playerCharacterAnimation = instance.GetComponent<PlayerCharacterAnimation>();
            
            try
            {
                // A skin override bypasses the tier: a null tierName makes Init keep the prefab's
                // skin.
                string tierName = skinOveride == null ? CharacterHelper.TierToSpineSkinName(tier) : null;
                // The chicken renderer belongs to this object and is shared by each skin instance
                // in turn.
                playerCharacterAnimation.Init(chickenSkeletonRenderer, charUid, tierName);
            }
            catch
            {
                Debug.Log(string.Empty);
            }
            // Parented without keeping world position, then nudged -0.01 in z from the prefab's
            // local offset.
            playerCharacterAnimation.transform.SetParent(characterHolder, false);
            playerCharacterAnimation.transform.localPosition += new Vector3(0, 0, -0.01f);
            playerCharacterSounds = instance.GetComponent<PlayerCharacterSounds>();

            frogBoneFollower.SkeletonRenderer = instance.GetComponent<SkeletonRenderer>();
        }
    }
    
    /// <summary>
    /// Only the local player gets a coloured arrow: by team in the two team modes, by colour index
    /// otherwise, none in the tutorial.
    /// </summary>
    private void SetTopArrow(Player player, GameMode mode)
    {
        bool hasTeam = mode == GameMode.TeamCaptureTheFlag || mode == GameMode.TeamFootball;
        if (player.IsLocal)
        {
            if (mode == GameMode.Tutorial)
            {
                topArrow.Show(false);
            }
            else if (hasTeam)
            {
                topArrow.InitRender(player.team);
            }
            else
            {
                topArrow.InitRender(player.coloridx);
            }
        }
        else
        {
           topArrow.Show(false);
        }
    }
    
    /// <summary>
    /// Outline and underlay come from a non-negative colour index; team modes then override them by
    /// team, and the text ends on the local or enemy colour.
    /// </summary>
    private void SetNameColor(Player player, GameMode mode)
    {
        if (player.coloridx >= 0)
        {
            nameText.fontMaterial.SetColor("_OutlineColor", _appController.AppSettings.GetPlayerTitleOutlineColor(player.coloridx));
            nameText.fontMaterial.SetColor("_UnderlayColor", _appController.AppSettings.GetPlayerTitleOutlineColor(player.coloridx));
        }


        bool hasTeam = mode == GameMode.TeamCaptureTheFlag || mode == GameMode.TeamFootball;
        if (hasTeam)
        {
            nameText.fontMaterial.SetColor("_OutlineColor", _appController.AppSettings.GetPlayerTitleOutlineColor(player.team));
            nameText.fontMaterial.SetColor("_UnderlayColor", _appController.AppSettings.GetPlayerTitleOutlineColor(player.team));
            nameText.color = _appController.AppSettings.GetPlayerTitleColor(player.team);
            nameText.color = player.IsLocal ? _appController.AppSettings.GetLocalPlayerTitleColor() : _appController.AppSettings.GetEnemyPlayerTitleColor();
        }
        else if (player.coloridx >= 0)
        {
            nameText.color = _appController.AppSettings.GetPlayerTitleColor(player.coloridx);
        }
    }

    public void Init(GameState baseState, InGameMessagesHelper messageHelper, AppController appController)
    {
        _appController = appController;
        gameMode = baseState.tilemap.gameMode;
        characterConfig = appController.Config.Get<PBConfig.CharacterConfig>();
        this.messageHelper = messageHelper;
        // The bounds overlay is toggled once from user settings; RenderPlayer updates it only
        // while active.
        boundingRectTransform.gameObject.SetActive(appController.UserSettings.ShowPlayersRect);
    }

    public void RenderPlayer(Player player, GameState gameState)
    {
        // A new owner resets per-player UI and adopts its current message count so older messages
        // aren't shown.
        if (player.OwnerId != lastActor)
        {
            lastActor = player.OwnerId;

            nameText.text = player.Name;

            var gameMode = gameState.gameMode.GetGameMode();

            SetNameColor(player, gameMode);
            SetTopArrow(player, gameMode);
            bubbleSpeech.Hide();
            lastMessageCount = player.messageCount;
        }

        SetSkin(player);

        AudioClip idleLoopSound = playerCharacterSounds.GetIdleSound();
        if (idleLoopSound != null)
        {
            bool isIdle = player.IsIdle();

            // Starts the idle loop on entering idle; on leaving, looping is only switched off so
            // the clip plays to its end.
            if (isIdle && !prevIdle)
            {
                audioSource.clip = idleLoopSound;
                audioSource.loop = true;
                audioSource.Play();
            }
            else if (prevIdle && !isIdle)
            {
                audioSource.loop = false;
            }

            prevIdle = isIdle;
        }

        // A desync turns the name black until it clears, when normal colours are restored.
        if (desynched != player.flags.desynched)
        {
            desynched = player.flags.desynched;
            if (desynched)
            {
                nameText.color = Color.black;
            }
            else
            {
                SetNameColor(player, gameState.gameMode.GetGameMode());
            }
        }

        nameText.gameObject.SetActive(!player.IsDead() && !player.IsInvisible());
        topArrow.Show(player.IsLocal && !player.IsDead() && !player.IsInvisible());
        bubbleRenderer.Render(player);

        if (player.IsDead() || player.IsInvisible())
        {
            parachute.SetActive(false);
            frogBoneFollower.gameObject.SetActive(false);
        }
        else
        {
            switch (player.PlayerJumpPowerUp)
            {
                case Player.JumpPowerUp.Parachute:
                    parachute.SetActive(true);
                    frogBoneFollower.gameObject.SetActive(false);

                    bool isParachuteOpen = player.IsParachuteOpen();

                    // The animator bool is set only when the open state changes.
                    if (prevParachuteOpen != isParachuteOpen)
                    {
                        parachuteAnimator.SetBool(animatorOpenId, isParachuteOpen);
                        prevParachuteOpen = isParachuteOpen;
                    }
                    break;
                case Player.JumpPowerUp.WallJump:
                    parachute.SetActive(false);
                    frogBoneFollower.gameObject.SetActive(true);

                    break;
                default:
                    parachute.SetActive(false);
                    frogBoneFollower.gameObject.SetActive(false);

                    break;
            }
        }

        bool jetpackIsActive = player.flags.jetpackActive && !player.IsDead();
        // Jetpack audio starts and stops on changes of the active flag, counting dead players as
        // inactive.
        if (jetpackIsActive != jetpackActive)
        {
            jetpackActive = jetpackIsActive;

            if (jetpackActive)
            {
                jetpackAudioSource.Play();
            }
            else
            {
                jetpackAudioSource.Stop();
            }
        }

        _actorParticlesController.RenderParticles(player, gameState);

        // Animation freezes while logic or this player is paused; sounds, messages and position
        // still update.
        if (!gameState.pauseLogic && !player.paused)
        {
            playerCharacterAnimation.UdpateState(player, gameState);
        }

        ProcessSound(player.soundCount, player.soundType);

        if (!player.IsDead())
        {
            // While dead the message counter isn't advanced, so the latest message shows once the
            // player is alive again.
            ProcessMessage(player.messageCount, player.MessageId);
        }

        cachedTransform.localPosition = player.pos.ToUnityVector();

        bool isDead = player.IsDead();
        if (prevDead != isDead)
        {
            animator.SetBool(animatorIsDeadId, isDead);
            prevDead = isDead;
        }

        // Splash plays once, on the frame the player enters water.
        if (player.flags.inWater && !isInWater)
        {
            audioSource.clip = splashSound;
            audioSource.Play();
        }

        isInWater = player.flags.inWater;

        SOLVEDEX.Rect rect = player.GetRect();

        if (boundingRectTransform.gameObject.activeSelf)
        {
            // Places the overlay at the rect centre relative to player.pos and scales it to the
            // rect; e.g. pos.y 2 and centre y 2.5 put it 0.5 up.
            boundingRectTransform.localPosition = new Vector3(0, (float)(rect.Center.y - player.pos.y), 0);
            boundingRectTransform.localScale = new Vector3((float)rect.width, (float)rect.height, 1);
        }

        bombRenderer.Render(player, gameState.gameMode);

        switch (gameMode)
        {
            case GameMode.Tutorial:
                TutorialSpecificRender(player);
                break;
        }
    }

    private void TutorialSpecificRender(Player player)
    {
        // The arrow prefab is instantiated under the canvas once, then only toggled.
        if (!player.IsDead() && player.OwnerId != 0)
        {
            if (downArrowGo == null)
            {
                GameObject downArrowPrefab = Resources.Load<GameObject>("DownArrow");
                downArrowGo = Instantiate(downArrowPrefab, canvasTransform, false);
            }

            downArrowGo.SetActive(true);
        }
        else
        {
            if (downArrowGo != null)
            {
                downArrowGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Plays at most one clip per change of soundCount; None and unknown types use up the count
    /// silently, and a new clip replaces one still playing.
    /// </summary>
    private void ProcessSound(int soundCount, SoundType soundType)
    {
        if (soundCount != lastSoundCount)
        {
            lastSoundCount = soundCount;

            switch (soundType)
            {
                case SoundType.Jump:
                    audioSource.clip = playerCharacterSounds.GetJumpSound();
                    break;

                case SoundType.AirJump:
                    audioSource.clip = playerCharacterSounds.GetAirJumpSound();
                    break;

                case SoundType.Death:
                    audioSource.clip = playerCharacterSounds.GetDeathSound();
                    break;

                case SoundType.Stun:
                    audioSource.clip = playerCharacterSounds.GetStunSound();
                    break;

                case SoundType.Spring:
                    audioSource.clip = springSound;
                    break;

                case SoundType.WaterJump:
                    audioSource.clip = waterJumpSound;
                    break;

                case SoundType.Acquisition:
                    audioSource.clip = powerupSound;
                    break;
                case SoundType.None:
                    return;
                default:
                    return;
            }

            audioSource.Play();
        }
    }

    /// <summary>
    /// Shows the message at index messageId in this mode's list; an id past the end only logs an
    /// error.
    /// </summary>
    private void ProcessMessage(int messageCount, int messageId)
    {
        if (messageCount != lastMessageCount)
        {
            lastMessageCount = messageCount;

            if (messageHelper != null)
            {
                List<PBConfig.InGameMessageConfig> messages = messageHelper.GetMessagesForGameMode(gameMode);

                if (bubbleSpeech != null)
                { 
                    if(messageId > messages.Count - 1)
                    {
                        Debug.LogErrorFormat("message number {0} not found for game mode {1}", messageId, gameMode);
                    }
                    else
                    {
                        bubbleSpeech.ShowMessage(messages[messageId]); 
                    }
                }
                else
                {
                    Debug.LogWarningFormat("Bubble speech is null for {0}", nameText.text);
                }
            }
        }
    }
}

/*
 * Drives a player's Spine character skeleton and a separate chicken mount skeleton from simulation
 * state each frame. Init builds named animation packs from the skeleton data, applies a tier skin,
 * collects team-tinted slots and sets up the chicken. UdpateState then advances both clocks, picks
 * one animation by priority and applies it. Every character clip change goes through SetAnim,
 * which resets the pose and then reapplies the team tint. The mesh renderer is hidden while the
 * player is invisible or in the off phase of the invulnerability blink.
 */
using System;
using System.Collections.Generic;
using SOLVEDEX;
using Spine;
using Spine.Unity;
using UnityEngine;

public class PlayerCharacterAnimation : MonoBehaviour
{
    private ChickenData _chicken;
    private Skeleton _skeleton;
    private CharacterMovementAnimationsPack _characterMovementAnim;
    private OnChickenMovementAnimationsPack _onChickenMovementAnim;
    private AttackAnimationsPack _attackAnim;

    private SimpleAnimationState _animState;

    private MeshRenderer _meshRenderer;

    private TeamColors _teamColors;

    private CharacterAnimationParams _characterAnimationParams;

    /// <summary>
    /// Previous frame's attacking flag, so an attack clip starts only on the frame attacking turns
    /// on.
    /// </summary>
    bool lastAttacking;

    /// <summary>
    /// Slots whose names start with T_, gathered once in Init and recoloured by TeamTint.
    /// </summary>
    private readonly List<Slot> _teamTintedSlots = new List<Slot>();
    /// <summary>
    /// Team last read from the player; the initial -1 makes TeamTint restore each slot's setup
    /// colour instead of a team colour.
    /// </summary>
    private int _team = -1;
    /// <summary>
    /// Multiplier for the next clock advance, reset to 1 once used; only the double-jump branch
    /// raises it, so the speed factor applies one frame late, e.g. a multiplier of 2 makes the
    /// following frame advance by 2 × deltaTime.
    /// </summary>
    private float timeScale = 1f;

    /// <summary>
    /// Adds rope-bone aiming and attachment switching on top of plain clip playback.
    /// </summary>
    public class PlayerAnimationState : SimpleAnimationState
    {
        private Bone _ropeBone;
        private readonly CharacterSkeletonAttachmentController _attachmentController;

        public PlayerAnimationState(Skeleton skeleton) : base(skeleton)
        {
            _attachmentController = new CharacterSkeletonAttachmentController(skeleton);
            FindBones();
        }

        private void FindBones()
        {
            // The rope bone is optional: without it Apply skips aiming and only a warning is
            // logged.
            _ropeBone = Skeleton.FindBone("Rope");
            if (_ropeBone == null)
            {
                Debug.LogWarningFormat("Rope bone not found in {0} skeleton", Skeleton.data.Name);
            }
        }

        public override void Apply(Player player)
        {
            // The clip is applied first so the rope offset below adds to the animated rotation
            // instead of being overwritten by it.
            base.Apply(player);

            if (_ropeBone != null && player.attacking)
            {
                var handDirection = player.handDirection;
                // Elevation of the hand direction in degrees with the sign dropped, so left and
                // right aim alike; e.g. (1, 1) gives 45 and (1, 3) about 71.6, which is capped to
                // 60.
                float angledhandDirection = Mathf.Atan(Mathf.Abs((float) (handDirection.y / handDirection.x))) * Mathf.Rad2Deg;
                if (angledhandDirection > 60.0f)
                {
                    angledhandDirection = 60.0f;
                }

                _ropeBone.Rotation += angledhandDirection;
            }

            if (_attachmentController != null)
            {
                _attachmentController.SetAttachmentsForPlayer(player);
            }

            Skeleton?.UpdateWorldTransform();
        }
    }

    /// <summary>
    /// Plays one Spine animation from an externally advanced clock: callers add to time, then call
    /// Apply.
    /// </summary>
    public class SimpleAnimationState
    {
        public float time;
        public bool loop;
        /// <summary>
        /// Time at the previous Apply, passed as the last time so Spine knows the interval just
        /// played.
        /// </summary>
        private float _prevTime;

        public SimpleAnimationState(Skeleton skeleton)
        {
            Skeleton = skeleton;
        }

        public Skeleton Skeleton { get; private set; }
        public Spine.Animation Animation { get; private set; }

        /// <summary>
        /// Returns true only when the clip really changes; asking again for the current clip only
        /// updates loop and leaves time running, which lets looping states persist across frames.
        /// </summary>
        public bool SetAnim(Spine.Animation anim, bool loop)
        {
            this.loop = loop;

            if (Animation != anim)
            {
                Animation = anim;
                // The setup pose clears bones and slot colours left by the previous clip, so
                // callers must reapply slot tints afterwards.
                Skeleton.SetToSetupPose();
                time = 0;

                return true;
            }

            return false;
        }

        public virtual void Apply(Player player)
        {
            if (Animation != null)
            {
                // Applied at full alpha with no event list, so keyed values are set outright and
                // no events are collected.
                Animation.Apply(Skeleton, _prevTime, time, loop, null, 1f, MixPose.Current, MixDirection.In);
                _prevTime = time;
            }
        }

    }

    /// <summary>
    /// FindAnimation returns null and logs a warning for a missing name instead of throwing, so any
    /// pack member may be null.
    /// </summary>
    private abstract class AnimationsPack
    {
        protected AnimationsPack()
        {
        }

        protected Spine.Animation FindAnimation(string name, SkeletonData fromData)
        {
            Spine.Animation animation = fromData.FindAnimation(name);
            if (animation == null)
            {
                Debug.LogWarningFormat("Animation {0} not found", name);
            }

            return animation;
        }
    }

    private abstract class MovementAnimationsPack : AnimationsPack
    {
        protected MovementAnimationsPack()
        {
        }

        public abstract Spine.Animation Idle { get; }
        public abstract Spine.Animation Run { get; }
        public abstract Spine.Animation Jump { get; }
    }

    private class ChickenMovementAnimationsPack : MovementAnimationsPack
    {
        private readonly Spine.Animation _idle;
        private readonly Spine.Animation _jump;
        private readonly Spine.Animation _run;

        public ChickenMovementAnimationsPack(SkeletonData fromData)
        {
            _idle = FindAnimation("Idle", fromData);
            _jump = FindAnimation("Jump", fromData);
            _run = FindAnimation("Run", fromData);
            
            Fly = FindAnimation("Jetpack", fromData);
        }

        public override Spine.Animation Idle
        {
            get { return _idle; }
        }

        public override Spine.Animation Run
        {
            get { return _run; }
        }

        public override Spine.Animation Jump
        {
            get { return _jump; }
        }

        public Spine.Animation Fly { get; private set; }
    }

    private class CharacterMovementAnimationsPack : MovementAnimationsPack
    {
        private readonly Spine.Animation _idle;
        private readonly Spine.Animation _jump;
        private readonly Spine.Animation _run;

        public CharacterMovementAnimationsPack(SkeletonData fromData)
        {
            _idle = FindAnimation("Idle", fromData);
            _jump = FindAnimation("Jump", fromData);
            _run = FindAnimation("Run", fromData);

            DoubleJump = FindAnimation("DoubleJump", fromData);

            Stun = FindAnimation("Lose", fromData);
            Victory = FindAnimation("Victory", fromData);
        }

        public override Spine.Animation Idle
        {
            get { return _idle; }
        }

        public override Spine.Animation Run
        {
            get { return _run; }
        }

        public override Spine.Animation Jump
        {
            get { return _jump; }
        }

        public Spine.Animation DoubleJump { get; private set; }

        public Spine.Animation Stun { get; private set; }
        public Spine.Animation Victory { get; private set; }
    }

    private class OnChickenMovementAnimationsPack : MovementAnimationsPack
    {
        private readonly Spine.Animation _idle;
        private readonly Spine.Animation _jump;
        private readonly Spine.Animation _run;

        public OnChickenMovementAnimationsPack(SkeletonData fromData)
        {
            _idle = FindAnimation("Chicken_Idle", fromData);
            _jump = FindAnimation("Chicken_Jump", fromData);
            _run = FindAnimation("Chicken_Run", fromData);

            Fly = FindAnimation("Chicken_Jetpack", fromData);
        }

        public override Spine.Animation Idle
        {
            get { return _idle; }
        }

        public override Spine.Animation Run
        {
            get { return _run; }
        }

        public override Spine.Animation Jump
        {
            get { return _jump; }
        }

        public Spine.Animation Fly { get; private set; }
    }

    private class AttackAnimationsPack : AnimationsPack
    {
        public readonly Spine.Animation rope;
        public readonly Spine.Animation fire;
        public AttackAnimationsPack(SkeletonData fromData)
        {
            rope = FindAnimation("Fire_Rope", fromData);
            fire = FindAnimation("Fire", fromData);
        }

    }

    /// <summary>
    /// Mount state in one value; initialScale keeps the prefab scale so flipping sets the sign of x
    /// without compounding.
    /// </summary>
    private struct ChickenData
    {
        public Vector3 initialScale;
        public Skeleton skeleton;
        public GameObject go;
        public ChickenMovementAnimationsPack movementAnim;
        public SimpleAnimationState animState;
    }
    
    /// <summary>
    /// Must run before UdpateState. Both renderers are initialised here so their skeleton fields
    /// are ready; the character skeleton is the one on this object.
    /// </summary>
    public void Init(SkeletonRenderer chickenSkeletonRenderer, string characterUid, string tierName)
    {
        _meshRenderer = GetComponent<MeshRenderer>();
        var skeletonAnimation = GetComponent<SkeletonRenderer>();
        skeletonAnimation.Initialize(false);

        _skeleton = skeletonAnimation.skeleton;
        SkeletonData data = _skeleton.data;
        _characterAnimationParams = CharacterAnimationParams.CreateAnimationParamsFor(characterUid);

        // A null, empty or "default" tier keeps the current skin; any other name is applied as a
        // skin.
        if (!(string.IsNullOrEmpty(tierName) || string.Equals(tierName, "default")))
        {
            _skeleton.SetSkinReplaceAttachments(tierName);
        }
        
        _characterMovementAnim = new CharacterMovementAnimationsPack(data);
        _attackAnim = new AttackAnimationsPack(data);
        _onChickenMovementAnim = new OnChickenMovementAnimationsPack(data);
        _animState = new PlayerAnimationState(_skeleton);

        _teamColors = TeamColors.Load();

        foreach (Slot slot in _skeleton.Slots)
        {
            string slotName = slot.Data.Name;
            if (slotName.StartsWith("T_"))
            {
                _teamTintedSlots.Add(slot);
            }
        }

        chickenSkeletonRenderer.Initialize(false);

        _chicken.initialScale = chickenSkeletonRenderer.transform.localScale;
        _chicken.skeleton = chickenSkeletonRenderer.skeleton;
        _chicken.go = chickenSkeletonRenderer.gameObject;
        _chicken.movementAnim = new ChickenMovementAnimationsPack(_chicken.skeleton.data);
        _chicken.animState = new SimpleAnimationState(_chicken.skeleton);
    }

    /// <summary>
    /// Branch priority: winner, stun, a newly started attack, ground run or idle, jetpack flight,
    /// double jump, then the scrubbed jump.
    /// </summary>
    public void UdpateState(Player player, GameState gameState)
    {
        if (player.team != _team)
        {
            _team = player.team;
        }

        // Riding the chicken needs the jetpack power-up and a living player; the chicken object is
        // shown only then.
        var isInJetpackState = player.PlayerJumpPowerUp == Player.JumpPowerUp.Jetpack && !player.IsDead();
        
        _chicken.go.SetActive(isInJetpackState);
        _skeleton.FlipX = player.direction < 0;

        MovementAnimationsPack localMovementAnim;
        if (isInJetpackState)
        {
            Vector3 localScale = _chicken.go.transform.localScale;
            // Mirrors the mount by the sign of direction; e.g. initial x 1.2 and direction -1
            // gives -1.2.
            localScale.x = _chicken.initialScale.x * player.direction;
            _chicken.go.transform.localScale = localScale;
            // Lifts the character onto the chicken; reset to 0 on foot.
            _skeleton.Y = 0.1f;
            
            localMovementAnim = _onChickenMovementAnim;
        }
        else
        {
            _skeleton.Y = 0;
            
            localMovementAnim = _characterMovementAnim;
        }

        bool vanished = false;

        // Both clocks advance every frame, even while the chicken is hidden.
        _animState.time += Time.deltaTime * timeScale;
        _chicken.animState.time += Time.deltaTime * timeScale;
        timeScale = 1f;

        if (gameState.IsWinner(player))
        {
            if (_characterMovementAnim.Victory != null)
                SetAnim(_characterMovementAnim.Victory, true);
        }
        else
        {
            if (player.IsStunned())
            {
                if (_characterMovementAnim.Stun != null)
                    SetAnim(_characterMovementAnim.Stun, true);
            }
            else if (player.PlayerWeaponType != Player.WeaponType.None
                && player.attacking)
            {
                // Later attacking frames leave the non-looping attack clip playing until attacking
                // turns off.
                if (!lastAttacking)
                {
                    switch (player.PlayerWeaponType)
                    {
                        case Player.WeaponType.Rope:
                            if (_attackAnim.rope != null)
                                SetAnim(_attackAnim.rope, false);
                            break;

                        case Player.WeaponType.Gun:
                            if (_attackAnim.fire != null)
                                SetAnim(_attackAnim.fire, false);
                            break;
                    }
                }
            }
            else
            {
                if (player.flags.onGround)
                {
                    // When InputState(12) is true the run clip is used, otherwise idle; the
                    // chicken follows the same choice.
                    if (player.InputState(12))
                    {
                        SetAnim(localMovementAnim.Run, true);
                        _chicken.animState.SetAnim(_chicken.movementAnim.Run, true);
                    }
                    else
                    {
                        SetAnim(localMovementAnim.Idle, true);
                        _chicken.animState.SetAnim(_chicken.movementAnim.Idle, true);
                    }
                }
                else
                {
                    // Flight needs both the mount and an active jetpack; a rider with the jetpack
                    // off falls through to the jump branches.
                    if (isInJetpackState && player.flags.jetpackActive)
                    {
                        SetAnim(_onChickenMovementAnim.Fly, true);
                        _chicken.animState.SetAnim(_chicken.movementAnim.Fly, true);
                    }
                    else
                    {
                        // Double jump once charges are below max - 1 outside water; e.g. max 2
                        // with 0 charges gives 0 < 1, while 1 charge plays the normal jump.
                        if (player.jumpCharges < player.maxJumpCharges - 1 && !player.flags.inWater)
                        {
                            SetAnim(_characterMovementAnim.DoubleJump, _characterAnimationParams.DoubleJumpLoop);
                            timeScale *= _characterAnimationParams.DoubleJumpSpeedMult;
                        }
                        else
                        {
                            // The jump clip is scrubbed, not played: factor × duration sets time
                            // directly, e.g. 0.5 on a 0.8 s clip shows the pose at 0.4 s.
                            float jumpTime = _characterAnimationParams.GetDoubleJumpAnimationFactor(player, gameState);
                            SetAnim(localMovementAnim.Jump, false);
                            _animState.time = jumpTime * localMovementAnim.Jump.Duration;
                            if (isInJetpackState)
                            {
                                _chicken.animState.SetAnim(_chicken.movementAnim.Jump, false);
                                _chicken.animState.time = jumpTime * _chicken.movementAnim.Jump.Duration;
                            }
                        }
                    }
                }
            }
        }

        lastAttacking = player.attacking;

        _animState.Apply(player);

        if (isInJetpackState)
        {
            _chicken.animState.Apply(player);
        }

        vanished |= player.IsInvisible();
        // Hidden while the timer is non-negative and the bit of value 8 in its integer part is
        // clear, so it blinks; e.g. 5 hides, 12 shows, any negative value shows.
        vanished |= !(player.InvulnerabilityTimer < 0 || ((int) player.InvulnerabilityTimer & 8) != 0);

        _meshRenderer.enabled = !vanished;
    }

    /// <summary>
    /// A negative team restores setup colours; otherwise the team colour's RGB is copied and alpha
    /// is left as it is.
    /// </summary>
    private void TeamTint()
    {
        if (_team < 0)
        {
            foreach (Slot slot in _teamTintedSlots)
            {
                slot.r = slot.Data.r;
                slot.g = slot.Data.g;
                slot.b = slot.Data.b;
            }
        }
        else
        {
            Color color = _teamColors.Get(_team);

            foreach (Slot slot in _teamTintedSlots)
            {
                slot.r = color.r;
                slot.g = color.g;
                slot.b = color.b;
            }
        }
    }

    /// <summary>
    /// Retints only when the clip actually changed, since only then was the pose reset.
    /// </summary>
    private void SetAnim(Spine.Animation anim, bool loop)
    {
        if (_animState.SetAnim(anim, loop))
        {
            TeamTint();
        }
    }
}

/*
 * Drives five particle effects on a player actor from simulation state on each call.
 * RenderParticles first works out whether the character is moving sideways and alive, then calls
 * each Render* helper. Most helpers compare the state they want with a cached bool and call Play
 * or Stop only when the two differ, so no command is sent on frames where nothing changed. The
 * flag-taken effect works differently: it plays one burst whenever the player's counter changes.
 * The cached bools and the counter are the only state, and they hold the last value applied to
 * each system.
 */
using SOLVEDEX;
using UnityEngine;

public class ActorParticlesController : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem _walkDustParticles;

    [SerializeField]
    private ParticleSystem _burnedTrailParticles;

    [SerializeField]
    private ParticleSystem _speedUpTrailParticles;

    [SerializeField]
    private ParticleSystem _flagTakenFromBaseParticles;

    [SerializeField]
    private ParticleSystem _underwaterBubbleParticles;

    /// <summary>
    /// Last value of player.flagTakenCounter seen here. Any change, up or down, plays one burst.
    /// </summary>
    private int _flagTakenCounter;

    private bool _walkDustActive;
    private bool _speedUpTrailParticlesActive;
    private bool _burnedTrailActive;
    private bool _bubblesActive;

    /// <summary>
    /// Shared by the walk-dust and speed-trail helpers. It is set at the top of RenderParticles, so
    /// those helpers must run after it.
    /// </summary>
    private bool _characterMoving;

	public void RenderParticles(SOLVEDEX.Player player, SOLVEDEX.GameState gameState)
    {
        // The 0.01 threshold treats tiny horizontal drift as standing still. A dead player never
        // counts as moving.
        _characterMoving = Mathf.Abs((float)player.spd.x) > 0.01 && !player.IsDead();
        RenderWalkDust(player);
        RenderSpeedUpTrail(player);
        RenderBurnedTrail(player);
        RenderFlagTakenParticles(player);
        RenderUnderwaterBubbles(player, gameState);
    }

    private void RenderWalkDust(SOLVEDEX.Player player)
    {
        bool walkDustNeedToBeActive = (player.flags.onGround && _characterMoving);
        // Acting only on a transition keeps Play and Stop from being issued on every frame while
        // the state holds.
        if (walkDustNeedToBeActive != _walkDustActive)
        {
            _walkDustActive = walkDustNeedToBeActive;
            if (_walkDustActive)
            {
                _walkDustParticles.Play();
            }
            else
            {
                _walkDustParticles.Stop();
            }
        }
    }

    private void RenderSpeedUpTrail(SOLVEDEX.Player player)
    {
        bool speedUpTrailNeedToBeActive = (player.PlayerPassivePowerUp == Player.PassivePowerUp.HermesBoots && _characterMoving);
        if (speedUpTrailNeedToBeActive != _speedUpTrailParticlesActive)
        {
            _speedUpTrailParticlesActive = speedUpTrailNeedToBeActive;
            if (_speedUpTrailParticlesActive)
            {
                _speedUpTrailParticles.Play();
            }
            else
            {
                _speedUpTrailParticles.Stop();
            }
        }
    }

    private void RenderBurnedTrail(SOLVEDEX.Player player)
    {
        if (player.flags.burned != _burnedTrailActive)   
        {
            _burnedTrailActive = player.flags.burned;
            if (_burnedTrailActive)
            {
                _burnedTrailParticles.Play();
            }
            else
            {
                _burnedTrailParticles.Stop();
            }
        }
    }

    private void RenderFlagTakenParticles(SOLVEDEX.Player player)
    {
        // The test is inequality, not greater-than, so the burst also plays if the counter
        // decreases or resets. Because the field starts at 0, the first nonzero counter also plays
        // it.
        if (player.flagTakenCounter != _flagTakenCounter)
        {
            _flagTakenCounter = player.flagTakenCounter;
            _flagTakenFromBaseParticles.Play();
        }
    }

    private void RenderUnderwaterBubbles(SOLVEDEX.Player player, SOLVEDEX.GameState gameState)
    {
        SOLVEDEX.Rect playerRectangle = player.GetRect();
        SOLVEDEX.Vec2 playerHeadTopPos = playerRectangle.TopMiddle;
        SOLVEDEX.TileMap tileMap = gameState.tilemap;
        // Both conditions must hold: the player is flagged in water, and the tile at the
        // top-middle of the player's rect is liquid. Bubbles therefore start only once the head is
        // under.
        bool bubblesNeedToBeActive = player.flags.inWater && tileMap.GetWorldPosTileProps(playerHeadTopPos).liquid;
        if (bubblesNeedToBeActive != _bubblesActive)
        {
            _bubblesActive = bubblesNeedToBeActive;
            if (_bubblesActive)
            {
                _underwaterBubbleParticles.Play();
            }
            else
            {
                _underwaterBubbleParticles.Stop();  
            }
        }
    }
}

/*
 * Shows a beeping, flashing bomb on a player in the HotPotato mode, and plays an explosion when
 * the bomb is lost at the end of a round. Render must run every frame. It counts beepTimer down by
 * frame time, beeps when the timer goes negative, and sets the next interval from how much round
 * time is left. prevHasBomb carries the holder state from one frame to the next.
 */
using SOLVEDEX;
using UnityEngine;

public class BombRenderer : MonoBehaviour
{
    [SerializeField]
    private AudioSource beepSound;
    [SerializeField]
    private AudioSource bombSound;
    [SerializeField]
    private GameObject bombObj;
    [SerializeField]
    private ParticleSystem bombParticles;
    [SerializeField]
    private float startBeepPeriod = 8f;
    [SerializeField]
    private float minBeepPeriod = 0.2f;
    [SerializeField]
    private Sprite highlightSprite;
    [SerializeField]
    private Sprite standartSprite;

    private bool prevHasBomb;
    private float beepTimer = 0f;
    private SpriteRenderer bombSpriteRenderer;

    void Awake()
    {
        bombSpriteRenderer = bombObj.GetComponent<SpriteRenderer>();
    }

    public void Render(Player player, BaseGameMode gameMode)
    {
        // In any other mode the bomb is hidden and the timer is left alone.
        HotPotato hotPotato = gameMode as HotPotato;
        if (hotPotato == null)
        {
            bombObj.SetActive(false);
            return;
        }
        bool hasBomb = player.flags.hasBomb;
        bombObj.SetActive(hasBomb);
        float remainingRoundTime = (float)hotPotato.RemainingRoundTime;
        if (hasBomb)
        {
            // Mirrors the bomb horizontally to match the way the player faces.
            transform.localScale = new Vector3(player.direction, 1f, 1f);
            if (beepTimer < 0f)
            {
                Beep();
                float bombesExplosionTime = hotPotato.TotalBombExplosionTime;
                // The interval shrinks in proportion to the time left. With startBeepPeriod 8 and
                // a total of 20 s, 10 s left gives 4 s and 1 s left gives 0.4 s. Any result is
                // clamped up to minBeepPeriod, 0.2 by default.
                beepTimer = startBeepPeriod * remainingRoundTime / bombesExplosionTime;
                if (beepTimer < minBeepPeriod)
                {
                    beepTimer = minBeepPeriod;
                }
            }
            beepTimer -= Time.deltaTime;
        }
        // Fires once, on the frame the bomb leaves the player with no round time left.
        if (!hasBomb && prevHasBomb && remainingRoundTime <= 0)
        {
            bombSound.Play();
            bombParticles.Play();
        }
        prevHasBomb = hasBomb;
    }

    private void Beep()
    {
        beepSound.Play();
        StartCoroutine(HighlightCoroutine());
    }

    private System.Collections.IEnumerator HighlightCoroutine()
    {
        bombSpriteRenderer.sprite = highlightSprite;
        // The flash lasts half of minBeepPeriod, so it ends before even the shortest beep interval
        // is over.
        yield return new WaitForSeconds(minBeepPeriod/2);
        bombSpriteRenderer.sprite = standartSprite;
    }
}

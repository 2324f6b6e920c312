/*
 * Moves a text element upward at a constant speed once a delay has passed, then tweens its alpha
 * to zero with DOTween and destroys the object when that fade completes. Update adds frame time to
 * a timer, waits until FlyDelay is reached, and starts the fade once beforeFadeTime has also
 * passed. _fadeOut makes the fade start only once.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class FloatingTextController : MonoBehaviour {

    [SerializeField]
    private float speedY;
    [SerializeField]
    private float beforeFadeTime;
    [SerializeField]
    private float fadeTime;
    [SerializeField]
    private Ease fadeEase;

    private TextMeshProUGUI text;
    private RectTransform cachedTransform;
    private float timer;
    private bool _fadeOut;

    public float FlyDelay { get; set; }

    void Awake() {
        this.cachedTransform = GetComponent<RectTransform>();
        this.text = GetComponent<TextMeshProUGUI>();
        this.FlyDelay = 0f;
        this._fadeOut = false;
    }

    void StartFade() {
        Color tempColor;
        // The tween reads and writes only the alpha of the text colour, keeping its RGB values.
        DOTween.To(() => this.text.color.a, alpha => {
            tempColor = this.text.color;
            tempColor.a = alpha;
            this.text.color = tempColor;
        }, 0f, this.fadeTime).SetEase(this.fadeEase).OnComplete(delegate {
            Destroy(this.gameObject);
        });
    }
    
    // Update is called once per frame
    void Update() {
        var position = cachedTransform.position;
        var deltaTime = Time.deltaTime;

        // The timer starts at zero and only grows while it is non-negative.
        if (this.timer >= 0f) {
            this.timer += deltaTime;
        }

        if (this.timer < this.FlyDelay) {
            return;
        }

        position.y += speedY * deltaTime;
        this.cachedTransform.position = position;

        // With FlyDelay 0.5 and beforeFadeTime 1, the fade begins once the timer passes 1.5
        // seconds. Movement goes on during the fade.
        if (!_fadeOut && this.timer > (this.beforeFadeTime + this.FlyDelay)) {
            this._fadeOut = true;
            StartFade();
        }
    }
}

/*
 * Runs a one-line news ticker that moves text leftwards inside a RectMask2D. Messages come from
 * TickerMessageProvider. SetText writes each message into a hidden measuring label, then queues a
 * scroll object two frames later, once that label's width can be read. Every frame, Update hands
 * control to CyclerChanger, which treats the scroll queue as a state machine. With one entry, that
 * entry scrolls. With two, the front one fades and is dequeued, and the new front rises into view.
 * Text components are recycled through a pool so new labels are rarely created. Init must run
 * first; until then Update does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SOLVEDEX;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TickerController : MonoBehaviour {
    /// <summary>
    /// Used as the template for Instantiate when the pool is empty. Init also places it in the
    /// pool, so it becomes the first label reused.
    /// </summary>
    [SerializeField] TextMeshProUGUI textComponent;
    /// <summary>
    /// Never scrolled itself. Scroll constructors read its rect width to size their labels to the
    /// current message.
    /// </summary>
    [SerializeField] TextMeshProUGUI textMeasureComponent;
    [SerializeField] RectMask2D maskComponent;

    const float SCROLL_SPEED_F = 80f;
    const float ANIMATIN_DURATION_F = 1f;
    const float MESSAGE_DELAY_F = .1f;

    const float DELAY_BEFORE_SCROLL_F = 0.1f;

    IScrollChanger _changer;
    TickerMessageProvider _provider;
    IDictionary _config;

    /// <summary>
    /// The front entry is the visible scroll. A second entry means a new message is waiting and the
    /// front one must leave.
    /// </summary>
    readonly Queue<ScrollBase> _scroll = new Queue<ScrollBase>(4);
    readonly Queue<TextMeshProUGUI> _cache = new Queue<TextMeshProUGUI>(12);

    static readonly Vector2 SCROLLING_DIRECTION_V = Vector2.left;
    
    public void Init(AppController appController) {
        _provider = new TickerMessageProvider(appController, textComponent.text);
        ReleaseComponent(textComponent);

        _changer = new CyclerChanger(this, _provider);

        // This placeholder keeps the queue from being empty. When the first real message arrives
        // the count becomes 2, and the base Fade dequeues the placeholder at once so the message
        // can rise.
        _scroll.Enqueue(new EmptyScroll(this, null));
        SetText(_provider.Consume());

        // Keeps the measuring label the same height as the mask. Its width is left for layout to
        // determine from the text.
        textMeasureComponent.rectTransform.sizeDelta = new Vector2(0, maskComponent.rectTransform.rect.height);
    }

    public void SetText(string text) {
        textMeasureComponent.text = text;

        StartCoroutine(EnqueueText(text));
    }

    IEnumerator EnqueueText(string text) {
        // Waits two frames after the text is assigned. This gives layout time to update the
        // measuring label's width before the new scroll's constructor reads it.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        _scroll.Enqueue(new OnceWithDelayScroll(this, text));
    }

    TextMeshProUGUI AcquireComponent() {
        TextMeshProUGUI component;
        if (_cache.Count == 0)
            component = Instantiate(textComponent);
        else
            component = _cache.Dequeue();

        // Passing false keeps the label's local size and anchored position when it is reparented
        // under the mask.
        component.transform.SetParent(maskComponent.transform, false);
        return component;
    }

    void ReleaseComponent(TextMeshProUGUI component) {
        component.text = null;
        // Parks the label one mask height below its visible position, where the mask hides it
        // until a scroll moves it back up.
        component.rectTransform.sizeDelta = new Vector2(100, maskComponent.rectTransform.rect.height);
        component.rectTransform.anchoredPosition = new Vector2(0, -maskComponent.rectTransform.rect.height);

        _cache.Enqueue(component);
    }

    void Update() {
        if (_changer != null)
            _changer.UpdateTicker();
    }

    abstract class ScrollBase {
        protected readonly TickerController Controller;

        public abstract bool IsRising { get; }
        public abstract bool IsFading { get; }

        public abstract void Rise(Action onFinish);

        /// <summary>
        /// Dequeues straight away and then runs the callback. Subclasses call this only after their
        /// own cleanup, so by the time StartRise peeks, the next scroll is already at the front.
        /// </summary>
        public virtual void Fade(Action onFinish) {
            Controller._scroll.Dequeue();
            if (onFinish != null)
                onFinish();
        }

        public abstract void Scroll(TickerMessageProvider prodiver);

        protected ScrollBase(TickerController controller) {
            Controller = controller;
        }
    }

    class EmptyScroll : ScrollBase {
        public EmptyScroll(TickerController controller, string text) : base(controller) {}

        public override bool IsRising {
            get { return false; }
        }
        public override bool IsFading {
            get { return false; }
        }

        public override void Rise(Action onFinish) { }

        public override void Scroll(TickerMessageProvider prodiver) {
        }
    }

    class ShortScroll : ScrollBase {
        Tweener _tweener;
        float _value;

        readonly TextMeshProUGUI[] _components;

        bool _isRising;

        public ShortScroll(TickerController controller, string text) : base(controller) {
            var textWidth = Controller.textMeasureComponent.rectTransform.rect.width;
            // Tiles enough copies to cover the mask plus one spare. For example, a 500-wide mask
            // with 200-wide text gives ceil(2.5) + 1 = 4 copies at x = 0, 200, 400 and 600, so no
            // gap shows when they wrap around.
            var componentsCount = Mathf.CeilToInt(Controller.maskComponent.rectTransform.rect.width/textWidth) + 1;
            _components = new TextMeshProUGUI[componentsCount];
            for (int i = 0; i < _components.Length; ++i) {
                var component = Controller.AcquireComponent();
                component.text = text;
                component.rectTransform.sizeDelta = new Vector2(textWidth, Controller.maskComponent.rectTransform.rect.height);
                component.rectTransform.anchoredPosition = new Vector2(textWidth * i, -Controller.maskComponent.rectTransform.rect.height);
                _components[i] = component;
            }
        }

        public override bool IsRising {
            get { return _isRising; }
        }

        bool _isFading;
        public override bool IsFading {
            get { return _isFading; }
        }

        void UpdateComponents() {
            for (int i = 0; i < _components.Length; ++i) {
                var pos = _components[i].rectTransform.anchoredPosition;
                _components[i].rectTransform.anchoredPosition = new Vector2(pos.x, _value);
            }
        }

        public override void Rise(Action onFinish) {
            _isRising = true;
            // Starts from the current height of the first copy and tweens it linearly to 0 over
            // one second. Each step writes that y to every copy, so all of them rise together.
            _value = _components[0].rectTransform.anchoredPosition.y;
            _tweener = DOTween.To(() => _value, (pos) => {
                _value = pos;
                UpdateComponents();
            }, 0, 1f)
                              .SetEase(Ease.Linear)
                              .OnComplete(() => {
                _tweener = null;
                _isRising = false;
                if (onFinish != null)
                    onFinish();
            });
        }

        /// <summary>
        /// Moves every copy down to minus the mask height over one second. When the tween
        /// completes, it returns them to the pool and then dequeues this scroll through the base
        /// Fade.
        /// </summary>
        public override void Fade(Action onFinish) {
            _isFading = true;
            _value = _components[0].rectTransform.anchoredPosition.y;
            _tweener = DOTween.To(() => _value, (pos) => {
                _value = pos;
                UpdateComponents();
            }, -Controller.maskComponent.rectTransform.rect.height, 1f)
                              .SetEase(Ease.Linear)
                              .OnComplete(() => {
                _tweener = null;
                Array.ForEach(_components, a => Controller.ReleaseComponent(a));
                _isFading = false;

                base.Fade(onFinish);
            });
        }

        public override void Scroll(TickerMessageProvider prodiver) {
            // No horizontal movement happens while a vertical tween is running.
            if (_isFading || _isRising)
                return;

            var left = _components[0];

            // Once the leftmost copy has fully left the mask (x + width < 0), it moves to just
            // after the rightmost copy and the array shifts one place left. For example, with
            // 200-wide copies, left at x = -201 and right at x = 399, the left copy is placed at x
            // = 599.
            if (left.rectTransform.anchoredPosition.x + left.rectTransform.rect.width < 0) {
                int last = _components.Length - 1;

                var right = _components[last];
                for (int i = 0; i < last; ++i) {
                    _components[i] = _components[i + 1];
                }

                _components[last] = left;
                left.rectTransform.anchoredPosition = right.rectTransform.anchoredPosition
                                                       + new Vector2(right.rectTransform.rect.width, 0);
            }
            for (int i = 0; i < _components.Length; ++i) {
                // Moves left at 80 units per second. Multiplying by frame time keeps the speed
                // independent of frame rate.
                _components[i].rectTransform.anchoredPosition += SCROLLING_DIRECTION_V*SCROLL_SPEED_F*Time.deltaTime;
            }
        }
    }

    class OnceWithDelayScroll : ScrollBase {
        readonly TextMeshProUGUI _component;

        bool _isRising;
        public override bool IsRising {
            get { return _isRising; }
        }

        bool _isFading;
        public override bool IsFading {
            get { return _isFading; }
        }

        Tweener _tweener;

        public OnceWithDelayScroll(TickerController controller, string text) : base(controller) {
            var textWidth = Controller.textMeasureComponent.rectTransform.rect.width;
            _component = Controller.AcquireComponent();
            _component.text = text;
            _component.rectTransform.sizeDelta = new Vector2(textWidth, Controller.maskComponent.rectTransform.rect.height);
            // Starts 100 units to the right and one mask height below the visible row. It rises
            // straight up and then scrolls left.
            _component.rectTransform.anchoredPosition = new Vector2(100, -Controller.maskComponent.rectTransform.rect.height);
            _delayed = DELAY_BEFORE_SCROLL_F; //delay in seconds
        }

        public override void Rise(Action onFinish) {
            _isRising = true;
            // The tween is created paused. Resume starts it after DELAY_BEFORE_SCROLL_F seconds,
            // so the rise begins slightly after the scroll takes the front of the queue.
            _tweener = _component.rectTransform.DOAnchorPosY(0f, ANIMATIN_DURATION_F).SetEase(Ease.Linear).Pause()
                                 .OnComplete(() => {
                _tweener = null;
                _isRising = false;
                if (onFinish != null)
                    onFinish();
            });
            Controller.StartCoroutine(Resume());
        }

        IEnumerator Resume() {
            yield return new WaitForSeconds(DELAY_BEFORE_SCROLL_F);
            _tweener.Play();
        }

        public override void Fade(Action onFinish) {
            // Removes the label at once rather than animating it out. Because the base Fade
            // dequeues synchronously, the next message begins rising in the same call.
            _tweener.Kill();
            _tweener = null;
            Controller.ReleaseComponent(_component);
            base.Fade(onFinish);
        }

        float _delayed;
        bool _consumed;
        public override void Scroll(TickerMessageProvider provider) {
            // _consumed ensures each message asks for its successor only once. Without it, every
            // later frame would queue another scroll.
            if (_isFading || _isRising || _consumed)
                return;

            // After the rise completes, the label holds still for 0.1 seconds before scrolling.
            _delayed -= Time.deltaTime;
            if (_delayed > 0)
                return;

            // When the label has fully passed the left edge, the next message is requested. For
            // example, a 400-wide label starting at x = 100 needs (100 + 400) / 80 = 6.25 seconds.
            // Two frames after the request, the new scroll is queued, which makes the changer fade
            // this one.
            if (_component.rectTransform.anchoredPosition.x + _component.rectTransform.rect.width < 0) {
                _consumed = true;
                Controller.SetText(provider.Consume());
                return;
            }

            _component.rectTransform.anchoredPosition += SCROLLING_DIRECTION_V*SCROLL_SPEED_F*Time.deltaTime;
        }
    }

    interface IScrollChanger {
        void UpdateTicker();
    }

    class CyclerChanger : IScrollChanger {
        readonly TickerController _controller;
        readonly TickerMessageProvider _provider;

        public CyclerChanger(TickerController controller, TickerMessageProvider provider) {
            _controller = controller;
            _provider = provider;
        }

        public void UpdateTicker() {
            if (_controller._scroll.Count == 0)
                return;

            var current = _controller._scroll.Peek();
            // With a successor waiting, the front scroll is faded. The IsFading check stops an
            // animated fade from being restarted each frame while it runs. Otherwise the lone
            // scroll keeps moving.
            if (_controller._scroll.Count > 1) {
                if (!current.IsFading)
                    current.Fade(StartRise);
            } else {
                current.Scroll(_provider);
            }
        }

        /// <summary>
        /// Runs after the fade has dequeued the old scroll, so Peek returns the incoming one. An
        /// empty queue is skipped.
        /// </summary>
        void StartRise() {
            if (_controller._scroll.Count > 0)
                _controller._scroll.Peek().Rise(null);
        }
    }
}

/*
 * Flies a number of copies of a currency icon from a start point to a target transform and counts
 * the amount collected while they land. CreateForCurrency builds the object and starts the
 * FlyAddResources coroutine, which spawns one icon per step, a stepDelay apart. The first icon to
 * land starts a tween that drains the remaining amount to zero and reports the collected total
 * through the update handler. The last icon to land completes that tween, calls the completion
 * handler and destroys the whole animation object. The fluent OnUpdate, OnComplete and
 * OnResourceReachedTarget setters can be called after creation because handlers only fire once a
 * flight tween finishes.
 */
using Assets.GameAssets.Scripts.Context.Audio;
using Minovo.Core.Extensions;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class ItemCollectAnimation : MonoBehaviour
    {
        [SerializeField] private Image itemImage;
        [SerializeField] private float stepDelay = 0.1f;
        [SerializeField] private float resourceFlightDuration = 0.9f;

        private long amount;

        private OnUpdateDelegate onUpdate;
        private OnCompleteDelegate onComplete;
        private OnResourceReachedTargetDelegate onResourceReachedTarget;

        public delegate void OnUpdateDelegate(long amount);
        public delegate void OnCompleteDelegate();
        public delegate void OnResourceReachedTargetDelegate();

        public static ItemCollectAnimation CreateForCurrency(
            string type, 
            long amount, 
            Vector2 from, 
            Transform to, 
            int steps,
            Transform parent = null)
        {
            // A zero amount or zero step count makes no object and returns null, so callers must
            // check before chaining handlers.
            if (amount == 0 || steps == 0)
                return null;

            var go = Instantiate(Resources.Load("GenericItemCounter_P")) as GameObject;
            var a = go.GetComponent<ItemCollectAnimation>();
            
            a.transform.SetParent(parent,false);
            
            var sprite = WalletManager.LoadCurrencySprite(type);
            
            if (sprite != null)
                a.itemImage.sprite = sprite;
            
            // The image is only a template for the flying copies, which switch their own copy on;
            // the parent object stays invisible.
            a.itemImage.enabled = false;
            
            // Holds the amount still to be counted; the counter tween drains it to zero, and the
            // collected value is the total minus this.
            a.amount = amount;
            a.transform.position = from;
            a.StartCoroutine(a.FlyAddResources(steps, amount, to, () =>
            {
                WalletContext.SendPlayMessage(WalletContext.SoundType.CoinCollect);
            }));

            return a;
        }
        

        public ItemCollectAnimation OnUpdate(OnUpdateDelegate onUpdateDelegate)
        {
            this.onUpdate = onUpdateDelegate;
            return this;
        }

        public ItemCollectAnimation OnComplete(OnCompleteDelegate onCompleteDelegate)
        {
            this.onComplete = onCompleteDelegate;
            return this;
        }

        public ItemCollectAnimation OnResourceReachedTarget(OnResourceReachedTargetDelegate onReachedTargetDelegate)
        {
            onResourceReachedTarget = onReachedTargetDelegate;
            return this;
        }

        private IEnumerator FlyAddResources(int steps, long totalAmount, Transform to, Action onReachingTarget = null)
        {
            // One WaitForSeconds is reused for every step to space the spawns stepDelay apart.
            WaitForSeconds delay = new WaitForSeconds(stepDelay);
            //fly steps
            float flightHorizontalOffset = resourceFlightDuration;
            float coefficientForHorOffset = 1;
            int stepsDone = 0;
            Tween counterTween = null;

            for (int i = 1; i <= steps; i++)
            {
                //the goods that are flying
                var go = Instantiate(itemImage.gameObject);

                go.transform.SetParent(transform, false);
                go.GetComponent<Image>().enabled = true;

                var fromPos = (Vector2)go.transform.position;
                var toPos = (Vector2)to.position;

                var distanceVector = toPos - fromPos;
                // The distance vector rotated by 90 degrees and normalized, so the offset below
                // pushes the curve sideways off the straight line.
                var directionVector = new Vector2(-distanceVector.y, distanceVector.x).normalized;
                var usedDistance = distanceVector.magnitude;

                //flying horizontal offset
                var offsetAmount = directionVector * UnityEngine.Random.Range(0f, usedDistance * 0.2f) *
                                   coefficientForHorOffset;
                // Control points sit a quarter and three quarters of the way along, both shifted
                // by the same offset; with a distance of 500 units the shift is up to 100 units,
                // since the range is 20% of the distance.
                var points = new Vector3[]
                {
                    fromPos,
                    ((fromPos + toPos) * 0.5f + fromPos) * 0.5f + offsetAmount,
                    ((fromPos + toPos) * 0.5f + toPos) * 0.5f + offsetAmount,
                    toPos,
                };

                // Flipping the sign makes successive icons bow to alternate sides of the line.
                coefficientForHorOffset *= -1;

                //play fly tween
                go.transform.DOPath(points, resourceFlightDuration, PathType.CatmullRom)
                    .SetEase(Ease.InOutSine)
                    .OnComplete(() =>
                    {
                        //count the flown steps
                        stepsDone++;

                        // The counter runs for (steps - 1) * stepDelay, the spread between the
                        // first and last arrival: with 5 steps and a 0.1 delay it lasts 0.4 s, so
                        // the count ends as the last icon lands. With one step its duration is
                        // zero.
                        if (stepsDone == 1)
                        {
                            //start tween that updates amount of the resources on target
                            counterTween = DOTween.To(() => (float)this.amount, x =>
                                {
                                    // Rounding away from zero keeps the remaining amount from
                                    // reaching zero early, so the reported collected value hits
                                    // the total only at the end.
                                    this.amount = x > 0 ? Mathf.CeilToInt(x) : Mathf.FloorToInt(x);
                                }, 0, (steps - 1) * stepDelay)
                                .OnUpdate(() =>
                                {
                                    if (onUpdate != null)
                                        onUpdate.Invoke(totalAmount - this.amount);
                                });
                        }

                        // With a single step, both this branch and the one above run in the same
                        // callback.
                        if (stepsDone == steps)
                        {
                            //end tween of target resources counter
                            counterTween.Complete();

                            if (onComplete != null)
                                onComplete.Invoke();

                            Destroy(gameObject);
                        }

                        onReachingTarget.InvokeSafe();

                        if (onResourceReachedTarget != null) 
                            onResourceReachedTarget.Invoke();

                        //destroy flying goods
                        Destroy(go);
                    });

                yield return delay;
            }
        }

    }
}

// Stand-in for UniRx.Triggers (not on NuGet): OnBeginDragAsObservable puts a trigger component on
// the UI object that receives the event system's begin-drag events and pushes each one to the
// subscribers.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UniRx.Triggers
{
    public static class ObservableTriggerExtensions
    {
        public static IObservable<PointerEventData> OnBeginDragAsObservable(this UIBehaviour component)
        {
            var trigger = component.GetComponent<ObservableBeginDragTrigger>();
            return trigger != null ? trigger : component.gameObject.AddComponent<ObservableBeginDragTrigger>();
        }
    }

    public class ObservableBeginDragTrigger : MonoBehaviour, IBeginDragHandler, IObservable<PointerEventData>
    {
        private readonly List<IObserver<PointerEventData>> _observers = new List<IObserver<PointerEventData>>();

        public void OnBeginDrag(PointerEventData eventData)
        {
            foreach (var o in _observers.ToArray()) o.OnNext(eventData);
        }

        public IDisposable Subscribe(IObserver<PointerEventData> observer)
        {
            _observers.Add(observer);
            return new Subscription(() => _observers.Remove(observer));
        }

        private void OnDestroy()
        {
            foreach (var o in _observers.ToArray()) o.OnCompleted();
            _observers.Clear();
        }
    }
}

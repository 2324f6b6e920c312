using System;
using UnityEngine;

namespace SOLVEDEX
{
    public class AnimationEventBridge : MonoBehaviour
    {
        public event Action<string> OnEventRecieved = (str) => { };
        static Action<string> adv;
        public void EventRecieved(string name)
        {
            OnEventRecieved(name);
        }
    }
}

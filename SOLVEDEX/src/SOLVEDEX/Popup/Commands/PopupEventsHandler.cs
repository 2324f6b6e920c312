/*
 * Commands that spawn floating text through PopupManager. The base class passes its text as is,
 * and the localized subclass passes the same field as a key to the localized spawn method. Shorter
 * constructors fill in white, no holder and a 0.5 second fly delay.
 */
namespace SOLVEDEX.Popup.Commands {
    public class FloatingText : PopupCommand {
        protected readonly string Text;
        protected readonly UnityEngine.Color Color;
        protected readonly UnityEngine.Transform Holder;
        protected readonly float FlyDelay;

        /// <summary>
        /// Every shorter overload chains here through this(...), so all four fields are set before
        /// its own body runs. The assignments in those bodies store the same values again.
        /// </summary>
        public FloatingText(string text, UnityEngine.Color color, UnityEngine.Transform holder, float flyDelay) {
            Text = text;
            Color = color;
            Holder = holder;
            FlyDelay = flyDelay;
        }

        public FloatingText(string text, UnityEngine.Color color, UnityEngine.Transform holder) : this(text, color, holder, 0.5f) {
            Text = text;
            Color = color;
            Holder = holder;
        }

        public FloatingText(string text, UnityEngine.Color color) : this(text, color, null, 0.5f) {
            Text = text;
            Color = color;
        }

        /// <summary>
        /// This is the only overload that takes a delay without a colour. FloatingTextLocalized has
        /// no matching overload, so a localized text with a custom delay needs its four-argument
        /// constructor.
        /// </summary>
        public FloatingText(string text, float delay) : this(text, UnityEngine.Color.white, null, delay) {
            Text = text;
            FlyDelay = delay;
        }

        public FloatingText(string text) : this(text, UnityEngine.Color.white, null, 0.5f) {
            Text = text;
        }

        public override void Execute(PopupManager instance) {
            instance.SpawnFloatingText(Text, Color, Holder, FlyDelay);
        }
    }
}


namespace SOLVEDEX.Popup.Commands {
    /// <summary>
    /// Text holds a lookup key here rather than display text. Only Execute differs from the base.
    /// </summary>
    public class FloatingTextLocalized : FloatingText {
        public FloatingTextLocalized(string localizedTextKey, UnityEngine.Color color, UnityEngine.Transform holder, float flyDelay)
            : base(localizedTextKey, color, holder, flyDelay) { }
        
        public FloatingTextLocalized(string localizedTextKey, UnityEngine.Color color, UnityEngine.Transform holder) : base(localizedTextKey, color, holder, 0.5f) { }
        
        /// <summary>
        /// Through the base two-argument overload this ends with a null holder and a 0.5 second
        /// delay.
        /// </summary>
        public FloatingTextLocalized(string localizedTextKey, UnityEngine.Color color) : base(localizedTextKey, color) { }
        
        public FloatingTextLocalized(string localizedTextKey) : base(localizedTextKey) { }
        

        public override void Execute(PopupManager instance) {
            instance.SpawnLocalizedFloatingText(Text, Color, Holder, FlyDelay);
        }
    }
}

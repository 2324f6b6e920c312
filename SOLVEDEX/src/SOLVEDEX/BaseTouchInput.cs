/*
 * Base class for touch input schemes. It holds the shared jump and use buttons, and its default
 * GetKeys reports nothing. It offers a lookup of a pointer's screen position by id and, when a use
 * button exists, attaches that button's UseBtnController. InitForState must run before Render
 * forwards anything to it.
 */
using UnityEngine;

namespace SOLVEDEX {
    public class BaseTouchInput : MonoBehaviour
    {
        [SerializeField]
        protected SimpleTouchButton jumpBtn;

        [SerializeField]
        protected SimpleTouchButton useBtn;

        private UseBtnController _useBtnController;
    
        public virtual int GetKeys() {
            return 0;
        }
        
        public static Vector3 GetPointerPosition(int pointerId) {
            // The EventSystem gives mouse pointers negative ids, so any negative id reads the
            // mouse position.
            if (pointerId < 0) {
                // Mouse
                return Input.mousePosition;
            } else {
                int count = Input.touchCount;
                for (int i = 0; i < count; i++) {
                    Touch t = Input.GetTouch(i);
                    if (t.fingerId == pointerId) {
                        return t.position;
                    }
                }
            }
            
            // Returned when no current touch has this finger id, for example after the finger has
            // lifted.
            return Vector3.zero;
        }

        public void InitForState(GameState gameState) {
            if (useBtn == null) {
                return;
            }

            // Only reached when a use button is assigned; GetComponent then supplies the
            // controller that Render later uses.
            _useBtnController = useBtn.GetComponent<UseBtnController>();
            _useBtnController.Init(gameState);
        }

        public void Render(GameState state) {
            if (_useBtnController != null) {
                _useBtnController.Render(state);
            }
        }
    }
}

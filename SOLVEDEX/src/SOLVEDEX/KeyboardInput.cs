/*
 * Reads the held keys on each call into the same bit mask the touch inputs produce. Nothing stops
 * opposite directions from both being set: holding A and D together gives 4 | 8 = 12.
 */
using UnityEngine;

namespace SOLVEDEX {
    public class KeyboardInput {
        public int GetCurrentKeys() {
            int result = 0;

                if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W)) {
                    result |= 1; // key up
                }

                if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S)) {
                    result |= 2; // key down
                }

                if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A)) {
                    result |= 4; // left
                }

                if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D)) {
                    result |= 8; // right
                }

                // Any one of these five keys sets the weapon bit.
                if (Input.GetKey(KeyCode.LeftControl) || 
                    Input.GetKey(KeyCode.RightControl) ||
                    Input.GetKey(KeyCode.LeftShift) ||
                    Input.GetKey(KeyCode.RightShift) ||
                    Input.GetKey(KeyCode.Space)) {
                    result |= 16; // weapon
                }

            return result;
        }
    }
}

/*
 * Loads an avatar into the sibling AsyncRawImage and fetches that component lazily on the first
 * Setup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    [RequireComponent(typeof(AsyncRawImage))]
    public class HUDAvatarImage : MonoBehaviour
    {
        private AsyncRawImage _image;

        /// <summary>
        /// A null avatar returns early, so whatever image was loaded before stays on screen.
        /// </summary>
        public void Setup(string avatar)
        {
            if (avatar == null)
                return;

            if (_image == null)
            {
                _image = GetComponent<AsyncRawImage>();
            }

            _image.Load(avatar, false);
        }
    }
}

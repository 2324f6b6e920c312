/*
 * Shows a player's avatar either as a loaded image or, when no avatar is set, as a character icon;
 * Setup picks one and hides or clears the other.
 */
using UnityEngine;

namespace SOLVEDEX
{
    [RequireComponent(typeof(AsyncRawImage))]
    public class AvatarImage : MonoBehaviour
    {
        private AsyncRawImage _image;
        private CharacterImage _characterImage;

        public void Setup(string avatar, PBConfig.CharacterConfig charConfig = null)
        {
            if (_characterImage == null)
            {
                _characterImage = GetComponentInChildren<CharacterImage>();
            }

            if (_image == null)
            {
                _image = GetComponent<AsyncRawImage>();
            }

            // Null, empty or the literal "None" all mean no avatar; the character uid comes from
            // charConfig, or a default uid when none is passed.
            if (string.IsNullOrEmpty(avatar) || avatar.Equals("None"))
            {
                string uid = charConfig != null ? charConfig.Uid : CharacterKeyConstants.DefaultCharacterUid;
                if (_characterImage != null)
                {
                    if (_image != null)
                    {
                        // Clearing the raw image keeps a previously loaded avatar from showing
                        // behind the character icon.
                        _image.Clear();
                    }

                    _characterImage.gameObject.SetActive(true);
                    
                    _characterImage.Setup(uid, CharacterPrefabType.UIIcon, false, -1);
                }
            }
            else
            {
                if (_characterImage != null)
                {
                    _characterImage.gameObject.SetActive(false);
                }

                if (_image != null)
                {
                    _image.Load(avatar, false);
                }
            }
        }
    }
}

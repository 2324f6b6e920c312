/*
 * Activates its own object and fills every serialized AvatarImage with a random avatar from the
 * social contacts manager's challenge avatars. Init stores the AppController that these lookups go
 * through, so it must be called first.
 */
using System;
using SOLVEDEX;
using UnityEngine;

[Serializable]
public class HUDSocialChallengeAvatarsPanel : MonoBehaviour
{
    [SerializeField]
    private AvatarImage[] _avatars;
    private AppController _appControl;

    public void Init(AppController appControl)
    {
        _appControl = appControl;
        InitAvatarWidgets();
    }

    private void InitAvatarWidgets()
    {
        gameObject.SetActive(true);
        for (int i = 0; i < _avatars.Length; ++i)
        {
            InitAvatar(i);
        }
    }

    private void InitAvatar(int index)
    {
        _avatars[index].Setup(_appControl.SocialContactsManager.GetSocialChallengeAvatars().GetRandomAvatar(), null);
    }
}

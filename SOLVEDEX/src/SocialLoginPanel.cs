/*
 * Facebook login prompt that the invite panel instantiates. Init must be called before use; it
 * subscribes to the account linker events that OnDestroy removes. The button starts a login and
 * stays disabled until a Facebook link result arrives.
 */
using MinoVo;
using MinoVo.Social;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SocialLoginPanel : MonoBehaviour
{
    [SerializeField] private Button _loginButton;

    private FacebookManager _facebookManager;
    private AccountLinker _accountLinker;

    public void Init(SOLVEDEX.AppController appControll)
    {
        _facebookManager = appControll.AccountManager.FacebookManager;
        _accountLinker = appControll.AccountManager.AccountLinker;

        _accountLinker.OnLinkSuccess += OnLinkSuccessHandler;
        _accountLinker.OnLinkFailed += OnLinkFailedHandler;

        _loginButton.onClick.AddListener(OnLogin);
    }

    private void OnLinkSuccessHandler(AccountType accountType)
    {
        // Results for other account types leave the button disabled state unchanged.
        if (accountType != AccountType.Facebook) return;
        _loginButton.interactable = true;
    }

    private void OnLinkFailedHandler(AccountType accountType)
    {
        if (accountType != AccountType.Facebook) return;
        _loginButton.interactable = true;
    }

    private void OnLogin()
    {
        GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
        _facebookManager.Login();
        // The button stays disabled until a Facebook link success or failure event re-enables it.
        _loginButton.interactable = false;
    }

    private void OnDestroy()
    {
        _accountLinker.OnLinkSuccess -= OnLinkSuccessHandler;
        _accountLinker.OnLinkFailed -= OnLinkFailedHandler;
    }
}

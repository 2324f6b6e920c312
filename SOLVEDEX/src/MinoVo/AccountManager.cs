/*
 * Sets up the local user and its account services, then logs in and loads the player's saved state
 * from the server. Init must run before LoginGrimes, which relies on the config and the local user
 * it creates. LoginGrimes batches the config, login and profile requests. The batch callback
 * decodes the saved game and player, starts the session and hands a LoginInfo to the app
 * controller.
 */
using System;
using Caldavel.Core.Extensions;
using PBGame;
using System.Collections;
using System.Collections.Generic;
using MinoVo.Social;

namespace MinoVo
{
	/// <summary>
	/// Carries everything the login batch loaded; OnLoadingFinished builds it and passes it to the
	/// app controller.
	/// </summary>
	public class LoginInfo
	{
		public IConfig Config { get; set; }
		public PBGameState PbPlayerGame { get; set; }
		public Profile Profile { get; set; }
		public IDictionary Wallet { get; set; }
		public double ServerTime { get; set; }
		public double InstallDate { get; set; }
	}

	/// <summary>
	/// TProfileType is the concrete profile class created and deserialized on login. JKOProfile
	/// returns the local profile cast to it, or null when the profile is of another type.
	/// </summary>
	public class AccountManager<TProfileType> : IAccountManager
		where TProfileType : Profile, new()
	{
		private IAppController _appController;
		private IConfig _config;

		public event Action OnGrimesLoadingFinished;

		public LocalUser LocalUser { get; private set; }

		public TProfileType JKOProfile { get { return LocalUser.Profile as TProfileType; } }

		public IProfileManager ProfileManager { get; private set; }

		public IFriendsManager FriendsManager { get; private set; }

		public AccountLinker AccountLinker { get; private set; }

		public PlatformManager DevicePlatformManager { get; private set; }

		public FacebookManager FacebookManager { get; private set; }

		public AccountManager()
		{
			
		}

		public void Init(IAppController appController)
		{
			_appController = appController;

			LocalUser = new LocalUser(MultiDevice.GetUserId(), appController.LocalizationManager);
			ProfileManager = new ProfileManager(this, _appController.RpcService);
			FriendsManager = new Core.FriendsManager(this, _appController.RpcService);
			AccountLinker = new AccountLinker(this, _appController.RpcService);

			AccountLinker.OnLinkSuccess += OnLinkSuccess;
			AccountLinker.OnMerge += OnMerge;

			DevicePlatformManager = PlatformManager.GetPlatformManager();
			if (DevicePlatformManager != null)
			{
				DevicePlatformManager.Init(this);
			}

			// An existing config is kept, and Init is called on it either way before localization
			// receives it.
			if(_config == null)
				_config = new Config();
			_config.Init();
			_appController.LocalizationManager.SetConfig(_config);

			FacebookManager = new FacebookManager();
			FacebookManager.Init(this);
		}

		private void OnMerge(string newUid, bool isActive, Social.AccountType accountType)
		{
			if (!isActive)
			{
				// Only a conflict with an inactive account switches users: the app restarts and
				// the stored user is replaced by newUid. Conflicts with active accounts are
				// ignored here.
				_appController.Restart();
				MultiDevice.ResetUser();
				MultiDevice.SetUserId(newUid);
			}
		}

		public void LoginGrimes()
		{
			// The config load request is queued alongside login and profile load, all before the
			// single ExecuteRequests call.
			_config.AddLoadRequest(_appController.RpcService);

			_appController.RpcService.AddRequest(RPCFactory.Login());
			_appController.RpcService.AddRequest(RPCFactory.LoadUserProfile(LocalUser.Uid));

			_appController.RpcService.ExecuteRequests(OnLoadingFinished);
		}

		private void OnLoadingFinished(Dictionary<string, RPCResponse> responses)
		{
			UnityEngine.Debug.Log("<color=green>RPCResponse exists</color>");
			// On a null or empty result nothing is loaded, and the app controller is never told
			// that loading finished.
			if (responses == null || responses.Count == 0)
			{
				UnityEngine.Debug.LogError("Server Error loading Player information");
				return;
			}

			// Responses are keyed by RPC method name; this method reads "login" and
			// "user.loadProfile".
			RPCResponse loginResponse = responses["login"];

			var loginData = (IDictionary<string, object>) loginResponse.Result;
			UnityEngine.Debug.Log("<color=green>Login data parsed </color>");
			// saved_player may be missing, in which case a fresh PBPlayer is used. saved_game is
			// required. Both are compressed base64 protobuf.
			string b64SavedPlayer = (string)loginData.Get("saved_player", string.Empty);
			string b64SaveGame = (string)loginData["saved_game"];

			PBGame.PBPlayerGame playerGame = ProtoBufWrapper.DeserializeBytes<PBGame.PBPlayerGame, GameSerializer>(ProtoBufWrapper.BytesFromCompressedBase64(b64SaveGame));
			PBGame.PBPlayer player = b64SavedPlayer.IsNullOrEmpty() ? new PBGame.PBPlayer() : ProtoBufWrapper.DeserializeBytes<PBGame.PBPlayer, GameSerializer>(ProtoBufWrapper.BytesFromCompressedBase64(b64SavedPlayer));
		
			PBGame.PBGameState state = new PBGame.PBGameState{Game = playerGame, Player = player};

			double serverTime = Convert.ToDouble(loginData["server_time"]);
			double installDate = Convert.ToDouble(loginData["install_date"]);
			IDictionary wallet = (IDictionary) loginData["wallet"];

			string sessionId = (string)loginData["session_id"];
			Core.Analytics.StartSession(sessionId);
			_appController.RpcService.SetSessionId(sessionId);

			UnityEngine.Debug.LogFormat("<color=green>Install date in {0} </color>", installDate);

			
			RPCResponse profileLoadResponse = responses["user.loadProfile"];

			var profile = new TProfileType();
			profile.Deserialize(profileLoadResponse.Result as Dictionary<string,object>);

			profile.country = PlatformUtil.GetCurrentCountryCode();
			LocalUser.Profile = profile;

			if (DevicePlatformManager != null)
			{
				DevicePlatformManager.Login();
			}

			LoginInfo info = new LoginInfo
			{
				Profile = profile,
				PbPlayerGame = state,
				Wallet = wallet,
				Config = _config,
				ServerTime = serverTime,
				InstallDate = installDate
			};

			_appController.OnLoadingFinished(info);
		}

		private void OnLinkSuccess(Social.AccountType accountType)
		{
			switch (accountType)
			{
				case AccountType.None:
					break;
				case AccountType.GameCenter:
					break;
				case AccountType.Google:
					break;
				case AccountType.Facebook:
					// Only Facebook links trigger follow-up loading. Other known types do nothing,
					// and undefined values throw.
					FacebookManager.LoadFacebookProfileInfo();
					FacebookManager.LoadSaveFacebookFriends();
					break;
				case AccountType.Line:
					break;
				default:
					throw new ArgumentOutOfRangeException("accountType", accountType, null);
			}
		}

		public void Logout(Social.AccountType accountType)
		{
			switch (accountType)
			{
				// None is the guest account: the platform session is logged out, the app restarts
				// and the stored user is reset.
				case AccountType.None:
					//guest
					if (DevicePlatformManager != null)
					{
						DevicePlatformManager.Logout();
					}
					_appController.PlayerGameManager.RestartApp();
					MultiDevice.ResetUser();
					break;
				case AccountType.GameCenter:
					break;
				case AccountType.Google:
					break;
				case AccountType.Facebook:
					FacebookManager.Logout();
                    // When the user id is the device id itself, the device id is reset too before
                    // the user is reset.
                    if (MultiDevice.GetUserId() == MultiDevice.GetDeviceId())
                        MultiDevice.ResetDeviceId();                    
					MultiDevice.ResetUser();
					break;
				case AccountType.Line:
					break;
				default:
					throw new ArgumentOutOfRangeException("accountType", accountType, null);
			}
		}
	}
}

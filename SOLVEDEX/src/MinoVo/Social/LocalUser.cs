/*
 * Wraps the signed-in player's uid and Profile, deriving display names from the Profile and
 * reading or writing the per-platform account ids stored on it. The name and platform members all
 * read Profile, so it must be assigned after construction before they are used.
 */
using UnityEngine;

namespace MinoVo.Social {
	public class LocalUser {
		public string Uid { get; private set; }
		public string FirstName { 
			get {
				// With no first name set, this shows the localized guest text followed by the
				// first four characters of Uid, so Uid needs at least four characters.
				return string.IsNullOrEmpty(Profile.fbFirstName) ? LocalizedGuestName : Profile.fbFirstName; 
			}
		}
		public string LastName { 
			get { 
					return string.IsNullOrEmpty(Profile.fbLastName) ? string.Empty : Profile.fbLastName;
			}
		}
		public string Fullname { 
			get {  
				// The space is always added, so a user with no last name gets a trailing space,
				// e.g. "Ann ".
				return  FirstName + " " + LastName; 
			} 
		}
        private string LocalizedGuestName
        {
            get { return _localizationManager.getLocalizedText("TXT_GUEST") + Uid.Substring(0, 4); }
        }
		public Profile Profile { get; set; }

		public bool IsLinkedWith(AccountType accountType)
		{
			switch(accountType) 
			{
				case AccountType.GameCenter:
					// A platform counts as linked when its id on the Profile is non-empty; account
					// types without a case report false.
					return string.IsNullOrEmpty(Profile.gcId) == false;
				case AccountType.Google:
					return string.IsNullOrEmpty(Profile.googleId) == false;
				case AccountType.Facebook:
					return string.IsNullOrEmpty(Profile.facebookId) == false;
                case AccountType.Line:
                    return string.IsNullOrEmpty(Profile.lineId) == false;
                default:
					return false;
			}
		}
		public string GetPlatformId (AccountType accountType) 
		{
			switch (accountType) 
			{
				case AccountType.GameCenter:
					return Profile.gcId;
				case AccountType.Google:
					return Profile.googleId;
				case AccountType.Facebook:
					return Profile.facebookId;
				case AccountType.Line:
					return Profile.lineId;
				default:
					return string.Empty;
			}
		}

		public void SetPlatformId (AccountType accountType, string uid) 
		{
			if (Profile == null) {
				Debug.LogError("Profile is null in SetPlatformId");
			}
			switch (accountType) {
				case AccountType.GameCenter:
					Profile.gcId = uid;
					return;
				case AccountType.Google:
					Profile.googleId = uid;
					return;
				case AccountType.Facebook:
					Profile.facebookId = uid;
					return;
				case AccountType.Line:
					Profile.lineId = uid;
					return;
				default:
					return;
			}
		}

        private bool _loadingFriends;
        private ILocalizationManager _localizationManager;

		public LocalUser (string uid, ILocalizationManager localizationManager) 
		{
			Uid = uid;
            _localizationManager = localizationManager;
        }
	} 
}

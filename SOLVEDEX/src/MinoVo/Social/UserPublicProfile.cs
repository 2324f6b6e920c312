/*
 * A read-only public view of another player, filled from a server dictionary and able to tell
 * whether that player has a Facebook or Line id.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MinoVo.Social {
	public class UserPublicProfile
	{
		public string Uid { get; private set; }
		public string FacebookId { get; private set; }
		public string LineId { get; private set; }
		public string Name { get; private set; }
		public string Country { get; private set; }
		public string Avatar { get; private set; }
		public string Skin { get; private set; }
	
		public UserPublicProfile () {}
		public void Deserialize (Dictionary<string, object> data) 
		{
			// Get is given string.Empty as its default, and any value that is not a string becomes
			// null through the as cast.
			Uid = data.Get("uid", string.Empty) as string;
			FacebookId = data.Get("fb_id", string.Empty) as string;
			LineId = data.Get("line_id", string.Empty) as string;
			Name = data.Get("name", string.Empty) as string;
			Country = data.Get("country", string.Empty) as string;
			Avatar = data.Get("avatar", string.Empty) as string;
			Skin = data.Get("skin", string.Empty) as string;
		}

		/// <summary>
		/// Checks to see if profile is linked with global account.
		/// </summary>
		/// <returns><c>true</c>, Linked with provided account type <c>false</c>.</returns>
		/// <param name="accountType">Account type we want to check.</param>
		public bool IsLinkedWith(AccountType accountType)
		{
			// Only Facebook and Line ids are kept on this profile; any other account type logs a
			// warning and returns false.
			switch (accountType) {
                case AccountType.Facebook:
                    {
                        return string.IsNullOrEmpty(FacebookId) == false;
                    }
				case AccountType.Line:
					{
						return string.IsNullOrEmpty(LineId) == false;
					}
				default:
					Debug.LogWarningFormat("Player can not know if this friend is linked to {0}", accountType);
					return false; 
			}
		}
	}
}

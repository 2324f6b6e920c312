/*
 * Value type holding one friend's id, names and picture, filled by its single constructor.
 */
namespace MinoVo.Social
{
	public struct InvitableFriend {
		public string FBID;
		public string FullName;
		public string FirstName;
		public string LastName;
		public string Avatar;

		public InvitableFriend(string id, string f_name, string l_name, string picture) {
			FBID = id;
			FirstName = f_name;
			LastName = l_name;
			// A null name part counts as empty here, so "Ann" and null give "Ann ".
			FullName = f_name + " " + l_name;
			Avatar = picture;
		}
	};
}

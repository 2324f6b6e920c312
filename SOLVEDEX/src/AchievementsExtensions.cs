using System;
using System.Linq;


public static class AchievementsExtensions {
	/// <summary>
	/// Pairs a category enum name with its value. IsDefault is true for the zero-initialized pair
	/// that FirstOrDefault returns on no match, and for any name not in the category table.
	/// </summary>
	struct CategoryPair {
		public string Name;
		public AchievementsManager.Category Code;
		public bool IsDefault {get { var name = Name; return string.IsNullOrEmpty(Name) || _achievementsCategoryCode.All(a => !string.Equals(a.Name, name));}}
	}
	struct TypePair {
		public string Name;
		public AchievementsManager.Type Code;
		public bool IsDefault {get { var name = Name; return string.IsNullOrEmpty(Name) || _achievementTypeCodes.All(a => !string.Equals(a.Name, name));}}
	}

	static readonly CategoryPair[] _achievementsCategoryCode = Enum.GetNames(typeof(AchievementsManager.Category)).Select(a => new CategoryPair { Name = a, Code = (AchievementsManager.Category)Enum.Parse(typeof(AchievementsManager.Category), a) }).ToArray();
	static readonly AchievementsManager.State[] _achievementStateCodes = Enum.GetValues(typeof(AchievementsManager.State)).Cast<AchievementsManager.State>().ToArray();
	/// <summary>
	/// Type names are stored lowercased with Hidden left out, so lookups need an exact lowercase
	/// match and AchievementType never returns Hidden.
	/// </summary>
	static readonly TypePair[] _achievementTypeCodes = Enum.GetNames(typeof(AchievementsManager.Type)).Except(new []{AchievementsManager.Type.Hidden.ToString()}).Select(a => new TypePair { Name = a.ToLower(), Code = (AchievementsManager.Type)Enum.Parse(typeof(AchievementsManager.Type), a) }).ToArray();
	/// <summary>
	/// The unlocked set below contains both achieved codes, so every achieved state also counts as
	/// unlocked.
	/// </summary>
	static readonly int[] _achievementCodesAchieved = {1, 2};
	static readonly int[] _achievementCodesUnlocked = {-1, 0, 1, 2};

	static AchievementsExtensions() {
		Array.ForEach(_achievementsCategoryCode, a => string.Intern(a.Name));
	}


	/// <summary>
	/// A null state is never unlocked, achieved, rewarded or visible.
	/// </summary>
	public static bool IsUnlocked(this PBGame.AchievementsState source) {
		return source != null && _achievementCodesUnlocked.Contains(source.StateCode);
	}
	public static bool IsAchieved(this PBGame.AchievementsState source) {
		return source != null && _achievementCodesAchieved.Contains(source.StateCode);
	}
	public static bool IsRewarded(this PBGame.AchievementsState source) {
		return source != null && source.StateCode == 2;
	}
	public static bool IsVisible(this PBGame.AchievementsState source) {
		return source != null && !(source.StateCode == -3);
	}
	public static AchievementsManager.Category Category(this PBConfig.AchievementsConfig source) {
		// The name match is case-sensitive; a null config, a null code or an unknown name all fall
		// back to Category.All.
		var code = _achievementsCategoryCode.FirstOrDefault(a => string.Equals(a.Name, source?.CategoryCode));
		return code.IsDefault ? AchievementsManager.Category.All : code.Code;
	}
	/// <summary>
	/// A FrameType like "!gold" is trimmed to "gold"; if that names a type, its code is returned
	/// and the out flag is true because the trim shortened the string. Without a leading '!', or
	/// with an unknown name, the flag is false, and unknown or missing names give Type.Default.
	/// </summary>
	public static AchievementsManager.Type AchievementType(this PBConfig.AchievementsConfig source, out bool overideBackFrameBehaviour) {
		var name = source?.FrameType?.TrimStart('!');
		var code = name == null ? new TypePair() : _achievementTypeCodes.FirstOrDefault(a => string.Equals(a.Name, name));

		overideBackFrameBehaviour = name != null && source.FrameType != null && name.Length != source.FrameType.Length && !code.IsDefault;
		return code.IsDefault ? AchievementsManager.Type.Default : code.Code;
	}
	/// <summary>
	/// A null state is looked up as code -3; any code that is not a defined State value comes back
	/// as the raw value -2.
	/// </summary>
	public static AchievementsManager.State State(this PBGame.AchievementsState source) {
		var code = source == null ? -3 : source.StateCode;
		var index = Array.FindIndex(_achievementStateCodes, a => (int)a == code);
		return index == -1 ? (AchievementsManager.State)(-2) : _achievementStateCodes[index];
	}

	/// <summary>
	/// Layout is comma-separated: one part is the order, two parts are row and col, and three or
	/// more are order, row and col, with extra parts ignored. Slots not given stay -1, while a part
	/// that int.TryParse rejects in the two- or three-part forms becomes 0. Returns true when any
	/// slot is not -1.
	/// </summary>
	static bool ParseLayout(string layout, out int order, out int row, out int col) {
		var groupLocation = (layout ?? string.Empty).Split(new []{','});

		switch(groupLocation.Length) {
		case 0:
			order = col = row = -1;
			break;
		case 1:
			col = row = -1;
			// For example, "" or "x" leaves order at -1, so the method returns false.
			if (!int.TryParse(groupLocation[0], out order)) order = -1;
			break;
		case 2:
			order = -1;
			int.TryParse(groupLocation[0], out row);
			int.TryParse(groupLocation[1], out col);
			break;
		default:
			int.TryParse(groupLocation[0], out order);
			int.TryParse(groupLocation[1], out row);
			int.TryParse(groupLocation[2], out col);
			break;
		}

		return order != -1 || row != -1 || col != -1;
	}

	public static bool ParseGroupOrder(this PBConfig.AchievementsConfig source, out int order) {
		// cache takes both row and col, which this caller ignores.
		int cache;
		// "5" gives order 5 and true; "3,4" leaves order at -1 and gives false.
		return ParseLayout(source?.Layout ?? string.Empty, out order, out cache, out cache) && order != -1;
	}
	public static bool ParseGroupAbsLocation(this PBConfig.AchievementsConfig source, out int row, out int col) {
		int cache;
		// "3,4" or "1,3,4" gives row 3, col 4 and true; a lone "5" leaves both at -1 and gives
		// false.
		return ParseLayout(source?.Layout ?? string.Empty, out cache, out row, out col) && row != -1 && col != -1;
	}
}

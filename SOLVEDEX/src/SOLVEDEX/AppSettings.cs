/*
 * Stores the game's color palettes and a few tuning values in a Unity ScriptableObject asset.
 * Callers read them through getters keyed by player index, game mode or character uid.
 * Player-indexed colors come from ColorSet objects, which map indices 0 to 3 onto the four fields
 * of a ColorSchema; arena cell colors come from one group object per mode. OnEnable gives five
 * ColorSets a default schema, and their Reset copies it into Current. The nested group classes
 * each have a Reset that writes fixed colors. The multiplier container keeps parallel id and value
 * arrays whose slots can be freed and reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace SOLVEDEX
{
	/// <summary>
	/// The menu entry creates the asset under the file name built from the constant below,
	/// appSettings.asset.
	/// </summary>
	[CreateAssetMenu(fileName = RESOURECE_FILE_NAME_S + ".asset", menuName = "MinoVo/Application settings asset")]
	public class AppSettings : ScriptableObject
	{
		public const string RESOURECE_FILE_NAME_S = "appSettings";

		[SerializeField, Header("Character Title Colors")]
		private Color32 _characterTitlesColor;
		[SerializeField]
		private Color32 _localPlayerTitleColor;
		[SerializeField]
		private Color32 _enemyPlayerTitleColor;
		[SerializeField]
		private ColorSet _characterTitlesOutlineColors;

		[SerializeField, Header("Arena Cell Color")]
		private DeathMatchArenaCellGroupSet _deathMatchArenaCellGroup;
		[SerializeField]
		private HotPotatoArenaCellGroupSet _hotPotatoArenaCellGroup;
		[SerializeField]
		private CaptureTheFlagArenaCellGroupSet _captureTheFlagArenaCellGroup;
		[SerializeField]
		private CoinCollectArenaCellGroupSet _collectItemsArenaCellGroup;

		[SerializeField, Header("Character Selection Cell")]
		private CharacterSelectionScreenMultContainer _characterSelectionScreenMult;

		[SerializeField, Header("Achievements Screen Settings")]
		private AchievementsColorGroupSet _achievementsColorGroup;

		[SerializeField, Header("-- legacy")]
		private ColorSet _backgroundColors;
		[SerializeField]
		private ColorSet _emptyScoreColors;
		[SerializeField]
		private ColorSet _scoreOutlineColors;
		[SerializeField]
		private ColorSet _crownColors;
		/// <summary>
		/// The initializer only seeds newly created assets; a value saved in the asset replaces it
		/// on load.
		/// </summary>
		[SerializeField]
		private float _headProgressSpeed = 1f;

		public float HeadProgressSpeed { get { return _headProgressSpeed; } }
		public bool PlayButtonSoundWhilePopupOverlapping = true;
		public bool PlayWindowSoundWhilePopupOverlapping = true;


		/// <summary>
		/// Unity calls OnEnable whenever the asset is loaded or enabled. ColorSet._default is
		/// private and not marked SerializeField, so it is never saved with the asset and must be
		/// supplied again here on every load, before any Reset on these five sets.
		/// </summary>
		private void OnEnable()
		{
			_characterTitlesOutlineColors.SetDefault(new ColorSchema
			{
				Red = new Color32(188, 29, 55, 255),
				Blue = new Color32(0, 123, 167, 255),
				Green = new Color32(6, 137, 27, 255),
				Orange = new Color32(183, 72, 10, 255)
			});
			_backgroundColors.SetDefault(new ColorSchema
			{
				Red = new Color32(210, 62, 85, 255),
				Blue = new Color32(87, 207, 243, 255),
				Green = new Color32(52, 213, 75, 255),
				Orange = new Color32(255, 150, 52, 255)
			});
			_emptyScoreColors.SetDefault(new ColorSchema
			{
				Red = new Color32(255, 43, 93, 255),
				Blue = new Color32(98, 143, 248, 255),
				Green = new Color32(85, 255, 152, 255),
				Orange = new Color32(255, 216, 134, 255)
			});
			_scoreOutlineColors.SetDefault(new ColorSchema
			{
				Red = new Color32(73, 1, 18, 255),
				Blue = new Color32(0, 143, 248, 255),
				Green = new Color32(5, 89, 23, 255),
				Orange = new Color32(83, 65, 3, 255)
			});
			_crownColors.SetDefault(new ColorSchema
			{
				Red = new Color32(145, 0, 34, 255),
				Blue = new Color32(0, 43, 140, 255),
				Green = new Color32(40, 149, 83, 255),
				Orange = new Color32(204, 139, 8, 255)
			});
		}


		/// <summary>
		/// CollectItems, HotPotato and TeamCaptureTheFlag have their own groups; every other mode,
		/// Deathmatch and TeamFootball included, falls through to the deathmatch group. The next
		/// two getters repeat this same chain, so a new mode-specific group has to be added to all
		/// three.
		/// </summary>
		public Color32 GetArenaCellHighlightColor(GameMode mode)
		{
			return mode == GameMode.CollectItems ? _collectItemsArenaCellGroup.HighlightingColor :
				mode == GameMode.HotPotato ? _hotPotatoArenaCellGroup.HighlightingColor :
				mode == GameMode.TeamCaptureTheFlag ? _captureTheFlagArenaCellGroup.HighlightingColor :
				_deathMatchArenaCellGroup.HighlightingColor;
		}

		public Color32 GetArenaCellBackgroundColor(GameMode mode)
		{
			return mode == GameMode.CollectItems ? _collectItemsArenaCellGroup.BackGroundColor :
				mode == GameMode.HotPotato ? _hotPotatoArenaCellGroup.BackGroundColor :
				mode == GameMode.TeamCaptureTheFlag ? _captureTheFlagArenaCellGroup.BackGroundColor :
				_deathMatchArenaCellGroup.BackGroundColor;
		}

		public Color32 GetArenaCellBottomColor(GameMode mode)
		{
			return mode == GameMode.CollectItems ? _collectItemsArenaCellGroup.BottomColor :
				mode == GameMode.HotPotato ? _hotPotatoArenaCellGroup.BottomColor :
				mode == GameMode.TeamCaptureTheFlag ? _captureTheFlagArenaCellGroup.BottomColor :
				_deathMatchArenaCellGroup.BottomColor;
		}



		public Color32 GetPlayerTitleColor(int idx)
		{
			return _characterTitlesColor;
		}

		public Color32 GetLocalPlayerTitleColor()
		{
			return _localPlayerTitleColor;
		}

		public Color32 GetEnemyPlayerTitleColor()
		{
			return _enemyPlayerTitleColor;
		}

		/// <summary>
		/// The index goes through ColorSet's indexer: 0 to 3 pick Red, Blue, Green and Orange of
		/// Current, and any other value yields cyan.
		/// </summary>
		public Color32 GetPlayerTitleOutlineColor(int idx)
		{
			return _characterTitlesOutlineColors[idx];
		}

		/// <summary>
		/// A uid with no entry in the container gets a multiplier of 1.
		/// </summary>
		public float GetMultForCharatcer(string uid)
		{
			return _characterSelectionScreenMult[uid];
		}

		/// <summary>
		/// Returns the stored group object itself rather than a copy, so edits made through it
		/// change this asset's colors.
		/// </summary>
		public AchievementsColorGroupSet GetAchievementsColorPalete()
		{
			return _achievementsColorGroup;
		}


		public Color32 GetPlayerBackgroundColor(int idx)
		{
			return _backgroundColors[idx];
		}
		public Color32 GetPlayerEmptyScoreColor(int idx)
		{
			return _emptyScoreColors[idx];
		}
		public Color32 GetPlayerOutlineColor(int idx)
		{
			return _scoreOutlineColors[idx];
		}
		public Color32 GetPlayerCrownColor(int idx)
		{
			return _crownColors[idx];
		}

		[Serializable]
		public class ColorSchema
		{
			public Color32 Red;
			public Color32 Blue;
			public Color32 Green;
			public Color32 Orange;
		}

		/// <summary>
		/// Current is the serialized, inspector-edited schema; _default lives only in memory and is
		/// set by the owning asset's OnEnable.
		/// </summary>
		[Serializable]
		public class ColorSet : IResetable
		{
			public ColorSchema Current;
			private ColorSchema _default;

			public void SetDefault(ColorSchema schema)
			{
				_default = schema;
			}

			/// <summary>
			/// Builds a new schema and copies each color into it, so later edits to Current do not
			/// reach the default schema object.
			/// </summary>
			public void Reset()
			{
				Current = new ColorSchema
				{
					Red = _default.Red,
					Blue = _default.Blue,
					Green = _default.Green,
					Orange = _default.Orange
				};
			}

			public Color32 this[int index]
			{
				get
				{
					// For example, index 2 returns Current.Green, while 4 or -1 returns Color.cyan
					// converted to Color32.
					return index == 0 ? Current.Red :
						index == 1 ? Current.Blue :
						index == 2 ? Current.Green :
						index == 3 ? Current.Orange : (Color32)Color.cyan;
				}
			}
		}

		/// <summary>
		/// The base class only adds the Reset contract; each subclass declares its own three color
		/// fields, so AppSettings reads them through the concrete types.
		/// </summary>
		public abstract class ArenaCellGroupSet : IResetable
		{
			public abstract void Reset();
		}

		[Serializable]
		public class DeathMatchArenaCellGroupSet : ArenaCellGroupSet
		{
			[SerializeField]
			public Color32 HighlightingColor;
			[SerializeField]
			public Color32 BackGroundColor;
			[SerializeField]
			public Color32 BottomColor;

			/// <summary>
			/// The float Color values are converted implicitly to Color32 byte channels on
			/// assignment, so 1f becomes 255 and 0f becomes 0.
			/// </summary>
			public override void Reset()
			{
				HighlightingColor = new Color(1f, 0.745f, 0.1921f, 1);
				BackGroundColor = new Color(0.9921f, 0.5607f, 0f, 1);
				BottomColor = new Color(0.9411f, 0.4784f, 0.0274f, 1);
			}
		}

		[Serializable]
		public class HotPotatoArenaCellGroupSet : ArenaCellGroupSet
		{
			[SerializeField]
			public Color32 HighlightingColor;
			[SerializeField]
			public Color32 BackGroundColor;
			[SerializeField]
			public Color32 BottomColor;

			public override void Reset()
			{
				HighlightingColor = new Color(0.3686f, 1f, 0.5294f, 1);
				BackGroundColor = new Color(0.1251f, 0.8588f, 0.2196f, 1);
				BottomColor = new Color(0.0862f, 0.6509f, 0.1607f, 1);
			}
		}

		[Serializable]
		public class CaptureTheFlagArenaCellGroupSet : ArenaCellGroupSet
		{
			[SerializeField]
			public Color32 HighlightingColor;
			[SerializeField]
			public Color32 BackGroundColor;
			[SerializeField]
			public Color32 BottomColor;

			public override void Reset()
			{
				HighlightingColor = new Color(1f, 0.4901f, 0.5411f, 1);
				BackGroundColor = new Color(0.9921f, 0.196f, 0.5294f, 1);
				BottomColor = new Color(0.7411f, 0.1254f, 0.2745f, 1);
			}
		}

		[Serializable]
		public class CoinCollectArenaCellGroupSet : ArenaCellGroupSet
		{
			[SerializeField]
			public Color32 HighlightingColor;
			[SerializeField]
			public Color32 BackGroundColor;
			[SerializeField]
			public Color32 BottomColor;

			public override void Reset()
			{
				HighlightingColor = new Color(0.345f, 0.9176f, 1f, 1);
				BackGroundColor = new Color(0f, 0.5803f, 0.8666f, 1);
				BottomColor = new Color(0.0666f, 0.4823f, 0.6862f, 1);
			}
		}

		/// <summary>
		/// _ids and _mults are parallel arrays: the multiplier for _ids[i] is _mults[i], and a null
		/// in _ids marks a free slot.
		/// </summary>
		[Serializable]
		public class CharacterSelectionScreenMultContainer : IEnumerable<string>
		{
			[SerializeField]
			private string[] _ids;
			[SerializeField]
			private float[] _mults;

			public float this[string id]
			{
				get
				{
					// A linear search over _ids, run twice on a hit; an id that isn't present
					// yields 1.
					return Array.IndexOf(_ids, id) == -1 ? 1 : _mults[Array.IndexOf(_ids, id)];
				}
			}

			/// <summary>
			/// Reuses the id's own slot, else the first null slot, else grows _ids by one. Example:
			/// _ids = ["a", null] and _mults = [1.2, 0.8]; Set("b", 2) finds the null at index 1
			/// and writes "b" and 2 there without resizing. Null or empty ids are ignored.
			/// </summary>
			public void Set(string id, float mult)
			{
				if (String.IsNullOrEmpty(id)) return;
				var idx = Array.IndexOf(_ids, id);
				if (idx == -1)
				{
					idx = Array.IndexOf(_ids, null);
					if (idx == -1)
					{
						Array.Resize(ref _ids, _ids.Length + 1);
						idx = _ids.Length - 1;
					}
				}
				// _mults only grows to match _ids; the new element starts at 0 and is overwritten
				// just below.
				if (_mults.Length < _ids.Length)
				{
					Array.Resize(ref _mults, _ids.Length);
				}
				_ids[idx] = id;
				_mults[idx] = mult;
			}

			/// <summary>
			/// Frees the slot by nulling the id only. The old value stays in _mults until Set
			/// reuses the slot, and neither array ever shrinks.
			/// </summary>
			public void Remove(string id)
			{
				var idx = Array.IndexOf(_ids, id);
				if (idx != -1)
				{
					_ids[idx] = null;
				}
			}

			public int Count
			{
				get
				{
					// Counts only non-null ids, so after Remove it can be smaller than
					// _ids.Length.
					return _ids.Count(a => !ReferenceEquals(null, a));
				}
			}

			public IEnumerator<string> GetEnumerator()
			{
				// ToList takes a snapshot, so Set or Remove calls during a foreach do not affect
				// the iteration.
				return _ids.Where(a => !ReferenceEquals(null, a)).ToList().GetEnumerator();
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}

		[Serializable]
		public class AchievementsColorGroupSet : IResetable
		{
			[SerializeField]
			public Color32 SelectionBase;
			[SerializeField]
			public Color32 IndividualBase;
			[SerializeField]
			public Color32 BronzeBase;
			[SerializeField]
			public Color32 SilverBase;
			[SerializeField]
			public Color32 GoldBase;
			[SerializeField]
			public Color32 LockedTintBase;

			/// <summary>
			/// Fixed values; SelectionBase and SilverBase share one color, as do IndividualBase and
			/// LockedTintBase.
			/// </summary>
			public void Reset()
			{
				SelectionBase = new Color32(219, 244, 255, 255);
				IndividualBase = new Color32(13, 96, 136, 255);
				BronzeBase = new Color32(149, 83, 58, 255);
				SilverBase = new Color32(219, 244, 255, 255);
				GoldBase = new Color32(206, 62, 87, 255);
				LockedTintBase = new Color32(13, 96, 136, 255);
			}
		}

		/// <summary>
		/// In this file it is implemented by ColorSet, the arena cell groups and the achievements
		/// group; each Reset puts back built-in colors.
		/// </summary>
		public interface IResetable
		{
			void Reset();
		}
	}
}

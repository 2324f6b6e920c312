/*
 * Swaps sprite-based attachments on a Spine character skeleton to show a player's weapon and boot
 * power-ups. The constructor looks up the weapon and boot slots, then builds every attachment up
 * front from sprites under Resources/SpriteAttachments. After that, SetAttachmentsForPlayer and
 * Reset only assign prebuilt attachments to the slots that were found. A missing slot is logged in
 * the constructor and skipped afterwards, and a missing sprite yields a null attachment.
 */
using System;
using System.Collections.Generic;
using Spine;
using Spine.Unity.Modules.AttachmentTools;
using UnityEngine;

namespace SOLVEDEX
{
	public class CharacterSkeletonAttachmentController
	{
		/// <summary>
		/// Filled once in LoadAttachments with an entry for every WeaponType value, holding null
		/// where no sprite exists.
		/// </summary>
		private readonly Dictionary<Player.WeaponType, Attachment> _weaponAttachments = new Dictionary<Player.WeaponType, Attachment>();

		private Slot _weaponSlot;
		private Slot _rightBootSlot;
		private Slot _leftBootSlot;

		private Attachment _hermesLeftBootAttachment;
		private Attachment _hermesRightBootAttachment;

		private Attachment _icarusLeftBootAttachment;
		private Attachment _icarusRightBootAttachment;

		/// <summary>
		/// Static, so every instance shares one shader lookup, done once.
		/// </summary>
		private static Shader _shader;

		public CharacterSkeletonAttachmentController(Skeleton skeleton)
		{
			FindSlots(skeleton);
			LoadAttachments();
		}

		private Shader Shader
		{
			// Looks up the Spine skeleton shader on first use and caches it in the static field.
			get { return _shader ?? (_shader = Shader.Find("Spine/Skeleton")); }
		}

		public void Reset()
		{
			// Passing the None values clears the boots and sets whatever attachment is stored for
			// WeaponType.None.
			SetPassivePowerUpAttachment(Player.PassivePowerUp.None);
			SetJumpPowerUpAttachment(Player.JumpPowerUp.None);
			SetWeaponAttachments(Player.WeaponType.None);
		}

		public void SetAttachmentsForPlayer(Player player)
		{
			SetPassivePowerUpAttachment(player.PlayerPassivePowerUp);
			SetJumpPowerUpAttachment(player.PlayerJumpPowerUp);
			SetWeaponAttachments(player.PlayerWeaponType);
		}

		private void FindSlots(Skeleton skeleton)
		{
			_weaponSlot = skeleton.FindSlot("Weapon");
			_rightBootSlot = skeleton.FindSlot("RightBoot");
			_leftBootSlot = skeleton.FindSlot("LeftBoot");

			if (_weaponSlot == null)
			{
				Debug.LogWarningFormat("Weapon slot not found");
			}

			if (_rightBootSlot == null)
			{
				Debug.LogWarningFormat("RightBoot slot not found");
			}

			if (_leftBootSlot == null)
			{
				Debug.LogWarningFormat("LeftBoot slot not found");
			}
		}

		private void LoadAttachments()
		{
			_hermesLeftBootAttachment = LoadAttachment("HermesBoot");
			// Each side comes from its own LoadAttachment call on the same sprite, so each boot
			// slot gets the result of a separate call.
			_hermesRightBootAttachment = LoadAttachment("HermesBoot");

			_icarusLeftBootAttachment = LoadAttachment("IcarusBoot");
			_icarusRightBootAttachment = LoadAttachment("IcarusBoot");

			foreach (Player.WeaponType weaponType in Enum.GetValues(typeof (Player.WeaponType)))
			{
				// The enum name is the sprite name, so a weapon value loads SpriteAttachments/
				// followed by that value's name.
				_weaponAttachments.Add(weaponType, LoadAttachment(weaponType.ToString()));
			}
		}

		private Attachment LoadAttachment(string name)
		{
			var sprite = Resources.Load<Sprite>("SpriteAttachments/" + name);
			// Returns null when the sprite is missing, and the setters check for that before
			// assigning.
			return sprite == null ? null : sprite.ToRegionAttachmentPMAClone(Shader);
		}

		private void SetPassivePowerUpAttachment(Player.PassivePowerUp passivePowerUp)
		{
			switch (passivePowerUp)
			{
				case Player.PassivePowerUp.HermesBoots:
					// A slot is set only if both the slot and the attachment exist, so a missing
					// sprite leaves the slot's current attachment in place.
					if (_leftBootSlot != null && _hermesLeftBootAttachment != null)
					{
						_leftBootSlot.Attachment = _hermesLeftBootAttachment;
					}

					if (_rightBootSlot != null && _hermesRightBootAttachment != null)
					{
						_rightBootSlot.Attachment = _hermesRightBootAttachment;
					}

					break;

				case Player.PassivePowerUp.IcarusBoots:
					if (_leftBootSlot != null && _icarusLeftBootAttachment != null)
					{
						_leftBootSlot.Attachment = _icarusLeftBootAttachment;
					}

					if (_rightBootSlot != null && _icarusRightBootAttachment != null)
					{
						_rightBootSlot.Attachment = _icarusRightBootAttachment;
					}

					break;

				case Player.PassivePowerUp.None:
				// Bubble shows no boots, so it clears both boot slots just as None does.
				case Player.PassivePowerUp.Bubble:
					if (_leftBootSlot != null && _leftBootSlot.Attachment != null)
					{
						_leftBootSlot.Attachment = null;
					}

					if (_rightBootSlot != null && _rightBootSlot.Attachment != null)
					{
						_rightBootSlot.Attachment = null;
					}

					break;
			}
		}

		private void SetJumpPowerUpAttachment(Player.JumpPowerUp jumpPowerUp)
		{
		}

		private void SetWeaponAttachments(Player.WeaponType weaponType)
		{
			Attachment attachment;
			// Every defined enum value has an entry, so the lookup succeeds, and an entry that is
			// null clears the weapon slot.
			if (_weaponSlot != null && _weaponAttachments.TryGetValue(weaponType, out attachment))
			{
				_weaponSlot.Attachment = attachment;
			}
		}
	}
}

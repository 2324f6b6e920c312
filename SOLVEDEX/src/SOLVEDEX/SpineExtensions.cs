/*
 * Switches a Spine skeleton to another skin and at once swaps that skin's attachments into the
 * slots' setup attachments. The string overload finds the skin by name; when it is missing, it
 * logs and falls back to the skin named "default". It then hands off to the Skin overload.
 */
using UnityEngine;
using Spine;

namespace SOLVEDEX
{
    public static class SpineExtensions
    {
        public static void SetSkinReplaceAttachments(this Skeleton skeleton, string skinName)
        {
            var skin = skeleton.data.FindSkin(skinName);
            if (skin == null)
            {
                Debug.LogErrorFormat("Skin {0} not found in {1} skeleton", skinName, skeleton.Data.Name);
                skeleton.SetSkinReplaceAttachments("default");
                return;
            }

            skeleton.SetSkinReplaceAttachments(skin);
        }

        public static void SetSkinReplaceAttachments(this Skeleton skeleton, Skin newSkin)
        {
            if (newSkin != null)
            {
                var slots = skeleton.slots;
                for (int i = 0, n = slots.Count; i < n; i++)
                {
                    Slot slot = slots.Items[i];

                    string attachmentName = slot.data.attachmentName;
                    if (attachmentName != null)
                    {
                        // Looks up by slot index and the slot's setup attachment name; slots the
                        // new skin lacks keep their current attachment.
                        Attachment attachment = newSkin.GetAttachment(i, attachmentName);
                        if (attachment != null)
                        {
                            slot.Attachment = attachment;
                        }
                    }
                }
            }
            // Assigned even when newSkin is null, which clears the skin without touching any
            // attachment.
            skeleton.skin = newSkin;
        }
    }
}

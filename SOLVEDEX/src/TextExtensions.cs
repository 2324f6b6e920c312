/*
 * Helpers for UI text strings. BreakLines turns escaped line breaks into real ones, and
 * MeasureLength estimates a string's pixel width by adding up each character's advance in the
 * target's font at its font size.
 */
using UnityEngine;
using UnityEngine.UI;

public static class TextExtensions {
    // Texts from config spell line breaks as the two characters \n; turns them into real ones.
    public static string BreakLines(this string text) {
        return text.Replace("\\n", "\n");
    }

    static int MeasureLength(this Text target, string text) {
        // Returns 0 when there is no target or the text is null or empty, so callers can skip
        // their own checks.
        if (target == null
            || string.IsNullOrEmpty(text)) {
            return 0;
        }

        int length = 0;
        Font font = target.font;
        int fontSize = target.fontSize;
        char[] chars = text.ToCharArray();

        int spaces = 0;
        int zeroS = 0;
        for (int i = 0; i < chars.Length; ++i) {
            CharacterInfo characterInfo;
            font.GetCharacterInfo(chars[i], out characterInfo, fontSize);
            length += characterInfo.advance;
            zeroS = zeroS > characterInfo.advance ? zeroS : characterInfo.advance;
            if (characterInfo.advance == 0)
                spaces++; //space is 0 length
        }
        // Each zero-advance character is charged the widest advance found anywhere in the string.
        // For example, advances 10, 0 and 12 give 22 + 1 × 12 = 34.
        int correct = spaces * zeroS + length;
        return correct;
    }
}

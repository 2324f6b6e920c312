/*
 * Feeds a looping horizontal snap scroll with a fixed list of characters. Init copies the list,
 * sizes the scroll to its count, loads each character's UI skin prefab from Resources, refills the
 * cells and centers the scroll on the selected character. Cells read their character back by
 * position through GetCharacterByIndex. Grade changes reach subscribers through
 * InvokeGradeChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class CharacterScroller : MonoBehaviour
    {
        public AppController AppController { get; private set; }

        public event Action<CharacterGrade> OnGradeChangedEvent;

        public LoopHorizontalScrollRectSnap Scroll { get; private set; }
        List<Character> _charactersToShow;

        public void Init(AppController appController, IEnumerable<Character> characters, Character selectedChar)
        {
            AppController = appController;

            Scroll = GetComponentInChildren<LoopHorizontalScrollRectSnap>();

            
            // The list is copied, so later index lookups read this snapshot rather than the
            // caller's sequence.
            _charactersToShow = characters.ToList();

            Scroll.totalCount = _charactersToShow.Count;

            // Preload characters
            foreach (var character in characters) {
                Resources.Load<GameObject>(character.GetPrefabName(CharacterPrefabType.UISkin)); 
            }

            Scroll.RefillCells();

            // If selectedChar is not in the list, FindIndex returns -1, and that value is passed
            // to CenterOnItemWithIndex as is.
            int initialCenter = _charactersToShow.FindIndex(x => x == selectedChar);

            Scroll.CenterOnItemWithIndex(initialCenter);
        }

        public void InvokeGradeChanged(CharacterGrade grade)
        {
            OnGradeChangedEvent.SafeInvoke(grade);
        }

        public Character GetCharacterByIndex(int index)
        {
            // Indices outside 0 to Count-1 throw ArgumentOutOfRangeException from the list
            // indexer.
            return _charactersToShow[index];
        }
    }
}

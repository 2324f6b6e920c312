/*
 * Groups the characters of one family in the order they were added and decides which member to
 * show. It can return a member by grade, the first not retired, a priority pick or the previous
 * member, or build a looping sequence starting from a given character.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLVEDEX
{
    public class CharacterFamily
    {
        public string Uid { get; private set; }
        public int CharacterCount { get { return _characters.Count; } }

        public bool AnyIsUpgradable { get { return _characters.Any(a => a.IsUpgradable); } }
        private readonly List<Character> _characters = new List<Character>();


        /// <summary>
        /// Falls back to the last member when all members are retired; an empty family throws here.
        /// </summary>
        public Character FirstNotRetiredCharacter { get { return _characters.FirstOrDefault(c => !c.IsRetired) ?? _characters[_characters.Count - 1]; } }

        public CharacterFamily(string uid)
        {
            Uid = uid;
        }



        public void Add(Character character)
        {
            _characters.Add(character);
        }

        public Character GetCharacter(CharacterGrade grade)
        {
            return _characters.FirstOrDefault(a => a.Grade.Equals(grade));
        }

        public Character GetHighPriorityCharacter()
        {
            Character result = null;

            // At first show notRetired character
            if (_characters.Any(a => a.IsAvailableToPlay && !a.IsRetired))
            {
                // LINQ OrderBy is stable and each call re-sorts the whole list, so the last key
                // dominates. Available characters come first, then upgradable ones, and higher
                // grade breaks any remaining ties.
                result = _characters.OrderByDescending(a => a.Grade).OrderByDescending(a => a.IsUpgradable).OrderByDescending(a => a.IsAvailableToPlay).First();
            }
            else
            {
                // The same stacking applies here: IsOwned ascending is the primary key and lower
                // grade breaks ties. An empty family reaches this branch, and First throws.
                result = _characters.OrderBy(a => a.Grade).OrderBy(a => a.IsOwned).First();
            }

            return result;
        }

        public Character GetPreviousCharacter(Character character)
        {
            int index = _characters.FindIndex(c => c.Uid.Equals(character.Uid));
            index--;
            // An unknown character gives FindIndex -1, which becomes -2; the first member becomes
            // -1. Both return null.
            if (index < 0)
            {
                return null;
            }
            return _characters[index];
        }

        public Minovo.Core.Components.LoopDeque<Character> GetCharacterLoopDeque(Character firstCharacter = null)
        {
            var deque = new Minovo.Core.Components.LoopDeque<Character>(_characters);
            if (firstCharacter != null) deque.RollUntil(firstCharacter);
            return deque;
        }
    }
}

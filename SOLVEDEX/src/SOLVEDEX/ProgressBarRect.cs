namespace SOLVEDEX
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Where the end game podium puts the local player's progress bar: anchored position and size.
    /// </summary>
    [Serializable]
    public struct ProgressBarRect
    {
        public Vector2 Position;
        public Vector2 Size;
    }
}

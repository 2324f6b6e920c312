using System;
using UnityEngine;

/// <summary>
/// A sprite with the name it is looked up by (set in the inspector).
/// </summary>
[Serializable]
public class NamedSprite
{
    public string name;
    public Sprite sprite;
}

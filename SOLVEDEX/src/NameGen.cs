/*
 * Hands out names from a fixed pool of 21 without repeats until the pool is used up, then refills
 * it. The random service is created on first use. Reset refills the pool at any point, so names
 * already given may come again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NameGen
{
    private readonly List<string> namesToUse = new List<string> { "NavyOpossum", "Tess", "GorillaGorilla", "DeerDeer", "AlphaAlligator", "LosFox",
        "Hank", "IndigoMutant", "CobaltHeron", "QuietMaple", "Starvane", "Gravelux", "Uptothesky", "Lindora", 
        "Frostelo", "PiperRook", "OneNote", "Average", "AdamJensen", "Jon", "Khaleesi" };

    private readonly List<string> _names = new List<string>();
    private IRandomService _randomGen;


    public string GetName()
    {
        if (_randomGen == null)
        {
            _randomGen = new SOLVEDEX.SystemRandom();
        }

        if (_names.Count == 0)
        {
            _names.AddRange(namesToUse);
        }

        if (_names.Count > 0)
        {
            // Removing the picked entry is what prevents repeats; the 22nd call finds the pool
            // empty and refills it first.
            int rand = _randomGen.Next(0, _names.Count);
		    var name = _names[rand];
            _names.RemoveAt(rand);
		    return name;
        }
        Debug.LogWarning("No more names in pool");
	    return "NONAME";
    }

    public void Reset()
    {
        _names.Clear();
        _names.AddRange(namesToUse);
    }
}

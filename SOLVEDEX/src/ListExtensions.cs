/*
 * Shuffles a list in place using bytes from a cryptographic generator, and picks a random element
 * with Unity's generator.
 */
using System.Security.Cryptography;
using System.Collections.Generic;
using UnityEngine;

public static class ListExtensions 
{
	public static void Shuffle<T>(this IList<T> list)
	{
		var provider = new RNGCryptoServiceProvider();
		var n = list.Count;
		while (n > 1)
		{
			var box = new byte[4];
			uint r;
			do { provider.GetBytes(box); r = System.BitConverter.ToUInt32(box, 0); }
			while (!(r < (uint)n*(uint.MaxValue/(uint)n)));
			var k = (int)(r%(uint)n);
			n--;
			var value = list[k];
			list[k] = list[n];
			list[n] = value;
		}
		provider.Dispose();
	}


	public static T Random<T>(this IList<T> source)
	{
		// A null list yields default(T), and Unity's integer Range excludes its upper bound.
		if (source == null)
		{
			return default(T);
		}
		return source[UnityEngine.Random.Range (0, source.Count)];
	}
}

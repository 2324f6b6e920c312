/*
 * Base for hand-stepped enumerators: subclasses supply MoveNext and Current, and Reset does
 * nothing.
 */
using UnityEngine;
using System.Collections;

public abstract class EffectController : IEnumerator 
{
    public object Current { get; protected set; }

    public abstract bool MoveNext();

    public void Reset()
    {
    }
}

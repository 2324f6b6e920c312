/*
 * Adds no members to WeaponRenderer; all of its behavior is inherited.
 */
using UnityEngine;

public class BatRenderer : WeaponRenderer
{
}

/*
 * Uses WeaponRenderer unchanged for the push grenade thrower.
 */
using SOLVEDEX;
using UnityEngine;

public class PushGrenadeThrowerRenderer : WeaponRenderer
{
}

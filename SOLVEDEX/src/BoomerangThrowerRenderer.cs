/*
 * Subclasses WeaponRenderer without adding members, so all behavior comes from WeaponRenderer.
 */
using UnityEngine;

public class BoomerangThrowerRenderer : WeaponRenderer
{
}

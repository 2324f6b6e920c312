/*
 * Takes all its behaviour from WeaponRenderer; gunsPool hands out this type.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GunRenderer : WeaponRenderer
{
}

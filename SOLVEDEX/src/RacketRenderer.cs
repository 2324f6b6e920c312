/*
 * Fills the inherited animator and fire hash from this object's Animator and RacketFire.
 */
using UnityEngine;

public class RacketRenderer : WeaponRenderer
{
    private void Awake()
    {
        anim = GetComponent<Animator>();
        fireAnimHash = Animator.StringToHash("RacketFire");
    }
}

/*
 * Draws a shield bubble around a living player who holds the Bubble power-up. The bubble tilts
 * toward the direction of motion and deforms along it. Rotation and deformation each move 10% of
 * the way toward their targets per Render call. prevFrameActive detects the switch from active to
 * inactive, which plays the burst effect once.
 */
using System;
using SOLVEDEX;
using UnityEngine;

public class BubbleRenderer : MonoBehaviour
{
  private GameObject bubbleGo;
  private Transform bubbleTransform;
  private Material bubbleMaterial;
  private ParticleSystem bubbleBurstParticleSystem;
  
  private bool prevFrameActive;

	private float deform;
	
  

  void Awake()
  {
    bubbleTransform = transform.Find("Bubble");
    bubbleGo = bubbleTransform.gameObject;
    bubbleMaterial = bubbleGo.GetComponent<MeshRenderer>().material;
    bubbleBurstParticleSystem = transform.Find("BubbleBurstParticleSystem").GetComponent<ParticleSystem>();
    
  }

  public void Render(Player player)
  {
    bool isActive = !player.IsDead() && player.PlayerPassivePowerUp == Player.PassivePowerUp.Bubble;
    bubbleGo.SetActive(isActive);

    if (isActive)
    {
      if (bubbleBurstParticleSystem.isPlaying) bubbleBurstParticleSystem.Stop();
      Vec2 spd = player.spd;
      float curRotZ = bubbleTransform.localRotation.eulerAngles.z;
      float targetRotZ = Quaternion.FromToRotation(Vector3.right, spd.ToUnityVector()).eulerAngles.z;
      // Folding both angles into (-90, 90] treats opposite directions alike. For example, 200°
      // becomes 20° and 300° becomes -60°. The easing then never spans more than half a turn and
      // never wraps past 360.
      if (curRotZ > 90 && curRotZ <= 270) curRotZ -= 180;
      else if (curRotZ > 270) curRotZ -= 360;
      if (targetRotZ > 90 && targetRotZ <= 270) targetRotZ -= 180;
      else if (targetRotZ > 270) targetRotZ -= 360;
      // Eases 10% per call. A target of 30 from 0 gives 3, then 5.7, and so on.
      curRotZ += (targetRotZ - curRotZ) * 0.1f;
      bubbleTransform.localRotation = Quaternion.Euler(0, 0, curRotZ);

      float targetDeform;
      if (spd.x == 0 && spd.y == 0) targetDeform = 0;
      else
      {
        double srcX;
        // Picks which axis gives the sign of the deformation. If x and y have opposite signs, x is
        // used. Otherwise the larger-magnitude axis is used. Examples: (1,-2) uses x and gives
        // +0.17; (1,2) uses y and gives +0.17; (-3,-1) uses x and gives -0.17. When y is 0, the
        // double division gives infinity, so x is used.
        if (spd.y * spd.x < 0) srcX = spd.x;
        else srcX = SOLVEDEX.Math.Abs(spd.x / spd.y) > 1 ? spd.x : spd.y;
        targetDeform = 0.17f * Mathf.Sign((float)srcX);
      }

		deform += (targetDeform - deform) * 0.1f;
      bubbleMaterial.SetFloat("_Deformation", deform);
    }
    else if (prevFrameActive)
    {
      bubbleBurstParticleSystem.Play();
    }

    prevFrameActive = isActive;
  }
}

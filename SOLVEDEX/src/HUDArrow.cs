/*
 * Tints the arrow by setting the color of its serialized Image.
 */
using SOLVEDEX;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HUDArrow : MonoBehaviour
{
    [SerializeField]
    private Image image;

    public void SetColor(Color col)
    {
        image.color = col;
    }
}

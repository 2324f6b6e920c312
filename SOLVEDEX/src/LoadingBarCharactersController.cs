/*
 * Dresses a fixed set of character slots with UI skin prefabs from Resources. On each
 * ShowCharacter call, it moves the next slot in turn under a parent and tweens it up with Spine
 * jump and idle animations. Init must run first, since SetAnimation looks for the skin Init
 * parents under each slot.
 */
using System.Collections.Generic;
using SOLVEDEX;
using DG.Tweening;
using UnityEngine;
using Spine.Unity;

public class LoadingBarCharactersController : MonoBehaviour
{
    [SerializeField] private Transform[] _characters;

    private int _currentCharacter = 0;
    private float _jumpTime;

    public void Init()
    {
        _jumpTime = .5f;
        var uiSkins = new List<string>();
        // Needs at least one GameObject under Resources/UISkins. Skins are spread round-robin, so
        // two skins on five slots give 0,1,0,1,0; with none, the modulo divides by zero.
        foreach (var item in Resources.LoadAll("UISkins", typeof(GameObject)))
        {
            uiSkins.Add("UISkins/" + item.name);
        }

        var counter = 0;
        foreach (var character in _characters)
        {
            var spineName = uiSkins[counter % uiSkins.Count];
            var skin = Instantiate(Resources.Load<GameObject>(spineName));
            skin.transform.SetParent(character,false);
            counter++;
        }
    }

    public void ShowCharacter(Vector2 pos, Transform parent)
    {
        if (_characters == null || _characters.Length == 0)
        {
            return;
        }

        // With three slots, the fourth call moves the first again. The slot starts 100 units below
        // pos and rises over 0.5 with OutBack; charId is captured per call, so the Idle callback
        // hits the right slot.
        var charId = _currentCharacter % _characters.Length;
        var posA = pos;
        posA.y -= 100;
        _characters[charId].SetParent(parent);
        _characters[charId].position = posA;
        SetAnimation(charId, "Jump");
        _characters[charId].DOMoveY(pos.y, 0.5f).SetEase(Ease.OutBack).OnComplete(() => SetAnimation(charId, "Idle"));
        _currentCharacter++;
    }

    private void SetAnimation(int id, string anim)
    {
        var spine = _characters[id].GetComponentInChildren<SkeletonGraphic>();
        spine.AnimationState.SetAnimation(0, anim, true);
    }
}

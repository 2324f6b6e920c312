/*
 * A list of named choices built under a parent: one button per name; tapping one reports its index
 * and closes the list.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MultipleChoiceController : MonoBehaviour
{
    public static MultipleChoiceController Create(Transform parent, Action<int> callback, string[] names)
    {
        var panel = new GameObject("MultipleChoice").AddComponent<MultipleChoiceController>();
        panel.transform.SetParent(parent, false);
        for (var i = 0; i < names.Length; i++)
        {
            var index = i;
            var item = new GameObject(names[i]);
            item.transform.SetParent(panel.transform, false);
            item.AddComponent<Text>().text = names[i];
            item.AddComponent<Button>().onClick.AddListener(() =>
            {
                callback(index);
                Destroy(panel.gameObject);
            });
        }
        return panel;
    }
}

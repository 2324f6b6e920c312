/*
 * Shows a fixed group of item views as one wide cell, picking which slice of ScoreInfos they
 * display from a cell index. With N items, group k covers rows k*N to k*N+N-1. Items past the end
 * of the data are hidden.
 */
using SOLVEDEX;
using UnityEngine;

public class LeaderboardSeveralItemsController : MonoBehaviour
{
    [SerializeField] private LeaderboardExpandedItemController[] expandedItems = default;

    LeaderboardScreenController _screenController;

    public void Init(LeaderboardScreenController screenController)
    {
        _screenController = screenController;
        for (int i = 0; i < expandedItems.Length; i++)
        {
            expandedItems[i].Init(screenController);
        }
    }
    
    /// <summary>
    /// The index is incremented first, so -1 maps to group 0. For N=3 and Count=7, maxIndexInScore
    /// is 2: groups 0 and 1 show six rows, and group 2 shows 7 % 3 = 1 item. With Count=6, group 2
    /// returns early and leaves the items as they were.
    /// </summary>
    public void ScrollCellIndex(int idx)
    {
        // Without a prior Init, the controller is found up the hierarchy and passed to every item.
        if (_screenController == null)
        {
            _screenController = GetComponentInParent<LeaderboardScreenController>();
            Init(_screenController);
        }
        idx++;
        int maxIndexInScore = _screenController.ScoreInfos.Count / expandedItems.Length;
        // If we are there, we don't have anything to show for this sub wide cell
        if (idx > maxIndexInScore || (idx == maxIndexInScore && _screenController.ScoreInfos.Count % expandedItems.Length == 0))
        {
            return;
        }
        
        int visibleItemCount;
        if (idx == maxIndexInScore)
        {
            visibleItemCount = _screenController.ScoreInfos.Count % expandedItems.Length;
        }
        else
        {
            visibleItemCount = expandedItems.Length;
        }

        if (visibleItemCount == 0)
        {
            visibleItemCount = expandedItems.Length;
        }

        for (int i = 0; i < expandedItems.Length; i++)
        {
            LeaderboardExpandedItemController expandedItem = expandedItems[i];
            if (i >= visibleItemCount)
            {
                expandedItem.gameObject.SetActive(false);
                continue;
            }

            expandedItem.gameObject.SetActive(true);
            expandedItem.Refresh(idx * expandedItems.Length + i);
        }
    }
}

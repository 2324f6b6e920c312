/*
 * Records one jump of a player as a JumpRecord, running as a coroutine on this component. It waits
 * for input state 1, then notes the start tile and horizontal speed. Each frame while the player
 * is airborne, it closes the current input run whenever the input value changes. On landing it
 * stores the last run and passes the tile offset travelled, end minus start, to the callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SOLVEDEX;
using System;

public class JumpRecorder : MonoBehaviour
{
    private int currentInput;
    private double currentDuration;

    public void StartRecording(Player player, Action<IVec2, JumpRecord> recordStopCallback)
    {
        // StopAllCoroutines ends any recording already running, so only one recording writes to
        // the shared currentInput and currentDuration.
        StopAllCoroutines();
        StartCoroutine(RecordCoroutine(player, recordStopCallback));
    }

    IEnumerator RecordCoroutine(Player player, Action<IVec2, JumpRecord> recordStopCallback)
    {
        yield return WaitForFirstJump(player);
        IVec2 startTilePosition = (IVec2)player.pos;
        JumpRecord jumpRecord = new JumpRecord((float)player.spd.x);
        while (!player.flags.onGround)
        {
            int prevInput = currentInput;
            currentInput = player.input;
            if (prevInput != currentInput)
            {
                jumpRecord.AddInput(prevInput, currentDuration);
                currentDuration = 0;
            }
            currentDuration += Time.deltaTime;
            yield return null;
        }
        jumpRecord.AddInput(currentInput, currentDuration);
        currentInput = 0;
        currentDuration = 0;
        IVec2 endTilePosition = (IVec2)player.pos;
        if (recordStopCallback != null)
        {
            recordStopCallback(endTilePosition - startTilePosition, jumpRecord);
        }
        yield break;
    }

    IEnumerator WaitForFirstJump(Player player)
    {
        while (!player.InputState(1))
        {
            yield return null;
        }
        currentInput = player.input;
        yield break;
    }
}

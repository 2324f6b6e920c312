/*
 * Holds one recorded jump as its starting horizontal speed plus an ordered list of input values,
 * each with how long it was held. InputRecords returns the live list, not a copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class JumpRecord {

    private List<InputRecord> inputRecords = new List<InputRecord>();
    public List<InputRecord> InputRecords { get { return inputRecords; } }
    public float StartSpeedX { get; private set; }

    public JumpRecord(float ssx)
    {
        StartSpeedX = ssx;
    }

    public void AddInput(int input, double duration)
    {
        inputRecords.Add(new InputRecord(input, duration));
    }
}

public class InputRecord
{
    public int Input { get; private set; }
    public double Duration { get; private set; }

    public InputRecord(int input, double duration)
    {
        Input = input;
        Duration = duration;
    }
}

/*
 * Stores recorded jumps grouped by the tile offset each one covers, so a bot can fetch a jump that
 * moves it by a given number of cells. Add and Remove keep one list per offset, GetRandomFor picks
 * one entry, and LoadAll and SaveAll read and write the same JSON shape through a Resources
 * folder. LoadAll expects an empty map, since it adds each offset with Dictionary.Add.
 */
using System.Collections.Generic;
using System.IO;
using SOLVEDEX;
using UnityEngine;

public class JumpDatabase
{
    /// <summary>
    /// Add and Remove never leave an empty list here, but LoadAll stores each list as it was read,
    /// even an empty one.
    /// </summary>
    private Dictionary<IVec2, List<JumpRecord>> rcpToRecordsMap = new Dictionary<IVec2, List<JumpRecord>>();
    /// <summary>
    /// Resource name without extension: LoadAll passes it to Resources.Load and SaveAll appends
    /// .txt to it.
    /// </summary>
    private string fileName;

    public JumpDatabase(string fileName)
    {
        this.fileName = fileName;
    }

    public bool RcpExists(IVec2 rcp)
    {
        return rcpToRecordsMap.ContainsKey(rcp);
    }

    public void Add(IVec2 relativeCellPosition, JumpRecord jumpRecord)
    {
        List<JumpRecord> lst;
        rcpToRecordsMap.TryGetValue(relativeCellPosition, out lst);
        if (lst == null)
        {
            lst = new List<JumpRecord>();
            rcpToRecordsMap.Add(relativeCellPosition, lst);
        }
        lst.Add(jumpRecord);
    }

    /// <summary>
    /// Returns -1 (and logs an error) for an unknown offset, 0 when the entry is dropped, and
    /// otherwise the number of records left. A list holding one record is dropped whole, together
    /// with its key.
    /// </summary>
    public int Remove(IVec2 relativeCellPosition, JumpRecord record)
    {
        int sizelst = -1;
        List<JumpRecord> lst;
        rcpToRecordsMap.TryGetValue(relativeCellPosition, out lst);
        if (lst != null)
        {
            if (lst.Count <= 1)
            {
                rcpToRecordsMap.Remove(relativeCellPosition);
                sizelst = 0;
            }
            else
            {
                // List.Remove matches by JumpRecord's default reference equality and removes only
                // the first match.
                lst.Remove(record);
                sizelst = lst.Count;
                if (sizelst == 0)
                {
                    rcpToRecordsMap.Remove(relativeCellPosition);
                }
            }
        }
        else
        {
            Debug.LogErrorFormat("No jump for rcp {0} {1} found", relativeCellPosition.x, relativeCellPosition.y);
        }
        return sizelst;
    }

    /// <summary>
    /// Returns null with a warning for an unknown offset, so callers must check the result.
    /// </summary>
    public JumpRecord GetRandomFor(IVec2 relativeCellPosition, Rng rng)
    {
        List<JumpRecord> lst;
        if (rcpToRecordsMap.TryGetValue(relativeCellPosition, out lst))
        {
            return lst[rng.MaxI(lst.Count)];
        }
        else
        {
            Debug.LogWarningFormat("No jumps for rcp {0} {1} found", relativeCellPosition.x, relativeCellPosition.y);
            return null;
        }
    }

    /// <summary>
    /// Call on game load in order to load JumpDatabase from .txt file
    /// </summary>
    public void LoadAll()
    {
        // If the resource is missing, the map stays as it was, yet the load message is still
        // logged.
        TextAsset dataAsset = Resources.Load<TextAsset>(fileName);
        if (dataAsset != null)
        {
            string t = dataAsset.text;
            if (string.IsNullOrEmpty(t))
            {
                return;
            }

            List<object> listOfRcpToJumpRecordsMap = BWMiniJSON.Json.Deserialize(t) as List<object>;
            foreach (Dictionary<string, object> rcpToJumpRecords in listOfRcpToJumpRecordsMap)
            {
                // The parser boxes whole numbers as long, and unboxing a boxed long straight to
                // int would throw, hence the double cast.
                IVec2 relativeCellPosition = new IVec2((int)(long)rcpToJumpRecords["x"], (int)(long)rcpToJumpRecords["y"]);
                List<object> jumpRecords = rcpToJumpRecords["jumpRecords"] as List<object>;
                List<JumpRecord> lstOfRecords = new List<JumpRecord>();
                foreach (Dictionary<string, object> record in jumpRecords)
                {
                    object objStartSpeedX = record["startSpeedX"];
                    // A value like 3 may come back as long and one like 3.5 as double, so both
                    // boxed types are accepted.
                    JumpRecord jumpRecord = new JumpRecord(objStartSpeedX is long ? (long)objStartSpeedX : (float)(double)objStartSpeedX);
                    List<object> inputRecords = record["inputRecords"] as List<object>;
                    foreach (Dictionary<string, object> input in inputRecords)
                    {
                        int inputVal = (int)(long)input["input"];
                        object durationObj = input["duration"];
                        double durationVal = durationObj is long ? (long)durationObj : (double)durationObj;
                        jumpRecord.AddInput(inputVal, durationVal);
                    }
                    lstOfRecords.Add(jumpRecord);
                }
                // Throws if the same x,y pair appears twice in the file or is already in the map.
                rcpToRecordsMap.Add(relativeCellPosition, lstOfRecords);
            }
        }
        Debug.Log("Jump database loaded");
    }

    /// <summary>
    /// Call to save data from JumpDatabase into .txt file
    /// </summary>
    public void SaveAll()
    {
        // Example output for offset (2,1) holding one jump:
        // [{"x":2,"y":1,"jumpRecords":[{"startSpeedX":3.5,"inputRecords":[{"input":1,"duration":0.25}]}]}].
        List<object> allRecords = new List<object>();
        foreach (var rcpToRecord in rcpToRecordsMap)
        {
            Dictionary<string, object> rcpToRecordsDict = new Dictionary<string, object>();
            rcpToRecordsDict.Add("x", rcpToRecord.Key.x);
            rcpToRecordsDict.Add("y", rcpToRecord.Key.y);
            List<object> jumpRecordsList = new List<object>();
            foreach (var jumpRecord in rcpToRecord.Value)
            {
                Dictionary<string, object> jumpRecordDict = new Dictionary<string, object>();
                jumpRecordDict.Add("startSpeedX", (double)jumpRecord.StartSpeedX);
                List<object> inputRecordsList = new List<object>();
                foreach (var inputRecord in jumpRecord.InputRecords)
                {
                    Dictionary<string, object> inputRecordDict = new Dictionary<string, object>();
                    inputRecordDict.Add("input", inputRecord.Input);
                    inputRecordDict.Add("duration", inputRecord.Duration);
                    inputRecordsList.Add(inputRecordDict);
                }
                jumpRecordDict.Add("inputRecords", inputRecordsList);
                jumpRecordsList.Add(jumpRecordDict);
            }
            rcpToRecordsDict.Add("jumpRecords", jumpRecordsList);
            allRecords.Add(rcpToRecordsDict);
        }
        string jsonString = BWMiniJSON.Json.Serialize(allRecords);
        // Writes into a folder named Resources under the data path, using the name LoadAll looks
        // up; this StreamWriter overwrites any existing file.
        string filePath = Path.Combine(Application.dataPath, "GameAssets/Resources/") + fileName + ".txt";
        using (StreamWriter sw = new StreamWriter(filePath))
        {
            sw.Write(jsonString);
        }
        Debug.Log("Jumps saved");
    }
}

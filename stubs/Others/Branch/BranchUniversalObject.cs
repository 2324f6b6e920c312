// Stand-in for the Branch SDK's global BranchUniversalObject (not on NuGet): the content a link
// carries; the game puts its data in metadata (strings). Built from a dictionary, each entry
// becomes a metadata string.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public class BranchUniversalObject
{
    public Dictionary<string, string> metadata = new Dictionary<string, string>();

    public BranchUniversalObject()
    {
    }

    public BranchUniversalObject(Dictionary<string, object> data)
    {
        foreach (var kv in data)
            metadata[kv.Key] = kv.Value == null ? null : Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    public string ToJsonString()
    {
        return JsonConvert.SerializeObject(new Dictionary<string, object> { { "metadata", metadata } });
    }
}

// Stand-in for the Branch SDK's global BranchLinkProperties (not on NuGet): how a link is made;
// the game uses its feature name.
using System.Collections.Generic;
using Newtonsoft.Json;

public class BranchLinkProperties
{
    public string feature;

    public string ToJsonString()
    {
        return JsonConvert.SerializeObject(new Dictionary<string, object> { { "feature", feature } });
    }
}

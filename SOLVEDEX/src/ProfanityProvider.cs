/*
 * Builds and caches the non-empty ProfanityConfig templates from the app controller's config. The
 * cache fills only once config exists; before that each call logs a warning and returns a new
 * empty array, so later calls retry.
 */
using System.Collections.Generic;
using PBConfig;
using UnityEngine;

public class ProfanityProvider
{
    private string[] _deprecated;
    private readonly SOLVEDEX.AppController _containerAlmost;

    public ProfanityProvider(SOLVEDEX.AppController compositionRoot)
    {
        _containerAlmost = compositionRoot;
    }

    public string[] GetDeprecated()
    {
        if (_deprecated != null)
        {
            return _deprecated;
        }
        var config = _containerAlmost.Config;
        if (config != null)
        {
            var array =
                new List<string>();
            foreach (ProfanityConfig data in config.Get<ProfanityConfig>().Values)
            {
                if (!string.IsNullOrEmpty(data.Template))
                {
                    array.Add(data.Template);
                }
            }
            // Once cached, later config changes are not picked up.
            _deprecated = array.ToArray();
            return _deprecated;
        }
        Debug.LogWarning("config is null or loading: bypassing profanity service");
        return new string[0];
    }
}

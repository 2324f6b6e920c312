/*
 * Groups in-game message configs by game mode on the first request and returns each mode's list
 * sorted by ascending Order. The cache is built only once per helper, so config changes after that
 * point are not seen.
 */
using System;
using System.Collections.Generic;
using PBConfig;

public class InGameMessagesHelper
{
    private Dictionary<SOLVEDEX.GameMode, List<InGameMessageConfig>> cachedMessages = null;
    private IConfig config;
    
    public InGameMessagesHelper(IConfig config)
    {
        this.config = config;
    }
    
    public List<InGameMessageConfig> GetMessagesForGameMode(SOLVEDEX.GameMode mode)
    {
        if (cachedMessages == null)
        {
            InitializeCache();
        }
        
        List<InGameMessageConfig> messages = null;
        // Returns null for a mode with no configured messages. The list returned is the cached
        // instance itself, so a caller that changes it also changes later results.
        cachedMessages.TryGetValue(mode, out messages);
        
        return messages;
    }
    
    private void InitializeCache()
    {
        cachedMessages = new Dictionary<SOLVEDEX.GameMode, List<InGameMessageConfig>>();
        
        var messageConfigs = config.Get<InGameMessageConfig>();
        
        foreach (InGameMessageConfig messageConfig in messageConfigs.Values)
        {
            // The config stores the mode as a number, which is cast straight to the enum.
            SOLVEDEX.GameMode gameMode = (SOLVEDEX.GameMode)messageConfig.GameMode;
            
            if (!cachedMessages.ContainsKey(gameMode))
            {
                cachedMessages[gameMode] = new List<InGameMessageConfig>();
            }
            
            cachedMessages[gameMode].Add(messageConfig);
        }
        
        // Sort each mode's messages by Order field
        foreach (var messages in cachedMessages.Values)
        {
            messages.Sort((x, y) => x.Order.CompareTo(y.Order));
        }
    }
}

using MinoVo;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    /**
     * You can easily add new Commands to the factory inside the _requestTypeToCommandTypeDict. Map the 'type' of the request
     * and link it to the corresponding CommandType.
     */
    public class CommandFactory : ICommandFactory
    {
        private readonly Dictionary<string, Type> _requestTypeToCommandTypeDict = new Dictionary<string, Type>()
        {
            { "Invite", typeof(AcceptFriendshipCommand) },
            { "MatchInvite", typeof(GoToRoomCommand) }
        };

        public CommandBase MakeCommnd(string type, Dictionary<string, object> data)
        {
            Type commandType = null;
            if (_requestTypeToCommandTypeDict.TryGetValue(type, out commandType))
            {
                CommandBase command = (CommandBase)Activator.CreateInstance(commandType);
                command.Deserialize(data);
                return command;
            }

            Debug.LogFormat("<color=red>Command not found for type {0}</color>", type);
            return null;
        }
    }
}

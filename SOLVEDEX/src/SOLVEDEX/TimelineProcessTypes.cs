/*
 * Concrete timeline processes that each raise one attribute level of a target character. When a
 * process expires, the manager's CheckEndProcess calls send a RefreshCharacterAttributeCommand for
 * that attribute instead of ending the process locally. The level is only incremented when
 * EndProcess later runs HandleProcessEnded.
 */
using Minovo.Core.Extensions.Unity;
using SOLVEDEX.Rpc.CharacterAttributes;
using RSG;
using RPC.Character;

namespace SOLVEDEX
{
    public abstract class RpcCommandTimelineProcess : TimelineProcess
    {
        /// <summary>
        /// Set while a request is outstanding, so that repeated expiry checks do not send
        /// duplicates.
        /// </summary>
        private bool _waitingForServerResponse;

        protected abstract IPromise CallRpcCommand();

        public override void CheckEndProcess()
        {
            if (_waitingForServerResponse)
            {
                return;
            }

            _waitingForServerResponse = true;
            // A failed request clears the flag so the next check retries. A successful one leaves
            // the flag set and nothing here ends the process, so it waits for EndProcess, for
            // example from a StopProcess command.
            CallRpcCommand().Catch(ex => _waitingForServerResponse = false);
        }
    }

    /// <summary>
    /// Each subclass differs only in the attribute level it changes and the attribute type it
    /// sends.
    /// </summary>
    public class SpeedUpgradeProcess : RpcCommandTimelineProcess
    {
        public override void HandleProcessEnded()
        {
            var characterState = PlayerGame.GetCharacterState(TargetUid);
            characterState.Attributes.SpeedAttributeLevel += 1;
        }

        protected override IPromise CallRpcCommand()
        {
            return Minovo.Core.Systems.RpcCommandManager.RpcCommands.Send<RefreshCharacterAttributeCommand>(TargetUid, CharacterAttributeType.CharacterAttributeSpeed).AsPromise();
        }
    }

    public class InvulUpgradeProcess : RpcCommandTimelineProcess
    {
        public override void HandleProcessEnded()
        {
            var characterState = PlayerGame.GetCharacterState(TargetUid);
            characterState.Attributes.InvulnerabilityAttributeLevel += 1;
        }

        protected override IPromise CallRpcCommand()
        {
            return Minovo.Core.Systems.RpcCommandManager.RpcCommands.Send<RefreshCharacterAttributeCommand>(TargetUid, CharacterAttributeType.CharacterAttributeInvulnerabilityTime).AsPromise();
        }
    }

    public class CooldownUpgradeProcess : RpcCommandTimelineProcess
    {
        public override void HandleProcessEnded()
        {
            var characterState = PlayerGame.GetCharacterState(TargetUid);
            characterState.Attributes.CooldownTimeAttributeLevel += 1;
        }

        protected override IPromise CallRpcCommand()
        {
            return Minovo.Core.Systems.RpcCommandManager.RpcCommands.Send<RefreshCharacterAttributeCommand>(TargetUid, CharacterAttributeType.CharacterAttributeCooldownTime).AsPromise();
        }
    }

    public class TierUpgradeProcess : RpcCommandTimelineProcess
    {
        public override void HandleProcessEnded()
        {
            var characterState = PlayerGame.GetCharacterState(TargetUid);
            characterState.Attributes.LookTierAttributeLevel += 1;
        }

        protected override IPromise CallRpcCommand()
        {
            return Minovo.Core.Systems.RpcCommandManager.RpcCommands.Send<RefreshCharacterAttributeCommand>(TargetUid, CharacterAttributeType.CharacterAttributeTier).AsPromise();
        }
    }
}

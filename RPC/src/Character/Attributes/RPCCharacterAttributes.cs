/*
 * Protobuf-net message contracts for two commands on one character attribute: refreshing it and
 * starting its upgrade. The file also holds the error codes these and related attribute commands
 * report. Each command is a single CommandBase type whose Request region uses tags 1 and 2 and
 * whose Response region uses tags 100 and up, so one type carries both directions. In every error
 * enum here, zero means no error.
 */
using ProtoBuf;
using RPC.Command;
using PBConfig;
using PBGame;

namespace RPC.Character.Attributes
{
    #region RPC Commands
    [ProtoContract]
    public class RefreshCharacterAttribute : CommandBase
    {
        #region Request

        [ProtoMember(1)]
        public string CharacterUid { get; set; }

        [ProtoMember(2)]
        public CharacterAttributeType AttributeType { get; set; }

        #endregion

        #region Response

        /// <summary>
        /// Response tags start at 100, which leaves 3 to 99 free for new request fields. A tag
        /// identifies a field on the wire, so renumbering one breaks peers built against the old
        /// numbers.
        /// </summary>
        [ProtoMember(100)]
        public CharacterState CharacterState { get; set; }

        [ProtoMember(101)]
        public bool HasAttributeUpgraded { get; set; }

        [ProtoMember(102)]
        public Rewards CompletionBonus { get; set; }

        [ProtoMember(103)]
        public RefreshCharacterAttributeError Error { get; set; }

        #endregion
    }

    [ProtoContract]
    public class StartUpgradeCharacterAttribute : CommandBase
    {
        #region Request

        [ProtoMember(1)]
        public string CharacterUid { get; set; }

        [ProtoMember(2)]
        public CharacterAttributeType AttributeType { get; set; }

        #endregion

        #region Responce

        /// <summary>
        /// Unlike refresh, this response returns only attribute state rather than the whole
        /// character state, plus the updated wallet, the price, and start and end times as doubles.
        /// </summary>
        [ProtoMember(100)]
        public CharacterAttributesState AttributeResponse { get; set; }

        [ProtoMember(101)]
        public Wallet WalletUpdate { get; set; }

        [ProtoMember(102)]
        public double StartTime { get; set; }

        [ProtoMember(103)]
        public double EndTime { get; set; }

        [ProtoMember(104)]
        public Price Price { get; set; }

        [ProtoMember(105)]
        public StartUpgradeAttributeError Error { get; set; }

        #endregion
    }
    #endregion

    #region Errors

    /// <summary>
    /// Members after zero are numbered implicitly, so InstantFinishAttrCharacterGradeNotExists is
    /// 6, and inserting a member would shift every later code.
    /// </summary>
    public enum InstantFinishCharacterAttributeError
    {
        InstantFinishAttrNoError = 0,
        InstantFinishAttrCharacterDoesNotExists,
        InstantFinishAttrCharacterAlreadyOwned,
        InstantFinishAttrCharacterNotOwned,
        InstantFinishAttrNotEnoughMoney,
        InstantFinishAttrNotInProgress,
        InstantFinishAttrCharacterGradeNotExists,
    }

    public enum InstantUpgradeAttributeError
    {
        InstantUpgradeAttrNoError = 0,
        InstantUpgradeAttrCharacterDoesNotExists,
        InstantUpgradeAttrCharacterAlreadyOwned,
        InstantUpgradeAttrCharacterNotOwned,
        InstantUpgradeAttrCharacterGradeDoesNotExists,
        InstantUpgradeAttrCharacterNotEnoughMoney,
    }

    public enum RefreshCharacterAttributeError
    {
        RefreshAttrNoError = 0,
        RefreshAttrCharacterDoesNotExists,
        RefreshAttrCharacterNotOwned,
        RefreshAttrCharacterGradeNotExists,
    }

    public enum StartUpgradeAttributeError
    {
        UpgradeAttrNoError = 0,
        UpgradeAttrCharacterDoesNotExists,
        UpgradeAttrCharacterAlreadyOwned,
        UpgradeAttrCharacterNotOwned,
        UpgradeAttrCharacterGradeDoesNotExists,
        UpgradeAttrCharacterNotEnoughMoney,
    }
    #endregion
}

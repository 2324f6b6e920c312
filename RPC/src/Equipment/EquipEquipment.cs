/*
 * Request to equip an item by its id at tag 1. The reply returns the equipped id at tag 100 and an
 * error at tag 101.
 */
using ProtoBuf;
using RPC.Command;

namespace RPC.Equipment
{
    [ProtoContract]
    public class EquipEquipment : CommandBase
    {
        // REQUEST
        [ProtoMember(1)]
        public string EquipmentUid { get; set; }

        // RESPONSE
        [ProtoMember(100)]
        public string EquippedUid { get; set; }

        [ProtoMember(101)]
        public EquipEquipmentError Error { get; set; }
    }
}

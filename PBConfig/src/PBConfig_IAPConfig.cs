/*
 * Protobuf contracts for in-app purchase data. IAPCategoryConfig describes store categories, and
 * IAPConfig describes products with per-store ids, price, badges, event timing and an IAPReward.
 * IAPReward is nested in IAPConfig as field 18 and is not a PBConfig subtype.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig  {

[ProtoContract]
public class IAPCategoryConfigDict : Dictionary<string, IAPCategoryConfig> {}

[ProtoContract]
public class IAPCategoryConfig : PBConfig {

    [ProtoMember(1)] public override string Uid { get; set; }
    [ProtoMember(2)] public string Title { get; set; }
    [ProtoMember(3)] public string Thumbnail { get; set; }
    [ProtoMember(4)] public int Order { get; set; }
    [ProtoMember(5)] public bool Visible { get; set; }

}

[ProtoContract]
public class IAPReward {

    /// <summary>
    /// All four reward maps use strings for both keys and values. Nothing here converts them to
    /// numbers, and a map stays null when absent.
    /// </summary>
    [ProtoMember(1)] public Dictionary<string, string> Currencies { get; set; }
    [ProtoMember(2)] public Dictionary<string, string> Medals { get; set; }
    [ProtoMember(3)] public Dictionary<string, string> PowerUps { get; set; }
    [ProtoMember(4)] public Dictionary<string, string> Tickets { get; set; }
}

[ProtoContract]
public class IAPConfigDict : Dictionary<string, IAPConfig> { }

[ProtoContract]
public class IAPConfig : PBConfig {

    [ProtoMember(1)] public override string Uid { get; set; }
    [ProtoMember(2)] public string Name { get; set; }
    [ProtoMember(3)] public string Description { get; set; }
    /// <summary>
    /// Type and ProductType are plain ints, not enums, so any meaning of their values lives in the
    /// code that reads them.
    /// </summary>
    [ProtoMember(4)] public int Type { get; set; }
    [ProtoMember(5)] public string Icon { get; set; }
    [ProtoMember(6)] public int Amount { get; set; }
    [ProtoMember(7)] public bool Enabled { get; set; }
    [ProtoMember(8)] public int Order { get; set; }
    [ProtoMember(9)] public string AppleId { get; set; }
    [ProtoMember(10)] public string GoogleId { get; set; }
    [ProtoMember(11)] public string AmazonId { get; set; }
    [ProtoMember(12)] public string WindowsId { get; set; }
    [ProtoMember(13)] public int ProductType { get; set; }
    [ProtoMember(14)] public double PriceUSD { get; set; }
    [ProtoMember(15)] public string DiscountOfId { get; set; }
    [ProtoMember(16)] public string SaleBadgeText { get; set; }
    /// <summary>
    /// Category is a plain string; nothing in this class links it to IAPCategoryConfig.
    /// </summary>
    [ProtoMember(17)] public string Category { get; set; }
    [ProtoMember(18)] public IAPReward Reward { get; set; }
    [ProtoMember(19)] public bool Visible { get; set; }
    [ProtoMember(20)] public string DealBadgeText { get; set; }
    /// <summary>
    /// The start time is text and the duration is a double; neither is parsed or checked here.
    /// </summary>
    [ProtoMember(21)] public string EventStartTime { get; set; }
    [ProtoMember(22)] public double EventDuration { get; set; }
	[ProtoMember(23)] public string Title { get; set; }
}
}

/*
 * Holds gacha prize definitions split into bronze, silver and gold pools, and builds randomized
 * prize lists from them. The constructor reads every GachaPrizeConfig once, sorts each pool by
 * SortOrder, and keeps the random service. GetPrizes then rolls a fresh value for each entry of
 * the requested pool on every call. A GachaPrizeMessage received through OnMessage runs its
 * command against this instance. UpdateSeed swaps the random source for a seeded one, so later
 * rolls follow that seed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using MinoVo.Gacha;
using Minovo.Core.Systems.Gamemessenger;
  
  public class GachaPrizeManager : IGameMessageListener
  {
    private List<GachaPrizeConfig> bronzePrizes;
    private List<GachaPrizeConfig> silverPrizes;
    private List<GachaPrizeConfig> goldenPrizes;

    private IRandomService _randomService;

    public GachaPrizeManager(MinoVo.Core.TimeManager timeService, IConfig config, IPlayerGame playerGame, IRandomService randomGen)
    {
      // Entries whose GachaType string is not exactly "Bronze", "Silver" or "Gold"
      // (case-sensitive) are dropped.
      IDictionary prArr = config.Get<GachaPrizeConfig>();

      bronzePrizes = new List<GachaPrizeConfig>();
      silverPrizes = new List<GachaPrizeConfig>();
      goldenPrizes = new List<GachaPrizeConfig>();
      foreach (GachaPrizeConfig prize in prArr.Values)
      {
          if (prize.GachaType == "Bronze")
          {
              bronzePrizes.Add(prize);
          }
          else if (prize.GachaType == "Silver")
          {
              silverPrizes.Add(prize);
          }
          else if (prize.GachaType == "Gold")
          {
              goldenPrizes.Add(prize);
          }
      }

      // The sort fixes the order of GetPrizes output. List.Sort is not stable, so entries with
      // equal SortOrder may come out in either order.
      Comparison<GachaPrizeConfig> sortBySortOrderComparsion = (a1, a2) => a1.SortOrder.CompareTo(a2.SortOrder);

      bronzePrizes.Sort(sortBySortOrderComparsion);
      silverPrizes.Sort(sortBySortOrderComparsion);
      goldenPrizes.Sort(sortBySortOrderComparsion);

      _randomService = randomGen;
    }
        
    private GachaPrizeType CategoryToPrizeType(string cat)
    {
      // Maps config category strings to prize types. Any unknown string maps to None.
      switch (cat)
      {
        case "Ticket":    return GachaPrizeType.Tickets;
        case "Coin":      return GachaPrizeType.Regular;
        case "Gem":       return GachaPrizeType.Premium;
        case "Character": return GachaPrizeType.Characters;
        case "Powerup":   return GachaPrizeType.Powerups;
        case "Medal":     return GachaPrizeType.Medals;
        default:          return GachaPrizeType.None;
      }
    }

      
    public List<Prize> GetPrizes(GachaType t)
    {
      List<Prize> prizes = new List<Prize>();
      switch (t)
      {
        case GachaType.BRONZE:
          for (int i = 0; i < bronzePrizes.Count; i++)
          {
            Prize prize = new Prize ();
            // Max + 1 is passed as an exclusive upper bound so that Max itself can be rolled. With
            // Min 5 and Max 10, values 5 through 10 can come back.
            prize.Value = _randomService.Next(bronzePrizes[i].Min, bronzePrizes[i].Max + 1);
            prize.Probability = bronzePrizes[i].Probability;
            prize.Type = CategoryToPrizeType(bronzePrizes[i].Category); 
            prize.PrizeUid = bronzePrizes[i].PrizeUid;
            prize.requiredChars = bronzePrizes[i].RequiredCharacters;
            prize.requiredLevel = bronzePrizes[i].RequiredLevel;
            prize.altReward = bronzePrizes[i].AlternativeReward;
            prizes.Add(prize);
          }
          break;
        case GachaType.SILVER:
          // Same mapping as the bronze loop, over the silver pool.
          for (int i = 0; i < silverPrizes.Count; i++)
          {
            Prize prize = new Prize ();
            prize.Value = _randomService.Next(silverPrizes[i].Min, silverPrizes[i].Max + 1);
            prize.Probability = silverPrizes[i].Probability;
            prize.Type = CategoryToPrizeType(silverPrizes[i].Category); 
            prize.PrizeUid = silverPrizes[i].PrizeUid;
            prize.requiredChars = silverPrizes[i].RequiredCharacters;
            prize.requiredLevel = silverPrizes[i].RequiredLevel;
            prize.altReward = silverPrizes[i].AlternativeReward;
            prizes.Add(prize);
          }
          break;
        case GachaType.GOLDEN:
          // Same mapping as the bronze loop, over the gold pool.
          for (int i = 0; i < goldenPrizes.Count; i++)
          {
            Prize prize = new Prize ();
            prize.Value = _randomService.Next(goldenPrizes[i].Min, goldenPrizes[i].Max + 1);
            prize.Probability = goldenPrizes[i].Probability;
            prize.Type = CategoryToPrizeType(goldenPrizes[i].Category);
            prize.PrizeUid = goldenPrizes[i].PrizeUid;
            prize.requiredChars = goldenPrizes[i].RequiredCharacters;
            prize.requiredLevel = goldenPrizes[i].RequiredLevel;
            prize.altReward = goldenPrizes[i].AlternativeReward;
            prizes.Add(prize);
          }
          break;
      }
      return prizes;
    }
      
    public int PrizesCount(GachaType t)
    {
      switch (t)
      {
        case GachaType.BRONZE: return bronzePrizes.Count;
        case GachaType.SILVER: return silverPrizes.Count;
        case GachaType.GOLDEN: return goldenPrizes.Count;
      }
      // Any other GachaType reports an empty pool.
      return 0;
    }

    public void OnMessage( IGameMessage message)
    {
      // Messages of any other type are ignored.
      GachaPrizeMessage m = message as GachaPrizeMessage;
      if (m != null)
      {
        m.Apply(this);
      } 
    }

    public void UpdateSeed(int seed)
    {
      // Replaces the injected service. The same seed reproduces the same sequence of rolls from
      // here on.
      _randomService = new SOLVEDEX.MersenneRandom(seed);
    }
      
  }

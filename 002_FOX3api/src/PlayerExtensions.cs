/*
 * Works with Player boost data and copies Player data. Boost detection treats a player as boosted
 * only when some boost value is nonzero. The non-boosted view copies the stats dictionary first
 * and then subtracts each boost entry from that copy, so the player's own stats are left as they
 * are.
 */
using FOX3api;
using System.Collections.Generic;

public static class PlayerExtensions
{
    public static bool IsBoosted(this Player p)
    {
        // A missing boost or missing boost parameters both count as not boosted, which also guards
        // the foreach below.
        if (p.boost == null || p.boost.parameters == null)
        {
            return false;
        }
        foreach (int val in p.boost.parameters.Values)
        {
            if (val != 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Copies the listed fields one by one into a new Player; any field not listed keeps its
    /// default.
    /// </summary>
    public static Player ClonePlayer(this Player p)
    {
        return new Player
        {
            boost = p.boost,
            id = p.id,
            rarity = p.rarity,
            experience = p.experience,
            inventoryId = p.inventoryId,
            baseParameters = p.baseParameters,
            level = p.level,
            rebirths = p.rebirths,
            parameters = p.parameters,
            kadais = p.kadais,
            kadaiSkills = p.kadaiSkills,
        };
    }

    public static PlayerStats CloneStats(this PlayerStats stats)
    {
        return new PlayerStats
        {
            parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>(stats.parameters),
        };
    }

    public static PlayerStats GetNonBoostedParameters(this Player p)
    {
        PlayerStats tempstats = p.parameters.CloneStats();
        // When the player is not boosted, the copy already holds the base values.
        if (!p.IsBoosted())
        {
            return tempstats;
        }
        foreach (var item in (p.boost.parameters))
        {
            var param = item.Key;
            // For example, a stat of 85 with a boost of 5 leaves 80. Every boosted key must exist
            // in the stats, or the indexer read throws KeyNotFoundException.
            tempstats.parameters[param] -= p.boost.parameters[param];
        }
        return tempstats;
    }
}

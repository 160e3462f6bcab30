/*
 * Returns true when the rarity config's growthTypeId is exactly 10 or 30, otherwise false.
 */
using FOX3api;

public static class ConfigRarityExtensions
{
    public static bool IsLimited(this ConfigRarity cr)
    {
        return cr.growthTypeId == 10 || cr.growthTypeId == 30;
    }
}

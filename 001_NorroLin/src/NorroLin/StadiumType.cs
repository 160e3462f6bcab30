/*
 * NUM_STADIUM_TYPES follows the last entry, so it equals the count, 3.
 */
namespace NorroLin
{
    public enum StadiumType
    {
        BRITISH	= 0,
        GERMAN	= 1,
        SPANISH	= 2,
        
        NUM_STADIUM_TYPES,
    }
}

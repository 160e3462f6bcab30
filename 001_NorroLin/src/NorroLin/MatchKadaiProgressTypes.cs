/*
 * With no explicit values, Drop is 0 and Invoke is 3, by declaration order.
 */
namespace NorroLin
{
    //マッチ時のカドの進捗状態
    public enum MatchKadaiProgressTypes
    {
        Drop,
        Learning,
        Complete,
        Invoke,
    }
}

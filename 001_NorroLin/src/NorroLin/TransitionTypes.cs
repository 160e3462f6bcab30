/*
 * Two transition lengths with fixed integer values 0 and 1.
 */
namespace NorroLin
{
    public enum TransitionTypes
    {
        Short = 0, // 短い
        Middle = 1, // 中くらいの長さ
    }
}

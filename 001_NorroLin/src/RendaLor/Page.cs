/*
 * Shop through Player take 0 to 4, so Num equals the page count, 5, and None also evaluates to 5.
 */
namespace RendaLor
{
    /// <summary>
    /// メインとなる4ページ+１
    /// </summary>
    public enum Page
    {
        Shop,
        Match,
        Home,
        Team,
        Player,
        None, //初期状態として使用する
        Num = 5,
    }
}

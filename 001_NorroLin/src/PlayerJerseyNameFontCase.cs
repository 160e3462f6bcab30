/// <summary>
/// ユニフォームの名前の英字表記のタイプ
/// つまりユニフォームにどう表示するか。UPPER_CASEならユニフォームに表示する際に大文字に変換する
/// </summary>
public enum PlayerJerseyNameFontCase
{
    /// <summary>
    /// UPPER_CASE is 0, the value an unset field takes.
    /// </summary>
    UPPER_CASE = 0, //大文字 ABCDE
    LOWER_CASE = 1, //小文字 abcde
    MIXED_CASE = 2 //混合 AbCdE
}

/*
 * Maps background types to view modes and releases a UITexture's texture through
 * PlayerItemTextureLoader. IsUserView is true for DEFAULT and BLUE, and IsFriendView is true only
 * for GREEN, so RED counts as neither.
 */
using UnityEngine;
using Torravan;

public static class PlayerItemUtility
{
    /// <summary>
    /// 是否為使用者看的角度
    /// 預設背景與塗滿藍色的背景為 true
    /// 其他背景為 false
    /// </summary>
    public static bool IsUserView(PlayerItemEnums.BackgroundTypes backgroundType)
    {
        switch (backgroundType)
        {
            case PlayerItemEnums.BackgroundTypes.DEFAULT:
                return true;
            case PlayerItemEnums.BackgroundTypes.RED:
                return false;
            case PlayerItemEnums.BackgroundTypes.BLUE:
                return true;
            case PlayerItemEnums.BackgroundTypes.GREEN:
                return false;
            // An undefined type asserts but still falls back to the user view.
            default:
                DebugUtils.Assert(false, "background type is not defined!");
                return true;
        }
    }

    public static bool IsFriendView(PlayerItemEnums.BackgroundTypes backgroundType)
    {
        switch (backgroundType)
        {
            case PlayerItemEnums.BackgroundTypes.GREEN:
                return true;
        }

        return false;
    }

    public static void TryUnloadUITexture(UITexture uiTex)
    {
        if (null == uiTex)
            return;

        // A null widget or an empty texture is skipped. Otherwise the texture goes back to the
        // loader and the widget's reference is cleared so it no longer points at the unloaded
        // texture.
        Texture texture = uiTex.mainTexture;

        if (null == texture)
            return;

        PlayerItemTextureLoader.instance.Unload(texture);
        uiTex.mainTexture = null;
    }
}

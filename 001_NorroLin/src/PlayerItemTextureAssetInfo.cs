/*
 * Pairs an asset bundle name (lower-cased path plus ".unity3d") with a texture path (original case
 * plus ".png"). Empty() nulls both fields, and IsValid checks only TexturePath.
 */
using UnityEngine;

public struct PlayerItemTextureAssetInfo
{
    public string AssetBundleName;
    public string TexturePath;

    public PlayerItemTextureAssetInfo(string pathWithoutExt)
    {
        this.AssetBundleName = pathWithoutExt.ToLower() + ".unity3d";
        this.TexturePath = pathWithoutExt + ".png";
    }

    public bool IsValid()
    {
        return null != this.TexturePath;
    }

    public static PlayerItemTextureAssetInfo Empty()
    {
        PlayerItemTextureAssetInfo emptyInfo = new PlayerItemTextureAssetInfo();
        emptyInfo.AssetBundleName = null;
        emptyInfo.TexturePath = null;
        return emptyInfo;
    }
}

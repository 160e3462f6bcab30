/*
 * Loads the bundled 256x256 class icon texture whose file name is the rarity number, such as
 * 2.png.
 */
using Torravan;
using UnityEngine;

public class KadaiCoachTextureLoader : MonoBehaviour
{
    public static Texture LoadClassIconTexture(int rarity)
    {
        return BundleResource.Load<Texture>("Init/SingleFiles/KantokuClassIcon/256x256/" + rarity.ToString() + ".png");
    }

}

/*
 * Drives two loading animations from a Java plugin through JNI: a spinner and a looping sprite
 * sequence. The component is a thin wrapper whose methods forward to the nested static class. That
 * class holds one AndroidJavaObject per animation type and turns each type into a start, stop,
 * setScale or isShowing call on that object. Init builds both objects from the constants in
 * LoadingAnimation and must run before any other call, because the objects are null until then.
 */
using UnityEngine;
using Torravan;

public class NativeLoadingAnimation : GameBehaviour
{
    public static NativeLoadingAnimation Create(GameObject go)
    {
        var instance = go.AddComponent<NativeLoadingAnimation>();
        instance.Init();
        return instance;
    }

    /// <summary>
    /// Create calls this right after AddComponent, so the Java objects exist before the component
    /// is returned.
    /// </summary>
    void Init()
    {
        NativeLoadingAnimationImplementation.Init();
    }

    public void Show(LoadingAnimation.AnimationType type)
    {
        NativeLoadingAnimationImplementation.Show(type);
    }

    public void Hide(LoadingAnimation.AnimationType type)
    {
        NativeLoadingAnimationImplementation.Hide(type);
    }

    public void SetScale(LoadingAnimation.AnimationType type, float scale)
    {
        NativeLoadingAnimationImplementation.SetScale(type, scale);
    }

    public bool IsShowing(LoadingAnimation.AnimationType type)
    {
        return NativeLoadingAnimationImplementation.IsShowing(type);
    }

    public void Pause()
    {
    }

    public void Resume()
    {
    }

    class NativeLoadingAnimationImplementation
    {
        private const string AnimationClassPrefix = "com.ea.fwcs2016.plugin.nativeloadinganimation";
        private const string SpinnerAnimationClass = "com.ea.fwcs2016.plugin.nativeloadinganimation.SpinnerAnimation";
        private const string SpriteAnimationClass = "com.ea.fwcs2016.plugin.nativeloadinganimation.SpriteAnimation";
        
        /// <summary>
        /// Both objects are static, so every component instance shares them, and each later Init
        /// replaces them.
        /// </summary>
        private static AndroidJavaObject liftingAnimation;

        static AndroidJavaObject spinnerAnimation = null;

        public static void Init()
        {
            // The spinner is built from the spinner file name and its duration in seconds as a
            // float.
            spinnerAnimation = new AndroidJavaObject(
                SpinnerAnimationClass,
                LoadingAnimation.SpinnerFileName,
                LoadingAnimation.SpinnerDuration
                );
            // The sprite animation gets the frame name pattern, the frame count of 23, the loop
            // start index of 12 and the frame interval; the Java constructor is matched by these
            // argument types.
            liftingAnimation = new AndroidJavaObject(
                SpriteAnimationClass,
                LoadingAnimation.LiftingFileFormat,
                LoadingAnimation.LiftingFileCount,
                LoadingAnimation.LiftingLoopStartIndex,
                LoadingAnimation.LiftingInterval
            );
        }

        public static void Show(LoadingAnimation.AnimationType type)
        {
            // Each type maps to its own Java object; a value outside the two enum members matches
            // no case, and the call does nothing.
            switch (type)
            {
                case LoadingAnimation.AnimationType.Spinner:
                    spinnerAnimation.Call("start");
                    break;
                case LoadingAnimation.AnimationType.Lifting:
                    liftingAnimation.Call("start");
                    break;
            }
        }

        public static void Hide(LoadingAnimation.AnimationType type)
        {
            switch (type)
            {
                case LoadingAnimation.AnimationType.Spinner:
                    spinnerAnimation.Call("stop");
                    break;
                case LoadingAnimation.AnimationType.Lifting:
                    liftingAnimation.Call("stop");
                    break;
            }
        }

        public static void SetScale(LoadingAnimation.AnimationType type, float scale)
        {
            switch (type)
            {
                case LoadingAnimation.AnimationType.Spinner:
                    spinnerAnimation.Call("setScale", scale);
                    break;
                case LoadingAnimation.AnimationType.Lifting:
                    liftingAnimation.Call("setScale", scale);
                    break;
            }
        }

        public static bool IsShowing(LoadingAnimation.AnimationType type)
        {
            switch (type)
            {
                case LoadingAnimation.AnimationType.Spinner:
                    // Call<bool> reads the Java method's boolean result back into C#.
                    return spinnerAnimation.Call<bool>("isShowing");
                case LoadingAnimation.AnimationType.Lifting:
                    return liftingAnimation.Call<bool>("isShowing");
            }

            // Any other type reports that nothing is showing.
            return false;
        }
    }
}

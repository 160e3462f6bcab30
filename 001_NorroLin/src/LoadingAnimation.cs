/*
 * Singleton component that controls loading animations by type by forwarding each call to a
 * NativeLoadingAnimation on the same GameObject, including pause and resume with the application.
 */
using UnityEngine;
using Torravan;

public class LoadingAnimation : SingletonMono<LoadingAnimation>
{
    public enum AnimationType
    {
        Spinner = 0,
        Lifting,
    }

    public const string SpinnerFileName = "spinner";
    public const float SpinnerDuration = 0.5f;

    /// <summary>
    /// This is a printf-style pattern rather than a .NET format string; it is passed as is to the
    /// native sprite animation, together with the frame count, loop start index and interval below.
    /// </summary>
    public const string LiftingFileFormat = "lifting_%02d";
    public const int LiftingFileCount = 23;
    public const int LiftingLoopStartIndex = 12;
    public const float LiftingInterval = 0.065f;

    NativeLoadingAnimation m_LoadingAnimation;

    public static LoadingAnimation Create(GameObject go)
    {
        var instance = go.AddComponent<LoadingAnimation>();
        // Init must run before any other method, because every call goes through the field it
        // sets.
        instance.Init();
        return instance;
    }
    
    void Init()
    {
        m_LoadingAnimation = NativeLoadingAnimation.Create(gameObject);
    }

    public void Show(AnimationType type)
    {
        m_LoadingAnimation.Show(type);
    }

    public void Hide(AnimationType type)
    {
        m_LoadingAnimation.Hide(type);
    }

    public void SetScale(AnimationType type, float scale)
    {
        m_LoadingAnimation.SetScale(type, scale);
    }
    
    public bool IsShowing(AnimationType type)
    {
        return m_LoadingAnimation.IsShowing(type);
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            m_LoadingAnimation.Pause();
        }
        else
        {
            m_LoadingAnimation.Resume();
        }
    }
}

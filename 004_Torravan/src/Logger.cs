/*
 * Global-namespace logger that forwards to Unity's Debug: Log and LogInfo both use Debug.Log, and
 * LogFatal uses Debug.LogError, each after calling ToString on its argument.
 */
using UnityEngine;

public static class Logger
{
    public static void Log<T>(T obj)
    {
        Debug.Log(obj.ToString());
    }

    public static void LogInfo<T>(T obj)
    {
        Debug.Log(obj.ToString());
    }

    public static void LogWarning<T>(T obj)
    {
        Debug.LogWarning(obj.ToString());
    }

    public static void LogError<T>(T obj)
    {
        Debug.LogError(obj.ToString());
    }

    public static void LogFatal<T>(T obj)
    {
        Debug.LogError(obj.ToString());
    }
}

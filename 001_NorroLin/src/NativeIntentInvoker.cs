/*
 * Sends the Android device to its home screen by creating a Java plugin object through JNI and
 * calling its InvokeHomeIntent method.
 */
using UnityEngine;


public class NativeIntentInvoker
{
    private const string IntentClassPrefix = "com.ea.fcws2016.plugin.nativeintenthomeinvoker";
    private const string IntentHomeClass = "com.ea.fcws2016.plugin.nativeintenthomeinvoker.NativeIntentHomeInvoker";
 
    public static void GoToAndroidHomeIntent()
    {
        var home = new AndroidJavaObject(IntentHomeClass);

        home.Call("InvokeHomeIntent");
    }

}

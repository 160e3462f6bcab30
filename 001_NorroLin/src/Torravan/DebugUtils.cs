/*
 * Routes debug output and gathers runtime diagnostics for a Unity app. Generic log calls funnel
 * through LogInternal. On every call it reads the shared Config.systemConfig to decide whether to
 * emit, turns the item into text, sends it to Android's logcat through a JNI class, and then hands
 * it to FileLogOut. A separate group measures loaded-object memory through the Unity profiler and
 * formats it as KB/MB lines. StartLap and GetLap share one static timestamp for simple timing.
 */
namespace Torravan
{
    using UnityEngine;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;
    using System.Text;

    public class DebugUtils
    {
        private static string firstLogTime = null;
        private const string tag = "Torravan";
        /// <summary>
        /// Start of the current lap, in seconds since startup. StartLap and every GetLap write it,
        /// and it is 0 until the first of those runs.
        /// </summary>
        private static float lap_start;

        public DebugUtils()
        {
        }

        public static string BuildVersionNumber()
        {
           return "1.1.2";
        }

        public static void Log<T>(T item)
        {
        }

        public static void LogAndBreak(string mes = "Debug Break !!")
        {
        }

        public static void LogError<T>(T item)
        {
        }

        public static void LogErrorWithHeader<T>(string h, T item)
        {
        }

        public static void LogFatal<T>(T item)
        {
        }

        public static void LogFatalWithHeader<T>(string h, T item)
        {
        }

        public static void LogInfo<T>(T item)
        {
        }

        /// <summary>
        /// Writes only when Config.systemConfig.isUseLog is set and the requested level is at or
        /// above the configured level. Each level maps to the android.util.Log method of the same
        /// severity under the tag "Torravan".
        /// </summary>
        public static void LogInternal<T>(T item, LogLevel requestedLevel)
        {
            // The config is read again on each call, so changing isUseLog or logLevel at runtime
            // takes effect on the next message, with nothing cached.
            if (isDebugBuild && IsLogLevelGreaterOrEqualTo(requestedLevel))
            {
                // The text is built once and reused for logcat and for the file, so both receive
                // the same string.
                string msg = CreateLogString<T>(item, requestedLevel);
                AndroidJavaClass clazz = new AndroidJavaClass("android.util.Log");
                switch (requestedLevel)
                {
                    case LogLevel.DEBUG:
                        clazz.CallStatic<int>("d", new object[] { "Torravan", msg });
                        break;

                    case LogLevel.INFO:
                        clazz.CallStatic<int>("i", new object[] { "Torravan", msg });
                        break;

                    case LogLevel.WARN:
                        clazz.CallStatic<int>("w", new object[] { "Torravan", msg });
                        break;

                    case LogLevel.ERROR:
                        clazz.CallStatic<int>("e", new object[] { "Torravan", msg });
                        break;

                    case LogLevel.FATAL:
                        clazz.CallStatic<int>("wtf", new object[] { "Torravan", msg });
                        break;
                }

                // Runs after the switch for every level that passed the filter. A LogLevel value
                // that matches no case still reaches here, though it never reaches logcat.
                FileLogOut(msg);
            }
        }

        /// <summary>
        /// Each of the four calls is filtered on its own. If the config does not change in between,
        /// either the whole framed block is written or nothing is.
        /// </summary>
        private static void LogInternalWithHeader<T>(string header, T item, LogLevel requestedLogLevel)
        {
            LogInternal<string>("-------------------------------START-----------------------------------------", requestedLogLevel);
            LogInternal<string>(header, requestedLogLevel);
            LogInternal<T>(item, requestedLogLevel);
            LogInternal<string>("--------------------------------END------------------------------------------", requestedLogLevel);
        }

        public static void LogWarning<T>(T item)
        {
        }

        public static void LogWarningWithHeader<T>(string h, T item)
        {
        }

        public static void LogWithHeader<T>(string h, T item)
        {
        }

        public static void LogInfoWithHeader<T>(string h, T item)
        {
        }

        public static void Assert(bool condition, string mes = "")
        {
        }

        private static void FileLogOut(object obj)
        {
        }

        private static string CreateLogString<T>(T item, LogLevel logLevel)
        {
            // A null item becomes "(null)" instead of throwing, and the level argument does not
            // affect the text.
            return ((item == null) ? "(null)" : item.ToString());
        }

        public static List<string> GetLoadedObjectsSize(int miSize)
        {
            // Sums memory over every loaded object of any kind, including assets and hidden
            // objects, not just scene instances.
            UnityEngine.Object[] objects = Resources.FindObjectsOfTypeAll(typeof(UnityEngine.Object));
            List<ObjectData> sortedList = new List<ObjectData>();
            long total = 0L;
            for (int i = 0; i < objects.Length; i++)
            {
                UnityEngine.Object obj = objects[i];
                // ObjectData is a struct local, so it can be used without new once all three
                // fields are assigned, as the next lines do.
                ObjectData data;
                data.name = obj.name;
                data.size = UnityEngine.Profiler.GetRuntimeMemorySize(obj);
                data.typeName = obj.GetType().Name;
                // Every object at or above miSize is kept, including objects of equal size.
                if (data.size >= miSize)
                {
                    sortedList.Add(data);
                }
                // The total counts every object, including those below miSize, so the header can
                // exceed the sum of the listed lines.
                total += data.size;
            }
            List<string> list = new List<string>();
            // Bytes divided by 1048576 (1024 × 1024) gives MB. For example, a total of 3145728
            // bytes prints as 3 MB with the culture's N formatting.
            list.Add(string.Format("TotalObjectSize using:{0:N}MB", ((float)total) / 1048576f));
            // The comparer sorts largest first, so the report lists the biggest objects directly
            // under the total line.
            sortedList.Sort(new ObjectDataComparer());
            foreach (ObjectData data in sortedList)
            {
                // An object of 1536 bytes gives 1536 / 1024 = 1.5 KB, and about 0.0015 MB, on its
                // line.
                string line = string.Format("object " + data.name + ":" + data.typeName + ": using:{0:N}KB({1:N}MB)", ((float)data.size) / 1024f, ((float)data.size) / 1048576f);
                list.Add(line);
            }
            return list;
        }

        public static List<string> GetMemoryDebugStringList(SortedList<int, string> objDataList)
        {
            List<string> list = new List<string>();
            // SortedList enumerates in ascending key order, so lines come out from the smallest
            // size to the largest. Each size key can hold only one name.
            using (IEnumerator<KeyValuePair<int, string>> enumerator = objDataList.GetEnumerator())
            {
                // One builder is reused and cleared for each entry instead of allocating a new one
                // each time.
                StringBuilder sb = new StringBuilder();
                while (enumerator.MoveNext())
                {
                    int size = enumerator.Current.Key;
                    string name = enumerator.Current.Value;
                    sb.Clear();
                    sb.Append(name);
                    sb.Append(" : using ");
                    sb.Append(string.Format("{0:N}KB({1:N}MB)", ((float)size) / 1024f, ((float)size) / 1048576f));
                    list.Add(sb.ToString());
                }
            }
            return list;
        }

        public static string GetMethod()
        {
            if (!isDebugBuild)
                return string.Empty;
            // Frame 0 is GetMethod itself, so frame 1 is its caller. The result is the name of the
            // method that called GetMethod, or empty when logging is off or no frame is available.
            StackFrame frame = new StackTrace(true).GetFrame(1);
            if (frame != null)
            {
                MethodBase method = frame.GetMethod();
                if (method != null)
                {
                    return method.Name;
                }
            }
            return string.Empty;
        }

        public static float GetLap()
        {
            float now = Time.realtimeSinceStartup;
            // Elapsed seconds since the previous StartLap or GetLap. Before either has run,
            // lap_start is 0, so this is the time since startup.
            float lap = now - lap_start;
            lap_start = now;
            // Seconds become milliseconds: a start at 10.00 s and a call at 10.25 s return 250.
            return lap * 1000f;
        }

        public static void PrintLoadedObjectsSize(int miSize)
        {
            List<string> lines = GetLoadedObjectsSize(miSize);
            if (lines == null)
                return;
            StringBuilder sb = new StringBuilder();
            foreach (string line in lines)
            {
                sb.AppendLine(line);
            }
            string data = sb.ToString();
            // Written to the Unity console directly, without the isUseLog or level checks that
            // LogInternal applies.
            UnityEngine.Debug.Log(data);
            FileLogOut(data);
        }

        private static bool IsLogLevelGreaterOrEqualTo(LogLevel requestedLogLevel)
        {
            LogLevel level = Config.systemConfig.logLevel;
            // Compares LogLevel by its underlying value, so a request passes when its value is at
            // least the configured one.
            return (requestedLogLevel >= level);
        }

        public static void StartLap()
        {
            lap_start = Time.realtimeSinceStartup;
        }

        private static bool isDebugBuild
        {
            get
            {
                return Config.systemConfig.isUseLog;
            }
        }

        /// <summary>
        /// Orders ObjectData by size, descending: a larger size sorts first. Equal sizes compare as
        /// 0, and List.Sort may then place them in either order.
        /// </summary>
        private class ObjectDataComparer : IComparer<ObjectData>
        {
            public ObjectDataComparer()
            {
            }

            public int Compare(DebugUtils.ObjectData a, DebugUtils.ObjectData b)
            {
                if (a.size < b.size)
                    return 1;
                if (a.size > b.size)
                    return -1;
                return 0;
            }
        }

        private struct ObjectData
        {
            public string name;
            public string typeName;
            public int size;
        }
    }
}

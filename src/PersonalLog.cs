/*
 * Wraps Unity's Debug logging so that every message is dropped while BuildCfg.IsDebugOn is false.
 * Log, LogError and LogWarning each have an overload that takes a context object and falls back to
 * the plain Debug call when that context is null.
 */
using UnityEngine;

/// <summary>
/// 自定义Log类，方便后面可以不动代码直接屏蔽掉Log信息
/// </summary>
public class PersonalLog {

    private static PersonalLog _Instance = null;

    /// <summary>
    /// The comparison uses UnityEngine.Object equality, so a destroyed context object also takes
    /// the plain path.
    /// </summary>
    public static void Log(object Msg, Object text){
        if (BuildCfg.IsDebugOn)
        {
            if (text != null)
            {
                Debug.Log(Msg, text);
            }
            else
            {
                Debug.Log(Msg);
            }
        }
    }

    public static void Log(object Msg)
    {
        if (BuildCfg.IsDebugOn)
        {
            Debug.Log(Msg);
        }
    }

    public static void LogError(object Msg, Object text)
    {
        if (BuildCfg.IsDebugOn)
        {
            if (text != null)
            {
                Debug.LogError(Msg, text);
            }
            else
            {
                Debug.LogError(Msg);
            }
        }
    }
    public static void LogError(object Msg)
    {
        if (BuildCfg.IsDebugOn)
        {
            Debug.LogError(Msg);
        }
    }

    public static void LogWarning(object Msg, Object text)
    {
        if (BuildCfg.IsDebugOn)
        {
            if (text != null)
            {
                Debug.LogWarning(Msg, text);
            }
            else
            {
                Debug.LogWarning(Msg);
            }
        }
    }

    public static void LogWarning(object Msg)
    {
        if (BuildCfg.IsDebugOn)
        {
            Debug.LogWarning(Msg);
        }
    }

}

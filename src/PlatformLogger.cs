/*
 * Routes the platform library's log calls to the Unity console, prefixing each message with the
 * bracketed category given at construction. Verbose and sensitive messages are dropped.
 */
using OculusStudios.Platform.Core;
using UnityEngine;

public class PlatformLogger : IPlatformLogger
{
    private string logPrefix = string.Empty;

    public PlatformLogger(string logPrefix)
    {
        this.logPrefix = logPrefix;
    }

    public void LogError(string message)
    {
        Debug.LogError("[" + logPrefix + "] " + message);
    }

    public void LogInfo(string message)
    {
        // Info lines carry an extra tag, for example "[Steam][I] ready", while errors and warnings
        // read "[Steam] ready".
        Debug.Log("[" + logPrefix + "]" + "[I] " + message);
    }

    public void LogVerbose(string message)
    {
        //noop
    }

    public void LogSensitive(string message)
    {
        //noop
    }

    public void LogWarning(string message)
    {
        Debug.LogWarning("[" + logPrefix + "] " + message);
    }
}

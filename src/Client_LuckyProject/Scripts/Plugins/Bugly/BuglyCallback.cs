/*
 * Base for a handler matching the log callback signature: message, stack trace and log level.
 */
using UnityEngine;

public abstract class BuglyCallback
{
    public abstract void OnApplicationLogCallbackHandler(string condition, string stackTrace, LogType type);
}

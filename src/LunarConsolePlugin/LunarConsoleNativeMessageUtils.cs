/*
 * Enum and delegate types for a console plugin: flags and value types for variables, a change
 * callback that receives the variable, gestures, and native message callbacks that take either a
 * string or a key-value dictionary.
 */
using System.Collections.Generic;

namespace LunarConsolePlugin
{
    public enum CFlags
    {
        None = 0,
        Hidden = 2,
        NoArchive = 4,
    }
    public delegate void CVarChangedDelegate(CVar cvar);
    public enum CVarType
    {
        Boolean,
        Integer,
        Float,
        String,
    }
    public enum Gesture
    {
        None,
        SwipeDown,
    }
    internal delegate void LunarConsoleNativeMessageCallback(string message);
    internal delegate void LunarConsoleNativeMessageHandler(IDictionary<string, string> data);
}

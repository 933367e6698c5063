/*
 * Declares a predicate over actions and a listener interface. Each listener method receives the
 * registry and the action or variable that was registered, unregistered or updated.
 */
using UnityEngine;
using LunarConsolePlugin;

namespace LunarConsolePluginInternal
{
    internal delegate bool CActionFilter(CAction action);
    public interface ICRegistryDelegate
    {
        void OnActionRegistered(CRegistry registry, CAction action);
        void OnActionUnregistered(CRegistry registry, CAction action);
        void OnVariableRegistered(CRegistry registry, CVar cvar);
        void OnVariableUpdated(CRegistry registry, CVar cvar);
    }
}

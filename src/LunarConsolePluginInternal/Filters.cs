/*
 * Predicate delegates that filter methods and types during reflection, and an enum of the argument
 * kinds a persistent listener can carry.
 */
using System;
using System.Reflection;

namespace LunarConsolePluginInternal
{
    public delegate bool ListMethodsFilter(MethodInfo method);
    public enum LunarPersistentListenerMode
    {
        Void,
        Bool,
        Int,
        Float,
        String,
        Object,
    }
    public delegate bool ReflectionTypeFilter(Type type);
}

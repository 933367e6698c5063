// Stand-ins for the Lunar console package's registry, action and variable types, which the game's
// files name but never call: empty classes.
namespace LunarConsolePluginInternal
{
    public class CRegistry { }
}

namespace LunarConsolePlugin
{
    public class CAction { }

    public class CVar { }
}

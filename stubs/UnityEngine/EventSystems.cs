// Stand-in for Unity's event system namespace (UnityEngine.EventSystems), which the game's
// scripts name but do not call.
namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}

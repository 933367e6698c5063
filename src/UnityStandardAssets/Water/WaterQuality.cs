/*
 * Water quality levels with explicit values, ordered Low 0, Medium 1, High 2.
 */
namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0,
    }
}

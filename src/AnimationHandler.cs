using UnityEngine;

/// <summary>
/// Holds the tutorial camera's Animation, whose "cameraAnimation" state GamePlayScript starts.
/// </summary>
public class AnimationHandler : MonoBehaviour
{
    public Animation myAnimation;
}

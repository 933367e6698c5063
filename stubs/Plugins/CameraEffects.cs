// Stand-ins for the third-person camera package (TPCamera) and the night-vision post-process
// (PostprocessStarter): behaviours that are only switched on and off.
using UnityEngine;

public class TPCamera : MonoBehaviour { }

public class PostprocessStarter : MonoBehaviour { }

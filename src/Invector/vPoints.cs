/*
 * Small value types for three vertical points of a box and the four corners of a camera clip
 * plane. A flags enum selects hit-bar positions, and its power-of-two values allow combinations
 * such as Top | Bottom = 5.
 */
using System;
using UnityEngine;

namespace Invector
{
    public struct BoxPoint
    {
        public Vector3 top;
        public Vector3 center;
        public Vector3 botton;
    }

    public struct ClipPlanePoints
    {
        public Vector3 UpperLeft;
        public Vector3 UpperRight;
        public Vector3 LowerLeft;
        public Vector3 LowerRight;
    }

    [Flags]
    public enum HitBarPoints
    {
        None = 0,
        Top = 1,
        Center = 2,
        Bottom = 4,
    }
}

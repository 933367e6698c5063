/*
 * Flags for the axes a control may move along; Both sets both bits, value 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

namespace CnControls
{
    [Flags]
    public enum ControlMovementDirection
    {
        Horizontal = 1,
        Vertical = 2,
        Both = Horizontal | Vertical
    }
}

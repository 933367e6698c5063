/*
 * Enumerations naming gamepad buttons and sticks, and the third-person camera modes.
 */
using LunarConsolePlugin;

public enum InputName
{
    A,
    B,
    X,
    Y,
    RB,
    LB,
    RT,
    LT,
    LeftStickClick,
    RightStickClick,
    Start,
    Back,
}

public enum TPCameraMode
{
    FreeDirectional,
    FixedAngle,
    FixedPoint,
}

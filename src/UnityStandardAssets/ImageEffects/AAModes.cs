/*
 * Option enumerations for image effects: antialiasing algorithms, bloom blend and HDR modes, and
 * lens flare style and tweak mode choices.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum AAMode
    {
        FXAA2,
        FXAA3Console,
        FXAA1PresetA,
        FXAA1PresetB,
        NFAA,
        SSAA,
        DLAA,
    }
    public enum BloomScreenBlendMode
    {
        Screen,
        Add,
    }
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    }
    public enum LensflareStyle34
    {
        Ghosting,
        Anamorphic,
        Combined,
    }
    public enum TweakMode34
    {
        Basic,
        Complex,
    }
}

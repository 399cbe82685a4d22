/// <summary>
/// Hex values match the decimal in each trailing comment; changing one breaks stored byte ids.
/// </summary>
public enum ViewId : byte
{
    None    = 0x00,     // 00 Invalid view
    Title   = 0x0a,     // 10 Title view
    Main    = 0x14,     // 20 Main view
    Credits = 0x1e,     // 30 Credits view
    Options = 0x28,     // 40 Options view
    Death   = 0x32,     // 50 Death to player
    Comic   = 0x3c,     // 60 Comic scene
    Hud     = 0x64,     // 100 Hud
    Speech  = 0x6e,     // 110 Speech UI
    Fade    = 0xc8      // 200 Fade UI
}

/// <summary>
/// Static game settings: sound and music start enabled, and Gas starts at zero.
/// </summary>
public static class GameInfo
{
	public static bool SFXEnabled = true;
	public static bool MusicEnabled = true;
	public static int Gas;
}

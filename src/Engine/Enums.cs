/// <summary>
/// Nested enums: Achievement has no members and Window only MainMenu.
/// </summary>
public class Enums
{
	public enum Achievement
	{
	}

	public enum Window
	{
		MainMenu
	}
}

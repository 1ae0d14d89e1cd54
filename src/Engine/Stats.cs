/// <summary>
/// An empty class with no members of its own; the tests pass a fresh one to Achievement.
/// </summary>
public class Stats
{
}

/// <summary>
/// Base for achievements: subclasses supply the type, amount, text keys and a completion test on
/// Stats, while the base keeps the prize-level and requirement arrays and the progress counters.
/// </summary>
public abstract class Achievement
{
	public abstract Enums.Achievement AchievementType { get; }
	public abstract float Amount { get; }
	public abstract bool IsCompleted(Stats stats);
	public abstract string DecsriptionKey { get; }
    public abstract string TitleKey { get; }
    public int[] PrizeLevels { get; private set; }
    public int[] Requirements { get; private set; } 
    public int LevelsCompleted;
    public int LevelsReclaimed;
    public bool IsDone = false;
	public Achievement(Stats stats, int[] prizeLevels, int[] requirements)
	{
		this.PrizeLevels = prizeLevels;
        this.Requirements = requirements;
	}
}

/// <summary>
/// Achievements count in incidents of the world (a number as their state); reporting them to a
/// platform is not part of the game.
/// </summary>
public static class MAUAchievementsManager
{
	public static void IncrementIncident(string name, int amount)
	{
		MAUIncident incident = MAUWorld.Instance.GetIncident(name);
		incident.State = (int.Parse(incident.State) + amount).ToString();
	}
}

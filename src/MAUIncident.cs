using System.Collections.Generic;

/// <summary>
/// A named game state; it starts in its first state and registers itself with the world.
/// </summary>
public class MAUIncident
{
	public string Name { get; private set; }
	public string State { get; set; }

	public MAUIncident(string name, List<string> states)
	{
		Name = name;
		State = states.Count > 0 ? states[0] : string.Empty;
		MAUWorld.Instance.RegisterIncident(this);
	}
}

/// <summary>
/// The player's settings, kept in the config file.
/// </summary>
public class MAUConfig
{
	public string graphicQuality = MAUGraphicQuality.High.ToString();

	public MAUGraphicQuality GetGraphicQuality()
	{
		return System.Enum.Parse<MAUGraphicQuality>(graphicQuality);
	}
}

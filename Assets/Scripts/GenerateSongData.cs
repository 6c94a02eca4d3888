/// <summary>
/// Difficulty modes; their names are what Model saves and restores.
/// </summary>
public class GenerateSongData
{
	public enum PlayMode
	{
		Easy,
		Normal,
		Expert
	}
}

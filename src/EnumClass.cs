public class EnumClass
{
	/// <summary>
	/// The page of the selection scene that is up.
	/// </summary>
	public enum MenuState
	{
		themeSelection,
		levelSelection,
		dogSelection
	}
}

/// <summary>
/// Extension that returns an int's plain ToString text.
/// </summary>
public static class IntExtensions
{
	public static string ToStringZenritroFast (this int value)
	{
		return value.ToString ();
	}
}

namespace welrovex.tools.util
{
	/// <summary>
	/// MapUtil
	/// </summary>
	public class MapUtil
	{
	}
}

/*
 * Two-theme choice; Blue is value zero and so the default.
 */
namespace COM.Model
{
	public enum CurrentTheme
	{
		Blue,
		White
	}
}

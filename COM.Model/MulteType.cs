/*
 * Three ways of showing multiple views, valued 0, 1 and 2.
 */
namespace COM.Model
{
	public enum MulteType
	{
		MultePic,
		MulteCode,
		MultePeriod
	}
}

/*
 * Picture counts starting at 1; values match counts through PIC_SIX.
 */
namespace COM.Model
{
	public enum PICTURE_COUNT
	{
		PIC_ONE = 1,
		PIC_TWO,
		PIC_TRE,
		PIC_FOUR,
		PIC_FIVE,
		PIC_SIX,
		/// <summary>
		/// Explicit 7 follows PIC_SIX's 6, so this value is not nine.
		/// </summary>
		PIC_NINE = 7
	}
}

/*
 * Grid sizes for a multi-picture layout; each value squared gives the picture count its name
 * states.
 */
namespace COM.Model
{
	public enum AnalyseMultePic
	{
		FOUR_PIC = 2,
		NINE_PIC = 3,
		SIXTEEN_PIC = 4
	}
}

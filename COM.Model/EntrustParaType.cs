/*
 * Two order parameter kinds; Price, value zero, is the default.
 */
namespace COM.Model
{
	public enum EntrustParaType
	{
		Price,
		Number
	}
}

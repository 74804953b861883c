/*
 * Four function kinds, valued 0 to 3 in declared order.
 */
namespace COM.Model
{
	public enum FuncType
	{
		Local,
		LocalURL,
		OutsideURL,
		Forward
	}
}

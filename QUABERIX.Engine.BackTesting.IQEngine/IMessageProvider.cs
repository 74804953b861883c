/*
 * Declares a one-method contract through which callers obtain an IMessage on request.
 */
namespace QUABERIX.Engine.BackTesting.IQEngine
{

    public interface IMessageProvider
    {
		IMessage GetMessage();
    }

}

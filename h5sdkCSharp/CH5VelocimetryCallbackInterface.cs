/*
 * Abstract receiver of speed-test results for each endpoint: delay and load on success, an error
 * number on failure, and one completion call.
 */
namespace h5sdkCSharp
{
    // 测速失败的错误号，值由原生 SDK 给出
    public enum CH5VelocimetryErrorNo
    {
    }

    public abstract class CH5VelocimetryCallbackInterface
    {
        public abstract int OnVelocimetrySucceed(CH5Endpoint endpoint, int delay, int load);

        public abstract int OnVelocimetryFail(CH5Endpoint endpoint, CH5VelocimetryErrorNo errorNo);

        public abstract int OnVelocimetryComplete();
    }
}

namespace h5sdkCSharp
{
    public abstract class CH5VelocimetryCallbackInterface
    {
        public abstract int OnVelocimetrySucceed(CH5Endpoint endpoint, int delay, int load);

        public abstract int OnVelocimetryFail(CH5Endpoint endpoint, CH5VelocimetryErrorNo errorNo);

        public abstract int OnVelocimetryComplete();
    }
}

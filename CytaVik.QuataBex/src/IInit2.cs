namespace CytaVik.QuataBex
{
    /// <summary>
    /// Second set-up hook that also receives the owning QuataBex.
    /// </summary>
    public interface IInit2
    {
        /// <summary>
        /// Kept apart from IInit.Init so that a class can take part in either hook or in both.
        /// </summary>
        void Init2(QuataBex cmd);
    }
}

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Implemented by objects that need the owning QuataBex to set themselves up.
    /// </summary>
    public interface IInit
    {
        /// <summary>
        /// Called with the command that owns this object.
        /// </summary>
        void Init(QuataBex cmd);
    }
}

/*
 * Requires implementers to expose a settable ERuleViewModel through one property.
 */
namespace CytaVik.QuataBex.ViewModels
{
    public interface IERuleHost
    {
        ERuleViewModel ERULESTRING { get; set; }
    }
}

/*
 * Read-write id, dimension name, counter offset and dialog visibility.
 */
namespace CytaVik.QuataBex
{
    public interface IIdChangeable
    {
        string Id { get; set; }
        string DimensionName { get; set; }
        DataInteger CounterOffset { get; set; }
        bool IsVisibleInDialog { get; set; }
    }
}

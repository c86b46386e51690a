/*
 * Five number kinds: disabled, general, integer, and a positive-only variant of both general and
 * integer.
 */
namespace UCUtils
{
    public enum NumberType
    {
        Disabled,
        General,
        GeneralPositive,
        Integer,
        IntegerPositive
    }
}

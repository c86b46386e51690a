namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Square-slot editor: the round-slot editor over the keys of a SquareSlotInfo.
    /// </summary>
    public class ViewModel_SquareSlot : ViewModel_RoundSlot
    {
        public ViewModel_SquareSlot(QuataBex Command, SquareSlotInfo SquareSlot, string Description)
            : base(Command, SquareSlot, SquareSlot.TheoWidth, SquareSlot.TheoLength, Description)
        {
        }
    }
}

using System.Reflection;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Square-slot editor: the round-slot editor (ViewModel_RoundSlot) over the keys of a
    /// SquareSlotInfo, handed to it as a RoundSlotInfo that names the same keys.
    /// </summary>
    public class ViewModel_SquareSlot : ViewModel_RoundSlot
    {
        public ViewModel_SquareSlot(QuataBex Command, SquareSlotInfo SquareSlot, string Description)
            : base(Command, Keys(SquareSlot), Description)
        {
        }

        /// <summary>
        /// A RoundSlotInfo whose keys are those of the square slot: every property the two share.
        /// </summary>
        private static RoundSlotInfo Keys(SquareSlotInfo SquareSlot)
        {
            RoundSlotInfo keys = new RoundSlotInfo();
            foreach (PropertyInfo property in typeof(RoundSlotInfo).GetProperties())
            {
                PropertyInfo same = typeof(SquareSlotInfo).GetProperty(property.Name);
                if (property.CanWrite && same != null && same.PropertyType == property.PropertyType)
                    property.SetValue(keys, same.GetValue(SquareSlot, null), null);
            }
            return keys;
        }
    }
}

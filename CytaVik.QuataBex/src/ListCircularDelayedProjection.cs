using System.Collections.Generic;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// A list with a defined size (count) that can be accessed
    /// using an index that wraps around the list
    /// </summary>
    class ListCircularDelayedProjection<TYPE> : ListCircular<TYPE>
    {
        /// <summary>
        /// Called on every indexed read so the section cut can project the point before it is
        /// returned; the constructors do not check it, and a null reference fails only at the first
        /// read.
        /// </summary>
        ISectionCutDelayedPointProjection SectionCut { get; set; }

        /// <summary>
        /// Create a list with a defined size (count)
        /// </summary>
        public ListCircularDelayedProjection(ISectionCutDelayedPointProjection sectionCut) : base()
        {
            SectionCut = sectionCut;
        }

        /// <summary>
        /// Create a list with a defined size (count) a initialize it 
        /// with the given copy list
        /// </summary>
        public ListCircularDelayedProjection(ISectionCutDelayedPointProjection sectionCut, ListCircularDelayedProjection<TYPE> copy) : base(copy)
        {
            SectionCut = sectionCut;
        }

        /// <summary>
        /// Get teh item at the given index which is modulo the size of the list
        /// </summary>
        /// <param name="index">0-based index of the item</param>
        /// <returns>Item at the given index</returns>
        public new TYPE this[int index]
        {
            get
            {
                // C# remainder keeps the sign of the dividend, so -1 stays -1 and indexes out of
                // range; only non-negative indices wrap. An empty list divides by zero here.
                index = index % Count;
                // Projection must happen before the read so the returned item reflects the
                // projected state; writes skip it.
                SectionCut.ProjectCutSection(index);
                return List[index];
            }
            set
            {
                index = index % Count;
                List[index] = value;
            }
        }
    }
}

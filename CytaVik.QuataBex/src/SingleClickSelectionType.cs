namespace CytaVik.QuataBex
{
    /// <summary>
    /// What a single click on the CAD model selects (the value of SINGLECLICK). The numbers are
    /// those the feature definitions write as literals: 0 where a point or plane is picked, 2 for
    /// a round slot, 3 for a square slot, 5 for a circle.
    /// </summary>
    public enum SingleClickSelectionType
    {
        None = -1,
        Point = 0,
        RoundSlot = 2,
        SquareSlot = 3,
        Circle = 5,
        Cylinder = 6
    }
}

// Stand-in for the ZenvoNia host SDK: how a point is snapped to the CAD grid.
namespace CytaVik.Toolkit.Command.Optional
{
    /// <summary>
    /// How FindClosestGridIntersection reaches the CAD from the grid intersection.
    /// </summary>
    public enum SnapToGridType
    {
        /// <summary>The grid intersection is projected onto the CAD along the given vector.</summary>
        WTSP_FollowThePointProjection
    }
}

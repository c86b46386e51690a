namespace CytaVik.QuataBex
{
    /// <summary>
    /// A CAD selection step that needs a click on the CAD model. A DataOnly run skips it and keeps
    /// its stored result valid.
    /// </summary>
    public interface IInteractiveCAD
    {
    }

    /// <summary>
    /// A CAD selection step that an InteractiveCAD2 run skips and keeps valid (the slice steps).
    /// </summary>
    public interface IInteractiveCAD2
    {
    }

    /// <summary>
    /// A CAD selection step that rewrites a relative-measurement comment; UpdateCommentsRMeas runs
    /// only these.
    /// </summary>
    public interface ICADSelectionCommentRMeas
    {
    }
}

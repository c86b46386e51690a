/*
 * Declares the contract for a CAD selection service built on point-and-vector pairs: a selection
 * is set from a Point3 position and a Point3 direction, and for SetSelection an ICADObject as
 * well. SelectionPoint, SelectionVector and SelectionObject are read-only, so through this
 * interface the selection changes only via its methods. Slice state sits in two settable ISliceCAD
 * properties, a main one and a gauge-side one. Around these sit plane and line helpers, runout and
 * target point searches, drawing calls, execution over ICADSelectionCommand lists and conversions
 * between CAD, part and machine coordinates.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Cad;

namespace CytaVik.QuataBex
{
    public interface ICADSelectionManager
    {
#pragma warning disable CS0108

        /// <summary>
        /// The untyped, generic and defaulting readers all take a transform flag that defaults to
        /// true, so leaving it out asks for the CAD transform; SetDictionaryValue has no such flag
        /// and accepts any object.
        /// </summary>
        object GetDictionaryValue(string key, bool transformToCad = true);
        TYPE GetDictionaryValue<TYPE>(string key, bool transformToCad = true);
        TYPE GetDictionaryValueDefault<TYPE>(string Key, TYPE Default, bool Transform_to_CAD = true);
        void SetDictionaryValue(string key, object value);
        /// <summary>
        /// Tolerance defaults to 0.0 when omitted, the same default as
        /// AdjustPointByProjectiontOnCAD.
        /// </summary>
        bool CheckCADPoint(Point3 i_Point, Point3 i_Vector, double Tolerance = 0.0);
        Point3 SelectionPoint { get; }
        Point3 SelectionVector { get; }
        Toolkit.Cad.ICADObject SelectionObject { get; }
        CadPoint3 Snap { get; set; }



        /// <summary>
        /// Every SetSelection variant returns bool; only this one takes a CAD object, and
        /// SetSelectionPoint and SetSelectionPointGaugeSide take the workplane slice choice as an
        /// int, not a bool.
        /// </summary>
        bool SetSelection(Point3 i_Point, Point3 i_Vector, Toolkit.Cad.ICADObject i_CADObject);
        List<Toolkit.Cad.ICADObject> SelectionObjects { get; set; }
        bool SetSelectionPoint(Point3 i_Point, Point3 i_Vector, int sliceCADInWorkplane);
        bool SetSelectionPointGaugeSide(Point3 i_Point, Point3 i_Vector, int sliceCADInWorkplane);
        bool SetSelectionPointWithoutSlice(Point3 i_Point, Point3 i_Vector);
        /// <summary>
        /// Point and vector are passed by ref, so an implementation may hand adjusted values back
        /// to the caller; the curve and curve plane vectors are outputs only.
        /// </summary>
        bool SetSelectionPointBySnapToCutSection(ref Point3 i_Point, ref Point3 i_Vector, out Point3 curveVector, out Point3 curvePlaneVector);
        void SetSurfaceSelectMode(bool isSurface);
        void ShowError(IExecutionManager mgr, string message);


        /// <summary>
        /// Main and gauge-side slices are separate settable properties; Get, Calculate, Draw,
        /// SetSelectionPoint and GetRunOutPointOnSurface each have a GaugeSide counterpart.
        /// </summary>
        ISliceCAD SliceCAD { get; set; }
        ISliceCAD SliceCADGaugeSide { get; set; }
        bool GetSliceCAD();
        bool SetSliceCAD(Point3 Coord, Point3 Vector);
        bool GetSliceCADGaugeSide();
        /// <summary>
        /// CalculateSliceCAD may rewrite both Coord and Vector through ref; RecalculateSliceCAD
        /// keeps Coord by ref but takes an axis instead of a vector and gives the vector back only
        /// as out.
        /// </summary>
        ReturnCode CalculateSliceCAD(ref Point3 Coord, ref Point3 Vector, int SliceCADInWorkplane);
        ReturnCode RecalculateSliceCAD(ref Point3 Coord, VectorMath.eAxis Axis, out Point3 Vector);
        /// <summary>
        /// These two share one signature, taking a coordinate, a vector and a plane vector by
        /// value, and answer with a ReturnCode.
        /// </summary>
        ReturnCode CalculateSliceCADPlane(Point3 i_Coord, Point3 i_Vector, Point3 i_PlaneVector);
        ReturnCode CalculateSliceCADGaugeSide(Point3 i_Coord, Point3 i_Vector, Point3 i_PlaneVector);

        TargetPoint GetSelection();

        VectorMath.eAxis SliceCADCutPlaneMajorAxis { get; }



        IGraphicsManager GraphicsManager { get; }
        /// <summary>
        /// The overloads differ only in how the point is given: as a string or as a Point3.
        /// </summary>
        bool PlusSideOfPlane(string Point, Point3 PlaneOrigin, Point3 PlaneNormal);
        bool PlusSideOfPlane(Point3 Point, Point3 PlaneOrigin, Point3 PlaneNormal);
        /// <summary>
        /// The BasicPointInfo overload returns bool with the result passed in as ResultPoint; the
        /// Point3 overload returns the intersection point directly.
        /// </summary>
        bool CalculatePlanePlaneIntersectionPoint(BasicPointInfo Point1, BasicPointInfo Point2, BasicPointInfo ResultPoint);
        Point3 CrossProduct(Point3 vector1, Point3 vector2);
        Point3 IntersectLineLine(Point3 cutPlaneVector, Point3 i_ln1_start, Point3 i_ln1_vec, Point3 i_ln2_start, Point3 i_ln2_vec);
        Point3 CalculatePlanePlaneIntersectionPoint(Point3 Coord1, Point3 Vector1, Point3 Coord2, Point3 Vector2);
        Point3 GetPerimeterPoint(RunOut runOut, double distance);
        TargetPoint GetDepthPointOnPlane(RunOut runOut, double distance);
        RunOut GetRunOutPointOnSurface();
        RunOut GetRunOutPointOnSurface2(RunOut runOut2);
        RunOut GetRunOutNormalVectorParallelToVCS();
        RunOut GetRunOutPointOnSurfaceGaugeSide();

        bool SetSelectionFromRunout(RunOut runOut);
        /// <summary>
        /// Unlike ICutSectionSearchPoints.CalculateTangentAndMidPoints, this returns void and
        /// yields two codes through out; rc1 follows targetTg2 and rc2 follows targetTg, so
        /// arguments must be passed in exactly this order.
        /// </summary>
        void CalculateTangentAndMidPoints(RunOut runOut, ref TargetPoint targetMid, ref TargetPoint targetTg2, out CalculatePointsReturnCode rc1, ref TargetPoint targetTg, out CalculatePointsReturnCode rc2, bool nearSurface);
        CalculatePointsReturnCode CalculateTangentPoint(RunOut runOut, ref TargetPoint targetTg, bool edgePointForTg, bool nearSurface = false);
        CalculatePointsReturnCode CalculateMidPoint(RunOut runOut, ref TargetPoint targetMid);



        void Draw();
        void ClearDrawing();
        bool IsDraw { get; }
        void DrawArrow(Color color, Point3 XYZ, Point3 IJK);
        void DrawLine(Color color, Point3 XYZ, Point3 XYZ2);
        void DrawRT(Color color, Point3 XYZ, Point3 IJK);
        void DrawCylinder(Color Color, Point3 xyz, Point3 ijk);
        void DrawPoint(Color Color, Point3 XYZ);
        void DrawSphere(Color Color, Point3 XYZ, double Diameter);
        void DrawCircle(Color Color, Point3 XYZ, Point3 IJK, double Diameter);
        void DrawEllipse(Color Color, Point3 XYZ, Point3 IJK, Point3 i2j2k2, double majorAxis, double minorAxis);
        void DrawEllipseSegment(Color color, Point3 Center, Point3 Vector, double Width, Point3 PlaneCoord, Point3 PlaneVector, int StartAngle, int EndAngle);
        void DrawRoundslot(Color Color, Point3 XYZ, Point3 IJK, Point3 I2J2K2, double length, double width);
        void DrawSquareslot(Color Color, Point3 XYZ, Point3 IJK, Point3 I2J2K2, double length, double width);
        void DrawSlice(Color Color);
        void DrawSliceGaugeSide(Color Color);
        void DrawFlushAndGap(Color Color, Point3 XYZ, Point3 IJK, Point3 I2J2K2, double length, double width, double height);

        void InvalidateExecute(List<ICADSelectionCommand> CADSelectionList);
        /// <summary>
        /// flag defaults to CADSelectionManagerExecuteFlag.All; ExecuteFlag is read-only, and
        /// InvalidateExecute takes the same command list type.
        /// </summary>
        bool Execute(List<ICADSelectionCommand> CADSelectionList, CADSelectionManagerExecuteFlag flag = CADSelectionManagerExecuteFlag.All);
        CADSelectionManagerExecuteFlag ExecuteFlag { get;}
        GetPoint CADPierce(Point3 i_Point, Point3 i_Vector);
        GetPoint CADDropBoundary(Point3 i_Point, Point3 i_Vector);
        void UpdateCommentsMP(List<ICADSelectionCommand> cadSelectionList, bool updateOnly);
        void UpdateCommentsRMeas(List<ICADSelectionCommand> cadSelectionList);

        RunOut SearchRunOutPointOnCutPlane();
        TargetPoint SearchPointOnCutPlane();


        bool EEP_InitializeSliceCAD(RunOut runOut);
        TargetPoint EEP_CalculatePointFromRunOutPoint(RunOut RP, double i_Distance);
        /// <summary>
        /// Each DP calculation returns bool and gives the point and an edge flag through out;
        /// EEP_IsDP5Result2Needed also takes DP4, which neither DP5 variant does, and the two DP5
        /// variants share one signature.
        /// </summary>
        bool EEP_CalculateDP1FromFirstRunOutPoint(RunOut RP, out TargetPoint DP1, out bool IsOnEdge);
        /// <summary>
        /// RP, DP1 and DP2 are all passed by ref, so their values may be changed in place for the
        /// caller.
        /// </summary>
        bool EEP_Adjust_RP1_DP1_DP2_VectorOrientation(ref RunOut RP, ref TargetPoint DP1, ref TargetPoint DP2);
        bool EEP_CalculateDP4FromFirstRunOutPoint(RunOut RP, TargetPoint DP1, out TargetPoint DP4, out bool IsOnEdge);
        bool EEP_IsDP5Result2Needed(RunOut RP, TargetPoint DP1, TargetPoint DP4);
        bool EEP_CalculateDP5FromFirstRunOutPointResult1(RunOut RP, TargetPoint DP1, out TargetPoint DP5, out bool IsOnEdge);
        bool EEP_CalculateDP5FromFirstRunOutPointResult2(RunOut RP, TargetPoint DP1, out TargetPoint DP5, out bool IsOnEdge);

        /// <summary>
        /// Part-related conversions require TransformOptions, while CADToMachine and MachineToPart
        /// default to None; each conversion has a single-point and a list overload.
        /// </summary>
        Point3 TransformToPart(Point3 point, Transform.TransformOptions transformOptions);
        List<Point3> TransformToPart(List<Point3> cutSectionPoints, Transform.TransformOptions transOptions);

        Point3 TransformPartToCAD(Point3 point, Transform.TransformOptions transOptions);
        List<Point3> TransformPartToCAD(List<Point3> cutSectionPoints, Transform.TransformOptions transOptions);

        Point3 TransformCADToMachine(Point3 point, Transform.TransformOptions transformOptions = Transform.TransformOptions.None);
        List<Point3> TransformCADToMachine(List<Point3> listPoints, Transform.TransformOptions transOptions = Transform.TransformOptions.None);

        Point3 TransformMachineToPart(Point3 point, Transform.TransformOptions transformOptions = Transform.TransformOptions.None);
        List<Point3> TransformMachineToPart(List<Point3> listPoints, Transform.TransformOptions transOptions = Transform.TransformOptions.None);

        RunOut EEP_HighRunout(RunOut RP);
        RunOut EEP_HighEdgeRunout(RunOut RP);
        bool EEP_EnabledHighPoints(RunOut RP);

        bool FlippingVector { get; set; }
        /// <summary>
        /// Point and vector are ref, so the caller's values may come back changed.
        /// </summary>
        bool AdjustPointByProjectiontOnCAD(ref Point3 i_Point, ref Point3 i_Vector, double Tolerance = 0.0);
        void HighlightSurfaces(List<ICADObject> list);

        List<ICADObject> SelectedObjects { get; set; }

        void CADElemsUnselectAll(bool redraw);
        /// <summary>
        /// All four lists are ref, outSelectedSurfaces included, so the caller must pass definitely
        /// assigned variables, which the implementation may replace.
        /// </summary>
        bool GetMaxCurvaturePolyline(Point3 startPoint, Point3 endPoint, double offset, ref List<Point3> designLinePolyline, ref List<Point3> borderUpper, ref List<Point3> borderLower, ref List<ICADObject> outSelectedSurfaces);
    }
}

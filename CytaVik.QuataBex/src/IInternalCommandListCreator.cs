/*
 * Declares the calls that build a list of toolkit commands, grouped into alignment, dimensioning,
 * feature measurement, construction and program-flow steps. ResetCommandList, FinalizeList and
 * RetList give the implementer one list of IToolkitCommand to manage, and the Add methods describe
 * its entries. Every Add method takes IsVisible as its first argument. Some Add methods return the
 * IToolkitCommand they describe, so a caller can keep a handle to it, while others return void.
 * The static import of VectorMath lets eAxis and eSignedAxis appear unqualified in the signatures
 * below.
 */
using System.Collections.Generic;

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;

using static CytaVik.QuataBex.VectorMath;


namespace CytaVik.QuataBex
{
  /// <summary>
  /// Feature calls pass the theoretical (Theo) and measured (Meas) coordinate and vector as
  /// separate Point3 arguments, so one call carries both nominal and actual geometry.
  /// </summary>
  public interface IInternalCommandListCreator
  {
    #region Align
    /// <summary>
    /// Takes no arguments and returns nothing, so it can only act on state the implementer holds,
    /// such as the list behind RetList.
    /// </summary>
    void ResetCommandList();
    /// <summary>
    /// Like ResetCommandList, it takes no arguments and returns nothing; its whole effect is on the
    /// implementer's own state.
    /// </summary>
    void FinalizeList();
    /// <summary>
    /// Typed as a concrete List rather than a read-only view, so a caller holding it can add,
    /// remove or reorder commands directly.
    /// </summary>
    List<IToolkitCommand> RetList { get; }
    /// <summary>
    /// Returns the created start command, so the caller can keep a handle to the alignment that the
    /// following align calls describe.
    /// </summary>
    IToolkitCommand AddStartAlign(bool IsVisible,
                                  string Name);
    /// <summary>
    /// Axis is an int here, while AddTransAlign and AddRotateOffsetAlign take eAxis, so a caller
    /// moving between these overloads must convert the axis value.
    /// </summary>
    void AddTransOffsetAlign(bool IsVisible,
                             int Axis,
                             double Coord);
    /// <summary>
    /// Also takes Axis as an int, but names a Feature string instead of a numeric Coord offset.
    /// </summary>
    void AddExternalTransAlign(bool IsVisible,
                               int Axis,
                               string Feature);
    /// <summary>
    /// The typed counterpart of AddExternalTransAlign: an eAxis plus the name of the feature that
    /// sets the translation.
    /// </summary>
    void AddTransAlign(bool IsVisible,
                       eAxis Axis,
                       string Feature);
    /// <summary>
    /// AboutAxis is an unsigned eAxis, while Axis is an eSignedAxis, so only the second axis
    /// carries a direction sign.
    /// </summary>
    void AddRotateAlign(bool IsVisible,
                        eAxis AboutAxis,
                        eSignedAxis Axis,
                        string Feature);
    /// <summary>
    /// Takes a numeric Coord instead of a feature name, in the same way as AddTransOffsetAlign but
    /// with a typed eAxis.
    /// </summary>
    void AddRotateOffsetAlign(bool IsVisible,
                              eAxis Axis,
                              double Coord);
    /// <summary>
    /// The level axis is signed, and the feature is passed as Id rather than Feature, unlike the
    /// other align calls.
    /// </summary>
    void AddLevelAlign(bool IsVisible,
                       eSignedAxis Axis,
                       string Id);
    /// <summary>
    /// Takes only IsVisible and returns void, so unlike AddStartAlign it gives the caller no
    /// command handle and carries no name.
    /// </summary>
    void AddEndAlign(bool IsVisible);
    /// <summary>
    /// Refers to an alignment only by Name and returns the created command.
    /// </summary>
    IToolkitCommand AddRecallAlign(bool IsVisible, string Name);
    #endregion

    #region Measure
    // Dim
    IToolkitCommand AddStartDimension(bool IsVisible, string Name);
    /// <summary>
    /// Each dimension call in this group takes only IsVisible and Name, so the kind of dimension is
    /// chosen by which method is called, not by an argument.
    /// </summary>
    IToolkitCommand AddDistanceDimension(bool IsVisible, string Name);
    /// <summary>
    /// AddDimensionX, AddDimensionY and AddDimensionZ share one signature and differ only by the
    /// axis in their names.
    /// </summary>
    IToolkitCommand AddDimensionX(bool IsVisible, string Name);
    IToolkitCommand AddDimensionY(bool IsVisible, string Name);
    IToolkitCommand AddDimensionZ(bool IsVisible, string Name);
    /// <summary>
    /// The methods from here through AddDimensionT share the same two-argument signature as the
    /// axis variants above.
    /// </summary>
    IToolkitCommand AddDimensionRT(bool IsVisible, string Name);
    IToolkitCommand AddDimensionD(bool IsVisible, string Name);
    IToolkitCommand AddDimensionW(bool IsVisible, string Name);
    IToolkitCommand AddDimensionL(bool IsVisible, string Name);
    IToolkitCommand AddDimensionA(bool IsVisible, string Name);
    IToolkitCommand AddDimensionR(bool IsVisible, string Name);
    IToolkitCommand AddDimensionH(bool IsVisible, string Name);
    IToolkitCommand AddDimensionT(bool IsVisible, string Name);
    /// <summary>
    /// Has the only dimension signature with an extra flag: useDimD is passed alongside IsVisible
    /// and Name.
    /// </summary>
    IToolkitCommand AddDimensionForFlushAngGap(bool IsVisible, string Name, bool useDimD);
    /// <summary>
    /// Takes the same arguments as AddDimensionForFlushAngGap, including useDimD, and also returns
    /// a command.
    /// </summary>
    IToolkitCommand AddDimInfoForFlushAngGap(bool IsVisible, string Name, bool useDimD);
    /// <summary>
    /// Takes only IsVisible and Name, like the plain dimension calls.
    /// </summary>
    IToolkitCommand AddDimInfoForDesignLine(bool IsVisible, string Name);
    /// <summary>
    /// Unlike AddEndAlign, this end call carries a Name, though it still returns void.
    /// </summary>
    void AddEndDimension(bool IsVisible, string Name);
    // Point
    IToolkitCommand AddOriginPoint(bool IsVisible,
                                   string Name,
                                   Point3 TheoCoord,
                                   Point3 TheoVector,
                                   Point3 MeasureCoord,
                                   Point3 MeasureVector,
                                   Point3 RTVector);
    /// <summary>
    /// Adds an RTVector and a single Reference name to the usual theoretical and measured
    /// coordinate and vector arguments.
    /// </summary>
    IToolkitCommand AddCastPoint(bool IsVisible,
                                 string Name,
                                 Point3 TheoCoord,
                                 Point3 TheoVector,
                                 Point3 MeasCoord,
                                 Point3 MeasVector,
                                 Point3 RTVector,
                                 string Reference);
    /// <summary>
    /// Has exactly the same parameter list as AddCastPoint, so only the method name distinguishes a
    /// plane from a point.
    /// </summary>
    IToolkitCommand AddCastPlane(bool IsVisible,
                                 string Name,
                                 Point3 TheoCoord,
                                 Point3 TheoVector,
                                 Point3 MeasCoord,
                                 Point3 MeasVector,
                                 Point3 RTVector,
                                 string Reference);
    /// <summary>
    /// Takes two feature references and separate theoretical and measured surface vectors, with no
    /// RTVector.
    /// </summary>
    IToolkitCommand AddIntofLine(bool IsVisible,
                                 string Name,
                                 Point3 TheoCoord,
                                 Point3 TheoVector,
                                 Point3 MeasCoord,
                                 Point3 MeasVector,
                                 Point3 TheoSurfaceVect,
                                 Point3 MeasSurfaceVect,
                                 string Reference,
                                 string Reference2);
    /// <summary>
    /// The Offset here is a Point3, whereas AddOffsetPlane takes its offsets as doubles.
    /// </summary>
    IToolkitCommand AddOffsetPoint(bool IsVisible,
                                   string Name,
                                   Point3 TheoCoord,
                                   Point3 TheoVector,
                                   Point3 MeasCoord,
                                   Point3 MeasVector,
                                   Point3 Offset,
                                   string Reference);
    /// <summary>
    /// The four Ref names and four Offset values are given as fixed slots, and they pair up by
    /// position.
    /// </summary>
    IToolkitCommand AddOffsetPlane(bool IsVisible,
                                   string Name,
                                   Point3 TheoCoord,
                                   Point3 TheoVector,
                                   Point3 MeasCoord,
                                   Point3 MeasVector,
                                   string Ref1,
                                   string Ref2,
                                   string Ref3,
                                   string Ref4,
                                   double Offset1,
                                   double Offset2,
                                   double Offset3,
                                   double Offset4);
    /// <summary>
    /// List overload of AddOffsetPlane; nothing in the signature ties the length of Refs to the
    /// length of Offsets, so callers need to keep the two lists in step themselves.
    /// </summary>
    IToolkitCommand AddOffsetPlane(bool IsVisible,
                                   string Name,
                                   Point3 TheoCoord,
                                   Point3 TheoVector,
                                   Point3 MeasCoord,
                                   Point3 MeasVector,
                                   List<string> Refs,
                                   List<double> Offsets);
    /// <summary>
    /// Besides the feature Reference, it names a second feature, RefDistance, and gives a numeric
    /// Distance.
    /// </summary>
    IToolkitCommand AddVectorDistancePoint(bool IsVisible,
                                           string Name,
                                           Point3 TheoCoord,
                                           Point3 TheoVector,
                                           Point3 MeasCoord,
                                           Point3 MeasVector,
                                           string Reference,
                                           string RefDistance,
                                           double Distance);
    /// <summary>
    /// Carries theoretical and measured diameters together with two references.
    /// </summary>
    IToolkitCommand AddConstProjectCircleOnPlane(bool IsVisible,
                                                 string Name,
                                                 Point3 TheoCoord,
                                                 Point3 TheoVector,
                                                 Point3 MeasCoord,
                                                 Point3 MeasVector,
                                                 double TheoDiameter,
                                                 double MeasDiameter,
                                                 string Reference,
                                                 string Reference2);
    /// <summary>
    /// Has the same parameter list as AddPiercePoint and AddIntersectionPoint: coordinates, vectors
    /// and two reference names.
    /// </summary>
    IToolkitCommand AddConstProjectPoint(bool IsVisible,
                                         string Name,
                                         Point3 TheoCoord,
                                         Point3 TheoVector,
                                         Point3 MeasCoord,
                                         Point3 MeasVector,
                                         string Reference,
                                         string Reference2);
    /// <summary>
    /// The two references are typed by role: one plane (RefPlane) and one point (RefPoint).
    /// </summary>
    IToolkitCommand AddParallelPlane(bool IsVisible,
                                     string Name,
                                     Point3 TheoCoord,
                                     Point3 TheoVector,
                                     Point3 MeasCoord,
                                     Point3 MeasVector,
                                     string RefPlane,
                                     string RefPoint);
    /// <summary>
    /// Extends the AddCastPoint argument list with theoretical and measured diameters placed before
    /// the Reference.
    /// </summary>
    IToolkitCommand AddCastCircle(bool IsVisible,
                                  string Name,
                                  Point3 TheoCoord,
                                  Point3 TheoVector,
                                  Point3 MeasCoord,
                                  Point3 MeasVector,
                                  Point3 RTVector,
                                  double TheoDiameter,
                                  double MeasDiameter,
                                  string Reference);
    /// <summary>
    /// Width comes before Length here, the reverse of AddMeasureRoundslot. SquareSlot defaults to
    /// false, so callers that omit it get the round form.
    /// </summary>
    IToolkitCommand AddCastRoundslot(bool IsVisible,
                                     string Name,
                                     Point3 TheoCoord,
                                     Point3 TheoVector,
                                     Point3 TheoAxisVector,
                                     Point3 MeasCoord,
                                     Point3 MeasVector,
                                     Point3 MeasureAxisVector,
                                     Point3 RTVector,
                                     double TheoWidth,
                                     double TheoLength,
                                     double MeasWidth,
                                     double MeasLength,
                                     string Reference,
                                     bool SquareSlot = false);
    /// <summary>
    /// Has the same width-then-length order as AddCastRoundslot, but takes two references and no
    /// square flag.
    /// </summary>
    IToolkitCommand AddProjectRoundslot(bool IsVisible,
                                        string Name,
                                        Point3 TheoCoord,
                                        Point3 TheoVector,
                                        Point3 TheoAxisVector,
                                        Point3 MeasCoord,
                                        Point3 MeasVector,
                                        Point3 MeasureAxisVector,
                                        Point3 RTVector,
                                        double TheoWidth,
                                        double TheoLength,
                                        double MeasWidth,
                                        double MeasLength,
                                        string Reference1,
                                        string Reference2);
    /// <summary>
    /// Has an identical signature to AddProjectRoundslot; only the method name separates the square
    /// form from the round one.
    /// </summary>
    IToolkitCommand AddProjectSquareslot(bool IsVisible,
                                         string Name,
                                         Point3 TheoCoord,
                                         Point3 TheoVector,
                                         Point3 TheoAxisVector,
                                         Point3 MeasCoord,
                                         Point3 MeasVector,
                                         Point3 MeasureAxisVector,
                                         Point3 RTVector,
                                         double TheoWidth,
                                         double TheoLength,
                                         double MeasWidth,
                                         double MeasLength,
                                         string Reference1,
                                         string Reference2);
    /// <summary>
    /// Shares its exact signature with AddIntersectionPoint and AddConstProjectPoint, so a mistaken
    /// method name would still compile.
    /// </summary>
    IToolkitCommand AddPiercePoint(bool IsVisible,
                                   string Name,
                                   Point3 TheoCoord,
                                   Point3 TheoVector,
                                   Point3 MeasCoord,
                                   Point3 MeasVector,
                                   string Reference,
                                   string Reference2);
    /// <summary>
    /// Two reference names, in the same layout as AddPiercePoint.
    /// </summary>
    IToolkitCommand AddIntersectionPoint(bool IsVisible,
                                         string Name,
                                         Point3 TheoCoord,
                                         Point3 TheoVector,
                                         Point3 MeasCoord,
                                         Point3 MeasVector,
                                         string Reference,
                                         string Reference2);
    /// <summary>
    /// Takes only a coordinate, with no vector or name, and returns void.
    /// </summary>
    void AddMove(bool IsVisible, Point3 Coord);
    /// <summary>
    /// Takes no geometry at all; only IsVisible is passed.
    /// </summary>
    void AddMoveCircular(bool IsVisible);
    /// <summary>
    /// Plane defined only by coordinates and vectors, with no reference features or point count.
    /// </summary>
    IToolkitCommand AddGenericPlane(bool IsVisible,
                                    string Name,                                   
                                    Point3 TheoCoord, 
                                    Point3 TheoVector, 
                                    Point3 MeasCoord, 
                                    Point3 MeasVector);
    /// <summary>
    /// Same argument layout as AddGenericPlane, for a line.
    /// </summary>
    IToolkitCommand AddGenericLine(bool IsVisible,
                                   string Name,
                                   Point3 TheoCoord,
                                   Point3 TheoVector,
                                   Point3 MeasCoord,
                                   Point3 MeasVector);
    /// <summary>
    /// ReportVector sits between the theoretical and measured arguments, and a Thickness value is
    /// appended at the end.
    /// </summary>
    IToolkitCommand AddMeasurePoint(bool IsVisible,
                                    string Name,
                                    Point3 TheoCoord,
                                    Point3 TheoVector,
                                    Point3 ReportVector,
                                    Point3 MeasCoord,
                                    Point3 MeasVector,
                                    double Thickness);
    // Circle
    IToolkitCommand AddMeasureCircle(bool IsVisible,
                                     string Name,
                                     Point3 TheoCoord,
                                     Point3 TheoVector,
                                     double TheoDiameter,
                                     Point3 MeasCoord,
                                     Point3 MeasVector,
                                     double MeasDiameter,
                                     int NumberOfPoints);
    /// <summary>
    /// TheoLength precedes TheoWidth here, unlike the cast and project slot calls, so positional
    /// arguments must not be copied between them. NumberOfPoints comes last.
    /// </summary>
    IToolkitCommand AddMeasureRoundslot(bool IsVisible,
                                        string Name,
                                        Point3 TheoCoord,
                                        Point3 TheoVector,
                                        Point3 TheoAxisVector,
                                        double TheoLength,
                                        double TheoWidth,
                                        Point3 MeasCoord,
                                        Point3 MeasVector,
                                        Point3 MeasureAxisVector,
                                        double MeasLength,
                                        double MeasWidth,
                                        int NumberOfPoints);
    /// <summary>
    /// Uses the same length-then-width order and point count as AddMeasureRoundslot.
    /// </summary>
    IToolkitCommand AddMeasureSquareslot(bool IsVisible,
                                         string Name,
                                         Point3 TheoCoord,
                                         Point3 TheoVector,
                                         Point3 TheoAxisVector,
                                         double TheoLength,
                                         double TheoWidth,
                                         Point3 MeasCoord,
                                         Point3 MeasVector,
                                         Point3 MeasureAxisVector,
                                         double MeasLength,
                                         double MeasWidth,
                                         int NumberOfPoints);
    /// <summary>
    /// Plain plane measurement: the coordinates and vectors plus NumberOfPoints.
    /// </summary>
    IToolkitCommand AddMeasurePlane(bool IsVisible,
                                    string Name,
                                    Point3 TheoCoord,
                                    Point3 TheoVector,
                                    Point3 MeasCoord,
                                    Point3 MeasVector,
                                    int NumberOfPoints);
    /// <summary>
    /// Takes one SurfaceVector, not a theoretical/measured pair as AddConstBfLine does.
    /// </summary>
    IToolkitCommand AddMeasureLine(bool IsVisible,
                                   string Name,
                                   Point3 TheoCoord,
                                   Point3 TheoVector,
                                   Point3 MeasCoord,
                                   Point3 MeasVector,
                                   Point3 SurfaceVector,
                                   int NumberOfPoints);
    /// <summary>
    /// Returns void and has no Name, so a hit is not itself a named feature; it carries only
    /// theoretical and measured coordinates and vectors.
    /// </summary>
    void AddBasicHit(bool IsVisible,
                                   Point3 TheoCoord,
                                   Point3 TheoVector,
                                   Point3 MeasCoord,
                                   Point3 MeasVector);
    /// <summary>
    /// Named as the measure-feature counterpart to AddEndAlign and AddEndDimension, it takes only
    /// IsVisible.
    /// </summary>
    void EndMeasureFeature(bool IsVisible);
    /// <summary>
    /// Sizes are given as theoretical and measured angles rather than diameters.
    /// </summary>
    IToolkitCommand AddMeasureCone(bool IsVisible,
                                   string Name,
                                   Point3 TheoCoord,
                                   Point3 TheoVector,
                                   double TheoAngle, 
                                   Point3 MeasureCoord,
                                   Point3 MeasureVector,
                                   double MeasAngle,
                                   int NumberOfPoints);
    /// <summary>
    /// Carries both diameter and length for the theoretical and measured sides, followed by the
    /// point count.
    /// </summary>
    IToolkitCommand AddMeasureCylinder(bool IsVisible,
                                       string Name,
                                       Point3 TheoCoord,
                                       Point3 TheoVector,
                                       double TheoDiameter,
                                       double TheoLength,
                                       Point3 MeasCoord,
                                       Point3 MeasVector,
                                       double MeasDiameter,
                                       double MeasLength,
                                       int NumberOfPoints);
    /// <summary>
    /// Has the same argument layout as AddMeasureCircle.
    /// </summary>
    IToolkitCommand AddMeasureSphere(bool IsVisible,
                                     string Name,
                                     Point3 TheoCoord,
                                     Point3 TheoVector,
                                     double TheoDiameter,
                                     Point3 MeasCoord,
                                     Point3 MeasVector,
                                     double MeasDiameter,
                                     int NumberOfPoints);
    #endregion

    // Const
    IToolkitCommand AddConstMidPoint(bool IsVisible,
                                     string Name,
                                     Point3 TheoCoord,
                                     Point3 TheoVector,
                                     Point3 MeasCoord,
                                     Point3 MeasVector,
                                     string Ref1,
                                     string Ref2);
    /// <summary>
    /// Carries a theoretical and a measured surface vector and two references.
    /// </summary>
    IToolkitCommand AddConstBfLine(bool IsVisible,
                                   string Name,
                                   Point3 TheoCoord,
                                   Point3 TheoVector,
                                   Point3 MeasCoord,
                                   Point3 MeasVector,
                                   Point3 TheoSurfaceVector,
                                   Point3 MeasureSurfaceVector,
                                   string Ref1,
                                   string Ref2);
    /// <summary>
    /// The four references are fixed slots, and the diameters come after them.
    /// </summary>
    IToolkitCommand AddConstBfCircle(bool IsVisible,
                                  string Name,
                                  Point3 TheoCoord,
                                  Point3 TheoVector,
                                  Point3 MeasCoord,
                                  Point3 MeasVector,
                                  string Ref1,
                                  string Ref2,
                                  string Ref3,
                                  string Ref4,
                                  double TheoDiameter,
                                  double MeasDiameter);
    /// <summary>
    /// List overload of AddConstBfCircle: here the diameters come before Refs, the reverse of the
    /// four-slot form, so argument order changes between the two overloads.
    /// </summary>
    IToolkitCommand AddConstBfCircle(bool IsVisible,
                                     string Name,
                                     Point3 TheoCoord,
                                     Point3 TheoVector,
                                     Point3 MeasCoord,
                                     Point3 MeasVector,
                                     double TheoDiameter,
                                     double MeasDiameter,
                                     List<string> Refs);
    /// <summary>
    /// Four fixed reference slots, with no list overload and no size values.
    /// </summary>
    IToolkitCommand AddConstBfPlane(bool IsVisible,
                                    string Name,
                                    Point3 TheoCoord,
                                    Point3 TheoVector,
                                    Point3 MeasCoord,
                                    Point3 MeasVector,
                                    string Ref1,
                                    string Ref2,
                                    string Ref3,
                                    string Ref4);
    /// <summary>
    /// Takes six references and a theoretical RtVector. Sizes are ordered TheoLength, MeasLength,
    /// TheoWidth, MeasWidth, unlike the theo-pair-then-meas-pair order of the measure slot calls.
    /// </summary>
    IToolkitCommand AddConstBfRoundslot(bool IsVisible,
                                 string Name,
                                 Point3 TheoCoord,
                                 Point3 TheoVector,
                                 Point3 TheoAxisVector,
                                 Point3 TheoRtVector,
                                 Point3 MeasCoord,
                                 Point3 MeasVector,
                                 Point3 MeasAxisVector,
                                 string Ref1,
                                 string Ref2,
                                 string Ref3,
                                 string Ref4,
                                 string Ref5,
                                 string Ref6,
                                 double TheoLength,
                                 double MeasLength,
                                 double TheoWidth,
                                 double MeasWidth);
    /// <summary>
    /// Same layout as AddConstBfRoundslot, but with eight reference slots instead of six.
    /// </summary>
    IToolkitCommand AddConstBfSquareslot(bool IsVisible,
                                         string Name,
                                         Point3 TheoCoord,
                                         Point3 TheoVector,
                                         Point3 TheoAxisVector,
                                         Point3 TheoRtVector,
                                         Point3 MeasCoord,
                                         Point3 MeasVector,
                                         Point3 MeasAxisVector,
                                         string Ref1,
                                         string Ref2,
                                         string Ref3,
                                         string Ref4,
                                         string Ref5,
                                         string Ref6,
                                         string Ref7,
                                         string Ref8,
                                         double TheoLength,
                                         double MeasLength,
                                         double TheoWidth,
                                         double MeasWidth);

    // Misc
    void AddManualMode(bool IsVisible);
    /// <summary>
    /// Like AddManualMode, it takes only IsVisible and returns void.
    /// </summary>
    void AddDCCMode(bool IsVisible);
    /// <summary>
    /// AddPrehit, AddRetract and AddCheck each take a single Distance double and return the created
    /// command.
    /// </summary>
    IToolkitCommand AddPrehit(bool IsVisible, double Distance);
    IToolkitCommand AddRetract(bool IsVisible, double Distance);
    IToolkitCommand AddCheck(bool IsVisible, double Distance);
    /// <summary>
    /// The variable is given by name, and its Value is an int.
    /// </summary>
    IToolkitCommand AddVariable(bool IsVisible, string Variable, int Value);
    /// <summary>
    /// AddLabel and AddGoto both take a label string, so a goto names a label added elsewhere in
    /// the list.
    /// </summary>
    IToolkitCommand AddLabel(bool IsVisible, string Label);
    IToolkitCommand AddGoto(bool IsVisible, string Label);
    /// <summary>
    /// Names a variable for the error handler, and AddOnErrorOff takes no name; both return their
    /// command.
    /// </summary>
    IToolkitCommand AddOnErrorSetVariable(bool IsVisible, string Variable);
    IToolkitCommand AddOnErrorOff(bool IsVisible);
    /// <summary>
    /// Has the same coordinate and vector arguments as the generic features, but returns void, so
    /// the caller gets no handle.
    /// </summary>
    void AddReadPoint(bool IsVisible,
                      string Name,
                      Point3 TheoCoord,
                      Point3 TheoVector,
                      Point3 MeasCoord,
                      Point3 MeasVector);
    /// <summary>
    /// Takes free text only and returns void.
    /// </summary>
    void AddOperatorComment(bool IsVisible, string Comment);
    /// <summary>
    /// Pairs the text with a Key_id string.
    /// </summary>
    void AddTextToOutput(bool IsVisible, string Comment, string Key_id);
    /// <summary>
    /// AddIf and AddElseIf take a Formula string; AddElse takes only IsVisible.
    /// </summary>
    void AddIf(bool IsVisible, string Formula);
    void AddElseIf(bool IsVisible, string Formula);
    void AddElse(bool IsVisible);
    /// <summary>
    /// There are three distinct closing calls (AddEndif, AddEndElif, AddEndElse), each matching one
    /// of the opening branch calls by name.
    /// </summary>
    void AddEndif(bool IsVisible);
    void AddEndElif(bool IsVisible);
    void AddEndElse(bool IsVisible);
    /// <summary>
    /// The new tip is identified by a string and passed along with IsVisible.
    /// </summary>
    void AddSetActiveTip(bool IsVisible, string NewTip);

  }
}

/*
 * Commands that the CAD selection interpreter runs one after another. Each command reads and
 * writes the shared Command dictionary through the keys held in its point-info objects. The
 * geometry commands do their calculation twice, once on the theoretical values and once on the
 * measured values. CADSelectCodeIf, CADSelectGoto and CADSelectLabel drive the interpreter's
 * control flow instead of changing data. The interactive commands set the selection point through
 * CADSelectionManager and draw arrows for their point. Several commands return null from
 * ToSerializable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Xml.Serialization;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.Scripting;
using System.Windows.Forms;

namespace CytaVik.QuataBex {
    /// <summary>
    /// Writes reference ("Bezug") comments for up to four EEP points. The first point found in the
    /// order 2, 1, 4, 5 becomes the master point and gets the RMeas comment. Each other point gets
    /// the id of an earlier hit point, or loses its reference.
    /// </summary>
    class CADSelectUpdateCommentRMeasEEP : CADSelectionCommand, ICADSelectionCommentRMeas {
        MeasurePointInfo Point1 { get; set; }
        MeasurePointInfo Point2 { get; set; }
        MeasurePointInfo Point4 { get; set; }
        MeasurePointInfo Point5 { get; set; }
        RMeasComment RMeasComment { get; set; }

        public CADSelectUpdateCommentRMeasEEP(MeasurePointInfo Point1, MeasurePointInfo Point2, MeasurePointInfo Point4, MeasurePointInfo Point5, String Type, String RMeas, String RMeasX, String RMeasY, String RMeasZ, string MaxCommentLength = null) {
            this.Point1 = Point1;
            this.Point2 = Point2;
            this.Point4 = Point4;
            this.Point5 = Point5;
            this.RMeasComment = new RMeasComment(Type, RMeas, RMeasX, RMeasY, RMeasZ, MaxCommentLength);
        }

        /// <summary>
        /// The only difference from the other constructor is how RMeasComment is built: from a type
        /// plus an array of keys instead of separate strings.
        /// </summary>
        public CADSelectUpdateCommentRMeasEEP(MeasurePointInfo Point1, MeasurePointInfo Point2, MeasurePointInfo Point4, MeasurePointInfo Point5, String type, String[] rMeasKeys, string maxCommentLength = null) {
            this.Point1 = Point1;
            this.Point2 = Point2;
            this.Point4 = Point4;
            this.Point5 = Point5;
            this.RMeasComment = new RMeasComment(type, rMeasKeys, maxCommentLength);
        }

        public override bool DoExecute() {
            // Set is called on RMeasComment before the hit tests, so it runs even when no point is
            // hit and no SetComment follows.
            RMeasComment.Set(Command);

            // The hit tests differ per point. Point 1 needs a result code of at least 0 and a skip
            // value of 0. Point 2 needs only the skip value. Points 4 and 5 need a result code and
            // their search-by-vector flag.
            bool point1Hit = (Command.Get<int>("ResultCodeDP1") >= 0) && (Command.Get<int>(Point1.Skip) == 0);
            bool point2Hit = (Command.Get<int>(Point2.Skip) == 0);
            bool point4Hit = (Command.Get<int>("ResultCodeDP4") >= 0) && (Command.Get<bool>("SearchDP4ByRPEdgeVector"));
            bool point5Hit = (Command.Get<int>("ResultCodeDP5") >= 0 )&& (Command.Get<bool>("SearchDP5ByRPSurfaceVector"));

            // If no point is hit, masterPoint stays None and the three blocks below each clear
            // their reference. Point 2 never receives a reference text, because it has the highest
            // priority.
            var masterPoint = EEP_Point.None;
            if (point2Hit) {
                RMeasComment.SetComment(Command, Point2.T2);
                masterPoint = EEP_Point.Point2;
            } else if (point1Hit) {
                RMeasComment.SetComment(Command, Point1.T2);
                masterPoint = EEP_Point.Point1;
            } else  if (point4Hit) {
                RMeasComment.SetComment(Command, Point4.T2);
                masterPoint = EEP_Point.Point4;
            } else  if (point5Hit) {
                RMeasComment.SetComment(Command, Point5.T2);
                masterPoint = EEP_Point.Point5;
            }

            String id1 = Command.Get<String>(Point1.Id);
            String id2 = Command.Get<String>(Point2.Id);
            String id4 = Command.Get<String>(Point4.Id);

            // Example: points 1 and 2 are hit, so the master is point 2 and point 1 gets "Bezug:
            // XYZ, " plus id2. If only point 1 is hit, point 1 is the master and this block is
            // skipped.
            if (masterPoint != EEP_Point.Point1) {
                if (point1Hit & point2Hit) {
                    SetInternalComment(Point1.T2, id2);
                }
                else {
                    SetInternalComment(Point1.T2, "");
                }
            }

            // Point 4 refers to point 1 when point 1 is hit and to point 2 otherwise. Example:
            // points 2 and 4 are hit, point 1 is not, so point 4 gets id2.
            if (masterPoint != EEP_Point.Point4) {
                if (point4Hit & (point2Hit | point1Hit)) {
                    SetInternalComment(Point4.T2, point1Hit ? id1 : id2);
                }
                else {
                    SetInternalComment(Point4.T2, "");
                }
            }

            // Point 5 refers to the first hit among points 4, 1 and 2. The non-short-circuit & and
            // | give the same result as && and || here, because all operands are plain bools.
            if (masterPoint != EEP_Point.Point5) {
                if (point5Hit & (point4Hit | point2Hit | point1Hit)) {
                    SetInternalComment(Point5.T2, point4Hit ? id4 : (point1Hit ? id1 : id2));
                }
                else {
                    SetInternalComment(Point5.T2, "");
                }
            }
            return true;
        }

        /// <summary>
        /// Removes any existing reference text from the stored comment first, then appends the new
        /// text. An empty ids value therefore only strips the old reference and writes the comment
        /// back.
        /// </summary>
        void SetInternalComment(string commentId, string ids) {
            string comment = RMeasComment.RemoveBezug(Command.Get<string>(commentId));
            if (ids != "") {
                string text = "Bezug: XYZ, " + ids;
                comment = RMeasComment.AddRMeasText(comment, text);
            }
            Command.Set(commentId, comment);
        }

        public override XmlAddToList ToSerializable() {
            return null;
        }
    }

    /// <summary>
    /// Moves the theoretical center of a standard part along its vector by the actual thickness and
    /// stores it in the artifact's keys. After a click on the CAD it also copies the theoretical
    /// values into the measured ones.
    /// </summary>
    class CADSelectUpdateStandardPart : CADSelectionCommand {
        public CADSelectUpdateStandardPart() : base("") { }

        public override bool DoExecute() {
            // With no ARTIFACT_INFO nothing is written, but the command still reports success.
            var artifactInfo = Command.ARTIFACT_INFO;
            if (artifactInfo != null) {
                var theoCoord = Command.Get<Point3>("TheoCenter");
                var theoVector = Command.Get<Point3>("TheoVector");
                // The zero angle vector depends only on the unshifted theoretical vector. It is
                // stored only when the dictionary already has the "ZeroAngleVector" key.
                var zeroAngleVector = ProbeUtilities.CalculateZeroAngleVector(Command, theoVector);
                var adjustedThickness = ActualThicknessExtension.GetActualThickness(Command, "ActlThickness");
                // Example: center (0,0,0), vector (0,0,1) and thickness 2 give a stored center of
                // (0,0,2).
                theoCoord += theoVector * adjustedThickness;
                Command.Set(artifactInfo.TheoCoord, theoCoord);
                Command.Set(artifactInfo.TheoVector, theoVector);

                // Measured coordinate and vector take the shifted theoretical values only when
                // HasUserClickedOnCAD exists and is true.
                if (Command.Contains("HasUserClickedOnCAD") && Command.Get<Boolean>("HasUserClickedOnCAD")) {
                    Command.Set(artifactInfo.MeasCoord, theoCoord);
                    Command.Set(artifactInfo.MeasVector, theoVector);
                }

                if (Command.Contains("ZeroAngleVector")) {
                    Command.Set("ZeroAngleVector", zeroAngleVector);
                }

                // Length and both diameters are copied from theoretical to measured under the same
                // click condition. They are addressed through the Id of each info object.
                if (Command.Contains("HasUserClickedOnCAD") && Command.Get<Boolean>("HasUserClickedOnCAD")) {
                    var theoLength = Command.Get<double>(artifactInfo.TheoLength.Id);
                    var theoDiameter = Command.Get<double>(artifactInfo.TheoDiameter.Id);
                    var theoTopDiameter = Command.Get<double>(artifactInfo.TheoTopDiameter.Id);

                    Command.Set(artifactInfo.MeasLength.Id, theoLength);
                    Command.Set(artifactInfo.MeasDiameter.Id, theoDiameter);
                    Command.Set(artifactInfo.MeasTopDiameter.Id, theoTopDiameter);
                }
            }
            return true;
        }
        public override XmlAddToList ToSerializable() {
            return null;
        }
    }

    /// <summary>
    /// An if-command for the interpreter. The plain DoExecute does nothing. Branching goes through
    /// the overload that takes a context and passes the condition to Interpreter.DoExecuteIf.
    /// </summary>
    public class CADSelectCodeIf : CADSelectionCommand, ICloneable, IInterpreterIf {

        public IInterpreter Interpreter { get; set; }
        CodeBlockIf CodeBlockIf { get; set; }

        public CADSelectCodeIf(CodeBlockIf codeBlockIf) {
            CodeBlockIf = codeBlockIf;
        }

        public bool Evaluate() {
            return CodeBlockIf.Invoke(Command, Interpreter);
        }

        public override bool DoExecute() {
            return true;
        }

        public override XmlAddToList ToSerializable() {
            return null;
        }

        /// <summary>
        /// The clone shares the same CodeBlockIf and leaves Interpreter unset, so Interpreter has
        /// to be assigned before Evaluate is called.
        /// </summary>
        public Object Clone() {
            return new CADSelectCodeIf(CodeBlockIf);
        }

        public bool DoExecute(ref int iPtr, ExecuteContextBase context) {
            // When the context is not executing, the condition is forced to true and the code
            // block is not invoked.
            bool bCondition = (!context.IsExecute) || Evaluate();
            return Execute(ref iPtr, context.IsExecute, bCondition, context.ExecuteCommand);
        }

        /// <summary>
        /// Calls DoExecuteIf again with the IsExecute and IsCondition of the if-state on top of the
        /// interpreter's stack, passing bNotRenew as false.
        /// </summary>
        public void ExecuteRenew(ref int iPtr, ExecutionDelegate executeCommand) {
            IfState current = Interpreter.ExecStack.Peek();
            DoExecute(ref iPtr, current.IsExecute, current.IsCondition, executeCommand, false);
        }

        bool Execute(ref int iPtr, bool bExecute, bool bCondition, ExecutionDelegate executeCommand) {
            return DoExecute(ref iPtr, bExecute, bCondition, executeCommand);
        }

        bool DoExecute(ref int iPtr, bool bExecute, bool bCondition, ExecutionDelegate executeCommand, bool bNotRenew = true) {
            return Interpreter.DoExecuteIf(ref iPtr, bExecute, bCondition, executeCommand, bNotRenew);
        }
    }

    /// <summary>
    /// Jumps by throwing ExceptionInterpreterGoto with its label. The manager's execution callback
    /// rethrows this exception instead of marking the command invalid.
    /// </summary>
    public class CADSelectGoto : CADSelectionCommand, IInterpreterGoto {
        public String Label { get; private set; }

        public CADSelectGoto(String Label) {
            this.Label = Label;
        }

        public override bool DoExecute() {
            throw new ExceptionInterpreterGoto(Label);
        }

        public override XmlAddToList ToSerializable() {
            return new XmlCADSelectGoto(Label);
        }
    }

    public class CADSelectLabel : CADSelectionCommand, IInterpreterLabel {
        public String Label { get; private set; }
        public Stack<CytaVik.Scripting.IfState> ExecStack { get; private set; }
        public IInterpreter Interpreter { get; set; }

        public CADSelectLabel(String Label) {
            this.Label = Label;
        }

        /// <summary>
        /// Keeps a copy of the interpreter's if-state stack as it is when the label is reached.
        /// Interpreter has to be set before this runs.
        /// </summary>
        public override bool DoExecute() {
            ExecStack = new Stack<IfState>(Interpreter.ExecStack);
            return true;
        }

        public override XmlAddToList ToSerializable() {
            return new XmlCADSelectLabel(Label);
        }
    }

    /// <summary>
    /// Replaces a vector with its unit component lying in a plane, first for the theoretical values
    /// and then for the measured values.
    /// </summary>
    class CADSelectProjectVectorOnPlane : CADSelectionCommand {
        BasicPointInfo m_Vector;
        PlaneInfo m_ProjectionPlane;

        public CADSelectProjectVectorOnPlane(BasicPointInfo Vector, PlaneInfo ProjectionPlane)
          : base("") {
            m_Vector = Vector;
            m_ProjectionPlane = ProjectionPlane;
        }

        public override bool DoExecute() {
            //theo
            var p0 = Command.Get<Point3>(m_ProjectionPlane.TheoCoord);
            var n0 = Command.Get<Point3>(m_ProjectionPlane.TheoVector);
            n0.Normalize();

            // Places the vector's tip at the plane point, projects that tip onto the plane and
            // subtracts the plane point again. Example: with the plane at the origin, normal
            // (0,0,1) and vector (1,0,1), the result is (1,0,0).
            var pp0 = p0 + Command.Get<Point3>(m_Vector.TheoVector);
            var pr0 = VectorMath.ProjectPointOnPlane(p0, n0, pp0) - p0;
            pr0.Normalize();
            Command.Set(m_Vector.TheoVector, pr0);

            //meas
            var p1 = Command.Get<Point3>(m_ProjectionPlane.MeasCoord);
            var n1 = Command.Get<Point3>(m_ProjectionPlane.MeasVector);
            n1.Normalize();

            var pp1 = p1 + Command.Get<Point3>(m_Vector.MeasVector);
            var pr1 = VectorMath.ProjectPointOnPlane(p1, n1, pp1) - p1;
            pr1.Normalize();
            Command.Set(m_Vector.MeasVector, pr1);
            return true;
        }

        public override XmlAddToList ToSerializable() {
            return new XmlCADSelectProjectVectorOnPlane(m_Vector.Id, m_ProjectionPlane.Id);
        }
    }

    /// <summary>
    /// Writes the projection of the source point onto the plane to the target coordinate. The
    /// target vectors become the plane's normalized normals.
    /// </summary>
    class CADSelectProjectPointOnPlane : CADSelectionCommand {
        BasicPointInfo m_Source;
        BasicPointInfo m_ProjectionPlane;
        BasicPointInfo m_Target;

        public CADSelectProjectPointOnPlane(BasicPointInfo Source, BasicPointInfo ProjectionPlane, BasicPointInfo Target)
          : base("") {
            m_Source = Source;
            m_ProjectionPlane = ProjectionPlane;
            m_Target = Target;
        }

        public override bool DoExecute() {
            //theo
            var P = Command.Get<Point3>(m_Source.TheoCoord);
            var p = Command.Get<Point3>(m_ProjectionPlane.TheoCoord);
            var n = Command.Get<Point3>(m_ProjectionPlane.TheoVector);
            n.Normalize();

            var pr = VectorMath.ProjectPointOnPlane(p, n, P);
            Command.Set(m_Target.TheoCoord, pr);

            //meas
            var Q = Command.Get<Point3>(m_Source.MeasCoord);
            var q = Command.Get<Point3>(m_ProjectionPlane.MeasCoord);
            var n1 = Command.Get<Point3>(m_ProjectionPlane.MeasVector);
            n1.Normalize();

            var qr = VectorMath.ProjectPointOnPlane(q, n1, Q);
            Command.Set(m_Target.MeasCoord, qr);

            // The normals stored here are the normalized copies used for the projections, not the
            // raw dictionary values.
            Command.Set(m_Target.TheoVector, n);
            Command.Set(m_Target.MeasVector, n1);
            return true;
        }

        public override XmlAddToList ToSerializable() {
            return new XmlCADSelectProjectPointOnPlane(m_Source.Id, m_ProjectionPlane.Id, m_Target.Id);
        }
    }

    /// <summary>
    /// Stores the point where the line meets the plane, separately for the theoretical and the
    /// measured set. Neither direction is normalized first.
    /// </summary>
    class CADSelectIntersectLinePlane : CADSelectionCommand {
        BasicPointInfo m_Line;
        BasicPointInfo m_Plane;
        BasicPointInfo m_Point;

        public CADSelectIntersectLinePlane(BasicPointInfo Line, BasicPointInfo Plane, BasicPointInfo Point)
          : base("") {
            m_Line = Line;
            m_Plane = Plane;
            m_Point = Point;
        }

        public override bool DoExecute() {
            //theo
            var p = Command.Get<Point3>(m_Plane.TheoCoord);
            var n = Command.Get<Point3>(m_Plane.TheoVector);
            var l = Command.Get<Point3>(m_Line.TheoCoord);
            var v = Command.Get<Point3>(m_Line.TheoVector);

            // Arguments go in the order plane point, plane normal, line point, line direction.
            var q = GeometryUtil.IntersectLinePlane(p, n, l, v);
            Command.Set(m_Point.TheoCoord, q);

            //meas
            var P = Command.Get<Point3>(m_Plane.MeasCoord);
            var N = Command.Get<Point3>(m_Plane.MeasVector);
            var L = Command.Get<Point3>(m_Line.MeasCoord);
            var V = Command.Get<Point3>(m_Line.MeasVector);

            var Q = GeometryUtil.IntersectLinePlane(P, N, L, V);
            Command.Set(m_Point.MeasCoord, Q);
            return true;
        }

        public override XmlAddToList ToSerializable() {
            return new XmlCADSelectIntersectLinePlane(m_Line.Id, m_Plane.Id, m_Point.Id);
        }
    }

    /// <summary>
    /// Stores the projection of one vector onto another under a target key. The three vectors are
    /// addressed directly by dictionary key strings.
    /// </summary>
    class CADSelectProjectVectorOnVector : CADSelectionCommand {
        String m_SourceVector;
        String m_ProjectOnVector;
        String m_TargetVector;
        bool m_Normalize;

        public CADSelectProjectVectorOnVector(
          String SourceVector,
          String ProjectOnVector,
          String TargetVector,
          bool Normalize
        )
          : base("") {
            m_SourceVector = SourceVector;
            m_ProjectOnVector = ProjectOnVector;
            m_TargetVector = TargetVector;
            m_Normalize = Normalize;
        }

        public override bool DoExecute() {
            var s = Command.Get<Point3>(m_SourceVector);
            var p = Command.Get<Point3>(m_ProjectOnVector);

            var r = VectorMath.ProjectVectorOnVector(s, p);
            // The result is always normalized first. Without m_Normalize the unit vector is then
            // divided by s·p. Example: s=(2,0,0), p=(1,0,0) and r normalized to (1,0,0) give a dot
            // product of 2 and a stored result of (0.5,0,0).
            r.Normalize();

            if (!m_Normalize) {
                double dotProduct = Point3.DotProduct(s, p);
                r /= dotProduct;
            }

            Command.Set(m_TargetVector, r);
            return true;
        }

        public override XmlAddToList ToSerializable() {
            return new XmlCADSelectProjectVectorOnVector(m_SourceVector, m_ProjectOnVector, m_TargetVector, m_Normalize);
        }
    }

    /// <summary>
    /// Overwrites hit number m_nHit of the hole with the theoretical coordinate and vector of
    /// another point. The measured values are not used.
    /// </summary>
    class CADSelectGCopyPointToHit : CADSelectionCommand {
        BasicPointInfo m_hole;
        BasicPointInfo m_from;
        int m_nHit;

        public CADSelectGCopyPointToHit(BasicPointInfo hole, int nHit, BasicPointInfo from) {
            m_hole = hole;
            m_nHit = nHit;
            m_from = from;
        }


        public override bool DoExecute() {
            var bhh = new BaseHoleHits(Command, m_hole.Id);

            var bh = new BasicHit();
            bh.Coord = Command.Get<Point3>(m_from.TheoCoord);
            bh.Vector = Command.Get<Point3>(m_from.TheoVector);

            bhh.UpdateHit(m_nHit, bh);
            return true;
        }
        public override XmlAddToList ToSerializable() {
            return new XmlCADSelectGCopyPointToHit(m_hole.Id, m_nHit, m_from.Id);
        }
    }

    /// <summary>
    /// Accepts a CAD click only on a planar surface. A false result makes the manager mark the
    /// command invalid and show its error message.
    /// </summary>
    public class CADSelectPlane : CADSelectionDrawableCommand, IInteractiveCAD {
        MeasurePointInfo m_info;
        public CADSelectPlane(MeasurePointInfo info, String ErrorMessage, System.Drawing.Color Color)
          : base(ErrorMessage, Color) {
            m_info = info;
        }

        /// <summary>
        /// Initializes the point's color key from the color given to the constructor; the command's
        /// own Command is not touched.
        /// </summary>
        public override void Init() {
            DefaultsExtension.SetDefaultColor(Command, m_info.Color, m_Color);
        }

        public override bool DoExecute() {
            if (CADManagerUtils.IsSelectedSurfacePlanar(CADSelectionManager)) {
                CADManagerUtils.SetSelectionPoint(CADSelectionManager, m_info);
                return true;
            }
            return false;
        }

        public override void Draw() {
            if (m_info.IsDrawable) {
                // With false, GetDictionaryValue returns the stored values without its part-to-CAD
                // transform.
                Point3 Pt = CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoCoord, false); //false so that it will still draw even if doesn't exist in the dictionary yet
                Point3 theovector = CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoVector, false);
                Point3 reportvector = CADSelectionManager.GetDictionaryValue<Point3>(m_info.ReportVector, false);


                Color color = Command.Get<Color>(m_info.Color);
                // The report vector is drawn as a dashed half-length arrow. The theoretical vector
                // is drawn as a full arrow with a point at its start.
                CADSelectionManager.DrawRT(color, Pt, reportvector);
                CADSelectionManager.DrawArrow(color, Pt, theovector);
            }
        }

        public override XmlAddToList ToSerializable() {
            return new XmlCADSelectPlane(m_info.Id, ErrorMessageBase, m_Color);
        }
    }

    /// <summary>
    /// Works like CADSelectPlane without the planarity check, so DoExecute always returns true.
    /// </summary>
    public class CADSelectPointOnCAD : CADSelectionDrawableCommand, IInteractiveCAD {
        MeasurePointInfo m_info;
        public CADSelectPointOnCAD(MeasurePointInfo info, String ErrorMessage, System.Drawing.Color Color)
          : base(ErrorMessage, Color) {
            m_info = info;
        }

        public override void Init() {
            DefaultsExtension.SetDefaultColor(Command, m_info.Color, m_Color);
        }

        public override bool DoExecute() {
            CADManagerUtils.SetSelectionPoint(CADSelectionManager, m_info);
            return true;
        }

        public override void Draw() {
            if (m_info.IsDrawable) {
                Point3 Pt = CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoCoord, false); //false so that it will still draw even if doesn't exist in the dictionary yet
                Point3 theovector = CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoVector, false);
                Point3 reportvector = CADSelectionManager.GetDictionaryValue<Point3>(m_info.ReportVector, false);

                Color color = Command.Get<Color>(m_info.Color);
                CADSelectionManager.DrawRT(color, Pt, reportvector);
                CADSelectionManager.DrawArrow(color, Pt, theovector);
            }
        }

        public override XmlAddToList ToSerializable() {
            return new XmlCADSelectPointOnCAD(m_info.Id, ErrorMessageBase, m_Color);
        }
    }

    /// <summary>
    /// Projects a stored point onto the CAD without building a slice. On success the manager
    /// replaces SelectionObjects with just the hit object.
    /// </summary>
    class CADSelectSetSelectionPointWithoutSlice : CADSelectionCommand {
        BasicPointInfo Source { get; set; }

        public CADSelectSetSelectionPointWithoutSlice(BasicPointInfo source, String errorMessage)
          : base(errorMessage) {
            Source = source;
        }

        public override bool DoExecute() {
            // With true, the part-to-CAD transform is applied. Whether it is a point or a vector
            // transform depends on whether the key contains "VECTOR".
            var ptTheoryCoordSource = CADSelectionManager.GetDictionaryValue<Point3>(Source.TheoCoord, true); //true so that it throws if source point doesn't exist.
            var ptTheoryVectorSource = CADSelectionManager.GetDictionaryValue<Point3>(Source.TheoVector, true); //true so that it throws if source vector doesn't exist.
            // Fails when the drop fails or when the hit lies more than 0.1 from the input. The
            // distance is truncated to two decimals, so 0.109 passes and 0.11 fails.
            return CADSelectionManager.SetSelectionPointWithoutSlice(ptTheoryCoordSource, ptTheoryVectorSource);
        }

        public override XmlAddToList ToSerializable() {
            return new XmlCADSelectSetSelectionPointWithoutSlice(Source.Id, ErrorMessageBase);
        }
    }
}

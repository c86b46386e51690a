using System;
using System.Collections.Generic;
using System.Linq;
using Math = System.Math;
using System.Windows.Media.Media3D;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;


namespace CytaVik.QuataBex {
	/// <summary>
	/// Synchronous command.
	/// Calculate formula and set into selection manager.
	///</summary>
	internal class CADSelectFormula2 : CADSelectionCommand, ICSharpScriptCode, ICloneable {
		private string Format;
		private string Formula;

		private List<string> Parameters { get; set; }

		public IInterpreter Interpreter { get; set; }

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="Format">string.Format string</param>
		/// <param name="pars">Parameters inserted into the format string</param>
		public CADSelectFormula2(string Format, params string[] pars) {
			this.Format = Format;
			Parameters = pars.ToList();
		}

		/// <summary>
		/// Only Format and Parameters are carried over. Interpreter, Ordinal and the last built
		/// Formula start unset in the clone.
		/// </summary>
		public object Clone() {
			return new CADSelectFormula2(Format, Parameters.ToArray());
		}

		public int Ordinal { get; set; }

		/// <summary>
		/// The appended "return true;" makes the script succeed whenever the formula itself runs
		/// without error.
		/// </summary>
		public string Code {
			get { return Formula + "; return true;"; }
		}

		/// <summary>
		/// Synchronous command executer
		/// </summary>
		/// <returns>Result of the script run</returns>
		public override bool DoExecute() {
			// Each parameter is either passed through as is or, when it contains a dot, split at
			// the first dot into an id and a member and translated. "a.b.c" gives id "a" and
			// member "b.c".
			var runtimeParams = new List<string>();
			foreach( var v in Parameters ) {
				int dot = v.IndexOf('.');
				if( dot == -1 ) {
					runtimeParams.Add(v);
				}
				else {
					string id = v.Substring(0, dot);
					string member = v.Substring(dot + 1);
					var cmp = FormulaUtils.TranslateStructMember( Command, id, member );
					runtimeParams.Add( cmp );
    			}
			}
			// Formula is rebuilt on every run, so Code returns the formula of the most recent
			// DoExecute. Read before any run, it holds only "; return true;" after an empty
			// formula.
			Formula = string.Format(Format, runtimeParams.ToArray());
			return Interpreter.ScriptingHost.RunScript(this);
		}

		/// <summary>
		/// Convert the command to XML serializable command object
		/// </summary>
		/// <returns>XmlCADSelection</returns>
		public override XmlAddToList ToSerializable() {
			return new XmlCADSelectFormula2(this.Format, Parameters.ToArray());
		}
	}

	/// <summary>
	/// Synchronous command
	/// </summary>
	internal class CADSelectSurfaces : CADSelectionCommand, IInteractiveCAD {
		public CADSelectSurfaces(string errorMessage) : base(errorMessage) { }

		/// <summary>
		/// Synchronous command executer
		/// </summary>
		/// <returns>Always true</returns>
		public override bool DoExecute() {
			return true;
		}

		/// <summary>
		/// Convert the command to XML serializable command object
		/// </summary>
		/// <returns>XmlCADSelect</returns>
		public override XmlAddToList ToSerializable() {
			return null;
		}
	}

	/// <summary>
	/// Synchronous command.
	/// Get a selection point (coordinate and surface normal vector) from the CAD selection manager and save it to the
	/// selection manager dictionary.
	/// </summary>
	internal class CADSelectGetSelectionPointGauge : CADSelectionCommand, IInteractiveCAD {
		// Selection point info
		private MeasurePointInfo Point { get; set; }

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="point">Probe trigger point</param>
		public CADSelectGetSelectionPointGauge(MeasurePointInfo point, string errorMessage) : base(errorMessage) {
			Point = point;
		}

		/// <summary>
		/// Synchronous command executer
		///	Get the selection point from the CAD selection manager.
		/// </summary>
		public override bool DoExecute() {
			TargetPoint selPoint = null;

			// A missing selection makes the command fail. The error is shown only after all
			// command procedures have ended.
			selPoint = CADSelectionManager.GetSelection();
			if( selPoint == null ) { return false; } // Show error message to the CItem after the command procedures are all terminated

			// Assign the value to the destination selection variable
			CADSelectionManager.SetDictionaryValue(Point.TheoCoord, selPoint.Point);
			CADSelectionManager.SetDictionaryValue(Point.TheoVector, selPoint.Vector);
			CADSelectionManager.SetDictionaryValue(Point.MeasCoord, selPoint.Point);
			CADSelectionManager.SetDictionaryValue(Point.MeasVector, selPoint.Vector);
			CADSelectionManager.SetDictionaryValue(Point.ReportVector, selPoint.Vector);

			return true;
		}

		/// <summary>
		/// Convert the command to XML serializable command object
		/// </summary>
		/// <returns>XmlCADSelect</returns>
		public override XmlAddToList ToSerializable() {
			return new XmlCADSelectGetSelectionPointGauge(Point.Id, this.ErrorMessageBase);
		}
	}

	/// <summary>
	/// Command that inverts a vector.
	/// The vectors should be normalized for predictable results.
	/// </summary>
	internal class CADSelectGInvertVector : CADSelectionCommand {

		private BasicPointInfo m_Point;

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="Point">Point whose theoretical vector is inverted.</param>
		public CADSelectGInvertVector(BasicPointInfo Point) {
			m_Point = Point;
		}

		/// <summary>
		/// Synchronous command executer
		/// </summary>
		/// <returns>True: Success, False: Failed</returns>
		public override bool DoExecute() {

			// The vector is negated in place under the same key, so running the command twice
			// restores the original direction. The length is kept, so an unnormalized vector stays
			// unnormalized.
			var v = this.CADSelectionManager.GetDictionaryValue<Point3>(m_Point.TheoVector, true);

			this.CADSelectionManager.SetDictionaryValue(m_Point.TheoVector, -v);

			return true;
		}

		/// <summary>
		/// Convert the command to XML serializable command object
		/// </summary>
		/// <returns>XmlCADSelect</returns>
		public override XmlAddToList ToSerializable() {
			return new XmlCADSelectGInvertVector(m_Point.Id);
		}

	}


	/// <summary>
	/// Calculation of two points on a circle diameter at the base of a round slot.
	/// </summary>
	internal class CADSelectGLinePointsRoundSlot2 : CADSelectionCommand {

		private RoundSlotInfo m_slot;
		private LineInfo m_line;
		private string m_DistanceFromRadialRunout;

		/// <summary>
		/// Ctor
		/// </summary>
		public CADSelectGLinePointsRoundSlot2(RoundSlotInfo slot, LineInfo line, string DistanceFromRadialRunout) {
			m_slot = slot;
			m_line = line;
			m_DistanceFromRadialRunout = DistanceFromRadialRunout;
		}

		/// <summary>
		/// Synchronous command executer
		/// </summary>
		/// <returns>True: Success, False: Failed</returns>
		public override bool DoExecute() {

			// Return values from the slot measurements
			var dic = Command;
			Point3 vpm_Fit_Center = dic.Get<Point3>(m_slot.TheoCoord);
			Point3 vse_Axis_Main = dic.Get<Point3>(m_slot.TheoVector);
			Point3 vse_Axis_MajorAxis = dic.Get<Point3>(m_slot.TheoAxisVector);
			double d_Prog_Input_Slot_Diameter = dic.Get<double>(m_slot.TheoWidth);
			double d_Prog_Input_Slot_Length = dic.Get<double>(m_slot.TheoLength);
			var d_Prog_Input_Slot_Height = dic.Get<double>(m_slot.Depth.Id);
			// Unlike the older round slot class, the thickness is read through GetActualThickness
			// rather than as a plain double.
			var d_Nom_Actual_Thickness = dic.GetActualThickness(m_slot.ActualThickness.Id);
			double d_distance = dic.Get<double>(m_DistanceFromRadialRunout); // e.g. distance from the radial runout
			var Hits = new SerializableList<BasicHit>();

			// Calc the two points of the best fit line
			// Set an original coordinate system.
			// Set z-axis and y-axis from the given parameters. Y-axis is localized to get a normal coordinate system.
			VWMPAlignment clsAlg = new VWMPAlignment();
			// Set axes
			clsAlg.AlignToMajorAxis(vse_Axis_Main, "1", "2");
			// The major axis is localized once before the rotation about the main axis, and again
			// after it, because AlignAroundVectorToVector changes the local frame that
			// GetLocalizedVector uses.
			var localized_vse_Axis_MajorAxis = clsAlg.GetLocalizedVector(vse_Axis_MajorAxis);
			var localized_vse_Axis_Main = clsAlg.GetLocalizedVector(vse_Axis_Main);
			clsAlg.AlignAroundVectorToVector(localized_vse_Axis_Main, localized_vse_Axis_MajorAxis);
			// Calc an axis for calculation.
			var localized_vse_Axis_MajorAxis2 = clsAlg.GetLocalizedVector(vse_Axis_MajorAxis);
			var localized_vse_Axis_Main2 = clsAlg.GetLocalizedVector(vse_Axis_Main);
			// X is the localized major axis. Y is major axis × main axis, so the hits are offset
			// across the slot width, at right angles to its length.
			var localized_vse_Axis_Y = Point3.CrossProduct(localized_vse_Axis_MajorAxis2, localized_vse_Axis_Main2);
			// Get global axes and points
			var vse_Axis_Y = clsAlg.GetGlobalizedVector(localized_vse_Axis_Y);
			var vse_Axis_X = clsAlg.GetGlobalizedVector(localized_vse_Axis_MajorAxis2);

			// Calculation of the two points
			var vpm_Orig = new Point3(vpm_Fit_Center - d_Prog_Input_Slot_Height * vse_Axis_Main) + d_Nom_Actual_Thickness * vse_Axis_Main;
			Point3 vpm_Point1 = new Point3();
			Point3 vse_Point1_Vec = new Point3();
			vpm_Point1 = vpm_Orig;
			// The offset along X is half the straight part of the slot, less the distance. With
			// length 40, diameter 10 and distance 3 it is (40 - 10) / 2 - 3 = 12, so the two
			// points lie 24 apart. A distance above the half straight length puts the points on
			// the opposite sides.
			vpm_Point1 += ((d_Prog_Input_Slot_Length - d_Prog_Input_Slot_Diameter) / 2 - d_distance) * vse_Axis_X;
			// Both points sit on the same wall, half a diameter toward -Y, and their approach
			// vector is +Y.
			vpm_Point1 -= d_Prog_Input_Slot_Diameter / 2 * vse_Axis_Y;
			vse_Point1_Vec = new Point3(vse_Axis_Y);
			Hits.Add(new BasicHit() { Coord = new Point3(vpm_Point1), Vector = new Point3(vse_Point1_Vec) });

			Point3 vpm_Point2 = new Point3();
			Point3 vse_Point2_Vec = new Point3();
			vpm_Point2 = vpm_Orig;
			vpm_Point2 -= ((d_Prog_Input_Slot_Length - d_Prog_Input_Slot_Diameter) / 2 - d_distance) * vse_Axis_X;
			vpm_Point2 -= d_Prog_Input_Slot_Diameter / 2 * vse_Axis_Y;
			vse_Point2_Vec = new Point3(vse_Axis_Y);
			Hits.Add(new BasicHit() { Coord = new Point3(vpm_Point2), Vector = new Point3(vse_Point2_Vec) });
			var baseHoleHits = new BaseHoleHits(Command, m_line.Id);
			// The line is built from baseHoleHits.Hits after UpdateHits, not from the local Hits,
			// so any values already stored under the line id take part.
			baseHoleHits.UpdateHits(Hits);

			// Calc the line and its normal vector to the measured slot surface.
			Point3 vpm_Orig_Line_Base = new Point3(baseHoleHits.Hits[0].Coord);
			// The direction runs from the first hit to the second. With the computed points this
			// is -X. When the offset is zero both points coincide and the difference has no length
			// to normalize.
			Point3 TheVector = new Point3(baseHoleHits.Hits[1].Coord-baseHoleHits.Hits[0].Coord);
			TheVector.Normalize();
			// The surface vector is main axis × line direction. The square slot version uses the
			// first hit's vector instead.
			Point3 TheSurfaceVector = Point3.CrossProduct(vse_Axis_Main, TheVector);
			TheSurfaceVector.Normalize();

			// Save it to the selection manager for further processes
			dic.Set(m_line.TheoCoord, vpm_Orig_Line_Base);
			dic.Set(m_line.TheoVector, TheVector);
			dic.Set(m_line.TheoSurfaceVector, TheSurfaceVector);
			dic.Set(m_line.MeasCoord, vpm_Orig_Line_Base);
			dic.Set(m_line.MeasVector, TheVector);
			dic.Set(m_line.MeasSurfaceVector, TheSurfaceVector);
			return true;
		}

		/// <summary>
		/// Convert the command to XML serializable command object
		/// </summary>
		/// <returns>XmlCADSelect</returns>
		public override XmlAddToList ToSerializable() {
			return new XmlCADSelectGLinePointsRoundSlot2(m_slot.Id, m_line.Id, m_DistanceFromRadialRunout);
		}

	}


	/// <summary>
	/// Calculation of two points along the major axis at the base of a round slot.
	/// This class is replaced by CADSelectGLinePointsRoundSlot2. Left for an archival purpose.
	/// </summary>
	internal class CADSelectGLinePointsRoundSlot : CADSelectionCommand {

		private RoundSlotInfo m_slot;
		private BasicPointInfo m_point1, m_point2;
		private string m_DistanceFromRadialRunout;

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="point1">1st Selection Point.</param>
		/// <param name="point2">2nd Selection Point.</param>
		public CADSelectGLinePointsRoundSlot(RoundSlotInfo slot, BasicPointInfo point1, BasicPointInfo point2, string DistanceFromRadialRunout) {
			m_slot = slot;
			m_point1 = point1;
			m_point2 = point2;
			m_DistanceFromRadialRunout = DistanceFromRadialRunout;
		}

		/// <summary>
		/// Synchronous command executer
		/// </summary>
		/// <returns>True: Success, False: Failed</returns>
		public override bool DoExecute() {

			// Return values from the slot measurements
			var dic = Command;
			Point3 vpm_Fit_Center = dic.Get<Point3>(m_slot.TheoCoord);
			Point3 vse_Axis_Main = dic.Get<Point3>(m_slot.TheoVector);
			Point3 vse_Axis_MajorAxis = dic.Get<Point3>(m_slot.TheoAxisVector);
			double d_Prog_Input_Slot_Diameter = dic.Get<double>(m_slot.TheoWidth);
			double d_Prog_Input_Slot_Length = dic.Get<double>(m_slot.TheoLength);
			var d_Prog_Input_Slot_Height = dic.Get<double>(m_slot.Depth.Id);
			// The thickness is read directly as a double here.
			var d_Nom_Actual_Thickness = dic.Get<double>(m_slot.ActualThickness.Id);
			double d_distance = dic.Get<double>(m_DistanceFromRadialRunout); // e.g. distance from the radial runout

			var Hits = new SerializableList<BasicHit>();

			// Calc the two points of the best fit line
			// Set an original coordinate system.
			// Set z-axis and y-axis from the given parameters. Y-axis is localized to get a normal coordinate system.
			VWMPAlignment clsAlg = new VWMPAlignment();
			// Set axes
			clsAlg.AlignToMajorAxis(vse_Axis_Main, "1", "2");
			var localized_vse_Axis_MajorAxis = clsAlg.GetLocalizedVector(vse_Axis_MajorAxis);
			var localized_vse_Axis_Main = clsAlg.GetLocalizedVector(vse_Axis_Main);
			clsAlg.AlignAroundVectorToVector(localized_vse_Axis_Main, localized_vse_Axis_MajorAxis);
			// Calc an axis for calculation.
			var localized_vse_Axis_MajorAxis2 = clsAlg.GetLocalizedVector(vse_Axis_MajorAxis);
			// In this older variant the roles are swapped: X is the cross product, Y is the major
			// axis. The unrotated localized main axis is used in the cross product here.
			var localized_vse_Axis_X = Point3.CrossProduct(localized_vse_Axis_MajorAxis2, localized_vse_Axis_Main);
			// Get global axes and points
			var vse_Axis_X = clsAlg.GetGlobalizedVector(localized_vse_Axis_X);
			var vse_Axis_Y = clsAlg.GetGlobalizedVector(localized_vse_Axis_MajorAxis2);

			// Calculation of the two points
			var vpm_Orig = new Point3(vpm_Fit_Center - d_Prog_Input_Slot_Height * vse_Axis_Main) + d_Nom_Actual_Thickness * vse_Axis_Main;
			Point3 vpm_Point1 = new Point3();
			Point3 vse_Point1_Vec = new Point3();
			vpm_Point1 = vpm_Orig;
			// The offset here follows the workplane Y direction for the main axis, not the
			// computed major axis. With length 40, diameter 10 and distance 3 it is 12.
			vpm_Point1 += ((d_Prog_Input_Slot_Length - d_Prog_Input_Slot_Diameter) / 2 - d_distance) * this.Command.VectorInWorkplane(VectorMath.Axis2D.Y, vse_Axis_Main);
			// Both points lie half a diameter toward -X and approach along +X.
			vpm_Point1 -= d_Prog_Input_Slot_Diameter / 2 * vse_Axis_X;
			vse_Point1_Vec = new Point3(vse_Axis_X);
			Hits.Add(new BasicHit() { Coord = new Point3(vpm_Point1), Vector = new Point3(vse_Point1_Vec) });

			Point3 vpm_Point2 = new Point3();
			Point3 vse_Point2_Vec = new Point3();
			vpm_Point2 = vpm_Orig;
			vpm_Point2 -= ((d_Prog_Input_Slot_Length - d_Prog_Input_Slot_Diameter) / 2 - d_distance) * this.Command.VectorInWorkplane(VectorMath.Axis2D.Y, vse_Axis_Main);
			vpm_Point2 -= d_Prog_Input_Slot_Diameter / 2 * vse_Axis_X;
			vse_Point2_Vec = new Point3(vse_Axis_X);
			Hits.Add(new BasicHit() { Coord = new Point3(vpm_Point2), Vector = new Point3(vse_Point2_Vec) });


			// Save it to the selection manager for further processes
			dic.Set(m_point1.TheoCoord, Hits[0].Coord);
			dic.Set(m_point1.TheoVector, Hits[0].Vector);
			dic.Set(m_point1.MeasCoord, Hits[0].Coord);
			dic.Set(m_point1.MeasVector, Hits[0].Vector);
			dic.Set(m_point2.TheoCoord, Hits[1].Coord);
			dic.Set(m_point2.TheoVector, Hits[1].Vector);
			dic.Set(m_point2.MeasCoord, Hits[1].Coord);
			dic.Set(m_point2.MeasVector, Hits[1].Vector);
			return true;
		}

		/// <summary>
		/// Convert the command to XML serializable command object
		/// </summary>
		/// <returns>XmlCADSelect</returns>
		public override XmlAddToList ToSerializable() {
			return new XmlCADSelectGLinePointsRoundSlot(m_slot.Id, m_point1.Id, m_point2.Id, m_DistanceFromRadialRunout);
		}

	}


	/// <summary>
	/// Calculation of two points along the major axis at the base of a square slot.
	/// </summary>
	internal class CADSelectGLinePointsSquareSlot2 : CADSelectionCommand {

		private SquareSlotInfo m_slot;
		private LineInfo m_line;
		private string m_Distance;

		/// <summary>
		/// Ctor
		/// </summary>
		public CADSelectGLinePointsSquareSlot2(SquareSlotInfo slot, LineInfo line, string DistanceFromCorner) {
			m_slot = slot;
			m_line = line;
			m_Distance = DistanceFromCorner;
		}

		/// <summary>
		/// Synchronous command executer
		/// </summary>
		/// <returns>True: Success, False: Failed</returns>
		public override bool DoExecute() {

			// Return values from the slot measurements
			var dic = Command;
			Point3 vpm_Fit_Center = dic.Get<Point3>(m_slot.TheoCoord);
			Point3 vse_Axis_Main = dic.Get<Point3>(m_slot.TheoVector);
			Point3 vse_Axis_MajorAxis = dic.Get<Point3>(m_slot.TheoAxisVector);
			double d_Prog_Input_Slot_Diameter = dic.Get<double>(m_slot.TheoWidth);
			double d_Prog_Input_Slot_Length = dic.Get<double>(m_slot.TheoLength);
			var d_Prog_Input_Slot_Height = dic.Get<double>(m_slot.Depth.Id);
			var d_Nom_Actual_Thickness = dic.GetActualThickness(m_slot.ActualThickness.Id);
			// The probe radius is added to the given distance, so the probe surface, not its
			// centre, keeps that distance from the corner.
			double d_distance = dic.Get<double>(m_Distance) + this.Command.ProbeRadius; // e.g. distance from corner

			var Hits = new SerializableList<BasicHit>();

			// Calc the two points of the best fit line
			// Set an original coordinate system.
			// Set z-axis and y-axis from the given parameters. Y-axis is localized to get a normal coordinate system.
			VWMPAlignment clsAlg = new VWMPAlignment();
			// Set axes
			clsAlg.AlignToMajorAxis(vse_Axis_Main, "1", "2");
			var localized_vse_Axis_MajorAxis = clsAlg.GetLocalizedVector(vse_Axis_MajorAxis);
			var localized_vse_Axis_Main = clsAlg.GetLocalizedVector(vse_Axis_Main);
			clsAlg.AlignAroundVectorToVector(localized_vse_Axis_Main, localized_vse_Axis_MajorAxis);
			// Calc an axis for calculation.
			var localized_vse_Axis_MajorAxis2 = clsAlg.GetLocalizedVector(vse_Axis_MajorAxis);
			var localized_vse_Axis_Main2 = clsAlg.GetLocalizedVector(vse_Axis_Main);
			var localized_vse_Axis_Y = Point3.CrossProduct(localized_vse_Axis_MajorAxis2, localized_vse_Axis_Main2);
			// Get global axes and points
			var vse_Axis_Y = clsAlg.GetGlobalizedVector(localized_vse_Axis_Y);
			var vse_Axis_X = clsAlg.GetGlobalizedVector(localized_vse_Axis_MajorAxis2);

			// Calculation of the two points
			var vpm_Orig = new Point3(vpm_Fit_Center - d_Prog_Input_Slot_Height * vse_Axis_Main) + d_Nom_Actual_Thickness * vse_Axis_Main;
			Point3 vpm_Point1 = new Point3();
			Point3 vse_Point1_Vec = new Point3();
			vpm_Point1 = vpm_Orig;
			// A square slot has no rounded ends, so the offset is half the full length less the
			// distance. With length 40, distance 3 and probe radius 1 it is 20 - 4 = 16.
			vpm_Point1 += (d_Prog_Input_Slot_Length / 2 - d_distance) * vse_Axis_X;
			vpm_Point1 -= d_Prog_Input_Slot_Diameter / 2 * vse_Axis_Y;
			vse_Point1_Vec = new Point3(vse_Axis_Y);
			Hits.Add(new BasicHit() { Coord = new Point3(vpm_Point1), Vector = new Point3(vse_Point1_Vec) });

			Point3 vpm_Point2 = new Point3();
			Point3 vse_Point2_Vec = new Point3();
			vpm_Point2 = vpm_Orig;
			vpm_Point2 -= (d_Prog_Input_Slot_Length / 2 - d_distance) * vse_Axis_X;
			vpm_Point2 -= d_Prog_Input_Slot_Diameter / 2 * vse_Axis_Y;
			vse_Point2_Vec = new Point3(vse_Axis_Y);
			Hits.Add(new BasicHit() { Coord = new Point3(vpm_Point2), Vector = new Point3(vse_Point2_Vec) });
			var baseHoleHits = new BaseHoleHits(Command, m_line.Id);
			baseHoleHits.UpdateHits(Hits);

			// Calc the line and its normal vector to the measured slot surface.
			Point3 vpm_Orig_Line_Base = new Point3(baseHoleHits.Hits[0].Coord);
			Point3 TheVector = new Point3(baseHoleHits.Hits[1].Coord - baseHoleHits.Hits[0].Coord);
			TheVector.Normalize();
			// The surface vector uses the first hit's stored vector, which UpdateHits may have
			// replaced, instead of the main axis.
			Point3 TheSurfaceVector = Point3.CrossProduct(baseHoleHits.Hits[0].Vector, TheVector);
			TheSurfaceVector.Normalize();

			// Save it to the selection manager for further processes
			dic.Set(m_line.TheoCoord, vpm_Orig_Line_Base);
			dic.Set(m_line.TheoVector, TheVector);
			dic.Set(m_line.TheoSurfaceVector, TheSurfaceVector);
			dic.Set(m_line.MeasCoord, vpm_Orig_Line_Base);
			dic.Set(m_line.MeasVector, TheVector);
			dic.Set(m_line.MeasSurfaceVector, TheSurfaceVector);
			return true;
		}

		/// <summary>
		/// Convert the command to XML serializable command object
		/// </summary>
		/// <returns>XmlCADSelect</returns>
		public override XmlAddToList ToSerializable() {
			return new XmlCADSelectGLinePointsSquareSlot2(m_slot.Id, m_line.Id, m_Distance);
		}

	}

	/// <summary>
	/// Calculation of two points along the major axis at the base of a square slot.
	/// This class is replaced by CADSelectGLinePointsSquareSlot2. Left for an archival purpose.
	/// </summary>
	internal class CADSelectGLinePointsSquareSlot : CADSelectionCommand {

		private SquareSlotInfo m_slot;
		private BasicPointInfo m_point1, m_point2;
		private string m_DistanceFromCorner;

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="point1">1st Selection Point.</param>
		/// <param name="point2">2nd Selection Point.</param>
		public CADSelectGLinePointsSquareSlot(SquareSlotInfo slot, BasicPointInfo point1, BasicPointInfo point2, string DistanceFromCorner) {
			m_slot = slot;
			m_point1 = point1;
			m_point2 = point2;
			m_DistanceFromCorner = DistanceFromCorner;
		}

		/// <summary>
		/// Synchronous command executer
		/// </summary>
		/// <returns>True: Success, False: Failed</returns>
		public override bool DoExecute() {

			// Return values from the slot measurements
			var dic = Command;
			Point3 vpm_Fit_Center = dic.Get<Point3>(m_slot.TheoCoord);
			Point3 vse_Axis_Main = dic.Get<Point3>(m_slot.TheoVector);
			Point3 vse_Axis_MajorAxis = dic.Get<Point3>(m_slot.TheoAxisVector);
			double d_Prog_Input_Slot_Diameter = dic.Get<double>(m_slot.TheoWidth);
			double d_Prog_Input_Slot_Length = dic.Get<double>(m_slot.TheoLength);
			var d_Prog_Input_Slot_Height = dic.Get<double>(m_slot.Depth.Id);
			var d_Nom_Actual_Thickness = dic.Get<double>(m_slot.ActualThickness.Id);
			// The probe radius is added here as in the newer square slot class.
			double d_distance = dic.Get<double>(m_DistanceFromCorner) + this.Command.ProbeRadius; // e.g. distance from corner

			var Hits = new SerializableList<BasicHit>();

			// Calc the two points of the best fit line
			// Set an original coordinate system.
			// Set z-axis and y-axis from the given parameters. Y-axis is localized to get a normal coordinate system.
			VWMPAlignment clsAlg = new VWMPAlignment();
			// Set axes
			clsAlg.AlignToMajorAxis(vse_Axis_Main, "1", "2");
			var localized_vse_Axis_MajorAxis = clsAlg.GetLocalizedVector(vse_Axis_MajorAxis);
			var localized_vse_Axis_Main = clsAlg.GetLocalizedVector(vse_Axis_Main);
			clsAlg.AlignAroundVectorToVector(localized_vse_Axis_Main, localized_vse_Axis_MajorAxis);
			// Calc an axis for calculation.
			var localized_vse_Axis_MajorAxis2 = clsAlg.GetLocalizedVector(vse_Axis_MajorAxis);
			var localized_vse_Axis_X = Point3.CrossProduct(localized_vse_Axis_MajorAxis2, localized_vse_Axis_Main);
			// Get global axes and points
			var vse_Axis_X = clsAlg.GetGlobalizedVector(localized_vse_Axis_X);
			var vse_Axis_Y = clsAlg.GetGlobalizedVector(localized_vse_Axis_MajorAxis2);

			// Calculation of the two points
			var vpm_Orig = new Point3(vpm_Fit_Center - d_Prog_Input_Slot_Height * vse_Axis_Main) + d_Nom_Actual_Thickness * vse_Axis_Main;
			Point3 vpm_Point1 = new Point3();
			Point3 vse_Point1_Vec = new Point3();
			vpm_Point1 = vpm_Orig;
			// The offset follows the workplane Y direction for the main axis, with half the full
			// length as the base.
			vpm_Point1 += (d_Prog_Input_Slot_Length / 2 - d_distance) * this.Command.VectorInWorkplane(VectorMath.Axis2D.Y, vse_Axis_Main);
			vpm_Point1 -= d_Prog_Input_Slot_Diameter / 2 * vse_Axis_X;
			vse_Point1_Vec = new Point3(vse_Axis_X);
			Hits.Add(new BasicHit() { Coord = new Point3(vpm_Point1), Vector = new Point3(vse_Point1_Vec) });

			Point3 vpm_Point2 = new Point3();
			Point3 vse_Point2_Vec = new Point3();
			vpm_Point2 = vpm_Orig;
			vpm_Point2 -= (d_Prog_Input_Slot_Length / 2 - d_distance) * this.Command.VectorInWorkplane(VectorMath.Axis2D.Y, vse_Axis_Main);
			vpm_Point2 -= d_Prog_Input_Slot_Diameter / 2 * vse_Axis_X;
			vse_Point2_Vec = new Point3(vse_Axis_X);
			Hits.Add(new BasicHit() { Coord = new Point3(vpm_Point2), Vector = new Point3(vse_Point2_Vec) });


			// Save it to the selection manager for further processes
			dic.Set(m_point1.TheoCoord, Hits[0].Coord);
			dic.Set(m_point1.TheoVector, Hits[0].Vector);
			dic.Set(m_point1.MeasCoord, Hits[0].Coord);
			dic.Set(m_point1.MeasVector, Hits[0].Vector);
			dic.Set(m_point2.TheoCoord, Hits[1].Coord);
			dic.Set(m_point2.TheoVector, Hits[1].Vector);
			dic.Set(m_point2.MeasCoord, Hits[1].Coord);
			dic.Set(m_point2.MeasVector, Hits[1].Vector);
			return true;
		}

		/// <summary>
		/// Convert the command to XML serializable command object
		/// </summary>
		/// <returns>XmlCADSelect</returns>
		public override XmlAddToList ToSerializable() {
			return new XmlCADSelectGLinePointsSquareSlot( m_slot.Id, m_point1.Id, m_point2.Id, m_DistanceFromCorner);
		}

	}

}

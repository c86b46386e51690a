/*
 * Builds and copies the named data entries of a measurement command. InternalDatatype wraps one
 * IQuataBex command. Each Add method takes an info object whose string members are key names and
 * stores a default value under each non-empty name through AddIfNotExists. AddIfNotExists leaves
 * any value already stored untouched and records the name and value type in the command's
 * PropertyList. Each Copy method walks the same names and overwrites this command's values with
 * those read from another command. Many shapes reach AddMeasurePoint, which starts with
 * AddBasicPointInfo, while measured points and vectors and skip names are also recorded in the
 * shared DataConversion lists.
 */
using System.Drawing;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// Values are keyed only by string name inside m_Command, so members of different info objects
	/// that resolve to the same name share one entry, and the first Add to reach that name sets its
	/// default.
	/// </summary>
	public class InternalDatatype
	{
		/// <summary>
		/// Target command: every Add and Copy writes here, while the cmd passed to the Copy methods
		/// is only read from.
		/// </summary>
		private IQuataBex m_Command;
		/// <summary>
		/// Shared collector: AddVector and AddPoint add measured names to cToMachineCoord, and
		/// AddMeasurePoint adds non-empty Skip names to cSkip; nothing in this class removes
		/// entries.
		/// </summary>
		private DataConversion _dataConversion;

		public InternalDatatype(IQuataBex Command, DataConversion dataConversion)
		{
			m_Command = Command;
			_dataConversion = dataConversion;
		}

		/// <summary>
		/// Stores the distance as a double keyed by Distance.Id with Distance.Value as its default,
		/// then the full measure-point set.
		/// </summary>
		public void AddPerimeterPoint(PerimeterPointInfo point)
		{
			this.AddDouble(point.Distance.Id, point.Distance.Value);
			this.AddMeasurePoint(point);
		}

		/// <summary>
		/// Source values are read from cmd under the same names AddPerimeterPoint registered and
		/// written into this command.
		/// </summary>
		public void CopyPerimeterPoint(IQuataBex cmd, PerimeterPointInfo point)
		{
			this.CopyDouble(cmd, point.Distance.Id);
			this.CopyMeasurePoint(cmd, point);
		}

		/// <summary>
		/// ImmersionDepthVector is registered as a non-measured vector with default (0, 0, 1), and
		/// ImmersionDepth as a double keyed by its own Id.
		/// </summary>
		public void AddShankPoint(ShankMeasurePointInfo point)
		{
			this.AddVector(point.ImmersionDepthVector);
			this.AddDouble(point.ImmersionDepth.Id, point.ImmersionDepth.Value);
			this.AddMeasurePoint(point);
		}

		public void CopyShankPoint(IQuataBex cmd, ShankMeasurePointInfo point)
		{
			this.CopyVector(cmd, point.ImmersionDepthVector);
			this.CopyDouble(cmd, point.ImmersionDepth.Id);
			this.CopyMeasurePoint(cmd, point);
		}

		/// <summary>
		/// The entry under the key held in Id gets Name as its value, so Id "P1Id" with Name "P1"
		/// gives entry "P1Id" = "P1". Other defaults are PointSizeType 0, PointSize 1.0 and
		/// VectorSize 1.5.
		/// </summary>
		public void AddBasicPointInfo(BasicPointInfo point)
		{
			string id = point.Name;

			this.AddString(point.Id, id);
			this.AddPoint(point.TheoCoord);
			// The true flag tags MeasCoord with MachCoordNoOffset and queues its name in
			// cToMachineCoord, whereas TheoCoord stays in Original coordinates.
			this.AddPoint(point.MeasCoord, true);
			this.AddVector(point.TheoVector);
			this.AddVector(point.MeasVector, true);
			this.AddColor(point.Color);
			this.AddInteger(point.PointSizeType, 0);
			this.AddDouble(point.PointSize, 1.0);
			this.AddDouble(point.VectorSize, 1.5);
		}

		/// <summary>
		/// Mirrors AddBasicPointInfo name for name, and a null or empty name is skipped here just
		/// as it was there.
		/// </summary>
		public void CopyBasicPointInfo(IQuataBex cmd, BasicPointInfo point)
		{
			this.CopyString(cmd, point.Id);
			this.CopyPoint(cmd, point.TheoCoord);
			this.CopyPoint(cmd, point.MeasCoord);
			this.CopyVector(cmd, point.TheoVector);
			this.CopyVector(cmd, point.MeasVector);
			this.CopyColor(cmd, point.Color);
			this.CopyInteger(cmd, point.PointSizeType);
			this.CopyDouble(cmd, point.PointSize);
			this.CopyDouble(cmd, point.VectorSize);
		}

		/// <summary>
		/// Unlike most shapes, the measure-point set comes first here, followed by the two surface
		/// vectors in Original coordinates.
		/// </summary>
		public void AddLineInfo(LineInfo line)
		{
			this.AddMeasurePoint(line);
			this.AddVector(line.TheoSurfaceVector);
			this.AddVector(line.MeasSurfaceVector);
		}

		public void CopyLineInfo(IQuataBex cmd, LineInfo line)
		{
			this.CopyMeasurePoint(cmd, line);
			this.CopyVector(cmd, line.TheoSurfaceVector);
			this.CopyVector(cmd, line.MeasSurfaceVector);
		}

		/// <summary>
		/// The edge vector is registered before the basic point data, so if it shares a key with a
		/// basic member, its (0, 0, 1) default is the one kept.
		/// </summary>
		public void AddEdgePoint(EdgePoint Point)
		{
			this.AddVector(Point.TheoEdgeVector);
			this.AddBasicPointInfo(Point);
			// Valid is stored as a bool under the name held in Valid, default false, and
			// EdgeVectorSize defaults to 1.5.
			this.AddBool(Point.Valid, false);
			this.AddColor(Point.EdgeColor);
			this.AddDouble(Point.EdgeVectorSize, 1.5);
		}

		public void CopyEdgePoint(IQuataBex cmd, EdgePoint Point)
		{
			this.CopyVector(cmd, Point.TheoEdgeVector);
			this.CopyBasicPointInfo(cmd, Point);
			this.CopyBool(cmd, Point.Valid);
			this.CopyColor(cmd, Point.EdgeColor);
			this.CopyDouble(cmd, Point.EdgeVectorSize);
		}


		/// <summary>
		/// StartAngle defaults to 0 and CounterClockwise to false, while NumberOfPoints is added
		/// only when that wrapper is non-null.
		/// </summary>
		public void AddPlaneInfo(PlaneInfo plane)
		{
			this.AddDouble(plane.StartAngle, 0);
			this.AddBool(plane.CounterClockwise, false);
			this.AddData(plane.NumberOfPoints);
			this.AddMeasurePoint(plane);
		}

		public void CopyPlaneInfo(IQuataBex cmd, PlaneInfo plane)
		{
			this.CopyDouble(cmd, plane.StartAngle);
			this.CopyBool(cmd, plane.CounterClockwise);
			this.CopyData(cmd, plane.NumberOfPoints);
			this.CopyMeasurePoint(cmd, plane);
		}

		/// <summary>
		/// Diameter tolerances default to -1.0/2 and 1.0/2, a band from -0.5 to +0.5. The flag key
		/// is built from Id, so Id "C1" gives "ShowDimC1D", and CopyCircle rebuilds that key from
		/// the same Id.
		/// </summary>
		public void AddCircle(CircleInfo circle)
		{
			this.AddDouble(circle.TheoDiameter, 0);
			this.AddDouble(circle.MeasDiameter, 0);
			this.AddDouble(circle.LowerToleranceD, -1.0 / 2);
			this.AddDouble(circle.UpperToleranceD, 1.0 / 2);
			this.AddData(circle.Depth);
			this.AddData(circle.NumberOfPoints);
			this.AddData(circle.StartAngle);
			this.AddData(circle.SpanAngle);
			this.AddData(circle.CounterClockwise);
			this.AddBool("ShowDim" + circle.Id + "D", false);
			this.AddBool(circle.IsDimensionD, false);
			this.AddMeasurePoint(circle);
		}

		public void CopyCircle(IQuataBex cmd, CircleInfo circle)
		{
			this.CopyDouble(cmd, circle.TheoDiameter);
			this.CopyDouble(cmd, circle.MeasDiameter);
			this.CopyDouble(cmd, circle.LowerToleranceD);
			this.CopyDouble(cmd, circle.UpperToleranceD);
			this.CopyData(cmd, circle.Depth);
			this.CopyData(cmd, circle.NumberOfPoints);
			this.CopyData(cmd, circle.StartAngle);
			this.CopyData(cmd, circle.SpanAngle);
			this.CopyData(cmd, circle.CounterClockwise);
			this.CopyBool(cmd, "ShowDim" + circle.Id + "D");
			this.CopyBool(cmd, circle.IsDimensionD);
			this.CopyMeasurePoint(cmd, circle);
		}

		/// <summary>
		/// Width and length each get a -0.5 to +0.5 tolerance band. Both axis vectors, the measured
		/// one included, are registered with isMeasured false and therefore stay in Original
		/// coordinates.
		/// </summary>
		public void AddRoundSlot(RoundSlotInfo slot)
		{
			this.AddData(slot.Depth);
			this.AddVector(slot.TheoAxisVector, false);
			this.AddVector(slot.MeasAxisVector, false);
			this.AddDouble(slot.TheoWidth, 0);
			this.AddDouble(slot.MeasWidth, 0);
			this.AddDouble(slot.TheoLength, 0);
			this.AddDouble(slot.MeasLength, 0);
			this.AddData(slot.NumberOfPoints);
			this.AddDouble(slot.LowerToleranceW, -1.0 / 2);
			this.AddDouble(slot.UpperToleranceW, 1.0 / 2);
			this.AddDouble(slot.LowerToleranceL, -1.0 / 2);
			this.AddDouble(slot.UpperToleranceL, 1.0 / 2);
			this.AddBool("ShowDim" + slot.Id + "W", false);
			this.AddBool(slot.IsDimensionW, false);
			this.AddBool("ShowDim" + slot.Id + "L", false);
			this.AddBool(slot.IsDimensionL, false);
			this.AddMeasurePoint(slot);
			this.AddColor(slot.AxisColor);
		}

		/// <summary>
		/// Every value is read from cmd under the same name it has in this command, for the names
		/// listed below.
		/// </summary>
		public void CopyRoundSlot(IQuataBex cmd, RoundSlotInfo slot)
		{
			this.CopyData(cmd, slot.Depth);
			this.CopyVector(cmd, slot.TheoAxisVector);
			this.CopyVector(cmd, slot.MeasAxisVector);
			this.CopyDouble(cmd, slot.TheoWidth);
			this.CopyDouble(cmd, slot.MeasWidth);
			this.CopyDouble(cmd, slot.TheoLength);
			this.CopyDouble(cmd, slot.MeasLength);
			this.CopyData(cmd, slot.NumberOfPoints);
			this.CopyDouble(cmd, slot.LowerToleranceW);
			this.CopyDouble(cmd, slot.UpperToleranceW);
			this.CopyDouble(cmd, slot.LowerToleranceL);
			this.CopyDouble(cmd, slot.UpperToleranceL);
			this.CopyBool(cmd, slot.IsDimensionW);
			this.CopyBool(cmd, slot.IsDimensionL);
			this.CopyMeasurePoint(cmd, slot);
			this.CopyColor(cmd, slot.AxisColor);
		}

		/// <summary>
		/// Registers the same kinds of names and defaults as AddRoundSlot, taking them from a
		/// SquareSlotInfo.
		/// </summary>
		public void AddSquareSlot(SquareSlotInfo slot)
		{
			this.AddData(slot.Depth);
			this.AddVector(slot.TheoAxisVector, false);
			this.AddVector(slot.MeasAxisVector, false);
			this.AddDouble(slot.TheoWidth, 0);
			this.AddDouble(slot.MeasWidth, 0);
			this.AddDouble(slot.TheoLength, 0);
			this.AddDouble(slot.MeasLength, 0);
			this.AddData(slot.NumberOfPoints);
			this.AddDouble(slot.LowerToleranceW, -1.0 / 2);
			this.AddDouble(slot.UpperToleranceW, 1.0 / 2);
			this.AddDouble(slot.LowerToleranceL, -1.0 / 2);
			this.AddDouble(slot.UpperToleranceL, 1.0 / 2);
			this.AddBool("ShowDim" + slot.Id + "W", false);
			this.AddBool(slot.IsDimensionW, false);
			this.AddBool("ShowDim" + slot.Id + "L", false);
			this.AddBool(slot.IsDimensionL, false);
			this.AddMeasurePoint(slot);
			this.AddColor(slot.AxisColor);
		}

		public void CopySquareSlot(IQuataBex cmd, SquareSlotInfo slot)
		{
			this.CopyData(cmd, slot.Depth);
			this.CopyVector(cmd, slot.TheoAxisVector);
			this.CopyVector(cmd, slot.MeasAxisVector);
			this.CopyDouble(cmd, slot.TheoWidth);
			this.CopyDouble(cmd, slot.MeasWidth);
			this.CopyDouble(cmd, slot.TheoLength);
			this.CopyDouble(cmd, slot.MeasLength);
			this.CopyData(cmd, slot.NumberOfPoints);
			this.CopyDouble(cmd, slot.LowerToleranceW);
			this.CopyDouble(cmd, slot.UpperToleranceW);
			this.CopyDouble(cmd, slot.LowerToleranceL);
			this.CopyDouble(cmd, slot.UpperToleranceL);
			this.CopyBool(cmd, slot.IsDimensionW);
			this.CopyBool(cmd, slot.IsDimensionL);
			this.CopyMeasurePoint(cmd, slot);
			this.CopyColor(cmd, slot.AxisColor);
		}

		/// <summary>
		/// The gap gets a -0.5 to +0.5 tolerance band. IsDimensionL defaults to true here, whereas
		/// the IsDimension flags of the other shapes default to false.
		/// </summary>
		public void AddFlushAndGap(FlushAndGapInfo flushAndGap)
		{
			this.AddData(flushAndGap.Depth);
			this.AddVector(flushAndGap.TheoAxisVector, false);
			this.AddVector(flushAndGap.MeasAxisVector, false);
			this.AddDouble(flushAndGap.TheoGap, 0);
			this.AddDouble(flushAndGap.MeasGap, 0);
			this.AddData(flushAndGap.NumberOfPoints);
			this.AddDouble(flushAndGap.LowerToleranceL, -1.0 / 2);
			this.AddDouble(flushAndGap.UpperToleranceL, 1.0 / 2);
			this.AddBool("ShowDim" + flushAndGap.Id + "L", false);
			this.AddBool(flushAndGap.IsDimensionL, true);
			this.AddBool(flushAndGap.IsDimInfo, false);
			this.AddMeasurePoint(flushAndGap);
			this.AddColor(flushAndGap.AxisColor);
		}

		public void CopyFlushAndGap(IQuataBex cmd, FlushAndGapInfo flushAndGap)
		{
			this.CopyData(cmd, flushAndGap.Depth);
			this.CopyVector(cmd, flushAndGap.TheoAxisVector);
			this.CopyVector(cmd, flushAndGap.MeasAxisVector);
			this.CopyDouble(cmd, flushAndGap.TheoGap);
			this.CopyDouble(cmd, flushAndGap.MeasGap);
			this.CopyData(cmd, flushAndGap.NumberOfPoints);
			this.CopyDouble(cmd, flushAndGap.LowerToleranceL);
			this.CopyDouble(cmd, flushAndGap.UpperToleranceL);
			this.CopyBool(cmd, flushAndGap.IsDimensionL);
			this.CopyBool(cmd, flushAndGap.IsDimInfo);
			this.CopyMeasurePoint(cmd, flushAndGap);
			this.CopyColor(cmd, flushAndGap.AxisColor);
		}

		/// <summary>
		/// Polygon-specific wrappers come after the measure-point set; AddData ignores null
		/// wrappers, so a polygon without them gets no such entries.
		/// </summary>
		public void AddPolygon(PolygonInfo polygon)
		{
			this.AddDouble(polygon.TheoDiameter, 0);
			this.AddDouble(polygon.MeasDiameter, 0);
			this.AddDouble(polygon.LowerToleranceD, -1.0 / 2);
			this.AddDouble(polygon.UpperToleranceD, 1.0 / 2);
			this.AddData(polygon.Depth);
			this.AddBool("ShowDim" + polygon.Id + "D", false);
			this.AddBool(polygon.IsDimensionD, false);
			this.AddMeasurePoint(polygon);
			// NumberOfEdges, Orientation, TheoOuterDiameter and OrientationColor are wrapper
			// objects carrying their own Id and default Value.
			this.AddData(polygon.NumberOfEdges);
			this.AddData(polygon.Orientation);
			this.AddData(polygon.TheoOuterDiameter);
			this.AddData(polygon.OrientationColor);
		}

		public void CopyPolygon(IQuataBex cmd, PolygonInfo polygon)
		{
			this.CopyDouble(cmd, polygon.TheoDiameter);
			this.CopyDouble(cmd, polygon.MeasDiameter);
			this.CopyDouble(cmd, polygon.LowerToleranceD);
			this.CopyDouble(cmd, polygon.UpperToleranceD);
			this.CopyData(cmd, polygon.Depth);
			this.CopyBool(cmd, "ShowDim" + polygon.Id + "D");
			this.CopyBool(cmd, polygon.IsDimensionD);
			this.CopyMeasurePoint(cmd, polygon);
			this.CopyData(cmd, polygon.NumberOfEdges);
			this.CopyData(cmd, polygon.Orientation);
			this.CopyData(cmd, polygon.TheoOuterDiameter);
			this.CopyData(cmd, polygon.OrientationColor);
		}


		/// <summary>
		/// Registers the largest shared set: the basic point data, Skip as an integer with default
		/// 0, and the optional CanBeSkipped and IsComputed only when present. It also adds text
		/// fields T1 to T3 (default empty), DimensionName (Name "H2" gives "DIM_H2") and five
		/// ShowDim flags with suffixes Any, X, Y, Z and RT. X, Y, Z and RT each get a -0.5 to +0.5
		/// tolerance band.
		/// </summary>
		public void AddMeasurePoint(MeasurePointInfo point)
		{
			this.AddBasicPointInfo(point);
			this.AddInteger(point.Skip, 0);
			// Only a non-empty Skip name goes into cSkip, because AddInteger above has already
			// ignored an empty one.
			if (!string.IsNullOrEmpty(point.Skip))
			{
				_dataConversion.cSkip.Add(point.Skip);
			}

			// only some have it, add conditionally 
			if (point.CanBeSkipped != null)
			{
				AddData(point.CanBeSkipped);
			}

			this.AddData(point.ActualThickness);
			this.AddVector(point.ReportVector);

			// Id was already stored by AddBasicPointInfo, so AddIfNotExists keeps that earlier
			// value here and only adds the property to PropertyList again.
			this.AddString(point.Id, point.Name);

			this.AddString(point.T1, "");
			this.AddString(point.T2, "");
			this.AddString(point.T3, "");
			this.AddString(point.DimensionName, "DIM_" + point.Name);
			this.AddBool("ShowDim" + point.Id + "Any", false);
			this.AddBool("ShowDim" + point.Id + "X", false);
			this.AddBool("ShowDim" + point.Id + "Y", false);
			this.AddBool("ShowDim" + point.Id + "Z", false);
			this.AddBool("ShowDim" + point.Id + "RT", false);
			this.AddDouble(point.LowerToleranceX, -1.0 / 2);
			this.AddDouble(point.UpperToleranceX, 1.0 / 2);
			this.AddDouble(point.LowerToleranceY, -1.0 / 2);
			this.AddDouble(point.UpperToleranceY, 1.0 / 2);
			this.AddDouble(point.LowerToleranceZ, -1.0 / 2);
			this.AddDouble(point.UpperToleranceZ, 1.0 / 2);
			this.AddDouble(point.LowerToleranceRT, -1.0 / 2);
			this.AddDouble(point.UpperToleranceRT, 1.0 / 2);
			// ERule defaults to the string "_".
			this.AddString(point.ERule, "_");
			this.AddBool(point.IsDimensionX, false);
			this.AddBool(point.IsDimensionY, false);
			this.AddBool(point.IsDimensionZ, false);
			this.AddBool(point.IsDimensionRT, false);
			this.AddData(point.CounterOffset);

			// IsComputed is optional like CanBeSkipped, and CopyMeasurePoint applies the same null
			// check so both sides handle the same names.
			if (point.IsComputed != null)
			{
				AddData(point.IsComputed);
			}
		}

		/// <summary>
		/// Copies in the same order and with the same optional-member checks as AddMeasurePoint,
		/// overwriting each value in this command with the one cmd holds under that name.
		/// </summary>
		public void CopyMeasurePoint(IQuataBex cmd, MeasurePointInfo point)
		{
			this.CopyBasicPointInfo(cmd, point);
			this.CopyInteger(cmd, point.Skip);
			if (point.CanBeSkipped != null)
			{
				CopyData(cmd, point.CanBeSkipped);
			}
			this.CopyData(cmd, point.ActualThickness);
			this.CopyVector(cmd, point.ReportVector);
			this.CopyString(cmd, point.Id);
			this.CopyString(cmd, point.T1);
			this.CopyString(cmd, point.T2);
			this.CopyString(cmd, point.T3);
			this.CopyString(cmd, point.DimensionName);
			this.CopyBool(cmd, "ShowDim" + point.Id + "Any");
			this.CopyBool(cmd, "ShowDim" + point.Id + "X");
			this.CopyBool(cmd, "ShowDim" + point.Id + "Y");
			this.CopyBool(cmd, "ShowDim" + point.Id + "Z");
			this.CopyBool(cmd, "ShowDim" + point.Id + "RT");
			this.CopyDouble(cmd, point.LowerToleranceX);
			this.CopyDouble(cmd, point.UpperToleranceX);
			this.CopyDouble(cmd, point.LowerToleranceY);
			this.CopyDouble(cmd, point.UpperToleranceY);
			this.CopyDouble(cmd, point.LowerToleranceZ);
			this.CopyDouble(cmd, point.UpperToleranceZ);
			this.CopyDouble(cmd, point.LowerToleranceRT);
			this.CopyDouble(cmd, point.UpperToleranceRT);
			this.CopyString(cmd, point.ERule);
			this.CopyBool(cmd, point.IsDimensionX);
			this.CopyBool(cmd, point.IsDimensionY);
			this.CopyBool(cmd, point.IsDimensionZ);
			this.CopyBool(cmd, point.IsDimensionRT);
			this.CopyData(cmd, point.CounterOffset);
			if (point.IsComputed != null)
			{
				CopyData(cmd, point.IsComputed);
			}
		}

		/// <summary>
		/// A distance is a standalone record: its Name goes under Id, DimensionName defaults to
		/// "DIM_" + Name, the theoretical and measured values default to 0, and the tolerance band
		/// is -0.5 to +0.5.
		/// </summary>
		public void AddDistance(DistanceInfo distance)
		{
			this.AddString(distance.Id, distance.Name);
			this.AddDouble(distance.TheoDistance, 0);
			this.AddDouble(distance.MeasDistance, 0);
			this.AddString(distance.DimensionName, "DIM_" + distance.Name);
			this.AddDouble(distance.LowerToleranceDistance, -1.0 / 2);
			this.AddDouble(distance.UpperToleranceDistance, 1.0 / 2);
			this.AddData(distance.CounterOffset);
		}

		public void CopyDistance(IQuataBex cmd, DistanceInfo distance)
		{
			this.CopyString(cmd, distance.Id);
			this.CopyDouble(cmd, distance.TheoDistance);
			this.CopyDouble(cmd, distance.MeasDistance);
			this.CopyString(cmd, distance.DimensionName);
			this.CopyDouble(cmd, distance.LowerToleranceDistance);
			this.CopyDouble(cmd, distance.UpperToleranceDistance);
			this.CopyData(cmd, distance.CounterOffset);
		}

		/// <summary>
		/// The Id is also the stored value, so key "P7" holds "P7". The coordinate and vector are
		/// registered in Original coordinates, and Valid defaults to false.
		/// </summary>
		public void AddBasicPoint(BasicPoint point)
		{
			string name = point.Id;
			this.AddString(point.Id, name);
			this.AddPoint(point.Coord);
			this.AddVector(point.Vector);
			this.AddBool(point.Valid, false);
		}

		public void CopyBasicPoint(IQuataBex cmd, BasicPoint point)
		{
			this.CopyString(cmd, point.Id);
			this.CopyPoint(cmd, point.Coord);
			this.CopyVector(cmd, point.Vector);
			this.CopyBool(cmd, point.Valid);
		}

		/// <summary>
		/// Both calls use list.Id as the key; AddIfNotExists stores a value only under a name not
		/// yet present, and the true flag keeps Items out of PropertyList.
		/// </summary>
		public void Add(StringList list)
		{
			string id = list.Id;

			this.AddString(list.Id, id);
			this.AddIfNotExists(list.Id, list.Items, true); // true => no property
		}

		/// <summary>
		/// Stores the result of Clone instead of the list read from cmd. If that value is not a
		/// SerializableList&lt;string&gt;, the as-cast gives null and the Clone call throws
		/// NullReferenceException.
		/// </summary>
		public void Copy(IQuataBex cmd, StringList list)
		{
			this.CopyString(cmd, list.Id);
			SerializableList<string> tempList = cmd.Get(list.Id) as SerializableList<string>;
			m_Command.Set(list.Id, tempList.Clone());
		}

		/// <summary>
		/// The Id is stored as its own value, the point and vector are registered in Original
		/// coordinates, and a new CADObject is the default for CADObject.
		/// </summary>
		public void AddCADObjectInfo(CADObjectInfo point)
		{
			string name = point.Id;

			this.AddString(point.Id, name);
			this.AddPoint(point.Point);
			this.AddVector(point.Vector);
			this.AddCADObject(point.CADObject);
		}

		public void CopyCADObjectInfo(IQuataBex cmd, CADObjectInfo point)
		{
			this.CopyString(cmd, point.Id);
			this.CopyPoint(cmd, point.Point);
			this.CopyVector(cmd, point.Vector);
			this.CopyCADObject(cmd, point.CADObject);
		}


		/// <summary>
		/// Every primitive helper from here on skips a null or empty name, so an info object can
		/// leave a member unset to omit that entry.
		/// </summary>
		public void AddString(string Name, string Value)
		{
			if (!string.IsNullOrEmpty(Name))
			{
				this.AddIfNotExists(Name, Value);
			}
		}

		/// <summary>
		/// Copy helpers overwrite unconditionally: this command's value under Name becomes whatever
		/// cmd returns for that name, with no type check in this code.
		/// </summary>
		public void CopyString(IQuataBex cmd, string Name)
		{
			if (!string.IsNullOrEmpty(Name))
			{
				m_Command.Set(Name, cmd.Get(Name));
			}
		}

		public void AddDouble(string Name, double Value)
		{
			if (!string.IsNullOrEmpty(Name))
			{
				this.AddIfNotExists(Name, Value);
			}
		}

		public void CopyDouble(IQuataBex cmd, string Name)
		{
			if (!string.IsNullOrEmpty(Name))
			{
				m_Command.Set(Name, cmd.Get(Name));
			}
		}

		/// <summary>
		/// Wrapper overloads take both key and default from the wrapper; a null wrapper is ignored,
		/// which lets optional members stay null.
		/// </summary>
		public void AddData(DataDouble data)
		{
			if (data == null)
				return;

			if (!string.IsNullOrEmpty(data.Id))
			{
				this.AddIfNotExists(data.Id, data.Value);
			}
		}

		public void CopyData(IQuataBex cmd, DataDouble data)
		{
			if (data == null)
				return;

			if (!string.IsNullOrEmpty(data.Id))
			{
				m_Command.Set(data.Id, cmd.Get(data.Id));
			}
		}
		/// <summary>
		/// Same rules as the DataDouble overload, for an integer wrapper.
		/// </summary>
		public void AddData(DataInteger data)
		{
			if (data == null)
				return;

			if (!string.IsNullOrEmpty(data.Id))
			{
				this.AddIfNotExists(data.Id, data.Value);
			}
		}

		public void CopyData(IQuataBex cmd, DataInteger data)
		{
			if (data == null)
				return;

			if (!string.IsNullOrEmpty(data.Id))
			{
				m_Command.Set(data.Id, cmd.Get(data.Id));
			}
		}

		public void AddData(DataBool data)
		{
			if (data == null)
				return;

			if (!string.IsNullOrEmpty(data.Id))
			{
				this.AddIfNotExists(data.Id, data.Value);
			}
		}

		public void CopyData(IQuataBex cmd, DataBool data)
		{
			if (data == null)
				return;

			if (!string.IsNullOrEmpty(data.Id))
			{
				m_Command.Set(data.Id, cmd.Get(data.Id));
			}
		}
		public void AddData(DataColor data)
		{
			if (data == null)
				return;

			if (!string.IsNullOrEmpty(data.Id))
			{
				this.AddIfNotExists(data.Id, data.Value);
			}
		}

		public void CopyData(IQuataBex cmd, DataColor data)
		{
			if (data == null)
				return;

			if (!string.IsNullOrEmpty(data.Id))
			{
				m_Command.Set(data.Id, cmd.Get(data.Id));
			}
		}

		/// <summary>
		/// Registers Id as a non-measured point with a default Point3. Unlike the other AddData
		/// overloads, it then writes Value through Set whenever Value is non-null, replacing even a
		/// value that existed before.
		/// </summary>
		public void AddData(DataPoint data)
		{
			if (data == null)
				return;

			this.AddPoint(data.Id);
			// Set runs regardless of whether AddPoint created the entry, so a non-null Value
			// always wins over an earlier one.
			if (data.Value != null)
			{
				m_Command.Set(data.Id, data.Value);
			}
		}

		public void CopyData(IQuataBex cmd, DataPoint data)
		{
			if (data == null)
				return;

			if (!string.IsNullOrEmpty(data.Id))
			{
				m_Command.Set(data.Id, cmd.Get(data.Id));
			}
		}

		public void AddInteger(string Name, int Value)
		{
			if (!string.IsNullOrEmpty(Name))
			{
				this.AddIfNotExists(Name, Value);
			}
		}

		public void CopyInteger(IQuataBex cmd, string Name)
		{
			if (!string.IsNullOrEmpty(Name))
			{
				m_Command.Set(Name, cmd.Get(Name));
			}
		}

		public void AddBool(string Name, bool Value)
		{
			if (!string.IsNullOrEmpty(Name))
			{
				this.AddIfNotExists(Name, Value);
			}
		}

		public void CopyBool(IQuataBex cmd, string Name)
		{
			if (!string.IsNullOrEmpty(Name))
			{
				m_Command.Set(Name, cmd.Get(Name));
			}
		}

		/// <summary>
		/// The default is the unit normal (0, 0, 1). A measured vector gets MachCoordNoOffset
		/// metadata and its name is queued in cToMachineCoord, while others get Original. The
		/// metadata takes effect only if the name is new.
		/// </summary>
		public void AddVector(string name, bool isMeasured = false)
		{
			if (string.IsNullOrEmpty(name))
				return;

			if (isMeasured)
			{
				_dataConversion.cToMachineCoord.Add(name);
			}

			
			this.AddIfNotExists(name, new Point3(0, 0, 1),
				isMeasured ? COORDS.MachCoordNoOffset : COORDS.Original,
				COORDTYPE.NormalVector);
		}

		public void CopyVector(IQuataBex cmd, string name)
		{
			if (!string.IsNullOrEmpty(name))
			{
				m_Command.Set(name, cmd.Get(name));
			}
		}

		/// <summary>
		/// Same scheme as AddVector, but with a default-constructed Point3 and COORDTYPE.Point.
		/// </summary>
		public void AddPoint(string name, bool isMeasured = false)
		{
			if (string.IsNullOrEmpty(name))
				return;

			if (isMeasured)
			{
				_dataConversion.cToMachineCoord.Add(name);
			}

			this.AddIfNotExists(name, new Point3(),
				isMeasured ? COORDS.MachCoordNoOffset : COORDS.Original,
				COORDTYPE.Point);
		}

		public void CopyPoint(IQuataBex cmd, string name)
		{
			if (!string.IsNullOrEmpty(name))
			{
				m_Command.Set(name, cmd.Get(name));
			}
		}

		public void AddCADObject(string Name)
		{
			if (!string.IsNullOrEmpty(Name))
			{
				this.AddIfNotExists(Name, new CADObject());
			}
		}

		public void CopyCADObject(IQuataBex cmd, string Name)
		{

			if (!string.IsNullOrEmpty(Name))
			{
				m_Command.Set(Name, cmd.Get(Name));
			}
		}

		public void AddColor(string Name)
		{
			if (!string.IsNullOrEmpty(Name))
			{
				// Color.Empty is the default, so a newly added colour entry reports IsEmpty until
				// something sets it.
				Color value = Color.Empty;
				this.AddIfNotExists(Name, value);
			}
		}

		public void CopyColor(IQuataBex cmd, string Name)
		{
			if (!string.IsNullOrEmpty(Name))
			{
				m_Command.Set(Name, cmd.Get(Name));
			}
		}

		/// <summary>
		/// Add to the m_Command data dictionary if not already present.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		public void AddIfNotExists(string name, object value, bool bNoProperty = false)
		{
			// An existing entry keeps both its value and its metadata, and only a new name gets
			// this fixed metadata with default COORDS and COORDTYPE.
			if (!m_Command.Contains(name))
			{
				m_Command.Add(value, new ToolkitMetaData(name, false, true, false, default(COORDS), default(COORDTYPE), false, true, true));
			}
			// PropertyList is updated on every call, even when the name already existed, and
			// value.GetType() throws if value is null.
			if (!bNoProperty)
			{
				m_Command.PropertyList.Add(name, value.GetType());
			}
		}

		/// <summary>
		/// Same as the overload above, but it checks the name itself, carries coordSystem and
		/// coordType into a new entry's metadata, and always updates PropertyList.
		/// </summary>
		public void AddIfNotExists(string name, Point3 value, COORDS coordSystem, COORDTYPE coordType)
		{
			if (string.IsNullOrEmpty(name))
				return;

			if (!m_Command.Contains(name))
			{
				m_Command.Add(value, new ToolkitMetaData(name, false, true, false, coordSystem, coordType, false, true, true));
			}
			m_Command.PropertyList.Add(name, value.GetType());
		}

		/// <summary>
		/// Cloning copy for a list of hits. When the stored value is not a
		/// SerializableList&lt;BasicHit&gt;, the as-cast gives null and Clone throws
		/// NullReferenceException.
		/// </summary>
		private void CopyHits(IQuataBex cmd, string Name)
		{
			if (!string.IsNullOrEmpty(Name))
			{
				SerializableList<BasicHit> tempList = cmd.Get(Name) as SerializableList<BasicHit>;
				m_Command.Set(Name, tempList.Clone());
			}
		}


	}

	/// <summary>
	/// Adds edge-specific key names to BasicPointInfo; each string property holds the name of a
	/// command entry, not its value.
	/// </summary>
	public class EdgePoint : BasicPointInfo
	{
		public string TheoEdgeVector { get; set; }
		public string MeasEdgeVector { get; set; }
		public string Valid { get; set; }
		public string EdgeColor { get; set; }
		public string EdgeVectorSize { get; set; }


		public EdgePoint()
		{
		}

		/// <summary>
		/// The names are taken from the serialized form.
		/// </summary>
		public EdgePoint(XmlEdgePoint NewVal)
			: base(NewVal)
		{
			// Key names are taken as stored in the serialized object rather than rebuilt from a
			// prefix.
			TheoEdgeVector = NewVal.TheoEdgeVector;
			MeasEdgeVector = NewVal.MeasEdgeVector;
			Valid = NewVal.Valid;
			EdgeColor = NewVal.EdgeColor;
			EdgeVectorSize = NewVal.EdgeVectorSize;
		}

		/// <summary>
		/// Each key is Prefix plus a fixed suffix, so Prefix "E1_" yields "E1_TheoEdgeVector" and
		/// "E1_Valid", and Name and Prefix also go to the base constructor.
		/// </summary>
		public EdgePoint(string Name, string Prefix)
			: base(Name, Prefix)
		{
			TheoEdgeVector = Prefix + "TheoEdgeVector";
			MeasEdgeVector = Prefix + "MeasEdgeVector";
			Valid = Prefix + "Valid";
			EdgeColor = Prefix + "EdgeColor";
			EdgeVectorSize = Prefix + "EdgeVectorSize";
		}

		/// <summary>
		/// Registers this point's names in the given command through that command's own DataType
		/// helper.
		/// </summary>
		public override void Add(IQuataBex Command)
		{
			Command.DataType.AddEdgePoint(this);
		}

		/// <summary>
		/// CommandTo's helper writes into CommandTo and reads each value from CommandFrom.
		/// </summary>
		public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
		{
			CommandTo.DataType.CopyEdgePoint(CommandFrom, this);
		}

		/// <summary>
		/// Returns the serialized XmlEdgePoint form, whose names the EdgePoint(XmlEdgePoint)
		/// constructor reads back.
		/// </summary>
		public override XmlAddToList ToSerializable()
		{
			return new XmlEdgePoint(this);
		}
	}
}

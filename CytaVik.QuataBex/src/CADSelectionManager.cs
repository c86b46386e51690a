using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;
using System.Drawing;
using CytaVik.Toolkit.Managers;
using CytaVik.Scripting;
using CytaVik.Toolkit.Cad;
using System.Linq;
using System.Diagnostics;
using MEASUREMENT_UNITS = CytaVik.Toolkit.PartProgram.MEASUREMENT_UNITS;
using IAlignment = CytaVik.Toolkit.Command.Alignments.IAlignment;
using TransformOptions = CytaVik.Toolkit.MathTools.Transform.TransformOptions;
using IExecutionManager = CytaVik.Toolkit.Execution.IExecutionManager;
using SnapToGridType = CytaVik.Toolkit.Command.Optional.SnapToGridType;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// CAD selection manager for VWMP
    /// </summary>
    public class CADSelectionManager : ICADSelectionManager
    {

		/// <summary>
		/// Vwmp Command
		/// </summary>
		public IQuataBex Command { private get; set; }

        /// <summary>
        /// Slice cad
        /// </summary>
        public ISliceCAD SliceCAD { get; set; }

		/// <summary>
		/// Slice cad on Gauge side
		/// </summary>
		public ISliceCAD SliceCADGaugeSide { get; set; }

        /// <summary>
        /// Point used if Snap flag is true
        /// </summary>
        public CadPoint3 Snap { get; set; }
        
        /// <summary>
        /// Selected point from CAD
        /// </summary>
        public Point3 SelectionPoint { get { return m_SelectionPoint; } }
        private Point3 m_SelectionPoint;

        /// <summary>
        /// Vector selected from CAD
        /// </summary>
        public Point3 SelectionVector { get { return m_SelectionVector; } }
        private Point3 m_SelectionVector;

        /// <summary>
        /// CadObject selecteed from CAD
        /// </summary>
        public ICADObject SelectionObject { get { return m_SelectionObject; } }
        private ICADObject m_SelectionObject;

        /// <summary>
        /// List of selected objects from the point with tolerance type cad  query commands
        /// </summary>
        public List<ICADObject> SelectionObjects { get; set; }
		/// <summary>
		/// Cad surfaces of the design line
		/// </summary>
        public List<ICADObject> SelectedObjects { get; set; } = new List<ICADObject>();

		/// <summary>
		/// Part units
		/// </summary>
		public MEASUREMENT_UNITS Units { get { return m_units; } }
		private MEASUREMENT_UNITS m_units = MEASUREMENT_UNITS.MM;

		private RunOutCutSectionData _runOutCutSectionData;

		private ICommandManager CommandManager { get; set; }

        /// <summary>
        /// Graphics Manager
        /// </summary>
        public IGraphicsManager GraphicsManager
        {
            get
            {
                // Units are read only on the first access to the graphics manager. Until then
                // m_units stays MM, which GetPointSize and GetArrowLength rely on.
                if (m_GraphicsManager == null)
                {
                    m_GraphicsManager = CommandManager.PartProgramManager.GraphicsManager;
                    object obj = CommandManager.PartProgramManager.CurrentSettings.Get("PartProgramUnits");
                    // A missing or non-unit setting leaves the default MM in place.
                    if (obj is MEASUREMENT_UNITS) m_units = (MEASUREMENT_UNITS)obj;
                }

                return m_GraphicsManager;
            }
        }
        private IGraphicsManager m_GraphicsManager;

        /// <summary>
        /// Constructor
        /// </summary>
		/// <param name="Command">Vwmp command</param>
		/// <param name="CommandManager">Toolkit command manager</param>
        public CADSelectionManager(IQuataBex Command, ICommandManager CommandManager)
        {
            this.Command = Command;
            this.CommandManager = CommandManager;
        }

        /// <summary>
        /// Set selection from external code
        /// </summary>
        public bool SetSelection(Point3 i_Point, Point3 i_Vector, ICADObject i_CADObject)
        {

            // In snap-to-cut-plane mode every object is accepted and recorded as the snap point,
            // including a neutral solid.
            if (Command.Get<bool>("SNAPTOCUTPLANE", false))
            {
                this.Snap = new CadPoint3(i_Point, i_Vector, i_CADObject);
            }
            else
            {
                // Outside snap mode a neutral solid is refused before anything is stored, so the
                // previous selection stays in place.
                if ((i_CADObject.FormType == CADFormType.NeutralSolid))
                {
                    return false;
                }
            }
            this.m_SelectionPoint = i_Point;
            this.m_SelectionVector = i_Vector;
            this.m_SelectionObject = i_CADObject;
            // A new empty list replaces the earlier one. SetSelectionPointWithoutSlice calls Clear
            // on this list, so it needs SetSelection, or an external setter, to have run first.
            this.SelectionObjects = new List<ICADObject>();
            return true;
        }

        /// <summary>
        /// Set selection by CadPoint
        /// </summary>
        /// <param name="i_Point"></param>
        /// <param name="i_Vector"></param>
        /// <param name="sliceCADInWorkplane"></param>
        /// <returns></returns>
        public bool SetSelectionPoint(Point3 i_Point, Point3 i_Vector, int sliceCADInWorkplane)
        {

            // Once a slice has been calculated, later points are projected onto that slice, and
            // the slice itself is reused rather than rebuilt.
            if (SliceCAD != null && SliceCAD.Calculated == true)
            {
                return SliceCAD.SetSelectionPointByProjectiontOnCAD(i_Point, i_Vector, out m_SelectionPoint, out m_SelectionVector, out m_SelectionObject, 0.0);
            }
            else if (SetSelectionPointByProjectiontOnCAD(i_Point, i_Vector, 0.0))
            {
                // A slice is built from the first successful CAD projection and then cut through
                // the caller's point and vector.
                SliceCAD = new SliceCAD(this.Command, this.m_SelectionPoint, this.m_SelectionVector, this.m_SelectionObject);
                // Run-out section data belongs to the previous slice and would give wrong RP/DP
                // results with the new one.
                this._runOutCutSectionData = null;
                SliceCAD.CalculateSliceCAD(ref i_Point, ref i_Vector, sliceCADInWorkplane);
                return true;
            }
            return false;
        }

		/// <summary>
		/// Set selection by CadPoint on Gauge side
		/// </summary>
		/// <param name="i_Point"></param>
		/// <param name="i_Vector"></param>
		/// <param name="sliceCADInWorkplane"></param>
		/// <returns></returns>
		public bool SetSelectionPointGaugeSide(Point3 i_Point, Point3 i_Vector, int sliceCADInWorkplane)
		{

			// This mirrors SetSelectionPoint but keeps its slice separate, so the gauge-side and
			// the main sections do not overwrite each other.
			if (SliceCADGaugeSide != null && SliceCADGaugeSide.Calculated == true)
			{
				return SliceCADGaugeSide.SetSelectionPointByProjectiontOnCAD(i_Point, i_Vector, out m_SelectionPoint, out m_SelectionVector, out m_SelectionObject, 0.0);
			}
			else if (SetSelectionPointByProjectiontOnCAD(i_Point, i_Vector, 0.0))
			{
				SliceCADGaugeSide = new SliceCAD(this.Command, this.m_SelectionPoint, this.m_SelectionVector, this.m_SelectionObject);
				// The gauge-side recalculation also clears the shared run-out data, which
				// invalidates EEP results taken from the main slice.
				this._runOutCutSectionData = null;
				SliceCADGaugeSide.CalculateSliceCAD(ref i_Point, ref i_Vector, sliceCADInWorkplane);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Project point on cad without slice
		/// </summary>
		/// <returns></returns>
		public bool SetSelectionPointWithoutSlice(Point3 i_Point, Point3 i_Vector)
        {
            if (SetSelectionPointByProjectiontOnCAD(i_Point, i_Vector, 0.0))
            {
                // The list then holds just the projected object. It must not be null at this
                // point.
                SelectionObjects.Clear();
                SelectionObjects.Add(m_SelectionObject);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set the snap point after setting selection
        /// </summary>
        public bool SetSnapPoint(Point3 i_Point, Point3 i_Vector, int sliceCADInWorkplane)
		{
            if (this.SetSelectionPoint(i_Point, i_Vector, sliceCADInWorkplane))
            {
                //Set snap-to attributes
                Snap = new CadPoint3(this.m_SelectionPoint, this.m_SelectionVector, this.m_SelectionObject);
                return true;
            }
            return false;
		}

        /// <summary>
        /// Get new slice cad
        /// </summary>
        /// <returns></returns>
		public bool GetSliceCAD()
        {
            // The constructor either returns an object or throws, so the null test below is true
            // whenever this method returns.
            this.SliceCAD = new SliceCAD(this.Command, this.m_SelectionPoint, this.m_SelectionVector, this.m_SelectionObject);
            return this.SliceCAD != null;
        }

		/// <summary>
		/// Get new slice cad Gauge side
		/// </summary>
		/// <returns></returns>
		public bool GetSliceCADGaugeSide()
		{
			SliceCADGaugeSide = new SliceCAD(this.Command, this.m_SelectionPoint, this.m_SelectionVector, this.m_SelectionObject);
			return SliceCADGaugeSide != null;
		}

		/// <summary>
		/// Cut plane major axis of sliceCAD.
		/// </summary>
		public VectorMath.eAxis SliceCADCutPlaneMajorAxis { get { if (SliceCAD == null) throw new ExceptionSliceCADNotDefined(); return SliceCAD.CutPlaneMajorAxis; } }

		/// <summary>
		/// Drop a point to the CAD along the passed vector
		/// </summary>
		/// <param name="i_Point">input point</param>
		/// <param name="i_Vector">input vector</param>
		/// <param name="tolerance">input tolerance</param>
		/// <returns>true if the point is visible on a surface and close to the CAD</returns>
		public bool CheckCADPoint(Point3 i_Point, Point3 i_Vector, double tolerance = 0.0)
		{
			// The slice is used only when it has cut points. An empty section falls back to
			// projecting directly onto the CAD surfaces.
			if (SliceCAD != null && SliceCAD.Calculated == true && SliceCAD.RawCutSectionPoints.Count > 0)
			{
				return SliceCAD.SetSelectionPointByProjectiontOnCAD(i_Point, i_Vector, out m_SelectionPoint, out m_SelectionVector, out m_SelectionObject, tolerance);
			}
			else
			{
				return SetSelectionPointByProjectiontOnCAD(i_Point, i_Vector, tolerance);
			}
		}

		/// <summary>
		/// Calculate a sliceCAD with a passed vertical plane to cut the cad
		/// </summary>
		/// <param name="i_Coord">Coordinates of a point on the cut plane</param>
		/// <param name="i_Vector">Vector of the cut plane</param>
		/// <param name="i_PlaneVector">TestPoint-SelectionPoint</param>
		/// <returns>returnCode true if point was projected and sliceCAD was calculated normally, failed also if the vectors are not ortogonal enough. </returns>
		public ReturnCode CalculateSliceCADPlane(Point3 i_Coord, Point3 i_Vector, Point3 i_PlaneVector)
        {
			// The slice is built from the projected selection, not from i_Coord, so the projection
			// must succeed before any slice exists.
			if (CheckCADPoint(i_Coord, i_Vector) == false)
			{
				return new ReturnCode(false, "CAD point not found");
			}

			SliceCAD = new SliceCAD(this.Command, this.m_SelectionPoint, this.m_SelectionVector, this.m_SelectionObject);
			// A fresh slice invalidates the RP, DP1 and other points computed from the old one.
			this._runOutCutSectionData = null; //Reset RP, DP1... calculations
            return this.SliceCAD.CalculateSliceCADPlane(i_Coord, i_PlaneVector);
        }

        private double Truncate(double value, int precision)
        {
            // Scaling is done in decimal so the cut happens on the decimal digits and not on a
            // binary approximation of them. For example, 0.1049 at precision 2 gives 10.49,
            // truncated to 10, so 0.10. Math.Truncate rounds toward zero, so -0.1049 gives -0.10.
            // Casting a NaN, an infinity or a value beyond the decimal range to decimal throws
            // OverflowException.
            decimal scale = (decimal)Math.Pow(10, precision);
            return (double)(Math.Truncate((decimal)value * scale) / scale);
        }

        /// <summary>
        /// Set Surface select mode for TestPoint
        /// </summary>
        /// <param name="isSurface">is surface flag</param>
        public void SetSurfaceSelectMode(bool isSurface)
        {
            GraphicsManager.PartProgramManager.CADManager.SetSurfaceSelectMode(isSurface);
        }

        /// <summary>
        /// Set selection Point inside Slice CAD section
        /// </summary>
        /// <param name="i_Point">input point</param>
        /// <param name="i_Vector">input vector</param>
		/// <param name="curveVector">input curve normal vector</param>
		/// <param name="curvePlaneVector">input curve plane normal vector</param>
		/// <returns>true, if Point is in Slice CAD section, otherwise false</returns>
		public bool SetSelectionPointBySnapToCutSection(ref Point3 i_Point, ref Point3 i_Vector, out Point3 curveVector, out Point3 curvePlaneVector)
		{
			// The outputs are cleared up front, so outside curve-select mode and on a failed first
			// drop the method returns false with empty selection values.
			m_SelectionPoint = new Point3();
			m_SelectionVector = new Point3();
			m_SelectionObject = new CADObject();

			curveVector = new Point3();
			curvePlaneVector = new Point3();

			List<ICADObject> cadObjs = new List<ICADObject>();

			if (Command.IsCADCurveSelectMode)
			{
				CADFlags flags = CADFlags.SEARCH_CURVE_IN_CAD_OBJECT;
				double dTolerance = 0.0;
				// The first drop looks only for curves and returns the curve direction in
				// curveVector. The selection object comes from this drop.
				CADReturn _rc = GraphicsManager.PartProgramManager.CADManager.DropAll(cadObjs, i_Point, i_Vector, ref m_SelectionPoint, ref curveVector, ref m_SelectionObject, flags, dTolerance);
				double diff = Truncate(Point3Extensions.Subtract(i_Point, m_SelectionPoint).Norm(), 2);

				if (_rc == CADReturn.OK)
				{
					flags = CADFlags.SEARCH_CURVE_IN_CAD_OBJECT | CADFlags.FREE_SELECT_POINT_TOLERANCE;
					ICADObject dummyObj = new CADObject();

					// The input point is moved onto the found curve point, so the second drop
					// starts on the curve. Because of the ref, the caller also sees the moved
					// point.
					i_Point = m_SelectionPoint;
					// The second drop adds the free-select tolerance to get the surface normal at
					// the curve point. Its CAD object goes to a throwaway so the curve object from
					// the first drop stays selected.
					CADReturn _rc2 = GraphicsManager.PartProgramManager.CADManager.DropAll(cadObjs, i_Point, i_Vector, ref m_SelectionPoint, ref m_SelectionVector, ref dummyObj, flags, dTolerance);
					diff = Truncate(Point3Extensions.Subtract(i_Point, m_SelectionPoint).Norm(), 2);

					// This cross product is perpendicular to both the curve direction and the
					// surface normal, which gives the normal of the plane the curve lies in.
					curvePlaneVector = curveVector.Cross(m_SelectionVector);

					// Only the second drop decides success. The distance is measured from the
					// curve point reached by the first drop.
					return (_rc2 == CADReturn.OK) && diff <= 0.1;
				}
			}
			return false;
		}

		/// <summary>
		/// Set selection Point
		/// </summary>
		/// <param name="i_Point">input point</param>
		/// <param name="i_Vector">input vector</param>
		/// <param name="Tolerance">input tolerance</param>
		/// <returns>true, if the point exists in CAD and projected, otherwise false</returns>
		public bool SetSelectionPointByProjectiontOnCAD(Point3 i_Point, Point3 i_Vector, double Tolerance = 0.0)
        {
			// The selection fields are reset before the drop. After a failed projection they hold
			// whatever DropAll wrote, not the previous selection.
			m_SelectionPoint = new Point3();
			m_SelectionVector = new Point3();
			m_SelectionObject = new CADObject();

			List<ICADObject> cadObjs = new List<ICADObject>();

			CADFlags flags = CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT;
			CADReturn _rc = GraphicsManager.PartProgramManager.CADManager.DropAll(cadObjs, i_Point, i_Vector, ref m_SelectionPoint, ref m_SelectionVector, ref m_SelectionObject, flags, Tolerance);
			// The distance is truncated, not rounded, before the test below. A 0.1099 offset
			// becomes 0.10 and passes; a 0.11 offset fails.
			double diff = Truncate(Point3Extensions.Subtract(i_Point, m_SelectionPoint).Norm(), 2);
			
			return (_rc == CADReturn.OK) && diff <= 0.1;
		}

		/// <summary>
		/// Adjust point along its vector to hit a CAD point. No surface validation.
		/// </summary>
		/// <param name="i_Point">input/output point</param>
		/// <param name="i_Vector">input/output vector</param>
		/// <param name="Tolerance">input tolerance</param>
		/// <returns>true, if the point exists in CAD and projected, otherwise false</returns>
		public bool AdjustPointByProjectiontOnCAD(ref Point3 i_Point, ref Point3 i_Vector, double Tolerance = 0.0)
        {
            Point3 Coord = new Point3();
            Point3 Vector = new Point3();
            ICADObject Feature = new CADObject();

            List<ICADObject> CADObjects = new List<ICADObject>();
            // This is a free-point drop with no surface search and no distance check. Any OK
            // return counts as success.
            CADFlags CADFlags = CADFlags.FREE_SELECT_POINT | CADFlags.FREE_SELECT_POINT_VECTOR;
            CADReturn ReturnCode = GraphicsManager.PartProgramManager.CADManager.DropAll(CADObjects, i_Point, i_Vector, ref Coord, ref Vector, ref Feature, CADFlags, Tolerance);
            // The ref arguments are overwritten even when the drop fails, so on false the caller's
            // point and vector become whatever DropAll left in Coord and Vector.
            i_Point = Coord;
            i_Vector = Vector;
            return ReturnCode == CADReturn.OK;
        }

		/// <summary>
		/// Calculate RunOut points on intersection from Cad point given by GetSelection
		/// and SliceCAD object
		/// 
		/// HINT: RunOut -> point near surface and Run Out -> high point
		/// </summary>
		/// <returns>RunOut</returns>
		public RunOut GetRunOutPointOnSurface()
        {
            return this.SliceCAD.GetRunOutPointOnSurface(new CadPoint3(m_SelectionPoint, m_SelectionVector, m_SelectionObject));
        }

		/// <summary>
		/// Calculate RunOut points on intersection from Cad point given by GetSelection
		/// and SliceCADGaugeSide object
		/// 
		/// HINT: RunOut -> point near surface and Run Out -> high point
		/// </summary>
		/// <returns>RunOut</returns>
		public RunOut GetRunOutPointOnSurfaceGaugeSide()
		{
			return SliceCADGaugeSide.GetRunOutPointOnSurface(new CadPoint3(m_SelectionPoint, m_SelectionVector, m_SelectionObject));
		}

		/// <summary>
		/// Get RunOut
		/// </summary>
		/// <param name="runOut2">RunOut 2</param>
		/// <returns></returns>
		public RunOut GetRunOutPointOnSurface2(RunOut runOut2)
        {
            return this.SliceCAD.GetRunOutPointOnSurface2(new CadPoint3(m_SelectionPoint, m_SelectionVector, m_SelectionObject), runOut2);
        }

        /// <summary>
        /// GetPerimeterPoint
        /// </summary>
        /// <param name="runOut"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public Point3 GetPerimeterPoint(RunOut runOut, double distance)
        {
            return this.SliceCAD.GetPerimeterPoint(runOut, distance);
        }

        /// <summary>
        /// GetDepthPointOnPlane
        /// </summary>
        /// <param name="runOut"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public TargetPoint GetDepthPointOnPlane(RunOut runOut, double distance)
        {
            return this.SliceCAD.GetDepthPointOnPlane(runOut, distance);
        }

        /// <summary>
        /// Calculate one RunOut points on intersection from Cad point given by GetSelection and SliceCAD object
        /// </summary>
        /// <returns>RunOut</returns>
        public RunOut GetRunOutNormalVectorParallelToVCS()
        {
            return this.SliceCAD.GetRunOutNormalVectorParallelToVcs(new CadPoint3(m_SelectionPoint, m_SelectionVector, m_SelectionObject));
        }

		/// <summary>
		/// Set selection based on runout point
		/// </summary>
		/// <param name="runOut"></param>
		/// <returns></returns>
		public bool SetSelectionFromRunout(RunOut runOut)
        {
            return this.SliceCAD.SetSelectionFromRunout(runOut);
        }

        #region High Points

        /// <summary>
        /// Calculate high points result 1
        /// </summary>
        /// <param name="runOut">runOut</param>
        /// <param name="targetMid">targetMid</param>
        /// <param name="targetTg2">targetTg</param>
        /// <param name="rc1">rc1</param>
        /// <param name="targetTg">targetTg</param>
        /// <param name="rc2">rc2</param>
        /// <param name="nearSurface">nearSurface</param>
        public void CalculateTangentAndMidPoints(RunOut runOut, ref TargetPoint targetMid, ref TargetPoint targetTg2, out CalculatePointsReturnCode rc1, ref TargetPoint targetTg, out CalculatePointsReturnCode rc2, bool nearSurface)
        {
            SectionCutSearchPoints sectionCutSearchPoints = new SectionCutSearchPoints(this.SliceCAD, runOut);
            rc1 = sectionCutSearchPoints.CalculateTangentAndMidPoints(ref targetMid, ref targetTg2, nearSurface, false);

            // The second tangent is computed only when a mid point was found. Otherwise it is
            // reported as not found and cleared.
            if (targetMid != null)
            {
                //Calculate Second tangent point
                TargetPoint target = null;
                // A null mid target is passed, so this second call on the same search object
                // yields only the other tangent.
                rc2 = sectionCutSearchPoints.CalculateTangentAndMidPoints(ref target, ref targetTg, nearSurface, false);
            }
            else
            {
                rc2 = CalculatePointsReturnCode.PointNotFound;
                targetTg = null;
            }
        }

        /// <summary>
        /// Calculate tangent point
        /// </summary>
        /// <param name="runOut">runOut</param>
        /// <param name="targetTg">targetTg</param>
        /// <param name="edgePointForTg">edgePointForTg</param>
        /// <param name="nearSurface">nearSurface</param>
        /// <returns>calculation return code.</returns>
        public CalculatePointsReturnCode CalculateTangentPoint(RunOut runOut, ref TargetPoint targetTg, bool edgePointForTg, bool nearSurface)
        {
            SectionCutSearchPoints sectionCutSearchPoints = new SectionCutSearchPoints(this.SliceCAD, runOut);
            return sectionCutSearchPoints.CalculateTangentPoint(ref targetTg, edgePointForTg, nearSurface);
        }

        /// <summary>
        /// Calculate mid point
        /// </summary>
        public CalculatePointsReturnCode CalculateMidPoint(RunOut runOut, ref TargetPoint targetMid)
        {
            SectionCutSearchPoints sectionCutSearchPoints = new SectionCutSearchPoints(this.SliceCAD, runOut);
            return sectionCutSearchPoints.CalculateMidPoint(ref targetMid);
        }

        #endregion

        #region Dictionary

		/// <summary>
		/// Get a dictionary value from the Part program dictionary
		/// </summary>
		/// <param name="key">key typically a VWMP measurement parameter like MEASCOORD2</param>
		/// <param name="transformToCad">Should point3 items be transformed to the CAD coordinate system</param>
		/// <returns>Dictionary value</returns>
		public TYPE GetDictionaryValue<TYPE>(string key, bool transformToCad = true)
        {
            // The cast unboxes or converts by reference only. A stored value of a different
            // numeric type throws InvalidCastException.
            return (TYPE)this.GetDictionaryValue(key, transformToCad);
        }

		/// <summary>
		/// Get a dictionary value from the Part program dictionary
		/// </summary>
		/// <param name="key">key typically a VWMP measurement parameter like MEASCOORD2</param>
		/// <param name="defaultValue">value to use if not in dictionary</param>
		/// <param name="transformToCad">Should point3 items be transformed to the CAD coordinate system</param>
		/// <returns>Dictionary value</returns>
		public TYPE GetDictionaryValueDefault<TYPE>(string key, TYPE defaultValue, bool transformToCad = true)
        {
            // The default applies only when the key is missing. A present key holding a value of
            // another type still fails in the cast.
            if (!Command.Contains(key)) return defaultValue;
            return GetDictionaryValue<TYPE>(key, transformToCad);
        }

		[Conditional("DEBUG")]
		[DebuggerStepThrough]
		private void VerifyGetType<TYPE>(string key, object obj)
		{
			if (obj != null)
			{
				
			}
		}

		/// <summary>
		/// Get a dictionary value from the Part program dictionary
		/// </summary>
		/// <param name="key">key typically a VWMP measurement parameter like MEASCOORD2</param>
		/// <param name="transformToCad">Should point3 items be transformed to the CAD coordinate system</param>
		/// <returns>Dictionary value</returns>
		public object GetDictionaryValue(string key, bool transformToCad = true)
        {
            object obj = Command.Get(key);
            if (transformToCad && obj is Point3)
            {
                // A key containing "VECTOR" in any case, for example "MeasVector2", is transformed
                // as a direction. Every other Point3 key is transformed as a position.
                TransformOptions transformOptions = key.ToUpper().Contains("VECTOR") ? TransformOptions.UseVector : TransformOptions.UsePoint;
                obj = this.TransformPartToCAD((Point3)obj, transformOptions);
            }
            else if (obj is ICloneable)
            {
                // Non-point values are cloned when possible, so changing the returned object does
                // not change the dictionary entry. Non-cloneable references are returned as they
                // are.
                obj = (obj as ICloneable).Clone();
            }

            return obj;
        }
		
		/// <summary>
		/// Set a dictionary value in the Part program dictionary
		/// </summary>
		/// <param name="key">key typically a VWMP measurement parameter like MEASCOORD2</param>
		/// <param name="value">Value to set in the dictionary</param>
		public void SetDictionaryValue(string key, object value)
        {
            if (value is Point3)
            {

                // This is the inverse of GetDictionaryValue: points arrive in CAD coordinates and
                // are stored in part coordinates, using the same "VECTOR" key rule.
                TransformOptions transformOptions = key.ToUpper().Contains("VECTOR") ? TransformOptions.UseVector : TransformOptions.UsePoint;
                 value = TransformToPart((Point3)value, transformOptions);
            }

            Command.Set(key, value);
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Clear the drawing
        /// </summary>
        public void ClearDrawing()
        {
            GraphicsManager.ClearCommandGraphics(Command);
        }

		/// <summary>
		/// Transform a point from CAD to Part
		/// </summary>
		/// <param name="point">Point to transform</param>
		/// <param name="transformOptions">Use vector or point flag</param>
		/// <returns>Transformed point</returns>
		public Point3 TransformToPart(Point3 point, TransformOptions transformOptions)
        {
            IAlignment alignment = AlignmentUtilities.CurrentAlignment(this.Command);
            Point3 p = new Point3();
            alignment.TransformCADToPart(transformOptions, point, out p);
            return p;
        }

        /// <summary>
        /// Transform array of points from CAD to Part
        /// </summary>
        /// <param name="cutSectionPoints">array of points</param>
        /// <param name="transOptions">Use vector or point flag</param>
        /// <returns>array of transformed points</returns>
        public List<Point3> TransformToPart(List<Point3> cutSectionPoints, TransformOptions transOptions)
        {
            IAlignment alignment = AlignmentUtilities.CurrentAlignment(this.Command);
            List<Point3> partPoints = new List<Point3>();
            int numOfCutSectionPoints = cutSectionPoints.Count;
            for (int i = 0; i < numOfCutSectionPoints; i++)
            {
                Point3 partPoint = new Point3();
                alignment.TransformCADToPart(transOptions, cutSectionPoints[i], out partPoint);
                partPoints.Add(partPoint);
            }
            return partPoints;
        }

		/// <summary>
		/// Transform a point from Part to CAD
		/// </summary>
		/// <param name="point">Point to transform</param>
		/// <param name="transOptions">Should the Point3 or Vector flag be used</param>
		/// <returns>Transformed point</returns>
		public Point3 TransformPartToCAD(Point3 point, TransformOptions transOptions)
        {
            IAlignment alignment = AlignmentUtilities.CurrentAlignment(this.Command);
            Point3 p = new Point3();
            alignment.TransformPartToCAD(transOptions, point, out p);
            return p;
        }

        /// <summary>
        /// Transform array of points from Part to CAD
        /// </summary>
        /// <param name="cutSectionPoints">array of points</param>
		/// <param name="transOptions">Should the Point3 or Vector flag be used</param>
        /// <returns>array of transformed points</returns>
        public List<Point3> TransformPartToCAD(List<Point3> cutSectionPoints, TransformOptions transOptions)
        {
            IAlignment alignment = AlignmentUtilities.CurrentAlignment(this.Command);
            List<Point3> CADPoints = new List<Point3>();
            int numOfCutSectionPoints = cutSectionPoints.Count;
            for (int i = 0; i < numOfCutSectionPoints; i++)
            {
                Point3 CADPoint = new Point3();
                alignment.TransformPartToCAD(transOptions, cutSectionPoints[i], out CADPoint);
                CADPoints.Add(CADPoint);
            }
            return CADPoints;
        }

		/// <summary>
		/// Transform a point from CAD to Machine
		/// </summary>
		/// <param name="point">Point to transform</param>
		/// <param name="transformOptions">Use vector or point flag</param>
		/// <returns>Transformed point</returns>
		public Point3 TransformCADToMachine(Point3 point, TransformOptions transformOptions = TransformOptions.None)
        {
            IAlignment alignment = AlignmentUtilities.CurrentAlignment(this.Command);
            Point3 p = new Point3();
            alignment.TransformCADToMachine(transformOptions, point, out p);
            return p;
        }

        /// <summary>
        /// Transform array of points from CAD to Machine
        /// </summary>
        /// <param name="listPoints">array of points</param>
        /// <param name="transOptions">Use vector or point flag</param>
        /// <returns>array of transformed points</returns>
        public List<Point3> TransformCADToMachine(List<Point3> listPoints, TransformOptions transOptions = TransformOptions.None)
        {
            IAlignment alignment = AlignmentUtilities.CurrentAlignment(this.Command);
            List<Point3> machinePoints = new List<Point3>();
            int numOflistPoints = listPoints.Count;
            for (int i = 0; i < numOflistPoints; i++)
            {
                Point3 machinePoint = new Point3();
                alignment.TransformCADToMachine(transOptions, listPoints[i], out machinePoint);
                machinePoints.Add(machinePoint);
            }
            return machinePoints;
        }

        /// <summary>
        /// Transform a point from Machine to Part
        /// </summary>
        /// <param name="point">Point to transform</param>
        /// <param name="transformOptions">Use vector or point flag</param>
        /// <returns>Transformed point</returns>
        public Point3 TransformMachineToPart(Point3 point, TransformOptions transformOptions = TransformOptions.None)
        {
            IAlignment alignment = AlignmentUtilities.CurrentAlignment(this.Command);
            Point3 p = new Point3();
            alignment.TransformMachineToPart(transformOptions, point, out p);
            return p;
        }

        /// <summary>
        /// Transform array of points from Machine to Part
        /// </summary>
        /// <param name="listPoints">array of points</param>
        /// <param name="transOptions">Use vector or point flag</param>
        /// <returns>array of transformed points</returns>
        public List<Point3> TransformMachineToPart(List<Point3> listPoints, TransformOptions transOptions = TransformOptions.None)
        {
            IAlignment alignment = AlignmentUtilities.CurrentAlignment(this.Command);
            List<Point3> CADPoints = new List<Point3>();
            int numOflistPoints = listPoints.Count;
            for (int i = 0; i < numOflistPoints; i++)
            {
                Point3 CADPoint = new Point3();
                alignment.TransformMachineToPart(transOptions, listPoints[i], out CADPoint);
                CADPoints.Add(CADPoint);
            }
            return CADPoints;
        }

        public bool SetSliceCAD(Point3 coord, Point3 vector)
        {
            if (this.SliceCAD == null)
            {
                if (!this.GetSliceCAD())
                {
                    return false;
                }
                this._runOutCutSectionData = null;
                this.SliceCAD.CalculateSliceCAD(ref coord, ref vector, 0);
                return true;
            }

            this.SliceCAD.SetSliceCAD(coord, vector);

            return true;
        }

        /// <summary>
        /// calculate new slice cad
        /// </summary>
        /// <param name="Coord"></param>
        /// <param name="Vector"></param>
        /// <param name="SliceCADInWorkplane"></param>
        public ReturnCode CalculateSliceCAD(ref Point3 Coord, ref Point3 Vector, int SliceCADInWorkplane)
        {
            if (this.SliceCAD == null)
            {
                if (!this.GetSliceCAD()) return new ReturnCode(false, "Cannot allocate SliceCAD");
            }

            this._runOutCutSectionData = null; //Reset RP, DP1... calculations
            return SliceCAD.CalculateSliceCAD(ref Coord, ref Vector, SliceCADInWorkplane);
        }

		/// <summary>
		/// calculate new slice cad Gauge side
		/// </summary>
		/// <param name="i_Coord">input coordinate</param>
		/// <param name="i_Vector">input vector</param>
		/// <param name="i_PlaneVector">input plane vector</param>
		public ReturnCode CalculateSliceCADGaugeSide(Point3 i_Coord, Point3 i_Vector, Point3 i_PlaneVector)
		{
			if (SliceCADGaugeSide == null)
			{
				if (!this.GetSliceCADGaugeSide()) return new ReturnCode(false, "Cannot allocate SliceCAD Gauge side");
			}

			this._runOutCutSectionData = null; //Reset RP, DP1... calculations
			Trace.WriteLine(string.Format("### GaugeSide clickPoint {0} {1}", i_Coord.ToString(), i_Vector.ToString()));
			return SliceCADGaugeSide.CalculateSliceCADNearSurfaces(i_Coord, i_Vector, SliceCADGaugeSide.m_Click.CadObject, i_Coord ,i_PlaneVector);
		}

		/// <summary>
		/// Recalcalates the slideCAD vectors after the coordinates of the slicing plane are repositioned
		/// </summary>
		/// <param name="Coord"></param>
		/// <param name="Axis"></param>
		/// <param name="Vector"></param>
		public ReturnCode RecalculateSliceCAD(ref Point3 Coord, VectorMath.eAxis Axis, out Point3 Vector)
        {
            if (this.SliceCAD == null)
            {
                Vector = null;
                return new ReturnCode(false, "SliceCAD is null during RecalculateSliceCAD");
            }

            this._runOutCutSectionData = null; //Reset RP, DP1... calculations
            return SliceCAD.RecalculateSliceCAD(ref Coord, Axis , out Vector);
        }

        /// <summary>
        /// Calculate intersection  between two planes
        /// </summary>
        /// <param name="Point1"></param>
        /// <param name="Point2"></param>
        /// <param name="ResultPoint"></param>
        /// <returns></returns>
        public bool CalculatePlanePlaneIntersectionPoint(BasicPointInfo Point1, BasicPointInfo Point2, BasicPointInfo ResultPoint)
        {
            // The non-short-circuit & makes both the theoretical and the measured intersections
            // run even when the first one fails. The result is true only if both succeed.
            return DataDictionaryMath.CalculatePlanePlaneIntersection(Command, Point1.TheoCoord, Point1.TheoVector, Point2.TheoCoord, Point2.TheoVector, ResultPoint.TheoCoord, ResultPoint.TheoVector) &
            DataDictionaryMath.CalculatePlanePlaneIntersection(Command, Point1.MeasCoord, Point1.MeasVector, Point2.MeasCoord, Point2.MeasVector, ResultPoint.MeasCoord, ResultPoint.MeasVector);
        }

        /// <summary>
        /// crossproduct of two vectors
        /// </summary>
        /// <param name="vector1"></param>
        /// <param name="vector2"></param>
        public Point3 CrossProduct(Point3 vector1, Point3 vector2)
        {
            return Point3.CrossProduct(vector1, vector2);
        }

        /// <summary>
        /// PlusSideOfPlane
        /// </summary>
        /// <param name="Point"></param>
        /// <param name="PlaneOrigin"></param>
        /// <param name="PlaneNormal"></param>
        public bool PlusSideOfPlane(string Point, Point3 PlaneOrigin, Point3 PlaneNormal)
        {
            Point3 pt1 = Command.Get<Point3>(Point);
            return PlusSideOfPlane(pt1, PlaneOrigin, PlaneNormal);
        }

        /// <summary>
        /// PlusSideOfPlane.
        /// </summary>
        /// <param name="Point"></param>
        /// <param name="PlaneOrigin"></param>
        /// <param name="PlaneNormal"></param>
        public bool PlusSideOfPlane(Point3 Point, Point3 PlaneOrigin, Point3 PlaneNormal)
        {
            // A point lying exactly on the plane gives a dot product of 0 and counts as not on the
            // plus side.
            double dot = Point3.DotProduct(Point - PlaneOrigin, PlaneNormal);
            return dot > 0;
        }

        /// <summary>
        /// IntersectLineLine
        /// </summary>
        /// <param name="cutPlaneVector"></param>
        /// <param name="i_ln1_start"></param>
        /// <param name="i_ln1_vec"></param>
        /// <param name="i_ln2_start"></param>
        /// <param name="i_ln2_vec"></param>
        public Point3 IntersectLineLine(Point3 cutPlaneVector, Point3 i_ln1_start, Point3 i_ln1_vec, Point3 i_ln2_start, Point3 i_ln2_vec)
        {
            Point3 Ln1_Start = new Point3(i_ln1_start);
            Point3 Ln1_Vec = new Point3(i_ln1_vec);
            Point3 Ln2_Start = new Point3(i_ln2_start);
            Point3 Ln2_Vec = new Point3(i_ln2_vec);

            // Both lines are moved into the frame of the cut plane so the intersection can be
            // solved in 2D. This assumes both lines lie in that plane.
            Transform trData = new Transform(cutPlaneVector, Ln1_Start);
            Ln1_Start = trData.TransformPointForward(TransformOptions.UsePoint, Ln1_Start);
            Ln1_Vec = trData.TransformPointForward(TransformOptions.UseVector, Ln1_Vec);

            Ln2_Start = trData.TransformPointForward(TransformOptions.UsePoint, Ln2_Start);
            Ln2_Vec = trData.TransformPointForward(TransformOptions.UseVector, Ln2_Vec);

            Point3 interPoint = new Point3();
            Point3 parameters;

            // Parallel or degenerate lines make the 2D intersection fail, and this method then
            // throws instead of returning a value.
            if (!GeometryUtil.Intersect2DLines(Ln1_Start, Ln1_Vec, Ln2_Start, Ln2_Vec, out interPoint, out parameters))
            {
                throw new Exception("Internal error in CADSelect: IntersectLineLine failed");
            }

            interPoint = trData.TransformPointBack(TransformOptions.UsePoint, interPoint);
            parameters = trData.TransformPointBack(TransformOptions.UseVector, parameters);

            return interPoint;
        }

        /// <summary>
        ///  CalculatePlanePlaneIntersectionPoint
        /// </summary>
        /// <param name="Coord1"></param>
        /// <param name="Vector1"></param>
        /// <param name="Coord2"></param>
        /// <param name="Vector2"></param>
        /// <returns></returns>
        public Point3 CalculatePlanePlaneIntersectionPoint(Point3 Coord1, Point3 Vector1, Point3 Coord2, Point3 Vector2)
        {
            Point3 lineStart;
            Point3 lineVector;
            // If the planes do not intersect, a default-constructed Point3 is returned, so the
            // caller cannot tell it apart from a real result at that value.
            if (GeometryUtil.IntersectPlanePlane(Coord1, Vector1, Coord2, Vector2, out lineStart, out lineVector))
            {
                Point3 linePoint = new Point3(Coord1);
                // The direction of the plane-plane line is the cross product of the two normals.
                Point3 lineDirection = Point3.CrossProduct(Vector1, Vector2);
                return GeometryUtil.IntersectLinePlane(linePoint, lineDirection, lineStart, lineVector);
            }
            return new Point3();
        }

		/// <summary>
		/// Find closest CAD object within the CAD tolerance
		/// </summary>
		/// <param name="i_Point">Starting cad point</param>
		/// <param name="io_Vector">Starting cad vector</param>
		/// <param name="io_CADObject">The CAD object contains the point and vector</param>
		/// <returns>True if a cad object was found</returns>
		public bool FindClosestCADObject(ref Point3 i_Point, ref Point3 io_Vector, ref ICADObject io_CADObject)
		{
			ICADManager cm = CommandManager.PartProgramManager.CADManager;
			Point3 CoordRes = new Point3();
			Point3 VectorRes = new Point3();
			ICADObject CADFeatureRes = new CADObject();
			List<ICADObject> ExistingCADObject = new List<ICADObject>();
			double dTol = Command.CADSettings.CADToleranceForFindNearestCADObject;

			// In curve-point mode only the point is searched. Otherwise the vector is also taken
			// from the nearest CAD object.
			CADFlags crossCurves = Command.CADSettings.CADSelectPointsInCurveMode ? CADFlags.FREE_SELECT_POINT :
				CADFlags.FREE_SELECT_POINT | CADFlags.FREE_SELECT_POINT_VECTOR;

			CADFlags flags = CADFlags.FIND_NEAREST_CADOBJECT | crossCurves;
			CADReturn _rc = cm.DropAll(ExistingCADObject, i_Point, io_Vector, ref CoordRes, ref VectorRes, ref CADFeatureRes, flags, dTol);

			if (_rc == CADReturn.OK)
			{
				Trace.WriteLine(string.Format("CalculateSliceCAD Point, Vector, CADObject: {0} {1} {2} {3}"
					, CoordRes.ToString(), VectorRes.ToString(), CADFeatureRes.CADID, CADFeatureRes.FormType.ToString()));
				// The ref arguments change only on success. On failure the caller keeps its
				// original point, vector and object.
				i_Point = CoordRes;
				io_Vector = VectorRes;
				io_CADObject = CADFeatureRes;
			}

			return _rc == CADReturn.OK;
		}

        /// <summary>
        /// Determind what selection mode to use and return a TargetPoint object from either the 
        /// last 'selection' or the current snapped interactive selection point
        /// </summary>
        /// <returns></returns>
        public TargetPoint GetSelection()
		{
            //Adjust i_Vector to meet the faces of an object that is defined by curves
            if (Command.IsCADCurveSelectMode)
			{
				// In curve-select mode the stored selection itself is changed, so repeated calls
				// may move it further.
				bool bIsCADCurveObject = this.m_SelectionObject.FormType == CADFormType.Curve;
				Point3 i_Vector = new Point3(this.m_SelectionVector);

				if (!bIsCADCurveObject)
				{
					// The point and object are updated in place. The vector found here goes only
					// into the local copy and is not stored.
					FindClosestCADObject(ref this.m_SelectionPoint, ref i_Vector, ref this.m_SelectionObject);
				}
				else
				{
					Point3 Coord = new Point3();
					ICADObject Feature = new CADObject();

					List<ICADObject> CADObjects = new List<ICADObject>();
					CADFlags CADFlags = CADFlags.FREE_SELECT_POINT | CADFlags.FREE_SELECT_POINT_VECTOR;
					// The drop is used only to refresh the vector at the current point. The found
					// coordinate is discarded and the point is not moved.
					CADReturn ReturnCode = GraphicsManager.PartProgramManager.CADManager.DropAll(CADObjects, this.m_SelectionPoint, this.m_SelectionVector, 
                                                                                                 ref Coord, ref i_Vector, ref Feature, CADFlags, 0.01);
					if (ReturnCode == CADReturn.OK)
					{
						this.m_SelectionVector = i_Vector;
					}
				}
			}

			//Snap to grid point
			if (Command.Get<bool>("SnapToGrid", false))
			{
				ICADManager cm = CommandManager.PartProgramManager.CADManager;
				ICADObject dummyObj = new CADObject();
				Point3 coord = new Point3();
				Point3 vector = new Point3();
				Point3 filteredVector = new Point3(this.m_SelectionVector);

				// Only the dominant component of the selection vector is kept for the grid search.
				// For example, (0.2, 0.9, 0.1) becomes (0, 0.9, 0).
				int axis = VectorMath.GetMajorAxisIndex(this.m_SelectionVector);
				for (int i = 0; i < 3; i++)
				{
					if (i != axis)
					{
						filteredVector[i] = 0;
					}
				}

                if (cm.FindClosestGridIntersection(this.m_SelectionPoint, filteredVector, ref coord, ref vector,
					this.m_SelectionObject, ref dummyObj, 0, SnapToGridType.WTSP_FollowThePointProjection) == CADReturn.OK)
				{
					return new TargetPoint(coord, vector);
				}
                // When grid snapping is on and no grid intersection is found, null is returned
                // rather than the unsnapped point, so callers must handle null.
                return null;
            }



            return new TargetPoint(this.m_SelectionPoint, this.m_SelectionVector);

		}

        public void ShowError(IExecutionManager Mgr, string message)
        {
            Command.ShowError(Mgr, message , "");
        }



        /// <summary>
        /// The last interpreter run sets this flag, whether it came from Execute, Draw or a comment
        /// update.
        /// </summary>
        public CADSelectionManagerExecuteFlag ExecuteFlag { get; private set; }

        private bool CADSelectExecutionCommand(IInterpreter iInterpreter, int iPtr, object parameter)
        {
            ICADSelectionCommand cmd = iInterpreter.ExecutionCommands[iPtr] as ICADSelectionCommand;

            CADSelectionManagerExecuteFlag flag = (iInterpreter as CADSelectInterpreter).Flag;

            // DataOnly runs skip interactive commands. They are marked valid without executing, so
            // their stored data is kept.
            if (cmd is IInteractiveCAD && flag == CADSelectionManagerExecuteFlag.DataOnly)
            {
                cmd.Valid = true;
                return true;
            }

            // InteractiveCAD2 runs skip commands of that interface in the same way.
            if (cmd is IInteractiveCAD2 && flag == CADSelectionManagerExecuteFlag.InteractiveCAD2)
            {
                cmd.Valid = true;
                return true;
            }
            
            cmd.ClearErrorMessage();
            try
            {
                // Valid is set before DoExecute, so code running inside the command already sees
                // itself as valid. A failure or exception resets it.
                cmd.Valid = true;
                if (!cmd.DoExecute())
                {
                    cmd.Valid = false;
                    ShowError(null, cmd.ErrorMessage);
                    return false;
                }
            }
            catch (ExceptionInterpreterGoto e)
            {
                // Goto exceptions pass through to the interpreter so it can jump. Every other
                // exception is turned into an error message and a false return.
                throw e;
            }
            catch (Exception e)
            {
                ShowError(null, cmd.ErrorMessage + "(" + e.Message +")");
                cmd.Valid = false;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Invalidate execute
        /// </summary>
        /// <param name="cadSelectionList"></param>
        public void InvalidateExecute(List<ICADSelectionCommand> cadSelectionList)
        {
            // Only the Valid flag is cleared. Stored command data is kept for the next run.
            cadSelectionList.ForEach(delegate(ICADSelectionCommand cmd) { cmd.Valid = false; });
        }
        /// <summary>
        /// Execute the passed command list
        /// </summary>
        /// <param name="cadSelectionList"></param>
        /// <param name="flag"></param>
        public bool Execute(List<ICADSelectionCommand> cadSelectionList, CADSelectionManagerExecuteFlag flag = CADSelectionManagerExecuteFlag.All)
        {
            bool rc = true;

            // Commands may change the actual thickness. The finally block restores it even when
            // execution throws.
            double savedActualThicknessValue = this.Command.SaveActualThickness();
            try
            {
                CADSelectInterpreter cadInterpreter = new CADSelectInterpreter(Command as IScriptingHost, cadSelectionList,
                                CADSelectExecutionCommand, flag);
                ExecuteFlag = cadInterpreter.Flag;
                rc = cadInterpreter.Execute();
            }
            finally
            {
                this.Command.ResetActualThickness(savedActualThicknessValue);
            }
            

            return rc;
         }

        /// <summary>
        /// True, if drawing
        /// </summary>
        public bool IsDraw { get; set; }
        /// <summary>
        /// Draw
        /// </summary>
        public void Draw()
        {
            // Drawing always starts from an empty command graphics layer, so shapes from earlier
            // draws do not pile up.
            ClearDrawing();

            if (FeatureGroups.SupportsStandardParts(Command.VWMP))
            {
                Command.InitializeStandardPart(false);
            }

            double savedActualThicknessValue = this.Command.SaveActualThickness();
            try
            {
                // IsDraw stays true only during the interpreter run, so commands can tell a draw
                // pass from a real execution.
                IsDraw = true;
                CADSelectInterpreter cadInterpreter = new CADSelectInterpreter(Command as IScriptingHost, Command.CADSelectionCommands,
                                (interpreter, iPtr, parameter) =>
                                {
                                    IScriptingCommand cmd = interpreter.ExecutionCommands[iPtr];
                                    if (cmd is CADSelectionDrawableCommand)
                                        (cmd as CADSelectionDrawableCommand).Draw();
                                    return true;
                                }, CADSelectionManagerExecuteFlag.All);

                ExecuteFlag = cadInterpreter.Flag;
                cadInterpreter.Execute();
            }
            finally
            {
                this.Command.ResetActualThickness(savedActualThicknessValue);
                IsDraw = false;
            }

            // Commands defined in the dialog are executed and then drawn in one pass, so their
            // values are computed freshly at draw time.
            if (Command.VWDialog != null)
            {
                try
                {
                    IsDraw = true;
                    CADSelectInterpreter defineDrawInterpreter = new CADSelectInterpreter(Command as IScriptingHost, Command.DefineDrawCommandsInDialog,
                        (interpreter, iPtr, parameter) =>
                        {
                            IScriptingCommand cmd = interpreter.ExecutionCommands[iPtr];
                            if (cmd is ICADSelectionCommand)
                                (cmd as ICADSelectionCommand).DoExecute();
                            if (cmd is CADSelectionDrawableCommand)
                                (cmd as CADSelectionDrawableCommand).Draw();
                            return true;
                        }, CADSelectionManagerExecuteFlag.All);

                    ExecuteFlag = defineDrawInterpreter.Flag;
                    defineDrawInterpreter.Execute();
                }
                finally
                {
                    IsDraw = false;
                }
            }
        }
        

        /// <summary>
        /// Draw an arrow on the screen
        /// </summary>
        /// <param name="color">Color to draw the arrow</param>
		/// <param name="XYZ">Start of the arrow in CAD or Machine coordinates.  Point for the arrow head</param>
		/// <param name="IJK">Direction of the arrow in CAD or Machine coordinates.</param>
		public void DrawArrow(Color color, Point3 XYZ, Point3 IJK)
        {
            SetCurrentColor(color);
            GraphicsManager.DrawPoint(Command, XYZ, GetPointSize());
            bool dashed = false;
            GraphicsManager.DrawArrow(Command, XYZ, IJK, GetArrowLength(), true, dashed);
        }

        /// <summary>
        /// Draw a line on the screen
        /// </summary>
        /// <param name="color">Color to draw the line</param>
		/// <param name="XYZ">XYZ Start point of the Line in CAD or Machine coordinates.</param>
		/// <param name="XYZ2">IJK End point of the Line in CAD or Machine coordinates.</param>
		public void DrawLine(Color color, Point3 XYZ, Point3 XYZ2)
        {
            SetCurrentColorAndMakeThicker(color);
            GraphicsManager.DrawLine(Command, XYZ, XYZ2);
        }

		/// <summary>
		/// Draw an rt arrow on the screen
		/// </summary>
		/// <param name="color">Color to draw the arrow</param>
		/// <param name="XYZ">Start of the arrow in CAD or Machine coordinates.  Point for the arrow head</param>
		/// <param name="IJK">Direction of the arrow in CAD or Machine coordinates.</param>
		public void DrawRT(Color color, Point3 XYZ, Point3 IJK)
        {
            SetCurrentColor(color);
            GraphicsManager.DrawArrow(Command, XYZ, IJK, GetArrowLength() / 2.0, false, true);
        }

        /// <summary>
        /// Draw a cylinder with center in XYZ and radius Width/2
        /// </summary>
        /// <param name="color">Color to draw the circle</param>
		/// <param name="xyz">XYZ center of cylinder in CAD or Machine coordinates.</param>
		/// <param name="ijk">IJK of the cylinder in CAD or Machine coordinates.</param>
		public void DrawCylinder(Color color, Point3 xyz, Point3 ijk)
        {
            SetCurrentColor(color);
            // The cylinder's length is half the arrow length and its radius is half the point
            // size, drawn with 20 segments over the full 360 degrees.
            GraphicsManager.DrawCylinder(Command, xyz, xyz + GetArrowLength() * 0.5 * ijk, GetPointSize() * 0.5, 20, 0.0, 360.0);
        }

		/// <summary>
		/// Draw a point on the screen
		/// </summary>
		/// <param name="color">Color to draw the point</param>
		/// <param name="xyz">Point to draw in CAD or Machine coordinates.</param>
		public void DrawPoint(Color color, Point3 xyz)
        {
            SetCurrentColor(color);
            GraphicsManager.DrawPoint(Command, xyz, GetPointSize());
        }

		/// <summary>
		/// Draw a sphere on the screen
		/// </summary>
		/// <param name="color">Color to draw the sphere</param>
		/// <param name="XYZ">Center of the sphere in CAD or Machine coordinates.</param>
		/// <param name="Diameter">Diameter of the sphere.</param>
		public void DrawSphere(Color color, Point3 XYZ, double Diameter)
        {
            SetCurrentColor(color);
            GraphicsManager.DrawSphere(Command, XYZ, Diameter, 20);
        }

		/// <summary>
		/// Draw a circle on the screen
		/// </summary>
		/// <param name="Color">Color to draw the circle</param>
		/// <param name="XYZ">Center of the circle in CAD or Machine coordinates.</param>
		/// <param name="IJK">Perpendicular to the circle in CAD or Machine coordinates.</param>
		/// <param name="Diameter">Diameter of the circle in CAD or Machine coordinates.</param>
		public void DrawCircle(Color Color, Point3 XYZ, Point3 IJK, double Diameter)
        {
            this.SetCurrentColorAndMakeThicker(Color);
            GraphicsManager.DrawCircle(Command, XYZ, IJK, Diameter, 0.0, 360.0);
        }

		/// <summary>
		/// Draw an ellipse on the screen
		/// </summary>
		/// <param name="Color">Color to draw the circle</param>
		/// <param name="XYZ">Center of the ellipse in CAD or Machine coordinates.</param>
		/// <param name="IJK">Perpendicular to the ellipse in CAD or Machine coordinates.</param>
		/// <param name="i2j2k2">Axis of the ellipse in CAD or Machine coordinates.</param>
		/// <param name="majorAxis">Major axis of the ellipse in CAD or Machine coordinates.</param>
		/// <param name="minorAxis">minor axis of the ellipse in CAD or Machine coordinates.</param>
		public void DrawEllipse(Color Color, Point3 XYZ, Point3 IJK, Point3 i2j2k2, double majorAxis, double minorAxis)
        {
            this.SetCurrentColorAndMakeThicker(Color);
            // The drawing call takes semi-axes, so the given full axis lengths are halved. For
            // example, majorAxis 10 is drawn with a semi-axis of 5.
            GraphicsManager.DrawEllipse(Command, XYZ, IJK, i2j2k2, majorAxis / 2.0, minorAxis / 2.0, 0.0, 360.0);
        }

        /// <summary>
        /// Draw an ellipse segemnet on the screen
        /// </summary>
        /// <param name="color">Color to draw the circle</param>
        /// <param name="Center">Center of the ellipse in CAD coordinates.</param>
        /// <param name="Vector">Vector of the ellipse in CAD coordinates.</param>
        /// <param name="Width">Width of the ellipse in CAD coordinates.</param>
        /// <param name="PlaneCoord">Coord of the plane in CAD coordinates.</param>
        /// <param name="PlaneVector">Vector of the plane in CAD coordinates.</param>
        /// <param name="StartAngle">Start angle of the ellipse.</param>
        /// <param name="EndAngle">End angle of the ellipse.</param>
        public void DrawEllipseSegment(Color color, Point3 Center, Point3 Vector, double Width, Point3 PlaneCoord, Point3 PlaneVector, int StartAngle, int EndAngle)
        {
            // v4 is perpendicular to Vector and lies in the plane spanned by Vector and
            // PlaneVector. It fixes the in-plane zero angle of the segment.
            Point3 v4 = Vector.Cross(PlaneVector).Unity().Cross(Vector).Unity();

            VWMPAlignment alignment = new VWMPAlignment();
            alignment.AddTransValue("1", Center);
            alignment.RotateAroundXToZPlusDir("2", Vector);
            alignment.RotateAroundYToZPlusDir("3", Vector);
            alignment.RotateAroundZToXPlusDir("4", v4);

            Point3 point = new Point3();
            Point3 point3 = new Point3();
            Point3 point4 = new Point3();
            // Angles are in degrees. The start point on the circle of radius Width is localized,
            // then projected along Vector onto the plane.
            Point3 point2 = new Point3(Math.Cos(StartAngle / 180.0 * Math.PI) * Width, Math.Sin(StartAngle / 180.0 * Math.PI) * Width, 0.0);

            point2 = alignment.GetGlobalizedPoint(point2, "1");
            point2 = GeometryUtil.IntersectLinePlane(PlaneCoord, PlaneVector, point2, Vector);

            // The arc is drawn in 10-degree chords. For example, 0 to 90 gives 9 lines. Any
            // remainder below 10 degrees at the end is not drawn, and a span under 10 degrees
            // draws nothing.
            for (int i = StartAngle + 10; i <= EndAngle; i += 10)
            {
                point.X = Math.Cos(i / 180.0 * Math.PI) * Width;
                point.Y = Math.Sin(i / 180.0 * Math.PI) * Width;
                point3 = alignment.GetGlobalizedPoint(point, "1");
                point4 = GeometryUtil.IntersectLinePlane(PlaneCoord, PlaneVector, point3, Vector);
                this.DrawLine(color, point2, point4);
                // Each chord starts where the previous one ended, so the projected polyline is
                // continuous.
                point2 = point4;
            }
        }

		/// <summary>
		/// Draw a roundslot on the screen
		/// </summary>
		/// <param name="Color">Color to draw the circle</param>
		/// <param name="XYZ">Center of the roundslot in CAD or Machine coordinates.</param>
		/// <param name="IJK">Direction of the roundslot in CAD or Machine coordinates.</param>
		/// <param name="I2J2K2">width direction of the roundslot in CAD or Machine coordinates.</param>
		/// <param name="length">length of the roundslot in CAD or Machine coordinates.</param>
		/// <param name="width">Width of the roundslot in CAD or Machine coordinates.</param>
		public void DrawRoundslot(Color Color, Point3 XYZ, Point3 IJK, Point3 I2J2K2, double length, double width)
        {
            this.SetCurrentColorAndMakeThicker(Color);
            GraphicsManager.DrawRoundslot(Command, XYZ, IJK, I2J2K2, length, width);
        }

		/// <summary>
		/// Draw a squareslot on the screen
		/// </summary>
		/// <param name="Color">Color to draw the circle</param>
		/// <param name="XYZ">Center of the squareslot in CAD or Machine coordinates.</param>
		/// <param name="IJK">Direction of the squareslot in CAD or Machine coordinates.</param>
		/// <param name="I2J2K2">width direction of the squareslot in CAD or Machine coordinates.</param>
		/// <param name="length">length of the squareslot in CAD or Machine coordinates.</param>
		/// <param name="width">Width of the squareslot in CAD or Machine coordinates.</param>
		public void DrawSquareslot(Color Color, Point3 XYZ, Point3 IJK, Point3 I2J2K2, double length, double width)
        {
            this.SetCurrentColorAndMakeThicker(Color);
            GraphicsManager.DrawSquareslot(Command, XYZ, IJK, I2J2K2, length, width);
        }

        /// <summary>
		/// Draw a flush And Gap on the screen
		/// </summary>
		/// <param name="Color">Color to draw the circle</param>
		/// <param name="XYZ">Center of the flush And Gap in CAD or Machine coordinates.</param>
		/// <param name="IJK">Direction of the flush And Gap in CAD or Machine coordinates.</param>
		/// <param name="I2J2K2">width direction of the flush And Gap in CAD or Machine coordinates.</param>
		/// <param name="length">length of the flush And Gap in CAD or Machine coordinates.</param>
		/// <param name="width">Width of the flush And Gap in CAD or Machine coordinates.</param>
		public void DrawFlushAndGap(Color Color, Point3 XYZ, Point3 IJK, Point3 I2J2K2, double length, double width, double height)
		{
			this.SetCurrentColorAndMakeThicker(Color);
			GraphicsManager.DrawFlushAndGap(Command, XYZ, IJK, I2J2K2, length, width, height);
		}
		
		/// <summary>
		/// Draw a slice cad
		/// </summary>
		/// <param name="Color">Color to draw the slice</param>
		public void DrawSlice(Color Color)
		{
			if (this.SliceCAD != null)
			{
				DrawParams drawParams = new DrawParams();
				drawParams.Color =
				drawParams.SelectedColor = Color;
				drawParams.DrawFatLines = true;
				GraphicsManager.SetDrawParams(drawParams);

				//Draw gap and flush slice if optical features
				if (Command.IsFlushAndGapOpticalFeature())
				{
					// For optical flush-and-gap features the filtered section is drawn. The raw
					// section is drawn only as a fallback in debug mode.
					if (this.SliceCAD.FilteredCutSectionPoints.Count > 0)
					{
						List<Point3> filteredCutSectionPoints = this.TransformToPart(this.SliceCAD.FilteredCutSectionPoints, TransformOptions.UsePoint);
						GraphicsManager.DrawPolyLine(Command, filteredCutSectionPoints);
					}
					else if (this.SliceCAD.RawCutSectionPoints.Count > 0 && Command.CADSettings.SliceCADDbg)
					{
						List<Point3> rawCutSectionPoints = this.TransformToPart(this.SliceCAD.RawCutSectionPoints, TransformOptions.UsePoint);
						GraphicsManager.DrawPolyLine(Command, rawCutSectionPoints);
					}
				}
				else
				{
					if (this.SliceCAD.RawCutSectionPoints.Count > 0)
					{
						List<Point3> rawCutSectionPoints = this.TransformToPart(this.SliceCAD.RawCutSectionPoints, TransformOptions.UsePoint);
						GraphicsManager.DrawPolyLine(Command, rawCutSectionPoints);
					}
				}

				// In debug mode an arrow is drawn at every raw section point, using its section
				// vector.
				if (Command.CADSettings.SliceCADDbg)
				{
					for (int i = 0; i < this.SliceCAD.RawCutSectionPoints.Count; i++)
					{
						Point3 SectionVector = TransformToPart(this.SliceCAD.RawCutSectionVectors[i], TransformOptions.UseVector);
						DrawArrow(Color, this.SliceCAD.RawCutSectionPoints[i], SectionVector);
					}
				}
			}
        }

	/// <summary>
	/// draw a slice cad Gauge side
	/// </summary>
	/// <param name="Color">Color to draw the slice</param>
	public void DrawSliceGaugeSide(Color Color)
		{
			if (SliceCADGaugeSide != null)
			{
				DrawParams drawParams = new DrawParams();
				drawParams.Color =
				drawParams.SelectedColor = Color;
				drawParams.DrawFatLines = true;
				GraphicsManager.SetDrawParams(drawParams);

				//Draw gap and flush slice if optical features
				if (Command.IsFlushAndGapOpticalFeature())
				{
					if (SliceCADGaugeSide.FilteredCutSectionPoints.Count > 0)
					{
						List<Point3> filteredCutSectionPoints = this.TransformToPart(SliceCADGaugeSide.FilteredCutSectionPoints, TransformOptions.UsePoint);
						GraphicsManager.DrawPolyLine(Command, filteredCutSectionPoints);
					}
					else if (SliceCADGaugeSide.RawCutSectionPoints.Count > 0 && Command.CADSettings.SliceCADDbg)
					{
						List<Point3> rawCutSectionPoints = this.TransformToPart(SliceCADGaugeSide.RawCutSectionPoints, TransformOptions.UsePoint);
						GraphicsManager.DrawPolyLine(Command, rawCutSectionPoints);
					}
				}
				else
				{
					if (SliceCADGaugeSide.RawCutSectionPoints.Count > 0)
					{
						List<Point3> rawCutSectionPoints = this.TransformToPart(SliceCADGaugeSide.RawCutSectionPoints, TransformOptions.UsePoint);
						GraphicsManager.DrawPolyLine(Command, rawCutSectionPoints);
					}
				}

				if (Command.CADSettings.SliceCADDbg)
				{
					for (int i = 0; i < SliceCADGaugeSide.RawCutSectionPoints.Count; i++)
					{
						Point3 SectionVector = TransformToPart(SliceCADGaugeSide.RawCutSectionVectors[i], TransformOptions.UseVector);
						DrawArrow(Color, SliceCADGaugeSide.RawCutSectionPoints[i], SectionVector);
					}
				}
			}
		}

        /// <summary>
        /// Set color
        /// </summary>
        /// <param name="Color"></param>
        private void SetCurrentColor(Color Color)
        {
            GraphicsManager.SetDrawParams(new DrawParams() { Color = Color });
        }

        /// <summary>
        /// SetCurrentColorAndMakeThicker.
        /// </summary>
        /// <param name="Color"></param>
        private void SetCurrentColorAndMakeThicker(Color Color)
        {
            GraphicsManager.SetDrawParams(new DrawParams() { Color = Color, DrawFatLines = true });
        }

        /// <summary>
        /// GetPointSize.
        /// </summary>
        private double GetPointSize()
        {
            double PointSize;

            PointSize = Command.CADSettings.DrawingPointSize;
            // Settings are in millimetres. For inch parts, the value is divided by 25.4, so 2.0
            // becomes about 0.0787.
            if (this.m_units == MEASUREMENT_UNITS.INCH)
                PointSize /= 25.4;

            return PointSize;
        }

		/// <summary>
		/// Get the length for an arrow
		/// </summary>
		/// <returns></returns>
		private double GetArrowLength()
		{
			double ArrowLength;

            ArrowLength = Command.CADSettings.DrawingArrowLength;

			// The same millimetre-to-inch conversion applies to arrow lengths.
			if (m_units == MEASUREMENT_UNITS.INCH)
				ArrowLength /= 25.4;

			return ArrowLength;
		}

        /// <summary>
        /// Draw text at a location.
        /// </summary>
        /// <param name="i_loc"></param>
        /// <param name="i_text"></param>
        private void DrawText(Point3 i_loc, string i_text)
        {
            //Assign drawing colors when defining the drawing
            DrawParams DrawParams = new DrawParams();
            DrawParams.Color = Color.Black;
            DrawParams.SelectedColor = Color.Green;
            GraphicsManager.SetDrawParams(DrawParams);

            GraphicsManager.DrawText(Command, i_loc, i_text, i_loc);
        }

        #endregion

		/// <summary>
		/// Drop to the nearest Cad geometry boundary.
		/// </summary>
		/// <param name="i_Point"></param>
		/// <param name="i_Vector"></param>
		/// <returns>Return the point</returns>
		public GetPoint CADDropBoundary(Point3 i_Point, Point3 i_Vector)
        {
            // Without a part program manager the method reports not found instead of throwing.
            if (GraphicsManager.PartProgramManager == null) return new GetPoint(Found: false, Point: null, Vector: null, CadObject: null);

            Point3 Coord = new Point3();
            Point3 Vector = new Point3();
            ICADObject Feature = new CADObject();

            List<ICADObject> CADObjects = new List<ICADObject>();
            // Both surface and curve boundaries are searched, including upper and lower ones, with
            // zero tolerance.
            CADFlags CADFlags = CADFlags.FREE_SELECT_POINT | CADFlags.FREE_SELECT_POINT_VECTOR | CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT | CADFlags.SEARCH_CURVE_IN_CAD_OBJECT | CADFlags.SEARCH_UPPER_LOWER_SURFACE_IN_CADOBJECT | CADFlags.SEARCH_UPPER_LOWER_CURVE_IN_CADOBJECT;
            CADReturn ReturnCode = GraphicsManager.PartProgramManager.CADManager.DropBoundaryAll(CADObjects, i_Point, i_Vector, ref Coord, ref Vector, ref Feature, CADFlags, 0);

            if (ReturnCode == CADReturn.OK)
                return new GetPoint(true, Coord, Vector, Feature);

            return new GetPoint(false, null, null, null);
        }

		/// <summary>
		/// Drop to the nearest Cad surface.
		/// </summary>
		/// <param name="i_Point">Software selected point.</param>
		/// <param name="i_Vector">Calculated vector</param>
		/// <returns>Return the point</returns>
		public GetPoint CADPierce(Point3 i_Point, Point3 i_Vector)
        {
            if (GraphicsManager.PartProgramManager == null) return new GetPoint(Found: false, Point: null, Vector: null, CadObject: null);

            Point3 Coord = new Point3();
            Point3 Vector = new Point3();
            ICADObject Feature = new CADObject();

            List<ICADObject> CADObjects = new List<ICADObject>();
            // Hits are sorted by the CAD object normal, so the first result depends on surface
            // orientation as well as distance.
            CADFlags CADFlags = CADFlags.FREE_SELECT_POINT | CADFlags.FREE_SELECT_POINT_VECTOR | CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT | CADFlags.SORT_BY_CAD_OBJECT_NORMAL;
            CADReturn ReturnCode = GraphicsManager.PartProgramManager.CADManager.PierceAll(CADObjects, i_Point, i_Vector, ref Coord, ref Vector, ref Feature, CADFlags);


            if (ReturnCode == CADReturn.OK)
                return new GetPoint(true, Coord, Vector, Feature);

            return new GetPoint(false, null, null, null);
        }

        #region High Points

        /// <summary>
        /// Find runout point on cut plane
        /// </summary>
        /// <returns>Runout object</returns>
        public RunOut SearchRunOutPointOnCutPlane()
        {
            // Snap must have been set, for example by SetSelection in snap mode or by
            // SetSnapPoint, before a cut-plane search.
            return this.SliceCAD.SearchRunOutPointOnCutPlane(this.Snap);
        }

        /// <summary>
        /// Find point on cut plane
        /// </summary>
        /// <returns>Target point</returns>
        public TargetPoint SearchPointOnCutPlane()
        {
            return this.SliceCAD.SearchPointOnCutPlane(this.Snap);
        }

		/// <summary>
		/// Initializes SliceCAD for EEP calculations
		/// </summary>
		/// <returns>true if the runOut point is on the polyline, otherwise false</returns>
		public bool EEP_InitializeSliceCAD(RunOut runOut)
        {
            if(SliceCAD == null)
            {
                throw new ExceptionSliceCADNotDefined();
            }

            Point3 vector = Point3.CrossProduct(runOut.EdgeVector, runOut.Vector);

            // The cut plane normal must match EdgeVector × Vector of the run-out. Any difference
            // above 1e-5 flips it, even when the two vectors are not exactly opposite.
            if ((SliceCAD.CutPlaneVector - vector).Norm() > 1E-5)
            {
                SliceCAD.InvertCutPlaneVector();
            }

            SectionCutEEP sectionCutEEP = new SectionCutEEP(this.SliceCAD, this._runOutCutSectionData);
            IAlignment alignment = AlignmentUtilities.CurrentAlignment(Command);
            // The result is kept for all later EEP_ calls, so this method must run first after
            // every slice change. A null result makes the method return false.
            this._runOutCutSectionData = sectionCutEEP.FindRPPointOnCutSectionPolyline(runOut.Point, alignment);

            // A false result leaves the run-out data null, and later EEP_ calls then work without
            // section data.
            return this._runOutCutSectionData != null;
        }

		/// <summary>
		/// Calculate CP point
		/// </summary>
		/// <param name="RP"></param>
		/// <param name="i_Distance"></param>
		/// <returns>TargetPoint</returns>
		public TargetPoint EEP_CalculatePointFromRunOutPoint(RunOut RP, double i_Distance)
        {
            SectionCutEEP sectionCutEEP = new SectionCutEEP(this.SliceCAD, this._runOutCutSectionData);

            IAlignment alignment = AlignmentUtilities.CurrentAlignment(Command);
            return sectionCutEEP.CalculatePointFromRunOutPoint(RP, i_Distance, alignment);
        }

		/// <summary>
		/// Calculate DP1  and IsOnEdge
		/// </summary>
		/// <param name="RP"></param>
		/// <param name="DP1"></param>
		/// <param name="bIsOnEdge"></param>
		/// <returns>true if there was a result, otherwise false</returns>
		public bool EEP_CalculateDP1FromFirstRunOutPoint(RunOut RP, out TargetPoint DP1, out bool bIsOnEdge)
        {
            Point3 p1 = new Point3();
            Point3 v1 = new Point3();
            Point3 p2 = new Point3();
            Point3 v2 = new Point3();
            bIsOnEdge = true;

            SectionCutEEP sectionCutEEP = new SectionCutEEP(this.SliceCAD, this._runOutCutSectionData);
            IAlignment alignment = AlignmentUtilities.CurrentAlignment(Command);
            bool ret = sectionCutEEP.CalculateHighestPointFromRunOutPoint(RP.Point,
                    RP.Vector, RP.EdgeVector, RP.EdgeVector, ref bIsOnEdge, ref p1, ref v1, ref p2, ref v2, "DP1", alignment);

            // DP1 stays null when the search fails.
            DP1 = null;

            if (ret)
            {
                DP1 = new TargetPoint(p1, v1);
            }

            return ret;
        }

		/// <summary>
		/// Adjust the RP1, DP1 and DP2 vector orientation if necessary
		/// </summary>
		/// <param name="RP"></param>
		/// <param name="DP1"></param>
		/// <param name="DP2"></param>
		/// <returns>true if RP1 and DP2 were updated</returns>
		public bool EEP_Adjust_RP1_DP1_DP2_VectorOrientation(ref RunOut RP, ref TargetPoint DP1, ref TargetPoint DP2)
        {
            //Start with the vector from DP2 to DP1 in CAD coordinate system. 
            Point3 DP1_DP2_Vector = DP1.Point - DP2.Point;
            DP1_DP2_Vector.Normalize();

            double dot1 = DP1_DP2_Vector.Dot(RP.Vector);
            double dot2 = DP1_DP2_Vector.Dot(DP1.Vector);

            //Reverse the RP1, SliceCAD1 vectors. 
            if ((dot2 >= 0.0 && dot1 > 0.0) || (dot2 < 0.0 && dot1 <= 0.0))
            {
                RP.Vector = RP.Vector * -1.0;
                // The cut plane normal is flipped together with RP so that EdgeVector × Vector
                // stays consistent with the cut plane.
                SliceCAD.InvertCutPlaneVector();
                DP2.Vector = DP2.Vector * -1.0;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Calculate DP4 and IsOnEdge
        /// </summary>
        /// <param name="RP"></param>
        /// <param name="DP1"></param>
        /// <param name="DP4"></param>
        /// <param name="bIsOnEdge"></param>
        /// <returns></returns>
        public bool EEP_CalculateDP4FromFirstRunOutPoint(RunOut RP, TargetPoint DP1, out TargetPoint DP4, out bool bIsOnEdge)
        {
            SectionCutEEP sectionCutEEP = new SectionCutEEP(this.SliceCAD, this._runOutCutSectionData);
            RunOut highRunOut = sectionCutEEP.HighRunout(RP);

            Point3 p1 = new Point3();
            Point3 v1 = new Point3();
            Point3 p2 = new Point3();
            Point3 v2 = new Point3();
            bIsOnEdge = true;

            IAlignment alignment = AlignmentUtilities.CurrentAlignment(Command);
            bool ret = sectionCutEEP.CalculateHighestPointFromRunOutPoint(RP.Point,
                    RP.Vector,
                    highRunOut.EdgeVector,
                    RP.EdgeVector, ref bIsOnEdge, ref p1, ref v1, ref p2, ref v2, "DP4", alignment);

            DP4 = null;

            if (ret)
            {
                Point3 pp = DP1.Point - p1;
                Point3 pv = DP1.Point - p2;
                // Of the two candidates, the first is chosen when this comparison is smaller.
                // Otherwise the second candidate pair is used.
                bool bDistPP = pp.Norm() < pv.Norm();
                DP4 = bDistPP ? new TargetPoint(p1, v1) : new TargetPoint(p2, v2);
            }

            return ret;            
        }

        /// <summary>
        /// Determines whether [is DP5 result2 needed].
        /// </summary>
        /// <param name="RP">The runOut point.</param>
        /// <param name="DP1">The DP1 point.</param>
        /// <param name="DP4">The DP4 point.</param>
        public bool EEP_IsDP5Result2Needed(RunOut RP, TargetPoint DP1, TargetPoint DP4)
        {
            // The frame has its origin at DP1 and its Z along RP.Vector. A negative Z means DP4
            // lies behind DP1 relative to the run-out vector.
            Transform tr = new Transform(RP.Vector, DP1.Point);
            Point3 p1 = tr.TransformPointForward(TransformOptions.UsePoint, DP4.Point);

            return p1.Z < 0;
        }

		/// <summary>
		/// Calculate DP5 result 1
		/// </summary>
		/// <param name="RP"></param>
		/// <param name="DP1"></param>
		/// <param name="DP5"></param>
		/// <param name="bIsOnEdge"></param>
		/// <returns></returns>
		public bool EEP_CalculateDP5FromFirstRunOutPointResult1(RunOut RP, TargetPoint DP1, out TargetPoint DP5, out bool bIsOnEdge)
        {
            SectionCutEEP sectionCutEEP = new SectionCutEEP(this.SliceCAD, this._runOutCutSectionData);
            RunOut highRunOut = sectionCutEEP.HighEdgeRunout(RP);

            Point3 p1 = new Point3();
            Point3 v1 = new Point3();
            Point3 p2 = new Point3();
            Point3 v2 = new Point3();
            bIsOnEdge = true;

            IAlignment alignment = AlignmentUtilities.CurrentAlignment(Command);
            bool ret = sectionCutEEP.CalculateHighestPointFromRunOutPoint(RP.Point,
                    RP.Vector,
                    highRunOut.EdgeVector,
                    RP.EdgeVector, ref bIsOnEdge, ref p1, ref v1, ref p2, ref v2, "DP5 Result 1", alignment);

            DP5 = null;

            if (ret)
            {
                Point3 pp = DP1.Point - p1;
                Point3 pv = DP1.Point - p2;
                // On an edge the first candidate is always taken, whatever the distances are.
                bool bDistPP = bIsOnEdge || (pp.Norm() < pv.Norm());
                DP5 = bDistPP ? new TargetPoint(p1, v1) : new TargetPoint(p2, v2);
            }
            return ret;            
        }

        /// <summary>
        /// Calculate DP5 and IsOnEdge
        /// </summary>
        /// <param name="RP"></param>
        /// <param name="DP1"></param>
        /// <param name="DP5"></param>
        /// <param name="bIsOnEdge"></param>
        /// <returns></returns>
        public bool EEP_CalculateDP5FromFirstRunOutPointResult2(RunOut RP, TargetPoint DP1, out TargetPoint DP5, out bool bIsOnEdge)
        {
            SectionCutEEP sectionCutEEP = new SectionCutEEP(this.SliceCAD, this._runOutCutSectionData);
            RunOut highRunOut = sectionCutEEP.HighEdgeRunout(RP);

            Point3 p1 = new Point3();
            Point3 v1 = new Point3();
            Point3 p2 = new Point3();
            Point3 v2 = new Point3();
            bIsOnEdge = true;

            IAlignment alignment = AlignmentUtilities.CurrentAlignment(Command);
            bool ret = sectionCutEEP.CalculateHighestPointFromRunOutPoint(RP.Point,
                    RP.Vector,
                    -highRunOut.EdgeVector,
                    RP.EdgeVector, ref bIsOnEdge, ref p1, ref v1, ref p2, ref v2, "DP5 Result 2", alignment);

            DP5 = null;

            if (ret)
            {
                Point3 pp = DP1.Point - p1;
                Point3 pv = DP1.Point - p2;
                bool bDistPP = bIsOnEdge || (pp.Norm() < pv.Norm());
                DP5 = bDistPP ? new TargetPoint(p1, v1) : new TargetPoint(p2, v2);
            }
            return ret;
        }

        /// <summary>
        /// Calculate high runout
        /// </summary>
        /// <param name="RP"></param>
        /// <returns>high runout point</returns>
        public RunOut EEP_HighRunout(RunOut RP)
        {
            SectionCutEEP sectionCutEEP = new SectionCutEEP(this.SliceCAD, this._runOutCutSectionData);
            return sectionCutEEP.HighRunout(RP);
        }

        /// <summary>
        /// Calculate high edge runout
        /// </summary>
        /// <param name="RP"></param>
        /// <returns>high edge runout point</returns>
        public RunOut EEP_HighEdgeRunout(RunOut RP)
        {
            SectionCutEEP sectionCutEEP = new SectionCutEEP(this.SliceCAD, this._runOutCutSectionData);
            return sectionCutEEP.HighEdgeRunout(RP);
        }

		/// <summary>
		/// Determines if there is cutplane major vector axes defined.
		/// </summary>
		/// <param name="vector">vector to check</param>
		/// <returns>true if vector has one of the major vector axes</returns>
		private bool ExistMajorVectorComponent(Point3 vector)
        {
            // This returns false only when X, Y and Z are all equal, for example (0,0,0) or
            // (0.577, 0.577, 0.577). Any other vector counts as having a major component.
            return !(vector.X == vector.Y && vector.Y == vector.Z && vector.Z == vector.X);
        }

		/// <summary>
		/// True iff there is cutplane major vector axes defined.
		/// </summary>
		/// <param name="RP">RunOut point</param>
		public bool EEP_EnabledHighPoints(RunOut RP)
        {
            // A null SliceCAD throws NullReferenceException here rather than
            // ExceptionSliceCADNotDefined.
            return this.ExistMajorVectorComponent(this.SliceCAD.CutPlaneVector) && this.ExistMajorVectorComponent(RP.Vector);
        }

        #endregion

        /// <summary>
        /// Update comments in measurement program. Adjust the value of RP, DP1.. because the point is maybe overwritten
        /// </summary>
        /// <param name="cadSelectionList">Collection of commands</param>
        public void UpdateCommentsMP(List<ICADSelectionCommand> cadSelectionList, bool updateOnly)
        {
            CADSelectInterpreter cadInterpreter = new CADSelectInterpreter(Command as IScriptingHost, cadSelectionList,
                (interpreter, iPtr, parameter) =>
                {
                    ICADSelectionCommand cmd = interpreter.ExecutionCommands[iPtr] as ICADSelectionCommand;
                    if (cmd is ICADSelectionCommentMP)
                        (cmd as ICADSelectionCommentMP).UpdateCommentMP(updateOnly);

                    return true;
               }, CADSelectionManagerExecuteFlag.All);

            ExecuteFlag = cadInterpreter.Flag;
            cadInterpreter.Execute();
        }



        public void UpdateCommentsRMeas(List<ICADSelectionCommand> cadSelectionList)
        {
            CADSelectInterpreter cadInterpreter = new CADSelectInterpreter(Command as IScriptingHost, cadSelectionList,
                (interpreter, iPtr, parameter) =>
                {
                    ICADSelectionCommand cmd = interpreter.ExecutionCommands[iPtr] as ICADSelectionCommand;
                    if (cmd is ICADSelectionCommentRMeas)
                        (cmd as ICADSelectionCommand).DoExecute();

                    return true;
                }, CADSelectionManagerExecuteFlag.All);

            ExecuteFlag = cadInterpreter.Flag;
            cadInterpreter.Execute();
        }

		/// <summary>
		/// Flag used when PartTag is resolving
		/// </summary>
		public bool FlippingVector { get; set; }

		/// <summary>
		/// HighLight surfaces
		/// </summary>
		/// <param name="list"></param>
		public void HighlightSurfaces(List<ICADObject> list)
        {
            GraphicsManager.PartProgramManager.CADManager.HighLightSurfaces(list);
        }

		/// <summary>
		/// Unselect all 
		/// </summary>
		/// <param name="redraw"></param>
		public void CADElemsUnselectAll(bool redraw)
        {
            GraphicsManager.PartProgramManager.CADManager.CADElemsUnSelectAll(redraw);
        }

		/// <summary>
		/// Gets max curvature Polyline
		/// </summary>
		/// <param name="startPoint">input start point</param>
		/// <param name="endPoint">input end point</param>
		/// <param name="offset">input offset</param>
		/// <param name="designLinePolyline">input/output Polyline</param>
		/// <param name="borderUpper">input/output upper border Polyline</param>
		/// <param name="borderLower">input/output lower border Polyline</param>
		/// <param name="outSelectedSurfaces">output selected surfaces</param>
		/// <returns>true on success</returns>
		public bool GetMaxCurvaturePolyline(Point3 startPoint, Point3 endPoint, double offset, 
                    ref List<Point3> designLinePolyline, ref List<Point3> borderUpper, ref List<Point3> borderLower,
                    ref List<ICADObject> outSelectedSurfaces)
        {
            List<ICADObject> surfaces = new List<ICADObject>();

            // With no explicit selection, the design line's own surfaces are used, and the design
            // line is left unchanged.
            if(SelectedObjects.Count == 0)
            {
                if (Command.DesignLine != null && Command.DesignLine.Surfaces != null)
                {
                    foreach (ICADObject obj in Command.DesignLine.Surfaces)
                    {
                        surfaces.Add(obj);
                    }
                }
            }
            else
            {
                // surfaces refers to the same list as SelectedObjects rather than a copy.
                surfaces = SelectedObjects;
                if (Command.DesignLine != null)
                {
                    if (Command.DesignLine.Surfaces == null)
                    {
                        Command.DesignLine.Surfaces = new List<ICADObject>();
                    }
                    // Each call appends the selected surfaces to the design line, and nothing here
                    // removes the ones added by earlier calls.
                    foreach (ICADObject obj in surfaces)
                    {
                        Command.DesignLine.Surfaces.Add(obj);
                    }
                }
                List<ulong> surfaceIds = new List<ulong>();
                foreach (ICADObject obj in surfaces)
                {
                    surfaceIds.Add(obj.CADID);
                }
                GraphicsManager.SetDesignLineSurfaces(Command, surfaceIds);
            }

            // The output list is a new copy, so the caller may change it without changing
            // SelectedObjects.
            outSelectedSurfaces = new List<ICADObject>();
            foreach (ICADObject c in surfaces)
            {
                outSelectedSurfaces.Add(c);
            }
            GraphicsManager.PartProgramManager.CADManager.getMaxCurvaturePolyline(surfaces, startPoint, endPoint, offset, 
                                                                                    ref designLinePolyline, ref borderUpper, ref borderLower);

            // The result of the polyline calculation is not checked, so this always returns true.
            return true;
        }

    }
}

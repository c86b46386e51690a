/*
 * Measures one point from a named point cloud rather than by probing. DoExecute reads processing
 * settings from the command's dictionary under keys given to the constructor, converts the
 * theoretical point to global form and applies the feature's thickness. It then asks the math
 * tools manager to compute a measured point, which overwrites the xyz and ijk fields in place.
 * DoAfterExecute removes the thickness from that result and stores it as the measured coordinate
 * and vector, and AddCommandToInternalList emits a measure-point command from the stored values.
 * The xyz and ijk fields carry the result between calls, so DoAfterExecute relies on a preceding
 * DoExecute that completed.
 */
using System;
using System.Windows;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using VWMM = CytaVik.Toolkit.MathTools.Reshaper.VWMM;


using CytaVik.Toolkit.Exceptions;

using CytaVik.Toolkit.Execution;
using CytaVik.Scripting;


namespace CytaVik.QuataBex {
	/// <summary>
	/// Measures a point from a scanned point cloud.
	/// </summary>
	/// 
	public class ExecScanPoint : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe {
        #region IExecutableToolkitCommand
        ///<summary>
        ///</summary>
        ///<returns></returns>
        public bool DoExecute()
        {

            // The constructor's strings are dictionary keys, so the settings themselves are read
            // from the command at execution time.
            string PointCloudName = Command.Get<string>(this.m_PointCloudName);
            double SphereDiameter = Command.Get<double>(this.m_SphereDiameter);
            double SmoothingFactor = Command.Get<double>(this.m_SmoothingFactor);
            double MaxDistBetweenPoints = Command.Get<double>(this.m_MaxDistBetweenPoints);
            double MaxAvgDistance = Command.Get<double>(this.m_MaxAvgDistance);
            bool ForceComputation = Command.Get<bool>(this.m_ForceComputation);


            // xyz and ijk start as the global theoretical point and vector, and the cloud
            // computation below replaces them.
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Point.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Point.TheoVector);

            #region geometry and thicknesses
            // Thickness is applied to the coordinate, using the vector, before the cloud
            // computation, and DoAfterExecute removes it again afterwards.
            xyz = ActualThicknessExtension.ApplyThickness(m_Point, Command, xyz, ijk);
            #endregion



            // The radius is derived from the circumscribed-sphere diameter, so a diameter of 4.0
            // gives 2.0.
            double MCECR = SphereDiameter / 2.0;


            // Input parameters for measured-point processing are filled with the settings read
            // above.
            InputParameters p = new InputParameters(VWMM.ProcessingName.RCPN_MeasuredPoint);
            p.SetValue(VWMM.InputParameterId.PAID_DiameterCircumscribedSphere, SphereDiameter);
            p.SetValue(VWMM.InputParameterId.PAID_DistAvg_BM, MaxAvgDistance);
            p.SetValue(VWMM.InputParameterId.PAID_DistMax2N, MaxDistBetweenPoints);
            p.SetValue(VWMM.InputParameterId.PAID_Bool_ForceComputation, ForceComputation);
            p.SetValue(VWMM.InputParameterId.PAID_SmoothingFactor, SmoothingFactor);
            // Logging parameters are added only when logging is enabled and the configured
            // directory exists. Without the directory, processing runs without logging.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement)
            {
                if (System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
                {
                    p.SetValue(VWMM.InputParameterId.PAID_Bool_ProcessLog, true);
                    p.SetValue(VWMM.InputParameterId.PAID_LogDirectory, Command.AppDefaults.LoggingOpticalMeasurementPath);
                }
            }

            // The math tools manager is cast to its SDK interface, which throws if it does not
            // implement it. xyz and ijk are passed by ref and hold the computed point and vector
            // on return.
            VWMM.ExitCode retVal = ((IReshaperSDK)Command.CommandManager.PartProgramManager.MathToolsManager).computeMeasuredPointFeature(PointCloudName, p, MCECR, 2, ref xyz, ref ijk);

            // Validity depends on both the exit code and ForceComputation. An invalid result
            // aborts with an ExecutionException carrying the command id and the error text.
            if (!ResharperSDK.IsResultValid(retVal, ForceComputation))
            {
                throw new ExecutionException(this.Command.ID + ": " + ResharperSDK.GetErrorString(retVal));
            }

            // This is reached only when the result was accepted.
            return true;
        }
        #endregion
        #region IAfterExecutableToolkitCommand

        ///<summary>
        ///</summary>
        ///<param name="i_ExecutionData"></param>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {

            // The starting values are the ones DoExecute left in the fields.
            Point3 MeasCentroidGlobal = xyz;
            Point3 MeasVectorGlobal = ijk;
            #region thickness
            // Removing the thickness reverses the offset applied in DoExecute, so the stored
            // coordinate no longer carries it.
            MeasCentroidGlobal = ActualThicknessExtension.RemoveThickness(m_Point, Command, MeasCentroidGlobal, MeasVectorGlobal);
            #endregion
            //update the dictionary


            Command.Set<Point3>(m_Point.MeasCoord, MeasCentroidGlobal);
            // The measured vector is stored exactly as the computation returned it.
            Command.Set<Point3>(m_Point.MeasVector, MeasVectorGlobal);

        }
        #endregion
        #region IScriptingCommand
        ///<summary>
        ///</summary>
        ///<param name="CreatePCDCommand"></param>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Unlike the probed features, this method emits the command whatever CreatePCDCommand
            // is.
            string name = this.Command.Get<string>(m_Point.Id);

            // Theoretical values and the stored measured values are both converted to local form.
            Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Point.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Point.TheoVector);
            Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Point.MeasCoord);
            Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Point.MeasVector);
            Point3 actualVector;
            double actualThickness = 0;
            // A report vector and an actual thickness exist only on MeasurePointInfo. Other point
            // infos report along the theoretical vector with thickness 0.
            if (m_Point is MeasurePointInfo)
            {
                // When the report vector is null, a copy of the local theoretical vector is used
                // instead.
                if (((MeasurePointInfo)m_Point).ReportVector != null)
                {
                    actualVector = LocalizeCoordinates.GetLocalTheoVector(Command, ((MeasurePointInfo)m_Point).ReportVector);
                }
                else
                {
                    actualVector = new Point3(theoVector);
                }
                // The actual thickness is looked up through its dictionary id.
                actualThickness = ActualThicknessExtension.GetActualThickness(Command, ((MeasurePointInfo)m_Point).ActualThickness.Id);
            }
            else
            {
                actualVector = new Point3(theoVector);
            }
            // The returned command is kept as InternalCommand.
            this.InternalCommand = this.InternalCommandCreator.AddMeasurePoint(this.m_Point.IsVisibleInDialog, name, theoCoord, theoVector, actualVector, measCoord, measVector, actualThickness);
            Command.InternalAligns.AddFeature(name);
            // The name is registered both as a feature and with this command in the internal
            // alignments.
            Command.InternalAligns.AddCommand(name, InternalCommand);
        }
        #endregion
        #region Serializable
        ///<summary>
        ///</summary>
        ///<returns></returns>
        public XmlAddToList ToSerializable()
        {
            // No serialised form is produced, and callers receive null.
            return null;
        }
        #endregion

        #region helpers
        ///<summary>
        ///</summary>
        ///<returns></returns>
        public CytaVik.Toolkit.Command.IToolkitCommand InternalCommand { get; private set; }

        ///<summary>
        ///</summary>
        public IQuataBex Command { private get; set; }

        ///<summary>
        ///</summary>
        public IExecutionManager ExecutionManager { private get; set; }

        ///<summary>
        ///</summary>
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        ///<summary>
        ///</summary>
        public CytaVik.Toolkit.Graphics.IGraphicsManager GraphicsMgr { private get; set; }

		/// <summary>
		/// The point info supplies the keys for the name and for the theoretical and measured
		/// coordinates and vectors.
		/// </summary>
		private BasicPointInfo m_Point;
        /// <summary>
        /// These fields hold dictionary keys for the processing settings, not the values
        /// themselves.
        /// </summary>
        private string m_PointCloudName;
        private string m_SphereDiameter;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;



        #endregion
        #region temp values to allow external thickness
        /// <summary>
        /// The global coordinate and vector, written by DoExecute and read by DoAfterExecute.
        /// </summary>
        private Point3 xyz;
        private Point3 ijk;
        #endregion
        #region Constructors
        /// <summary>
        /// </summary>
        /// <param name="point"></param>
        public ExecScanPoint(
            BasicPointInfo point,
            string PointCloudName,
            string SphereDiameter,
            string SmoothingFactor,
            string MaxDistBetweenPoints,
            string MaxAvgDistance,
            string ForceComputation)
		{
			// Every argument is stored unchecked and first used in DoExecute.
			m_Point = point;
            m_PointCloudName = PointCloudName;
            m_SphereDiameter = SphereDiameter;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
		}
        #endregion
        #region position of the probe, if known
        /// <summary>
        /// position of the probe, if known
        /// </summary>
        /// <returns></returns>
        public Point3 ProbePosition()
        {
            // The stored theoretical coordinate is returned as read, with no global conversion or
            // retract offset.
            return Command.Get<Point3>(m_Point.TheoCoord);
        }
        #endregion

    }
}

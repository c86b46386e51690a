/*
 * Measures five surface points against a named point cloud and writes the results back into the
 * command's data. DoExecute reads the parameter values and point definitions through Command,
 * converts the theoretical points to global coordinates, applies part thickness, and passes all
 * five tagged points to the math tools manager, which fills the shared outputPoints list.
 * DoAfterExecute must run after that, because it reads the same list, removes thickness again and
 * writes each measured coordinate and vector to the matching point. AddCommandToInternalList
 * separately turns the five points into internal measure-point commands and registers them with
 * the internal alignments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Command object that ties five BasicPointInfo definitions to the point-cloud computation; the
    /// dependency properties below must be assigned before any method that reads Command is called.
    /// </summary>
    public class ExecScanBM : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {

        /// <summary>
        /// The five point definitions; each supplies dictionary keys for its theoretical and
        /// measured coordinate and vector, which the methods read and write through Command.
        /// </summary>
        BasicPointInfo m_PreProbing1;
        BasicPointInfo m_PreProbing2;
        BasicPointInfo m_Form1;
        BasicPointInfo m_Form2;
        BasicPointInfo m_TngPnt;
        /// <summary>
        /// These hold keys into Command's data dictionary, not the values themselves; DoExecute
        /// resolves them with Command.Get at run time, so the values can change between
        /// construction and execution.
        /// </summary>
        string m_PointCloudName;
        string m_SphereDiameter;
        string m_SmoothingFactor;
        string m_MaxDistBetweenPoints;
        string m_MaxAvgDistance;
        string m_ForceComputation;

        /// <summary>
        /// Data source for every lookup and write in this class; its getter is private, so it is
        /// set from outside and must be assigned before DoExecute, DoAfterExecute,
        /// AddCommandToInternalList or ProbePosition run, or they fail on a null reference.
        /// </summary>
        public IQuataBex Command
        {
            private get;
            set;
        }

        public IExecutionManager ExecutionManager
        {
            private get;
            set;
        }

        /// <summary>
        /// Factory that AddCommandToInternalList uses to build each measure-point command.
        /// </summary>
        public IInternalCommandListCreator InternalCommandCreator
        {
            private get;
            set;
        }

        public IGraphicsManager GraphicsMgr
        {
            private get;
            set;
        }

        /// <summary>
        /// AddCommandToInternalList overwrites this in each of its five steps, so afterwards it
        /// holds only the command created for the tangent point.
        /// </summary>
        public IToolkitCommand InternalCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Stores the point definitions and parameter keys without checking them; the CornerPt
        /// argument becomes m_TngPnt, whose results carry the TANG tag.
        /// </summary>
        public ExecScanBM(
            BasicPointInfo PreProbing1,
            BasicPointInfo PreProbing2,
            BasicPointInfo Form1,
            BasicPointInfo Form2,
            BasicPointInfo CornerPt,
            string PointCloudName,
            string SphereDiameter,
            string SmoothingFactor,
            string MaxDistBetweenPoints,
            string MaxAvgDistance,
            string ForceComputation
        )
        {
            m_PreProbing1 = PreProbing1;
            m_PreProbing2 = PreProbing2;
            m_Form1 = Form1;
            m_Form2 = Form2;
            m_TngPnt = CornerPt;
            m_PointCloudName = PointCloudName;
            m_SphereDiameter = SphereDiameter;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
        }

        public bool DoExecute()
        {
            // get data
            string pointCloudName = Command.Get<string>(m_PointCloudName);
            double sphereDiameter = Command.Get<double>(m_SphereDiameter);
            double smoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            // The same flag goes both into the input parameters and into IsResultValid, so it
            // affects the computation and also how its exit code is judged.
            bool forceComputation = Command.Get<bool>(m_ForceComputation);

            // localized coords & vectors
            Point3 preProbing1Coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbing1.TheoCoord);
            // Each theoretical coordinate and vector is converted to global target space before
            // thickness is applied; the vectors are not changed again, so the tuples carry them
            // exactly as converted here.
            Point3 preProbing1Vector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbing1.TheoVector);
            Point3 preProbing2Coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbing2.TheoCoord);
            Point3 preProbing2Vector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbing2.TheoVector);
            Point3 form1Coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Form1.TheoCoord);
            Point3 form1Vector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Form1.TheoVector);
            Point3 form2Coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Form2.TheoCoord);
            Point3 form2Vector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Form2.TheoVector);
            Point3 tngPtCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_TngPnt.TheoCoord);
            Point3 tngPtVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_TngPnt.TheoVector);
            
            // other input parameters
            double searchRadius = sphereDiameter / 2.0 + 4;

            // create and get the input parameters
            InputParameters inputParameters = new InputParameters(ProcessingName.BASIC_MEASURE);

            // searchRadius above is half the sphere diameter plus 4, for example a diameter of 6.0
            // gives 3.0 + 4 = 7.0; the parameters below carry the raw values read from Command
            // under their matching ids.
            inputParameters.SetValue(InputParameterId.SPHERE_DIAMETER_MM, sphereDiameter);
            inputParameters.SetValue(InputParameterId.AccPointCloud_DEV_AVRGE_LIMIT_MM, maxAvgDistance);
            inputParameters.SetValue(InputParameterId.MAX_DISTNC_BETWN_TWO_PNTS_MM, maxDistBetweenPoints);
            inputParameters.SetValue(InputParameterId.FORCE_COMPUTATION, forceComputation);
            inputParameters.SetValue(InputParameterId.CLOUD_SMOOTHING_FACTOR, smoothingFactor);

            //AppDefaults enableLoggingOpticalMeasurements to control optical measurement logging
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                // Logging is switched on only when the default flag is set and the folder already
                // exists; a missing folder turns logging off rather than failing the command.
                inputParameters.SetValue(InputParameterId.LOG_COMPUTATIONAL_PACKAGE_INPUT, true);
                inputParameters.SetValue(InputParameterId.COMPUTATIONAL_PACKAGE_INPUT_LOG_FOLDER_PATH, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // compute surface points
            List<Tuple<SurfacePointTypeId, Point3, Point3>> surfacePointList = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

            // apply thickness
            preProbing1Coord = ActualThicknessExtension.ApplyThickness(m_PreProbing1, Command, preProbing1Coord, preProbing1Vector);
            // Thickness moves only the coordinate, along the point's own vector; SetMeasValues
            // later removes it from the measured result, so both steps must use the same point
            // definition.
            preProbing2Coord = ActualThicknessExtension.ApplyThickness(m_PreProbing2, Command, preProbing2Coord, preProbing2Vector);
            form1Coord = ActualThicknessExtension.ApplyThickness(m_Form1, Command, form1Coord, form1Vector);
            form2Coord = ActualThicknessExtension.ApplyThickness(m_Form2, Command, form2Coord, form2Vector);
            tngPtCoord = ActualThicknessExtension.ApplyThickness(m_TngPnt, Command, tngPtCoord, tngPtVector);

            // outputPoints is a field reused across runs; clearing it before the call keeps points
            // from an earlier execution from being written again by DoAfterExecute.
            outputPoints.Clear();

            // Each tuple is tag, coordinate, vector; DoAfterExecute uses the tag to route a
            // returned point back to its definition, so each tag belongs to exactly one point.
            surfacePointList.Add(
                new Tuple<SurfacePointTypeId, Point3, Point3>(
                    SurfacePointTypeId.PRE1, 
                    preProbing1Coord,
                    preProbing1Vector
                )
            );
            surfacePointList.Add(
                new Tuple<SurfacePointTypeId, Point3, Point3>(
                    SurfacePointTypeId.PRE2, 
                    preProbing2Coord, 
                    preProbing2Vector
                )
            );

            surfacePointList.Add(
                new Tuple<SurfacePointTypeId, Point3, Point3>(
                    SurfacePointTypeId.NOM1, 
                    form1Coord,
                    form1Vector
                )
            );
            surfacePointList.Add(
                new Tuple<SurfacePointTypeId, Point3, Point3>(
                    SurfacePointTypeId.NOM2, 
                    form2Coord, 
                    form2Vector
                )
            );
            surfacePointList.Add(
                new Tuple<SurfacePointTypeId, Point3, Point3>(
                    SurfacePointTypeId.TANG, 
                    tngPtCoord, 
                    tngPtVector
                )
            );

            // The list is passed by ref, so the results end up in the field that DoAfterExecute
            // reads.
            ExitCode exitCode = Command.CommandManager.PartProgramManager.MathToolsManager.computeExtendedSurfacePointFeature(
                pointCloudName, 
                inputParameters,
                searchRadius, 
                2.0, 
                surfacePointList,
                ref outputPoints
            );

            if (!ResharperSDK.IsResultValid(exitCode, forceComputation))
            {
                // The message is prefixed with the command ID so the failing command can be
                // identified.
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(exitCode));
            }

            return true;
        }

        /// <summary>
        /// Shared state between DoExecute, which fills it, and DoAfterExecute, which consumes it;
        /// it starts empty, so calling DoAfterExecute before any execution writes nothing.
        /// </summary>
        List<Tuple<SurfacePointTypeId, Point3, Point3>> outputPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

        /// <summary>
        /// Explicit interface implementation, reachable only through
        /// IAfterExecutableToolkitCommand; it depends on DoExecute having filled outputPoints
        /// first.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            foreach (Tuple<SurfacePointTypeId, Point3, Point3> point in outputPoints)
            {
                // If a tag appears twice, the later tuple overwrites the earlier values for that
                // point, since SetMeasValues writes to the same keys.
                switch (point.Item1)
                {
                    case SurfacePointTypeId.PRE1:
                        SetMeasValues(m_PreProbing1, point.Item2, point.Item3);
                        break;
                    case SurfacePointTypeId.PRE2:
                        SetMeasValues(m_PreProbing2, point.Item2, point.Item3);
                        break;
                    case SurfacePointTypeId.NOM1:
                        SetMeasValues(m_Form1, point.Item2, point.Item3);
                        break;
                    case SurfacePointTypeId.NOM2:
                        SetMeasValues(m_Form2, point.Item2, point.Item3);
                        break;
                    case SurfacePointTypeId.TANG:
                        SetMeasValues(m_TngPnt, point.Item2, point.Item3);
                        break;
                    // Any other tag aborts the loop with an exception; points handled earlier in
                    // this loop have already been written by then.
                    default:
                        throw new ExecutionException(
                            Command.ID + ": unknown return value");
                }
            }
        }

        /// <summary>
        /// Reverses the thickness shift from DoExecute, using the measured vector, and then stores
        /// the coordinate and vector under the point's measured keys.
        /// </summary>
        private void SetMeasValues(BasicPointInfo point, Point3 measCoord, Point3 measVect)
        {
            // remove thickness
            measCoord = ActualThicknessExtension.RemoveThickness(
                point,
                Command,
                measCoord,
                measVect
                );

            Command.Set(point.MeasCoord, measCoord);
            Command.Set(point.MeasVector, measVect);
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // The same object also serves as the data dictionary for reading ids and thickness
            // values.
            IDataDictionaryBase dictBase = Command;

            //Add Pre-Measure#1 to internal list
            string ID1 = dictBase.Get<string>(m_PreProbing1.Id);
            // Unlike DoExecute, everything here is converted to local coordinates, including the
            // measured values that SetMeasValues wrote; before DoAfterExecute has run, those keys
            // hold whatever was stored there before.
            Point3 theoCoordL1 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbing1.TheoCoord);
            Point3 theoVectorL1 = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbing1.TheoVector);
            Point3 measCoordL1 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbing1.MeasCoord);
            Point3 measVectorL1 = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbing1.MeasVector);
            Point3 theoReportVectorL1;
            // Thickness stays 0.0 and the report vector falls back to the theoretical vector
            // unless the point is a MeasurePointInfo.
            double actualThicknessValueL1 = 0.0;
            if (m_PreProbing1 is MeasurePointInfo)
            {
                // borderline for errors by using a cast here. If it fails in the future, the execute should execute with a type MeasurePointInfo instance and not as a base class instance.
                // means: something goes wrong in the command tree creation/initialization step.
                if ((m_PreProbing1 as MeasurePointInfo).ReportVector != null)
                {
                    theoReportVectorL1 = LocalizeCoordinates.GetLocalTheoVector(
                        Command,
                        (m_PreProbing1 as MeasurePointInfo).ReportVector
                        );
                }
                else
                {
                    // When no report vector is defined, a new Point3 built from the local
                    // theoretical vector is used in its place.
                    theoReportVectorL1 = new Point3(
                        theoVectorL1);
                }

                // Reads the thickness by the id of the point's ActualThickness entry; a
                // MeasurePointInfo whose ActualThickness is null would throw a
                // NullReferenceException here.
                actualThicknessValueL1 = ActualThicknessExtension.GetActualThickness(
                    dictBase,
                    (m_PreProbing1 as MeasurePointInfo).ActualThickness.Id
                    );
            }
            else
            {
                theoReportVectorL1 = new Point3(
                    theoVectorL1);
            }
            
            // The new command replaces InternalCommand and is then registered under the point's
            // id, first as a feature and then as a command; the five points are added in the fixed
            // order PRE1, PRE2, Form1, Form2, tangent.
            InternalCommand = InternalCommandCreator.AddMeasurePoint(
                m_PreProbing1.IsVisibleInDialog, ID1, 
                theoCoordL1, theoVectorL1,
                theoReportVectorL1,
                measCoordL1, measVectorL1,
                actualThicknessValueL1
            );
            Command.InternalAligns.AddFeature(ID1);
            Command.InternalAligns.AddCommand(ID1, InternalCommand);

            //Add Pre-Measure#2 to internal list
            string ID2 = dictBase.Get<string>(m_PreProbing2.Id);
            // Same steps as for the first pre-probing point, applied to the second.
            Point3 theoCoordL2 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbing2.TheoCoord);
            Point3 theoVectorL2 = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbing2.TheoVector);
            Point3 measCoordL2 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbing2.MeasCoord);
            Point3 measVectorL2 = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbing2.MeasVector);
            Point3 theoReportVectorL2;
            double actualThicknessValueL2 = 0.0;
            if (m_PreProbing2 is MeasurePointInfo)
            {
                // borderline for errors by using a cast here. If it fails in the future, the execute should execute with a type MeasurePointInfo instance and not as a base class instance.
                // means: something goes wrong in the command tree creation/initialization step.
                if ((m_PreProbing2 as MeasurePointInfo).ReportVector != null)
                {
                    theoReportVectorL2 = LocalizeCoordinates.GetLocalTheoVector(
                        Command,
                        (m_PreProbing2 as MeasurePointInfo).ReportVector
                        );
                }
                else
                {
                    theoReportVectorL2 = new Point3(
                        theoVectorL2);
                }

                actualThicknessValueL2 = ActualThicknessExtension.GetActualThickness(
                    dictBase,
                    (m_PreProbing2 as MeasurePointInfo).ActualThickness.Id
                    );
            }
            else
            {
                theoReportVectorL2 = new Point3(
                    theoVectorL2);
            }

            InternalCommand = InternalCommandCreator.AddMeasurePoint(
                m_PreProbing2.IsVisibleInDialog, ID2,
                theoCoordL2, theoVectorL2,
                theoReportVectorL2,
                measCoordL2, measVectorL2,
                actualThicknessValueL2
            );
            Command.InternalAligns.AddFeature(ID2);
            Command.InternalAligns.AddCommand(ID2, InternalCommand);
            
            //Add Form#1 to internal list
            string ID3 = dictBase.Get<string>(m_Form1.Id);
            // Same steps, applied to the first form point.
            Point3 theoCoordL3 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Form1.TheoCoord);
            Point3 theoVectorL3 = LocalizeCoordinates.GetLocalTheoVector(Command, m_Form1.TheoVector);
            Point3 measCoordL3 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Form1.MeasCoord);
            Point3 measVectorL3 = LocalizeCoordinates.GetLocalTargetVector(Command, m_Form1.MeasVector);
            Point3 theoReportVectorL3;
            double actualThicknessValueL3 = 0.0;
            if (m_Form1 is MeasurePointInfo)
            {
                // borderline for errors by using a cast here. If it fails in the future, the execute should execute with a type MeasurePointInfo instance and not as a base class instance.
                // means: something goes wrong in the command tree creation/initialization step.
                if ((m_Form1 as MeasurePointInfo).ReportVector != null)
                {
                    theoReportVectorL3 = LocalizeCoordinates.GetLocalTheoVector(
                        Command,
                        (m_Form1 as MeasurePointInfo).ReportVector
                        );
                }
                else
                {
                    theoReportVectorL3 = new Point3(
                        theoVectorL3);
                }

                actualThicknessValueL3 = ActualThicknessExtension.GetActualThickness(
                    dictBase,
                    (m_Form1 as MeasurePointInfo).ActualThickness.Id
                    );
            }
            else
            {
                theoReportVectorL3 = new Point3(
                    theoVectorL3);
            }

            InternalCommand = InternalCommandCreator.AddMeasurePoint(
                m_Form1.IsVisibleInDialog, ID3,
                theoCoordL3, theoVectorL3,
                theoReportVectorL3,
                measCoordL3, measVectorL3,
                actualThicknessValueL3
            );
            Command.InternalAligns.AddFeature(ID3);
            Command.InternalAligns.AddCommand(ID3, InternalCommand);

            //Add Form#2 to internal list
            string ID4 = dictBase.Get<string>(m_Form2.Id);
            // Same steps, applied to the second form point.
            Point3 theoCoordL4 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Form2.TheoCoord);
            Point3 theoVectorL4 = LocalizeCoordinates.GetLocalTheoVector(Command, m_Form2.TheoVector);
            Point3 measCoordL4 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Form2.MeasCoord);
            Point3 measVectorL4 = LocalizeCoordinates.GetLocalTargetVector(Command, m_Form2.MeasVector);
            Point3 theoReportVectorL4;
            double actualThicknessValueL4 = 0.0;
            if (m_Form2 is MeasurePointInfo)
            {
                // borderline for errors by using a cast here. If it fails in the future, the execute should execute with a type MeasurePointInfo instance and not as a base class instance.
                // means: something goes wrong in the command tree creation/initialization step.
                if ((m_Form2 as MeasurePointInfo).ReportVector != null)
                {
                    theoReportVectorL4 = LocalizeCoordinates.GetLocalTheoVector(
                        Command,
                        (m_Form2 as MeasurePointInfo).ReportVector
                        );
                }
                else
                {
                    theoReportVectorL4 = new Point3(
                        theoVectorL4);
                }

                actualThicknessValueL4 = ActualThicknessExtension.GetActualThickness(
                    dictBase,
                    (m_Form2 as MeasurePointInfo).ActualThickness.Id
                    );
            }
            else
            {
                theoReportVectorL4 = new Point3(
                    theoVectorL4);
            }

            InternalCommand = InternalCommandCreator.AddMeasurePoint(
                m_Form2.IsVisibleInDialog, ID4,
                theoCoordL4, theoVectorL4,
                theoReportVectorL4,
                measCoordL4, measVectorL4,
                actualThicknessValueL4
            );
            Command.InternalAligns.AddFeature(ID4);
            Command.InternalAligns.AddCommand(ID4, InternalCommand);

            //Add TngPt to internal list
            string ID5 = dictBase.Get<string>(m_TngPnt.Id);
            // Same steps, applied to the tangent point; its command is the one left in
            // InternalCommand when the method returns.
            Point3 theoCoordL5 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_TngPnt.TheoCoord);
            Point3 theoVectorL5 = LocalizeCoordinates.GetLocalTheoVector(Command, m_TngPnt.TheoVector);
            Point3 measCoordL5 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_TngPnt.MeasCoord);
            Point3 measVectorL5 = LocalizeCoordinates.GetLocalTargetVector(Command, m_TngPnt.MeasVector);
            Point3 theoReportVectorL5;
            double actualThicknessValueL5 = 0.0;
            if (m_TngPnt is MeasurePointInfo)
            {
                // borderline for errors by using a cast here. If it fails in the future, the execute should execute with a type MeasurePointInfo instance and not as a base class instance.
                // means: something goes wrong in the command tree creation/initialization step.
                if ((m_TngPnt as MeasurePointInfo).ReportVector != null)
                {
                    theoReportVectorL5 = LocalizeCoordinates.GetLocalTheoVector(
                        Command,
                        (m_TngPnt as MeasurePointInfo).ReportVector
                        );
                }
                else
                {
                    theoReportVectorL5 = new Point3(
                        theoVectorL5);
                }

                actualThicknessValueL5 = ActualThicknessExtension.GetActualThickness(
                    dictBase,
                    (m_TngPnt as MeasurePointInfo).ActualThickness.Id
                    );
            }
            else
            {
                theoReportVectorL5 = new Point3(
                    theoVectorL5);
            }

            InternalCommand = InternalCommandCreator.AddMeasurePoint(
                m_TngPnt.IsVisibleInDialog, ID5,
                theoCoordL5, theoVectorL5,
                theoReportVectorL5,
                measCoordL5, measVectorL5,
                actualThicknessValueL5);
            Command.InternalAligns.AddFeature(ID5);
            Command.InternalAligns.AddCommand(ID5, InternalCommand);
        }

        public XmlAddToList ToSerializable()
        {
            // Returns null, so this command provides no XmlAddToList entry.
            return null;
        }

        public Point3 ProbePosition()
        {
            // Reads the stored theoretical coordinate of the first pre-probing point directly,
            // without the global conversion or thickness shift that DoExecute applies.
            return Command.Get<Point3>(m_PreProbing1.TheoCoord);
        }
    }
}

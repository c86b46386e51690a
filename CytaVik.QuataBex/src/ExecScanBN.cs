/*
 * Measures a surface feature from a named point cloud, in three steps. DoExecute reads the
 * settings through Command, converts seven nominal points to global coordinates and adds thickness
 * to five of them. It then passes them, tagged by role, to the math tools manager, which fills
 * outputPoints. DoAfterExecute has to run after DoExecute, because it reads outputPoints and
 * writes each returned point, with thickness removed, into the measured slots of its point.
 * AddCommandToInternalList reads those measured slots and builds one internal measure-point
 * command for each of the six point infos, registering each one in the internal alignments.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using CytaVik.Scripting;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;


namespace CytaVik.QuataBex
{
    /// <summary>
    /// Acts as an execution step, a scripting command, a post-execution step and a probe-position
    /// provider at once. All point data is read and written through Command by the keys held in the
    /// fields.
    /// </summary>
    public class ExecScanBN : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// Store the whole command reads from and writes to with Get/Set, keyed by the ids kept in
        /// the point infos and string fields. It can be set from outside but read only inside the
        /// class.
        /// </summary>
        public IQuataBex Command { private get; set; }

        public IExecutionManager ExecutionManager { private get; set; }

        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// Holds only the most recently created internal command. After AddCommandToInternalList it
        /// is the one for m_CornerTngPt, because each of the six blocks overwrites it.
        /// </summary>
        public Toolkit.Command.IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Each entry is (role id, coordinate, vector). DoExecute fills the list through the ref
        /// argument, and DoAfterExecute maps each entry back to a point by its role id.
        /// </summary>
        private List<Tuple<SurfacePointTypeId, Point3, Point3>> outputPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

        /// <summary>
        /// The six point infos go to the computation, and DoAfterExecute writes measured values
        /// back into each of them.
        /// </summary>
        private BasicPointInfo m_PreProbing1;
        private BasicPointInfo m_PreProbing2;
        private BasicPointInfo m_Form1;
        private BasicPointInfo m_Form2;
        private BasicPointInfo m_TngPnt;
        private BasicPointInfo m_CornerTngPt;
        /// <summary>
        /// Goes to the computation as the IntersectionPoint, but it is never updated afterwards. It
        /// is read through Coord/Vector rather than TheoCoord/TheoVector.
        /// </summary>
        private BasicPoint m_CornerPln;

        /// <summary>
        /// These strings are keys, not values. Each one is resolved through Command.Get when
        /// DoExecute runs, so the values are read at run time.
        /// </summary>
        private string m_PointCloudName;
        private string m_SphereDiameter;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;

        /// <summary>
        /// Only stores the references. Nothing is resolved or checked until DoExecute runs.
        /// </summary>
        public ExecScanBN(
            BasicPointInfo PreProbing1,
            BasicPointInfo PreProbing2,
            BasicPointInfo Form1,
            BasicPointInfo Form2,
            BasicPointInfo TngPnt,
            BasicPointInfo CornerTngPt,
            BasicPoint CornerPln,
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
            m_TngPnt = TngPnt;
            m_CornerTngPt = CornerTngPt;
            m_CornerPln = CornerPln;
            m_PointCloudName = PointCloudName;
            m_SphereDiameter = SphereDiameter;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
        }

        /// <summary>
        /// Builds the parameter set and input points, runs the point-cloud computation into
        /// outputPoints and throws ExecutionException if the result is not valid.
        /// </summary>
        public bool DoExecute()
        {
            // Resolves the parameter keys to typed values. Type handling for a missing or
            // malformed value is left to Command.Get.
            string pcName = Command.Get<string>(m_PointCloudName);
            double sphereDiameter = Command.Get<double>(m_SphereDiameter);
            double smoothFactor = Command.Get<double>(m_SmoothingFactor);
            double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool forceCompute = Command.Get<bool>(m_ForceComputation);

            // Each nominal coordinate and vector is converted to global target coordinates before
            // it goes to the computation.
            var prePnt1 = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbing1.TheoCoord);
            var prePntV1 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbing1.TheoVector);
            var prePnt2 = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbing2.TheoCoord);
            var prePntV2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbing2.TheoVector);

            var fMeas1 = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Form1.TheoCoord);
            var fMeasV1 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Form1.TheoVector);
            var fMeas2 = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Form2.TheoCoord);
            var fMeasV2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Form2.TheoVector);
            var tngMeas = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_TngPnt.TheoCoord);
            var tngMeasV = LocalizeCoordinates.GetGlobalTargetVector(Command, m_TngPnt.TheoVector);
            var bdryMeas = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_CornerTngPt.TheoCoord);
            var bdryMeasV = LocalizeCoordinates.GetGlobalTargetVector(Command, m_CornerTngPt.TheoVector);

            // Reads Coord/Vector because m_CornerPln is a BasicPoint, not a BasicPointInfo.
            var intPnt = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_CornerPln.Coord);
            var intPntV = LocalizeCoordinates.GetGlobalTargetVector(Command, m_CornerPln.Vector);

            // Half the sphere diameter plus 4 mm. For example, a 6 mm sphere gives 6 / 2 + 4 = 7
            // mm.
            double heightAboveSurf = sphereDiameter / 2.0 + 4; // 4mm offset as safe distance

            // The using block disposes the parameter set even when the validity check below
            // throws.
            using (var inParams = new InputParameters(ProcessingName.PointCloudMeasurement))
            {
                inParams.SetValue(InputParameterId.SphereDiameterMM, sphereDiameter);
                inParams.SetValue(InputParameterId.MaxAverageDistanceMM, maxAvgDistance);
                inParams.SetValue(InputParameterId.MaxDistanceBetweenPointsMM, maxDistBetweenPoints);
                inParams.SetValue(InputParameterId.ForceComputation, forceCompute);

                inParams.SetValue(InputParameterId.SmoothingFactor, smoothFactor);

                // Logging flags are set only when logging is enabled and the folder already
                // exists. Otherwise the two logging parameters are left unset.
                if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
                {
                    inParams.SetValue(InputParameterId.LoggingOpticalMeasurement, true);
                    inParams.SetValue(InputParameterId.LoggingFolder, Command.AppDefaults.LoggingOpticalMeasurementPath);
                }

                List<Tuple<SurfacePointTypeId, Point3, Point3>> inputPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

                // Only the five tagged points are offset by thickness along their vectors.
                // bdryMeas and intPnt go in unchanged, and the vectors are never modified.
                prePnt1 = ActualThicknessExtension.ApplyThickness(m_PreProbing1, Command, prePnt1, prePntV1);
                prePnt2 = ActualThicknessExtension.ApplyThickness(m_PreProbing2, Command, prePnt2, prePntV2);
                fMeas1 = ActualThicknessExtension.ApplyThickness(m_Form1, Command, fMeas1, fMeasV1);
                fMeas2 = ActualThicknessExtension.ApplyThickness(m_Form2, Command, fMeas2, fMeasV2);
                tngMeas = ActualThicknessExtension.ApplyThickness(m_TngPnt, Command, tngMeas, tngMeasV);

                // Emptied before the call, so no entries from an earlier run remain if the callee
                // appends to the list.
                outputPoints.Clear();

                // The role ids tag each point. DoAfterExecute uses the same ids to route the
                // returned points, so this mapping must match the switch there.
                inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.Predefined_Surface_Point1, prePnt1, prePntV1));
                inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.Predefined_Surface_Point2, prePnt2, prePntV2));
                inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.Predefined_Surface_Point3, fMeas1, fMeasV1));
                inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.Predefined_Surface_Point4, fMeas2, fMeasV2));
                inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.PositioningPoint, tngMeas, tngMeasV));
                inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.TargetApproachPoint, bdryMeas, bdryMeasV));
                inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.IntersectionPoint, intPnt, intPntV));

                var mathMgr = Command.CommandManager.PartProgramManager.MathToolsManager;
                // Sends the cloud name, parameters, safe height, the constant 2 and the seven
                // inputs. Results come back through the ref outputPoints.
                ExitCode ret = mathMgr.computeExtendedSurfacePointFeature(
                    pcName,
                    inParams,
                    heightAboveSurf,
                    2,
                    inputPoints,
                    ref outputPoints
                );

                // Whether the result counts as valid depends on forceCompute as well as on the
                // exit code. The error message is prefixed with the command ID.
                if (!ResharperSDK.IsResultValid(ret, forceCompute))
                {
                    throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(ret));
                }
            }

            // Returns true whenever it gets this far. Failures show up only as exceptions.
            return true;
        }

        /// <summary>
        /// Ignores i_ExecutionData. It works only on the outputPoints left by the last DoExecute,
        /// and if DoExecute has not filled the list it does nothing.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            foreach (var output in outputPoints)
            {
                // Routes each returned point to the point info that was sent with the same role
                // id.
                switch (output.Item1)
                {
                    case SurfacePointTypeId.Predefined_Surface_Point1:
                        SetMeasValues(m_PreProbing1, output.Item2, output.Item3);
                        break;
                    case SurfacePointTypeId.Predefined_Surface_Point2:
                        SetMeasValues(m_PreProbing2, output.Item2, output.Item3);
                        break;
                    case SurfacePointTypeId.Predefined_Surface_Point3:
                        SetMeasValues(m_Form1, output.Item2, output.Item3);
                        break;
                    case SurfacePointTypeId.Predefined_Surface_Point4:
                        SetMeasValues(m_Form2, output.Item2, output.Item3);
                        break;
                    case SurfacePointTypeId.PositioningPoint:
                        SetMeasValues(m_TngPnt, output.Item2, output.Item3);
                        break;
                    case SurfacePointTypeId.TargetApproachPoint:
                        SetMeasValues(m_CornerTngPt, output.Item2, output.Item3);
                        break;
                    // The intersection point is not written back, so m_CornerPln keeps its input
                    // values.
                    case SurfacePointTypeId.IntersectionPoint:
                        // DO NOTHING we already know the point from GUI
                        break;
                    // Any other role id throws. Entries processed before it in the loop have
                    // already been written.
                    default:
                        throw new ExecutionException(Command.ID + ": unknown return value");
                }
            }
        }

        /// <summary>
        /// Reverses the thickness offset that DoExecute applied, then stores the coordinate and the
        /// unchanged vector in the point's measured slots. It is also called for m_CornerTngPt,
        /// which got no thickness offset on input.
        /// </summary>
        private void SetMeasValues(BasicPointInfo point, Point3 measCoord, Point3 measVect)
        {
            measCoord = ActualThicknessExtension.RemoveThickness(point, Command, measCoord, measVect);

            Command.Set(point.MeasCoord, measCoord);
            Command.Set(point.MeasVector, measVect);
        }

        /// <summary>
        /// Builds six internal measure-point commands in a fixed order: PreProbing1, PreProbing2,
        /// Form1, Form2, TngPnt, CornerTngPt. Each is registered under the name read from that
        /// point's Id key.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            var cmd = Command;
            // The value stored under the point's Id serves as the name for the feature and command
            // registration below.
            var coordSys = Command.Get<string>(m_PreProbing1.Id);
            var nomPoint1 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbing1.TheoCoord);
            var nomVec1 = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbing1.TheoVector);
            // Measured coordinates are read in local target coordinates and nominal ones in local
            // theoretical coordinates.
            var p1 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbing1.MeasCoord);
            var pV1 = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbing1.MeasVector);
            // The report vector is a copy of the nominal vector unless the point is a
            // MeasurePointInfo with its own ReportVector.
            Point3 reportV1;
            // Stays 0 for points that are not MeasurePointInfo, so only MeasurePointInfo points
            // carry a thickness.
            double actualThickness1 = 0;
            if (m_PreProbing1 is MeasurePointInfo)
            {
                if ((m_PreProbing1 as MeasurePointInfo).ReportVector == null)
                {
                    reportV1 = new Point3(nomVec1);
                }
                else
                {
                    reportV1 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_PreProbing1 as MeasurePointInfo).ReportVector);
                }
                // Assumes ActualThickness is set on every MeasurePointInfo, since its Id is read
                // without a null check.
                actualThickness1 = ActualThicknessExtension.GetActualThickness(cmd, (m_PreProbing1 as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                reportV1 = new Point3(nomVec1);
            }
            // Overwrites InternalCommand, which is then registered right away under coordSys.
            InternalCommand = InternalCommandCreator.AddMeasurePoint(
                m_PreProbing1.IsVisibleInDialog,
                coordSys,
                nomPoint1,
                nomVec1,
                reportV1,
                p1,
                pV1,
                actualThickness1
            );
            // The feature is added before the command, and the command is filed under the same
            // name.
            Command.InternalAligns.AddFeature(coordSys);
            Command.InternalAligns.AddCommand(coordSys, InternalCommand);

            // Same steps for the second pre-probing point, with a report-vector fallback and
            // thickness of 0 for non-MeasurePointInfo points.
            var coordSys2 = Command.Get<string>(m_PreProbing2.Id);
            var nomPoint2 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbing2.TheoCoord);
            var nomVec2 = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbing2.TheoVector);
            var p2 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbing2.MeasCoord);
            var pV2 = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbing2.MeasVector);
            Point3 reportV2;
            double actualThickness2 = 0;
            if (m_PreProbing2 is MeasurePointInfo)
            {
                if ((m_PreProbing2 as MeasurePointInfo).ReportVector == null)
                {
                    reportV2 = new Point3(nomVec2);
                }
                else
                {
                    reportV2 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_PreProbing2 as MeasurePointInfo).ReportVector);
                }
                actualThickness2 = ActualThicknessExtension.GetActualThickness(cmd, (m_PreProbing2 as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                reportV2 = new Point3(nomVec2);
            }
            InternalCommand = InternalCommandCreator.AddMeasurePoint(
                m_PreProbing2.IsVisibleInDialog,
                coordSys2,
                nomPoint2,
                nomVec2,
                reportV2,
                p2,
                pV2,
                actualThickness2
            );
            Command.InternalAligns.AddFeature(coordSys2);
            Command.InternalAligns.AddCommand(coordSys2, InternalCommand);

            // Same steps for the first form point.
            var coordSys3 = Command.Get<string>(m_Form1.Id);
            var nomPoint3 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Form1.TheoCoord);
            var nomVec3 = LocalizeCoordinates.GetLocalTheoVector(Command, m_Form1.TheoVector);
            var p3 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Form1.MeasCoord);
            var pV3 = LocalizeCoordinates.GetLocalTargetVector(Command, m_Form1.MeasVector);
            Point3 reportV3;
            double actualThickness3 = 0;
            if (m_Form1 is MeasurePointInfo)
            {
                if ((m_Form1 as MeasurePointInfo).ReportVector == null)
                {
                    reportV3 = new Point3(nomVec3);
                }
                else
                {
                    reportV3 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_Form1 as MeasurePointInfo).ReportVector);
                }
                actualThickness3 = ActualThicknessExtension.GetActualThickness(cmd, (m_Form1 as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                reportV3 = new Point3(nomVec3);
            }
            InternalCommand = InternalCommandCreator.AddMeasurePoint(
                m_Form1.IsVisibleInDialog,
                coordSys3,
                nomPoint3,
                nomVec3,
                reportV3,
                p3,
                pV3,
                actualThickness3
            );
            Command.InternalAligns.AddFeature(coordSys3);
            Command.InternalAligns.AddCommand(coordSys3, InternalCommand);

            // Same steps for the second form point.
            var coordSys4 = Command.Get<string>(m_Form2.Id);
            var nomPoint4 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Form2.TheoCoord);
            var nomVec4 = LocalizeCoordinates.GetLocalTheoVector(Command, m_Form2.TheoVector);
            var p4 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Form2.MeasCoord);
            var pV4 = LocalizeCoordinates.GetLocalTargetVector(Command, m_Form2.MeasVector);
            Point3 reportV4;
            double actualThickness4 = 0;
            if (m_Form2 is MeasurePointInfo)
            {
                if ((m_Form2 as MeasurePointInfo).ReportVector == null)
                {
                    reportV4 = new Point3(nomVec4);
                }
                else
                {
                    reportV4 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_Form2 as MeasurePointInfo).ReportVector);
                }
                actualThickness4 = ActualThicknessExtension.GetActualThickness(cmd, (m_Form2 as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                reportV4 = new Point3(nomVec4);
            }
            InternalCommand = InternalCommandCreator.AddMeasurePoint(
                m_Form2.IsVisibleInDialog,
                coordSys4,
                nomPoint4,
                nomVec4,
                reportV4,
                p4,
                pV4,
                actualThickness4
            );
            Command.InternalAligns.AddFeature(coordSys4);
            Command.InternalAligns.AddCommand(coordSys4, InternalCommand);

            // Same steps for the tangent point.
            var coordSys5 = Command.Get<string>(m_TngPnt.Id);
            var nomPoint5 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_TngPnt.TheoCoord);
            var nomVec5 = LocalizeCoordinates.GetLocalTheoVector(Command, m_TngPnt.TheoVector);
            var p5 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_TngPnt.MeasCoord);
            var pV5 = LocalizeCoordinates.GetLocalTargetVector(Command, m_TngPnt.MeasVector);
            Point3 reportV5;
            double actualThickness5 = 0;
            if (m_TngPnt is MeasurePointInfo)
            {
                if ((m_TngPnt as MeasurePointInfo).ReportVector == null)
                {
                    reportV5 = new Point3(nomVec5);
                }
                else
                {
                    reportV5 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_TngPnt as MeasurePointInfo).ReportVector);
                }
                actualThickness5 = ActualThicknessExtension.GetActualThickness(cmd, (m_TngPnt as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                reportV5 = new Point3(nomVec5);
            }
            InternalCommand = InternalCommandCreator.AddMeasurePoint(
                m_TngPnt.IsVisibleInDialog,
                coordSys5,
                nomPoint5,
                nomVec5,
                reportV5,
                p5,
                pV5,
                actualThickness5
            );
            Command.InternalAligns.AddFeature(coordSys5);
            Command.InternalAligns.AddCommand(coordSys5, InternalCommand);

            // Same steps for the corner tangent point. No command is built for m_CornerPln.
            var coordSys6 = Command.Get<string>(m_CornerTngPt.Id);
            var nomPoint6 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_CornerTngPt.TheoCoord);
            var nomVec6 = LocalizeCoordinates.GetLocalTheoVector(Command, m_CornerTngPt.TheoVector);
            var p6 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_CornerTngPt.MeasCoord);
            var pV6 = LocalizeCoordinates.GetLocalTargetVector(Command, m_CornerTngPt.MeasVector);
            Point3 reportV6;
            double actualThickness6 = 0;
            if (m_CornerTngPt is MeasurePointInfo)
            {
                if ((m_CornerTngPt as MeasurePointInfo).ReportVector == null)
                {
                    reportV6 = new Point3(nomVec6);
                }
                else
                {
                    reportV6 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_CornerTngPt as MeasurePointInfo).ReportVector);
                }
                actualThickness6 = ActualThicknessExtension.GetActualThickness(cmd, (m_CornerTngPt as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                reportV6 = new Point3(nomVec6);
            }
            InternalCommand = InternalCommandCreator.AddMeasurePoint(
                m_CornerTngPt.IsVisibleInDialog,
                coordSys6,
                nomPoint6,
                nomVec6,
                reportV6,
                p6,
                pV6,
                actualThickness6
            );
            // After this call InternalCommand refers to this last command.
            Command.InternalAligns.AddFeature(coordSys6);
            Command.InternalAligns.AddCommand(coordSys6, InternalCommand);
        }


        /// <summary>
        /// Gives no serializable entry, so callers get null.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return null;
        }

        /// <summary>
        /// Reports the stored nominal coordinate of the first pre-probing point. It is read
        /// directly through Command.Get, without the global conversion or the thickness offset that
        /// DoExecute applies.
        /// </summary>
        public Point3 ProbePosition()
        {
            return Command.Get<Point3>(m_PreProbing1.TheoCoord);
        }

    }
}

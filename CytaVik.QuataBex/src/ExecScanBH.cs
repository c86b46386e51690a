/*
 * Fits a set of surface points to a named point cloud, writes the fitted coordinates and vectors
 * back into the command's data dictionary, and builds internal measure-point commands for those
 * points. DoExecute reads parameters and theoretical points from Command and converts them to
 * global coordinates. It applies thickness and calls the math tools manager's extended
 * surface-point computation, retrying with larger diameters until a result counts as valid, and it
 * fills the shared outputPoints list. DoAfterExecute walks outputPoints and stores each result on
 * its matching point after removing the thickness again. AddCommandToInternalList reads the stored
 * values in local coordinates and registers one measure-point command per point with
 * Command.InternalAligns. The two tangent points take part only when their flags read zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Executable part of ExecScanBH command.
    /// </summary>
    public class ExecScanBH : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// Creator for each feature.
        /// </summary>
        public IInternalCommandListCreator InternalCommandCreator { private get; set; } = null;

        /// <summary>
        /// Holds the command created by the most recent AddMeasurePoint call in
        /// AddCommandToInternalList; each point overwrites it, so after that method it refers to
        /// the last point added.
        /// </summary>
        public CytaVik.Toolkit.Command.IToolkitCommand InternalCommand { get; private set; } = null;

        public IGraphicsManager GraphicsMgr { private get; set; } = null;

        /// <summary>
        /// Data dictionary that every key held by this object is resolved against; all methods
        /// except the constructor read or write through it, so it must be set before they run.
        /// </summary>
        public IQuataBex Command { private get; set; } = null;

        /// <summary>
        /// Supplies, through PartProgramManager, the MathToolsManager that DoExecute uses for the
        /// point-cloud computation.
        /// </summary>
        public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; } = null;

        /// <summary>
        /// The six point descriptors hold dictionary keys for each point's ID, theoretical and
        /// measured coordinate and vector; the values behind those keys are read and written
        /// through Command, not kept here.
        /// </summary>
        private BasicPointInfo m_PreProbing1;
        private BasicPointInfo m_PreProbingMidPt;
        private BasicPointInfo m_Form1;
        private BasicPointInfo m_MidPt;
        private BasicPointInfo m_TngPt;
        private BasicPointInfo m_MidTngPt;
        /// <summary>
        /// Keys of integer flags: a value of zero includes the tangent point or the mid tangent
        /// point, and any other value leaves it out of both the computation and the internal
        /// command list.
        /// </summary>
        private string m_UseTngPt;
        private string m_UseMidTngPt;
        /// <summary>
        /// Keys resolved through Command in DoExecute: the cloud name as a string, the force flag
        /// as a bool, and the sphere diameter, smoothing factor and two distances as doubles.
        /// </summary>
        private string m_PointCloudName;
        private string m_SphereDiameter;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;

        /// <summary>
        /// Only stores the descriptors and keys; the values behind them are read at execution time,
        /// not here.
        /// </summary>
        public ExecScanBH(BasicPointInfo PreProbing1, 
                    BasicPointInfo PreProbingMidPt, 
                    BasicPointInfo Form1, 
                    BasicPointInfo MidPt, 
                    BasicPointInfo TngPt, 
                    BasicPointInfo MidTngPt, 
                    string UseTngPt, string UseMidTngPt, 
                    string PointCloudName, string SphereDiameter, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation)
        {
            m_PreProbing1       = PreProbing1;
            m_PreProbingMidPt   = PreProbingMidPt;
            m_Form1             = Form1;
            m_MidPt             = MidPt;
            m_TngPt             = TngPt;
            m_MidTngPt          = MidTngPt;
            m_UseTngPt          = UseTngPt;
            m_UseMidTngPt       = UseMidTngPt;
            m_PointCloudName    = PointCloudName;
            m_SphereDiameter    = SphereDiameter;
            m_SmoothingFactor   = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance    = MaxAvgDistance;
            m_ForceComputation  = ForceComputation;

        }


        /// <summary>
        /// Returns true on success and throws ExecutionException when no attempt yields a valid
        /// result, so callers never receive false from it.
        /// </summary>
        public bool DoExecute()
        {
            //create measurement point using point clouds SDK
            // get global theoretical points and orientation
            var pcName = Command.Get<string>(m_PointCloudName);

            // The sphere diameter is the starting value for the retry table below; the other
            // values go into the reshaper parameters unchanged.
            var sphereDiameter = Command.Get<double>(m_SphereDiameter);
            var smoothingFactor = Command.Get<double>(m_SmoothingFactor);
            var maxDistanceBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            var maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            var forceComputation = Command.Get<bool>(m_ForceComputation);

            // Each point's theoretical coordinate and vector are converted to global target
            // coordinates before being handed to the point-cloud computation.
            var pt1_theo     = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbing1.TheoCoord);
            var pt1_theo_vec = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbing1.TheoVector);

            var ptMid1_theo      = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbingMidPt.TheoCoord);
            var ptMid1_theo_vec  = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbingMidPt.TheoVector);

            var pt2_theo     = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Form1.TheoCoord);
            var pt2_theo_vec = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Form1.TheoVector);

            var ptMid_theo = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_MidPt.TheoCoord);
            var ptMid_vec  = LocalizeCoordinates.GetGlobalTargetVector(Command, m_MidPt.TheoVector);

            var pt3_theo     = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_TngPt.TheoCoord);
            var pt3_theo_vec = LocalizeCoordinates.GetGlobalTargetVector(Command, m_TngPt.TheoVector);

            var pt4_theo = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_MidTngPt.TheoCoord);
            var pt4_vec  = LocalizeCoordinates.GetGlobalTargetVector(Command, m_MidTngPt.TheoVector);

            // Read as integers and compared with zero further down to decide whether the tangent
            // points join the input.
            var UseTngPt = Command.Get<int>(m_UseTngPt);
            var UseMidTngPt = Command.Get<int>(m_UseMidTngPt);


            // The Diameter set here is replaced on every pass of the retry loop below; the first
            // pass writes the same value back.
            var resharperInputParameters = new InputParameters(ProcessingName.SurfacePointFeature);
            resharperInputParameters.SetValue(InputParameterId.Diameter, sphereDiameter);
            resharperInputParameters.SetValue(InputParameterId.MaxDistance, maxDistanceBetweenPoints);
            resharperInputParameters.SetValue(InputParameterId.MaxAverageDistance, maxAvgDistance);
            resharperInputParameters.SetValue(InputParameterId.Smoothing, smoothingFactor);
            resharperInputParameters.SetValue(InputParameterId.ComputeAnyway, forceComputation);

            // Enable external logging from MPE
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                // File logging is switched on only when the defaults enable it and the configured
                // directory already exists; a missing directory leaves logging off without any
                // error.
                resharperInputParameters.SetValue(InputParameterId.EnableFileLogging, true);
                resharperInputParameters.SetValue(InputParameterId.FileLoggingDirectory, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // Each tuple is a type tag, a coordinate and a vector; the tag is how DoAfterExecute
            // maps each result back to its point.
            List<System.Tuple<SurfacePointTypeId, Point3, Point3>> inputPoints = new List<System.Tuple<SurfacePointTypeId, Point3, Point3>>();

            // Thickness is applied to the four mandatory points here and reverted for every result
            // in SetMeasValues, so the coordinates stored afterwards have the offset removed
            // again.
            pt1_theo = ActualThicknessExtension.ApplyThickness(m_PreProbing1, Command, pt1_theo, pt1_theo_vec);
            ptMid1_theo = ActualThicknessExtension.ApplyThickness(m_PreProbingMidPt, Command, ptMid1_theo, ptMid1_theo_vec);
            pt2_theo = ActualThicknessExtension.ApplyThickness(m_Form1, Command, pt2_theo, pt2_theo_vec);
            ptMid_theo = ActualThicknessExtension.ApplyThickness(m_MidPt, Command, ptMid_theo, ptMid_vec);


            // Results of a previous run are cleared before the computation writes into this list
            // through its ref parameter.
            outputPoints.Clear();

            // The four mandatory points are added in this order, ahead of any tangent points.
            inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.PreProbing1, pt1_theo, pt1_theo_vec));
            inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.PreProbingMid, ptMid1_theo, ptMid1_theo_vec));
            inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.Form1, pt2_theo, pt2_theo_vec));
            inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.FormMid, ptMid_theo, ptMid_vec));
            // Thickness for an optional point is applied only when that point is included, so an
            // excluded point's values are never passed on.
            if (UseTngPt == 0)
            {
                pt3_theo = ActualThicknessExtension.ApplyThickness(m_TngPt, Command, pt3_theo, pt3_theo_vec);
                inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.Tangent1, pt3_theo, pt3_theo_vec));
            }
            if (UseMidTngPt == 0)
            {
                pt4_theo = ActualThicknessExtension.ApplyThickness(m_MidTngPt, Command, pt4_theo, pt4_vec);
                inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.TangentMid, pt4_theo, pt4_vec));
            }
            // Stays false unless some attempt passes IsResultValid.
            bool pointsComputed = false;
            // Retry table: Item1 is the diameter written into the parameters, and Item2 and Item3
            // are passed to the computation as its two numeric arguments. With a sphere diameter
            // of 8, the attempts use diameters 8, 13, 18, 23 and 28, paired with 8, 15, 20, 25 and
            // 30 and with 2, 2, 4, 4 and 6.
            List<System.Tuple<double, double, double>> diametersWithMaxDistTuples = new List<System.Tuple<double, double, double>>{
                new Tuple<double, double, double>(sphereDiameter,     sphereDiameter,     2),
                new Tuple<double, double, double>(sphereDiameter + 5, sphereDiameter + 7, 2),
                new Tuple<double, double, double>(sphereDiameter + 10, sphereDiameter + 12, 4),
                new Tuple<double, double, double>(sphereDiameter + 15, sphereDiameter + 17, 4),
                new Tuple<double, double, double>(sphereDiameter + 20, sphereDiameter + 22, 6),
            };
            // Keeps the return code of the latest attempt, which feeds the error message if every
            // attempt fails.
            ExitCode rc = ExitCode.OK;

            foreach (System.Tuple<double, double, double> diameterWithMaxDistTuple in diametersWithMaxDistTuples)
            {
                resharperInputParameters.SetValue(InputParameterId.Diameter, (double)diameterWithMaxDistTuple.Item1);

                // Each attempt reuses the same input points and parameter object; only the
                // diameter and the two table values change.
                rc = this.ExecutionManager.PartProgramManager.MathToolsManager.computeExtendedSurfacePointFeature(pcName, resharperInputParameters, diameterWithMaxDistTuple.Item2, diameterWithMaxDistTuple.Item3, inputPoints, ref outputPoints);
                pointsComputed = ResharperSDK.IsResultValid(rc, forceComputation);
                // The first valid attempt ends the loop, so larger diameters are tried only after
                // a smaller one fails.
                if(pointsComputed)
                    break;
            }

            if (!pointsComputed)
            {
                // The message joins the command ID with the text for the last attempt's code;
                // after all five attempts fail, it describes the code returned for the diameter
                // plus 20 attempt.
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(rc));
            }

            return true;

        }

        /// <summary>
        /// Expects DoExecute to have filled outputPoints; on an empty list it writes nothing. Each
        /// result is routed by its type tag to the descriptor it belongs to. A tag outside the six
        /// known ones aborts with an ExecutionException, and points handled before it stay written.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            foreach (System.Tuple<SurfacePointTypeId, Point3, Point3> tuple in this.outputPoints)
            {
                switch (tuple.Item1)
                {
                    // The six tags match those DoExecute adds as input.
                    case SurfacePointTypeId.PreProbing1:
                        SetMeasValues(m_PreProbing1, tuple.Item2, tuple.Item3);
                        break;
                    case SurfacePointTypeId.PreProbingMid:
                        SetMeasValues(m_PreProbingMidPt, tuple.Item2, tuple.Item3);
                        break;
                    case SurfacePointTypeId.Form1:
                        SetMeasValues(m_Form1, tuple.Item2, tuple.Item3);
                        break;
                    case SurfacePointTypeId.FormMid:
                        SetMeasValues(m_MidPt, tuple.Item2, tuple.Item3);
                        break;
                    case SurfacePointTypeId.Tangent1:
                        SetMeasValues(m_TngPt, tuple.Item2, tuple.Item3);
                        break;
                    case SurfacePointTypeId.TangentMid:
                        SetMeasValues(m_MidTngPt, tuple.Item2, tuple.Item3);
                        break;
                    default:
                        throw new ExecutionException(Command.ID + ": unknown return value");
                }
            }
        }

        /// <summary>
        /// Shared between DoExecute, which clears it and lets the computation fill it, and
        /// DoAfterExecute, which reads it.
        /// </summary>
        private List<System.Tuple<SurfacePointTypeId, Point3, Point3>> outputPoints = new List<System.Tuple<SurfacePointTypeId, Point3, Point3>>();

        /// <summary>
        /// Writes one computed result into the dictionary under the point's measured coordinate and
        /// vector keys.
        /// </summary>
        private void SetMeasValues(BasicPointInfo point, Point3 measCoord, Point3 measVect)
        {
            // Revert applied thickness
            measCoord = ActualThicknessExtension.RemoveThickness(point, Command, measCoord, measVect);
            // Only the coordinate is corrected for thickness; the vector is stored as returned.
            Command.Set(point.MeasCoord, measCoord);
            Command.Set(point.MeasVector, measVect);
        }

        /// <summary>
        /// Builds one internal measure-point command per included point, in the order PreProbing1,
        /// PreProbingMid, Form1, Mid, then the tangent points. Each command is registered with
        /// Command.InternalAligns under its ID read from the dictionary. Unlike DoExecute it uses
        /// local coordinates, and it reads the measured coordinate and vector keys that
        /// SetMeasValues writes.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // The same object as Command, viewed through its dictionary interface and used for the
            // ID and thickness lookups.
            IDataDictionaryBase ddDyn = Command;
            string sID        = ddDyn.Get<string>(m_PreProbing1.Id);
            Point3 Pi         = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbing1.TheoCoord);
            Point3 I          = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbing1.TheoVector);
            Point3 Mi         = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbing1.MeasCoord);

            // The measured coordinate and vector are read through the target conversions, the
            // theoretical ones through the theo conversions.
            Point3 M = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbing1.MeasVector);
            // The report vector comes from the point's ReportVector when the point is a
            // MeasurePointInfo that has one; otherwise it is a new Point3 built from the
            // theoretical vector.
            Point3 R;
            // Thickness stays 0.0 for a point that is not a MeasurePointInfo.
            double actualT = 0.0;
           
            if (m_PreProbing1 is MeasurePointInfo)
            {
                if ((m_PreProbing1 as MeasurePointInfo).ReportVector != null)
                {
                    R = LocalizeCoordinates.GetLocalTheoVector(Command, (m_PreProbing1 as MeasurePointInfo).ReportVector);
                }
                else
                {
                    R = new Point3(I);
                }

                actualT = ActualThicknessExtension.GetActualThickness(ddDyn, (m_PreProbing1 as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                R = new Point3(I);
            }
            // Each call replaces InternalCommand, which is then registered under the same ID with
            // both AddFeature and AddCommand.
            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_PreProbing1.IsVisibleInDialog, sID, Pi, I, R, Mi, M, actualT);
            Command.InternalAligns.AddFeature(sID);
            Command.InternalAligns.AddCommand(sID, InternalCommand);

            // The same steps repeat for the mid pre-probing point.
            string sID1 = ddDyn.Get<string>(m_PreProbingMidPt.Id);
            Point3 P1    = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbingMidPt.TheoCoord);
            Point3 I1    = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbingMidPt.TheoVector);
            Point3 M1    = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbingMidPt.MeasCoord);

            Point3 Mx = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbingMidPt.MeasVector);
            Point3 R1;
            double actualT1 = 0.0;
            
            if (m_PreProbingMidPt is MeasurePointInfo)
            {
                if ((m_PreProbingMidPt as MeasurePointInfo).ReportVector != null)
                {
                    R1 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_PreProbingMidPt as MeasurePointInfo).ReportVector);
                }
                else
                {
                    R1 = new Point3(I1);
                }

                actualT1 = ActualThicknessExtension.GetActualThickness(ddDyn, (m_PreProbingMidPt as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                R1 = new Point3(I1);
            }
            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_PreProbingMidPt.IsVisibleInDialog, sID1, P1, I1, R1, M1, Mx, actualT1);
            Command.InternalAligns.AddFeature(sID1);
            Command.InternalAligns.AddCommand(sID1, InternalCommand);

            // The same steps repeat for Form1.
            string sID2 = ddDyn.Get<string>(m_Form1.Id);
            Point3 P2    = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Form1.TheoCoord);
            Point3 I2    = LocalizeCoordinates.GetLocalTheoVector(Command, m_Form1.TheoVector);
            Point3 M2    = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Form1.MeasCoord);
           
            Point3 M3 = LocalizeCoordinates.GetLocalTargetVector(Command, m_Form1.MeasVector);
            Point3 R2;
            double actualT2 = 0.0;
            
            if (m_Form1 is MeasurePointInfo)
            {
                if ((m_Form1 as MeasurePointInfo).ReportVector != null)
                {
                    R2 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_Form1 as MeasurePointInfo).ReportVector);
                }
                else
                {
                    R2 = new Point3(I2);
                }

                actualT2 = ActualThicknessExtension.GetActualThickness(ddDyn, (m_Form1 as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                R2 = new Point3(I2);
            }
            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_Form1.IsVisibleInDialog, sID2, P2, I2, R2, M2, M3, actualT2);
            Command.InternalAligns.AddFeature(sID2);
            Command.InternalAligns.AddCommand(sID2, InternalCommand);

            // The same steps repeat for the mid point.
            string sID3 = ddDyn.Get<string>(m_MidPt.Id);
            Point3 P3    = LocalizeCoordinates.GetLocalTheoCoord(Command, m_MidPt.TheoCoord);
            Point3 I3    = LocalizeCoordinates.GetLocalTheoVector(Command, m_MidPt.TheoVector);
            Point3 M4    = LocalizeCoordinates.GetLocalTargetCoord(Command, m_MidPt.MeasCoord);

            Point3 M5 = LocalizeCoordinates.GetLocalTargetVector(Command, m_MidPt.MeasVector);
            Point3 R3;
            double actualT3 = 0.0;
            
            if (m_MidPt is MeasurePointInfo)
            {
                if ((m_MidPt as MeasurePointInfo).ReportVector != null)
                {
                    R3 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_MidPt as MeasurePointInfo).ReportVector);
                }
                else
                {
                    R3 = new Point3(I3);
                }

                actualT3 = ActualThicknessExtension.GetActualThickness(ddDyn, (m_MidPt as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                R3 = new Point3(I3);
            }
            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_MidPt.IsVisibleInDialog, sID3, P3, I3, R3, M4, M5, actualT3);
            Command.InternalAligns.AddFeature(sID3);
            Command.InternalAligns.AddCommand(sID3, InternalCommand);
            // The flag is read from Command again here rather than reused from DoExecute, so a
            // change between the two calls changes which tangent points get commands.
            if (Command.Get<int>(m_UseTngPt) == 0)
            {
                string sID4 = ddDyn.Get<string>(m_TngPt.Id);
                Point3 P4 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_TngPt.TheoCoord);
                Point3 I4 = LocalizeCoordinates.GetLocalTheoVector(Command, m_TngPt.TheoVector);
                Point3 M6 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_TngPt.MeasCoord);

                Point3 M7 = LocalizeCoordinates.GetLocalTargetVector(Command, m_TngPt.MeasVector);
                Point3 R4;
                double actualT4 = 0.0;

                if (m_TngPt is MeasurePointInfo)
                {
                    if ((m_TngPt as MeasurePointInfo).ReportVector != null)
                    {
                        R4 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_TngPt as MeasurePointInfo).ReportVector);
                    }
                    else
                    {
                        R4 = new Point3(I4);
                    }

                    actualT4 = ActualThicknessExtension.GetActualThickness(ddDyn, (m_TngPt as MeasurePointInfo).ActualThickness.Id);
                }
                else
                {
                    R4 = new Point3(I4);
                }
                InternalCommand = InternalCommandCreator.AddMeasurePoint(m_TngPt.IsVisibleInDialog, sID4, P4, I4, R4, M6, M7, actualT4);
                Command.InternalAligns.AddFeature(sID4);
                Command.InternalAligns.AddCommand(sID4, InternalCommand);
            }
            // The mid tangent point follows the same rule and is added only when its flag reads
            // zero.
            if (Command.Get<int>(m_UseMidTngPt) == 0)
            {
                string sID5 = ddDyn.Get<string>(m_MidTngPt.Id);
                Point3 P5 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_MidTngPt.TheoCoord);
                Point3 I5 = LocalizeCoordinates.GetLocalTheoVector(Command, m_MidTngPt.TheoVector);
                Point3 M8 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_MidTngPt.MeasCoord);
                              
                Point3 M9 = LocalizeCoordinates.GetLocalTargetVector(Command, m_MidTngPt.MeasVector);
                Point3 R5;
                double actualT5 = 0.0;
                
                if (m_MidTngPt is MeasurePointInfo)
                {
                    if ((m_MidTngPt as MeasurePointInfo).ReportVector != null)
                    {
                        R5 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_MidTngPt as MeasurePointInfo).ReportVector);
                    }
                    else
                    {
                        R5 = new Point3(I5);
                    }

                    actualT5 = ActualThicknessExtension.GetActualThickness(ddDyn, (m_MidTngPt as MeasurePointInfo).ActualThickness.Id);
                }
                else
                {
                    R5 = new Point3(I5);
                }
                InternalCommand = InternalCommandCreator.AddMeasurePoint(m_MidTngPt.IsVisibleInDialog, sID5, P5, I5, R5, M8, M9, actualT5);
                Command.InternalAligns.AddFeature(sID5);
                Command.InternalAligns.AddCommand(sID5, InternalCommand);
            }

        }


        /// <inheritdoc/>
        public XmlAddToList ToSerializable()
        {
            return null;
        }

        /// <summary>
        /// Returns the first pre-probing point's theoretical coordinate as stored in the
        /// dictionary, without the LocalizeCoordinates conversion used elsewhere.
        /// </summary>
        public Point3 ProbePosition()
        {
            return Command.Get<Point3>(m_PreProbing1.TheoCoord);
        }

    }
}

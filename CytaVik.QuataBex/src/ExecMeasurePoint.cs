/*
 * Measures one point defined by keys in the command's dictionary. DoExecute builds a contact point
 * from the nominal values. It moves the point into the target alignment and offsets it along its
 * vector by any actual thickness. It then either hands the point to a DCC execution manager or
 * copies the nominal values into the measured ones. DoAfterExecute removes the thickness offset
 * from the first collected point and writes coordinate and vector back into the dictionary.
 * AddCommandToInternalList creates the internal command that Draw links its graphics to, and
 * ProbePosition gives a retracted approach position.
 */
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// If commands for the execution manger should be created, one need the points
    /// measurment - this class does it!
    /// </summary>
    public class ExecMeasurePoint : IExecutionToolkitCommand, IScriptingCommand, 
        IAfterExecutableToolkitCommand, IDrawableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// Holds dictionary keys for this point, not the values; a MeasurePointInfo also carries
        /// the thickness and report-vector keys used below.
        /// </summary>
        private BasicPointInfo m_Point = null;

        /// <summary>
        /// Initialize the point to measure!
        /// </summary>
        /// <param name="point">The PointToMeasure</param>
        public ExecMeasurePoint(BasicPointInfo point)
        {
            this.m_Point = point;
        }

        /// <summary>
        /// Filled by DoExecute and read by DoAfterExecute, so DoExecute must run first and leave at
        /// least one point here, or index 0 fails.
        /// </summary>
        private MeasuredPointList m_DataPoints = null;

        /// <summary>
        /// The Toolkit command
        /// </summary>
        public IQuataBex Command { private get; set; }

        /// <summary>
        /// The execution manager
        /// </summary>
        public IExecutionManager ExecutionManager { private get; set; }

        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// Set only by AddCommandToInternalList; Draw passes it on to attach the graphic element
        /// id.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Executes the action. If a DCC-execution manager is running!
        /// </summary>
        /// <returns>True if OK, false if not</returns>
        public bool DoExecute()
        {
            IDataDictionaryBase ExecData = Command;

            m_DataPoints = new MeasuredPointList(Command.ProbeRadius, 0.0);
            IPoint Point = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");

            // Nominal values are localized with the theo alignment and then globalized with the
            // target alignment before probing.
            Point.TheoCentroid = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Point.TheoCoord);
            Point.TheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Point.TheoVector);

            if (this.m_Point is MeasurePointInfo)
            {
                double ActualThickness =
                    ActualThicknessExtension.GetActualThickness
                        (ExecData, (this.m_Point as MeasurePointInfo).ActualThickness.Id);

                // Shifts the target along the vector, e.g. centroid (10,0,0), vector (0,0,1),
                // thickness 2 gives (10,0,2); DoAfterExecute subtracts the same offset.
                Point.TheoCentroid += Point.TheoVector * ActualThickness;
            }

            // With a DCC manager the result arrives through AddConv, which adds it to
            // m_DataPoints; no measured values are set here.
            if (this.ExecutionManager is IDCCMeasurePoint)
            {
                (this.ExecutionManager as IDCCMeasurePoint).DCCMeasurePoint(
                    this.m_DataPoints.Adjust(Point), this.ExecutionManager.MoveSpeed,
                    new ExecutionAddIContactPointDelegate(this.m_DataPoints.AddConv), this.Command);
            }
            else
            {
                // Without a DCC manager the nominal values stand in as measured ones: as ball
                // center for contact points, as measured centroid for others.
                if (Point is IContactPoint)
                {
                    (Point as IContactPoint).MeasBallCenter = Point.TheoCentroid;
                }
                else
                {
                    Point.MeasCentroid = Point.TheoCentroid;
                }
                Point.MeasVector = Point.TheoVector;
                this.m_DataPoints.Add(Point);
            }

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            IDataDictionaryBase ExecData = Command;

            Point3 Centroid = this.m_DataPoints[0].MeasCentroid;
            Point3 Vector = this.m_DataPoints[0].MeasVector;

            if (this.m_Point is MeasurePointInfo)
            {
                double ActualThickness =
                    ActualThicknessExtension.GetActualThickness
                        (ExecData, (this.m_Point as MeasurePointInfo).ActualThickness.Id);

                // Reverses the thickness offset along the measured vector, e.g. measured
                // (10,0,2.05), vector (0,0,1), thickness 2 gives (10,0,0.05).
                Centroid = Centroid - (Vector * ActualThickness);
            }

            (ExecData as IDataDictionary).Set(this.m_Point.MeasCoord, Centroid);
            (ExecData as IDataDictionary).Set(this.m_Point.MeasVector, Vector);
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IDataDictionaryBase ExecData = Command;

            // The id is the string stored under the key m_Point.Id; the same id names the feature
            // and the command registered at the end.
            string Id = ExecData.Get<string>(m_Point.Id);
            // The internal command takes local values: nominal ones through the theo alignment,
            // measured ones through the target alignment.
            Point3 TheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, this.m_Point.TheoCoord);
            Point3 TheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, this.m_Point.TheoVector);
            Point3 MeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, this.m_Point.MeasCoord);
            Point3 MeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, this.m_Point.MeasVector);
            Point3 ReportVector;
            double ActualThickness = 0.0;

            if (this.m_Point is MeasurePointInfo)
            {
                // Without an explicit report vector the nominal vector is copied; for a plain
                // BasicPointInfo thickness also stays 0.0.
                if ((this.m_Point as MeasurePointInfo).ReportVector != null)
                {
                    ReportVector = LocalizeCoordinates.GetLocalTheoVector(Command, (this.m_Point as MeasurePointInfo).ReportVector);
                }
                else
                {
                    ReportVector = new Point3(TheoVector);
                }

                ActualThickness = ActualThicknessExtension.GetActualThickness
                        (ExecData, (this.m_Point as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                ReportVector = new Point3(TheoVector);
            }

            this.InternalCommand = this.InternalCommandCreator.AddMeasurePoint(this.m_Point.IsVisibleInDialog, Id, TheoCoord, TheoVector, ReportVector, MeasCoord, MeasVector, ActualThickness);

            Command.InternalAligns.AddFeature(Id);
            Command.InternalAligns.AddCommand(Id, InternalCommand);
        }

        public void Draw()
        {
            if (this.m_Point.IsDrawable)
            {
                DrawParams drawParams = new DrawParams();
                drawParams.Color = System.Drawing.Color.Black;

                GraphicsMgr.SetDrawParams(drawParams);
                IQuataBex cmd = Command;
                // Draws at the raw dictionary coordinate, with no alignment applied.
                Point3 Coord = cmd.Get<Point3>(m_Point.TheoCoord);
                string Id = cmd.Get<string>(m_Point.Id);
                GraphicsMgr.DrawFeatureLabel(Command, Coord, Id, Coord);
                // Links the label just drawn to InternalCommand, so AddCommandToInternalList
                // should have run before Draw.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                GraphicsMgr.DrawPoint(Command, Coord, 1.0);
            }
        }

        public XmlAddToList ToSerializable()
        {
            return new XmlExecMeasurePoint(this.m_Point.Id);
        }

        public Point3 ProbePosition()
        {
            Point3 ProbePosition = new Point3();
            // If the dictionary has no nominal coordinate, a default-constructed Point3 is
            // returned.
            if ((Command as IDataDictionary).Get(m_Point.TheoCoord) != null)
            {
                Point3 Centroid = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Point.TheoCoord);
                Point3 Vector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Point.TheoVector);
                double ActualThickness = 0.0;

                if (this.m_Point is MeasurePointInfo)
                {
                    ActualThickness = ActualThicknessExtension.GetActualThickness
                            (Command, (this.m_Point as MeasurePointInfo).ActualThickness.Id);
                }
            
                // Approach position backed off along the vector, e.g. centroid (0,0,0), vector
                // (0,0,1), retract 5, thickness 2 gives (0,0,7).
                ProbePosition = Centroid + Vector * (Command.Retract + ActualThickness);
            }
            return ProbePosition;
        }
    }
}

/*
 * Builds a best-fit round slot from six input points and stores its measured centre, vector, axis,
 * width and length on the constructed slot. CommonPart does the work. When the math tools manager
 * is an IPCDMISMathToolsManager, it moves the theoretical values and each point's measured data
 * into a frame set by the theoretical vector, coordinate and current workplane, fits the slot
 * there, and maps the results back. Otherwise it copies theoretical values into the measured
 * fields. DoExecute and AddCommandToInternalList both run CommonPart first, so Draw and the
 * internal command read the values from its most recent run.
 */
namespace CytaVik.QuataBex
{
    using System.Collections.Generic;

    using CytaVik.Scripting;
    using CytaVik.Toolkit.Command;
    using CytaVik.Toolkit.Command.CommandData;
    using CytaVik.Toolkit.Features;
    using CytaVik.Toolkit.Execution;
    using CytaVik.Toolkit.Graphics;
    using CytaVik.Toolkit.MathTools;

    /// <summary>
    /// Evaluates the measured & theoretical Roundslot data, sets the calculated results
    /// into memory for future use, and generates the results in the command object.
    /// </summary>
    internal class ExecConstBfRoundslot : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand
    {
        /// <summary>
        /// Fields to hold the data & info associated with the command.
        /// </summary>
        private BasicPointInfo m_point1;
        /// <summary>
        /// The six points are passed to the fit in order, first to sixth.
        /// </summary>
        private BasicPointInfo m_point2;
        private BasicPointInfo m_point3;
        private BasicPointInfo m_point4;
        private BasicPointInfo m_point5;
        private BasicPointInfo m_point6;
        /// <summary>
        /// Holds the ids of the values CommonPart writes and the other methods read back.
        /// </summary>
        private RoundSlotInfo m_ConstructedRoundslot;

        /// <summary>
        /// The main command to execute.
        /// </summary>
        public IQuataBex Command { private get; set; }

        /// <summary>
        /// Gets or sets the execution manager associated with this command.
        /// </summary>
        public IExecutionManager ExecutionManager { private get; set; }

        /// <summary>
        /// Gets or sets the internal command creator.
        /// </summary>
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        /// <summary>
        /// Gets or sets the graphics manager.
        /// </summary>
        public IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// Gets the internal command visible to the user in the dialog.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecConstBfRoundslot"/> class.
        /// </summary>
        /// <param name="Point1">The first of six input points.</param>
        /// <param name="Point2">The (required) second of six input points.</param>
        /// <param name="Point3">The (required) third of six input points.</param>
        /// <param name="Point4">The (required) fourth of six input points.</param>
        /// <param name="Point5">The (required) fifth of six input points.</param>
        /// <param name="Point6">The sixth of six input points.</param>
        /// <param name="ConstructedRoundslot">The Roundslot constructed by this commmand.</param>
        public ExecConstBfRoundslot(BasicPointInfo Point1, BasicPointInfo Point2, BasicPointInfo Point3, BasicPointInfo Point4, BasicPointInfo Point5,
            BasicPointInfo Point6, RoundSlotInfo ConstructedRoundslot)
        {
            m_point1 = Point1;
            m_point2 = Point2;
            m_point3 = Point3;
            m_point4 = Point4;
            m_point5 = Point5;
            m_point6 = Point6;
            m_ConstructedRoundslot = ConstructedRoundslot;
        }

        /// <summary>
        /// Executes the command's calculations and makes resulting data
        /// available for future use.
        /// </summary>
        /// <returns>True if success.</returns>
        public bool DoExecute()
        {
            // Recomputes and stores the measured slot; there is no failure path, so the result is
            // always true.
            CommonPart();
            return true;
        }

        /// <summary>
        /// Adds the support commands to the internal list.
        /// </summary>
        /// <param name="CreatePCDCommand">Determines whether or not to create the wrapped command.</param>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Runs the fit before reading values, so the measured fields passed below come from
            // this call rather than a stale run.
            CommonPart();

            // When false, only the measured values are refreshed and no internal command or
            // alignment entry is created.
            if (CreatePCDCommand)
            {
                string ConstructedFeatureID = Command.Get<string>(m_ConstructedRoundslot.Id);

                string Point1ID = Command.Get<string>(m_point1.Id);
                string Point2ID = Command.Get<string>(m_point2.Id);
                string Point3ID = Command.Get<string>(m_point3.Id);
                string Point4ID = Command.Get<string>(m_point4.Id);
                string Point5ID = Command.Get<string>(m_point5.Id);
                string Point6ID = Command.Get<string>(m_point6.Id);

                // Theoretical values, including the report vector, use the theo conversions, while
                // measured values below use the target conversions.
                Point3 TheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_ConstructedRoundslot.TheoCoord);
                Point3 TheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_ConstructedRoundslot.TheoVector);
                Point3 TheoAxisVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_ConstructedRoundslot.TheoAxisVector);
                Point3 ReportVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_ConstructedRoundslot.ReportVector);

                Point3 MeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_ConstructedRoundslot.MeasCoord);
                Point3 MeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_ConstructedRoundslot.MeasVector);
                Point3 MeasAxisVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_ConstructedRoundslot.MeasAxisVector);

                double TheoLength = Command.Get<double>(m_ConstructedRoundslot.TheoLength);
                double MeasLength = Command.Get<double>(m_ConstructedRoundslot.MeasLength);
                double TheoWidth = Command.Get<double>(m_ConstructedRoundslot.TheoWidth);
                double MeasWidth = Command.Get<double>(m_ConstructedRoundslot.MeasWidth);

                // Arguments are positional: four theoretical vectors/coordinates, three measured
                // ones, the six point ids in order, then lengths before widths with theoretical
                // before measured in each pair.
                this.InternalCommand = this.InternalCommandCreator.AddConstBfRoundslot(m_ConstructedRoundslot.IsVisibleInDialog, ConstructedFeatureID,
                    TheoCoord, TheoVector, TheoAxisVector, ReportVector,
                    MeasCoord, MeasVector, MeasAxisVector,
                    Point1ID, Point2ID, Point3ID, Point4ID, Point5ID, Point6ID,
                    TheoLength, MeasLength, TheoWidth, MeasWidth);

                // Registers the constructed id as a feature first, then attaches the new internal
                // command under that same id.
                this.Command.InternalAligns.AddFeature(ConstructedFeatureID);
                this.Command.InternalAligns.AddCommand(ConstructedFeatureID, this.InternalCommand);
            }
        }

        /// <summary>
        /// Both DoExecute and AddCommandToInternalList call this, and it writes every measured
        /// field that Draw later reads.
        /// </summary>
        private void CommonPart()
        {
            // Theoretical position, direction and axis are converted to global coordinates before
            // any fitting.
            Point3 GlobalTheoCoord = LocalizeCoordinates.GetGlobalTargetCoord(this.Command, m_ConstructedRoundslot.TheoCoord);
            Point3 GlobalTheoVector = LocalizeCoordinates.GetGlobalTargetVector(this.Command, m_ConstructedRoundslot.TheoVector);
            Point3 GlobalTheoAxisVector = LocalizeCoordinates.GetGlobalTargetVector(this.Command, m_ConstructedRoundslot.TheoAxisVector);
            double TheoWidth = this.Command.Get<double>(m_ConstructedRoundslot.TheoWidth);
            double TheoLength = this.Command.Get<double>(m_ConstructedRoundslot.TheoLength);

            // The runtime type of the math tools manager decides between a real best fit and
            // copying theoretical values.
            if (Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
            {
                // The workplane setting is read as an object and cast to the Transform's workplane
                // enum.
                Transform.WorkPlanes wp = (Transform.WorkPlanes)ExecutionManager.PartProgramManager.CurrentSettings.Get("Workplane");
                // The frame is anchored at the global theoretical coordinate and oriented by the
                // global theoretical vector and workplane.
                var xform = new Transform(GlobalTheoVector, GlobalTheoCoord, wp);
                // Directions use IGNORE_POINT and positions use COORD; the same split applies when
                // mapping results back.
                var Point3Theo = xform.TransformPointForward(Transform.TransformOptions.IGNORE_POINT, GlobalTheoVector);
                var AxisTheo = xform.TransformPointForward(Transform.TransformOptions.IGNORE_POINT, GlobalTheoAxisVector);
                var CoordTheo = xform.TransformPointForward(Transform.TransformOptions.COORD, GlobalTheoCoord);

                // The list order matches the first to sixth point fields.
                List<IPoint> IpList = new List<IPoint>();
                IpList.Add(this.Command.CreateIPoint(m_point1));
                IpList.Add(this.Command.CreateIPoint(m_point2));
                IpList.Add(this.Command.CreateIPoint(m_point3));
                IpList.Add(this.Command.CreateIPoint(m_point4));
                IpList.Add(this.Command.CreateIPoint(m_point5));
                IpList.Add(this.Command.CreateIPoint(m_point6));

                foreach (IPoint point in IpList)
                {
                    // Each point's measured vector and centre are rewritten in place into the fit
                    // frame, so the fit sees points and theoretical values in one frame.
                    point.MeasVector = xform.TransformPointForward(Transform.TransformOptions.IGNORE_POINT, point.MeasVector);
                    // Contact points carry their position as a ball centre, others as a centroid,
                    // so only one of the two is moved per point.
                    if (point is IContactPoint)
                    {
                        (point as IContactPoint).MeasBallCenter = xform.TransformPointForward(Transform.TransformOptions.COORD, (point as IContactPoint).MeasBallCenter);
                    }
                    else
                    {
                        point.MeasCentroid = xform.TransformPointForward(Transform.TransformOptions.COORD, point.MeasCentroid);
                    }
                }

                // Requests a slot-type best fit object and treats it as IBestfitSlot.
                var bf = (Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager).CreateBestfit(FEATTYPE.F_SLOT) as IBestfitSlot;
                // Width precedes length here, unlike the internal command call; theoretical inputs
                // are the frame-transformed ones.
                bf.Initialize(IpList, MATHCALC.BESTFIT, SLOTTYPE.ROUND, Point3Theo, AxisTheo, CoordTheo, TheoWidth, TheoLength);
                // Must run before any Meas property of the fit is read.
                bf.DoMath();
                // Results are transformed back so the stored values are in the same global frame
                // as the inputs.
                var MeasCoord = xform.TransformPointBack(Transform.TransformOptions.COORD, bf.MeasCenter);
                var MeasVector = xform.TransformPointBack(Transform.TransformOptions.IGNORE_POINT, bf.MeasVector);
                var MeasAxis = xform.TransformPointBack(Transform.TransformOptions.IGNORE_POINT, bf.MeasLengthAxisVector);

                // These stored measured values are what Draw and AddCommandToInternalList read
                // afterwards.
                this.Command.Set(m_ConstructedRoundslot.MeasCoord, MeasCoord);
                this.Command.Set(m_ConstructedRoundslot.MeasVector, MeasVector);
                this.Command.Set(m_ConstructedRoundslot.MeasWidth, bf.MeasWidth);
                this.Command.Set(m_ConstructedRoundslot.MeasLength, bf.MeasLength);
                this.Command.Set(m_ConstructedRoundslot.MeasAxisVector, MeasAxis);
            }
            else
            {
                // Copies the stored theoretical values as they are, so the measured slot equals
                // the theoretical one.
                this.Command.Set(m_ConstructedRoundslot.MeasCoord, this.Command.Get(m_ConstructedRoundslot.TheoCoord));
                this.Command.Set(m_ConstructedRoundslot.MeasVector, this.Command.Get(m_ConstructedRoundslot.TheoVector));
                this.Command.Set(m_ConstructedRoundslot.MeasWidth, this.Command.Get(m_ConstructedRoundslot.TheoWidth));
                this.Command.Set(m_ConstructedRoundslot.MeasLength, this.Command.Get(m_ConstructedRoundslot.TheoLength));
                // The axis is the only value here taken from the globally converted form instead
                // of the raw stored value.
                this.Command.Set(m_ConstructedRoundslot.MeasAxisVector, GlobalTheoAxisVector);
            }
        }

        /// <summary>
        /// Draws the entity.
        /// </summary>
        void IDrawableToolkitCommand.Draw()
        {
            // When the slot is not drawable, nothing is drawn and no graphic element id is set.
            if (m_ConstructedRoundslot.IsDrawable)
            {
                DrawParams drawParams = new DrawParams()
                {
                    Color = System.Drawing.Color.Black
                };

                this.GraphicsMgr.SetDrawParams(drawParams);

                IQuataBex wrapped = this.Command;
                // Drawing uses the measured values, not the theoretical ones.
                Point3 MeasCoord = wrapped.Get<Point3>(m_ConstructedRoundslot.MeasCoord);
                Point3 MeasVector = wrapped.Get<Point3>(m_ConstructedRoundslot.MeasVector);
                Point3 MeasAxisVector = wrapped.Get<Point3>(m_ConstructedRoundslot.MeasAxisVector);
                double MeasLength = wrapped.Get<double>(m_ConstructedRoundslot.MeasLength);
                double Width = wrapped.Get<double>(m_ConstructedRoundslot.MeasWidth);
                string ConstructedFeatureLabel = wrapped.Get<string>(m_ConstructedRoundslot.Id);

                this.GraphicsMgr.DrawFeatureLabel(this.Command, MeasCoord, ConstructedFeatureLabel, MeasCoord);
                // Runs after the label is drawn and before the slot, so InternalCommand gets the
                // id of the latest element at that moment.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(this.GraphicsMgr));
                this.GraphicsMgr.DrawRoundslot(this.Command, MeasCoord, MeasVector, MeasAxisVector, MeasLength, Width);
            }
        }

        /// <summary>
        /// Creates the serializable form of this command.
        /// </summary>
        /// <returns>The serializable command built from the input points and the constructed Roundslot.</returns>
        public XmlAddToList ToSerializable()
        {
            // Only ids are serialized; measured values are not stored and come from running the
            // command again.
            return new XmlExecConstBfRoundslot(
                    m_point1.Id, m_point2.Id, m_point3.Id, m_point4.Id, m_point5.Id, m_point6.Id,
                    m_ConstructedRoundslot.Id);
        }
    }
}

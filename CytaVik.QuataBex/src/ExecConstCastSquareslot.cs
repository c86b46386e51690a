namespace CytaVik.QuataBex
{
    using CytaVik.Scripting;
    using CytaVik.Toolkit.Command;
    using CytaVik.Toolkit.Execution;
    using CytaVik.Toolkit.Graphics;
    using CytaVik.Toolkit.MathTools;

    /// <summary>
    /// Evaluates the measured & theoretical Squareslot data, sets the calculated results
    /// into memory for future use, and generates the results in the command object.
    /// </summary>
    internal class ExecConstCastSquareslot : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand
    {
        /// <summary>
        /// Fields to hold the data & info associated with the command.
        /// </summary>
        private SquareSlotInfo m_Original;
        private SquareSlotInfo m_Referenced;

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
        /// Initializes a new instance of the <see cref="ExecConstCastSquareslot"/> class.
        /// </summary>
        /// <param name="Original">The Squareslot that receives the measured data.</param>
        /// <param name="Referenced">The Squareslot whose measured data is copied.</param>
        public ExecConstCastSquareslot(SquareSlotInfo Original, SquareSlotInfo Referenced)
        {

            this.m_Original = Original;
            this.m_Referenced = Referenced;
        }

        /// <summary>
        /// Executes the command's calculations and makes resulting data
        /// available for future use.
        /// </summary>
        /// <returns>True if success.</returns>
        public bool DoExecute()
        {
            // The referenced slot's measured values are converted to global before being stored,
            // so the receiving slot holds global data.
            Point3 GlobalMeasCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Referenced.MeasCoord);
            Point3 GlobalMeasVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Referenced.MeasVector);
            Point3 GlobalMeasAxisVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Referenced.MeasAxisVector);
            // Length and width are scalars and are copied unchanged.
            double MeasLength = Command.Get<double>(m_Referenced.MeasLength);
            double MeasWidth = Command.Get<double>(m_Referenced.MeasWidth);

            // This overwrites any earlier measured values of the receiving slot.
            Command.Set(m_Original.MeasCoord, GlobalMeasCoord);
            Command.Set(m_Original.MeasVector, GlobalMeasVector);
            Command.Set(m_Original.MeasAxisVector, GlobalMeasAxisVector);
            Command.Set(m_Original.MeasLength, MeasLength);
            Command.Set(m_Original.MeasWidth, MeasWidth);

            return true;
        }

        /// <summary>
        /// Adds the support commands to the internal list.
        /// </summary>
        /// <param name="CreatePCDCommand">Determines whether or not to create the wrapped command.</param>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex wrapped = this.Command;

            if (!CreatePCDCommand)
            {
                return;
            }

            // Position and vectors come from the receiving slot, while ids, lengths and widths
            // come from the referenced slot.
            Point3 TheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Original.TheoCoord);
            Point3 TheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Original.TheoVector);
            Point3 TheoAxisVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Original.TheoAxisVector);
            // These read the values DoExecute stored, so DoExecute must run first for them to
            // reflect the copy.
            Point3 MeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Original.MeasCoord);
            Point3 MeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.MeasVector);
            Point3 MeasAxisVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.MeasAxisVector);
            Point3 ReportVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.ReportVector);

            string ConstructedFeatureID = wrapped.Get<string>(m_Original.Id);

            string ReferencedFeatureID = wrapped.Get<string>(m_Referenced.Id);
            double TheoLength = wrapped.Get<double>(m_Referenced.TheoLength);
            double MeasLength = wrapped.Get<double>(m_Referenced.MeasLength);
            double TheoWidth = wrapped.Get<double>(m_Referenced.TheoWidth);
            double MeasWidth = wrapped.Get<double>(m_Referenced.MeasWidth);

            // Arguments are positional: widths come before lengths here, theoretical before
            // measured, and the referenced id and the square-slot flag come last.
            this.InternalCommand = this.InternalCommandCreator.AddCastRoundslot(m_Original.IsVisibleInDialog, ConstructedFeatureID,
                TheoCoord, TheoVector, TheoAxisVector,
                MeasCoord, MeasVector, MeasAxisVector, ReportVector,
                TheoWidth, TheoLength, MeasWidth, MeasLength,
                ReferencedFeatureID, true);

            // The feature is registered under its id before the internal command is attached to
            // that same id.
            this.Command.InternalAligns.AddFeature(ConstructedFeatureID);
            this.Command.InternalAligns.AddCommand(ConstructedFeatureID, this.InternalCommand);
        }

        /// <summary>
        /// Draws the entity.
        /// </summary>
        void IDrawableToolkitCommand.Draw()
        {
            // When not drawable, nothing is drawn and no graphic element id is linked.
            if (m_Original.IsDrawable)
            {
                DrawParams drawParams = new DrawParams()
                {
                    Color = System.Drawing.Color.Black
                };

                this.GraphicsMgr.SetDrawParams(drawParams);

                IQuataBex wrapped = this.Command;
                Point3 MeasCoord = wrapped.Get<Point3>(m_Original.MeasCoord);
                Point3 MeasVector = wrapped.Get<Point3>(m_Original.MeasVector);
                Point3 MeasAxisVector = wrapped.Get<Point3>(m_Original.MeasAxisVector);
                double MeasLength = Command.Get<double>(m_Original.MeasLength);
                double Width = Command.Get<double>(m_Original.MeasWidth);
                string ConstructedFeatureLabel = wrapped.Get<string>(m_Original.Id);

                // The label is drawn first, so the last graphic element id picked up next belongs
                // to the label, not the slot.
                this.GraphicsMgr.DrawFeatureLabel(this.Command, MeasCoord, ConstructedFeatureLabel, MeasCoord);
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(this.GraphicsMgr));
                this.GraphicsMgr.DrawSquareslot(this.Command, MeasCoord, MeasVector, MeasAxisVector, MeasLength, Width);
            }
        }

        /// <summary>
        /// Not implemented.  This failure is allowed because this class is never
        /// used as a part of serialization.
        /// </summary>
        /// <returns>No need to implement.</returns>
        public XmlAddToList ToSerializable()
        {
            // Returns null, so callers must not expect serializable data from this command.
            return null;
        }
    }
}

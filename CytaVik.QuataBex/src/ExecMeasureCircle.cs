/*
 * Measures a circle feature. DoExecute turns the hits from BaseHoleHits into contact points in
 * global coordinates, and either has the machine measure them or simulates them at their
 * theoretical positions. DoAfterExecute fits a circle to those points and writes the measured
 * centre, vector and diameter back to the data dictionary. AddCommandToInternalList emits the
 * matching measure-circle block with its hits. Because the probe centre can travel only the hole
 * radius minus the probe radius, prehit and retract are clamped below that distance for the
 * duration of the measurement and restored afterwards: Adopt runs before Restore, and
 * m_Prehit/m_Retract carry the saved values between them. Draw and ProbePosition give the circle's
 * graphics and the probe's final position.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Exceptions;

namespace CytaVik.QuataBex
{
    public class ExecMeasureCircle : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, IDrawableToolkitCommand, ICommandMoveProbe
    {
        private MeasuredPointList m_DataPoints;  // Holds the measured points
        private CircleInfo m_circle;             // Structure defining the Component Resource tags         
        /// <summary>
        /// Clearance kept below ProbeMoveDistance when clamping prehit and retract; it is also the
        /// smallest travel accepted while executing.
        /// </summary>
        private const double eps = 0.010;
        #region IExecutionToolkitCommand Members
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// Set by AddCommandToInternalList and read by Draw to tie the drawn label to that command.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        public ExecMeasureCircle(CircleInfo circle)
        {
            m_circle = circle;
        }
        /// <summary>
        /// -1 means AdoptPrehit left Command.Prehit unchanged; any other value is the original
        /// prehit, to be put back by RestorePrehit.
        /// </summary>
        private double m_Prehit = -1;
        private double m_Retract = -1;

        public bool DoExecute()
        {
            // Checked only while executing. For example, theoretical diameter 4 and probe radius 2
            // give a travel of 0, which is below eps, so the command fails.
            if (ExecutionManager.IsExecuting() && ProbeMoveDistance < eps)
            {
                throw new ExecutionException(Command.ID + ": the measured circle is too small for the probe");
            }
            IDataDictionaryBase oDataDictionary = Command;

            // The clamped values stay on Command until DoAfterExecute restores them, so these two
            // calls must be paired with it.
            AdoptPrehit();
            AdoptRetract();

            double fDepth = oDataDictionary.Get<double>(m_circle.Depth.Id);
            Point3 oTheoTmpCoord;
            Point3 oTheoTmpVector;
            Point3 oMeasCoord;

            oTheoTmpCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);
            oTheoTmpVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);
            oMeasCoord = new Point3(oTheoTmpCoord - fDepth * oTheoTmpVector);

            // Zero thickness here, unlike the plane, which passes its actual thickness.
            m_DataPoints = new MeasuredPointList(Command.ProbeRadius, 0.0);

            BaseHoleHits oBaseHoleHits = new BaseHoleHits(Command, m_circle.Id);

            foreach (BasicHit oBasicHit in oBaseHoleHits.Hits)
            {
                // Each hit gets a fresh contact point, converted into global target coordinates
                // before it is measured.
                IPoint oMeasPoint = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
                oMeasPoint.TheoCentroid = LocalizeCoordinates.GetGlobalTargetCoord(Command, oBasicHit.Coord);
                oMeasPoint.TheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, oBasicHit.Vector);

                // With a DCC-capable manager, the machine measures the point and the AddConv
                // callback collects the result; otherwise the point is simulated at its
                // theoretical position.
                if (ExecutionManager is IDCCMeasurePoint)
                {
                    (ExecutionManager as IDCCMeasurePoint).DCCMeasurePoint(oMeasPoint,
                                                                           ExecutionManager.MoveSpeed,
                                                                           m_DataPoints.AddConv,
                                                                           Command);
                }
                else
                {
                    // The simulated ball centre lies one probe radius out along the theoretical
                    // vector; DoAfterExecute removes that offset again before fitting.
                    if (oMeasPoint is IContactPoint)
                    {
                        (oMeasPoint as IContactPoint).MeasBallCenter = oMeasPoint.TheoCentroid + Command.ProbeRadius * oMeasPoint.TheoVector;
                    }
                    else
                    {
                        oMeasPoint.MeasCentroid = oMeasPoint.TheoCentroid;
                    }

                    oMeasPoint.MeasVector = oMeasPoint.TheoVector;
                    m_DataPoints.Add(oMeasPoint);
                }
            }

            return true;
        }


        /// <summary>
        /// Explicit interface implementation, so it can only be called through
        /// IAfterExecutableToolkitCommand.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            IQuataBex oDataDictionary = Command;
            int iNumberOfPoints = oDataDictionary.Get<int>(m_circle.NumberOfPoints.Id);

            // Undoes the clamping done in DoExecute.
            RestorePrehit();
            RestoreRetract();


            // Moves each contact ball centre back by one probe radius along its measured vector. A
            // simulated point at theo + r·v therefore returns to its theoretical position.
            for (int i = 0; i < m_DataPoints.Count; ++i)
            {
                if (m_DataPoints[i] is IContactPoint)
                {
                    (m_DataPoints[i] as IContactPoint).MeasBallCenter -= Command.ProbeRadius * m_DataPoints[i].MeasVector;
                }
            }

            Point3 oTheoTmpCoord;
            Point3 oTheoTmpVector;
            double fDepth;
            Point3 oMeasCoord;

            oTheoTmpCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);

            oTheoTmpVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);
            fDepth = oDataDictionary.Get<double>(m_circle.Depth.Id);
            // The circle is measured at depth below its reference point. For example, coord
            // (0,0,10), vector (0,0,1) and depth 5 give (0,0,5), which seeds the fit.
            oMeasCoord = new Point3(oTheoTmpCoord - fDepth * oTheoTmpVector);

            // A circle is fitted only when the math tools manager is IPCDMISMathToolsManager;
            // otherwise the theoretical values are copied as measured.
            if (Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
            {
                IBestfitCircle oCircleFit = (Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager).CreateBestfit(FEATTYPE.CIRCLE) as IBestfitCircle;

                // Two-dimensional fit over a full 360 degrees, seeded with the depth point and the
                // theoretical vector.
                oCircleFit.Initialize(m_DataPoints, MATHCALC.MINIMUM_ACTUAL, false, MATHTYPE.IN2D, oMeasCoord, oTheoTmpVector, 360.0);
                oCircleFit.DoMath();

                // The fit lies at depth, so adding depth along the fitted vector stores the centre
                // back at reference level, reversing the shift made above.
                oDataDictionary.Set(m_circle.MeasCoord, oCircleFit.MeasCentroid + fDepth * oCircleFit.MeasVector);
                oDataDictionary.Set(m_circle.MeasVector, oCircleFit.MeasVector);
                oDataDictionary.Set(m_circle.MeasDiameter, oCircleFit.MeasDiameter);
            }
            else
            {
                oDataDictionary.Set(m_circle.MeasCoord, oDataDictionary.Get(m_circle.TheoCoord));
                oDataDictionary.Set(m_circle.MeasVector, oDataDictionary.Get(m_circle.TheoVector));
                oDataDictionary.Set(m_circle.MeasDiameter, oDataDictionary.Get(m_circle.TheoDiameter));
            }
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // The prehit emitted is the clamped one just set on Command; it is emitted only when
            // clamping actually happened.
            if (AdoptPrehit())
            {
                InternalCommandCreator.AddPrehit(false, ProbeMoveDistance - eps);
            }
            if (AdoptRetract())
            {
                InternalCommandCreator.AddRetract(false, ProbeMoveDistance - eps);
            }

            IQuataBex oCommand = Command;

            string sCircleId = oCommand.Get<string>(m_circle.Id);

            double fDepth;
            Point3 oTheoCoord;
            Point3 oTheoVector;
            Point3 oMeasCoord;
            Point3 oMeasVector;

            // Theoretical values are localized through the theoretical alignment, and the measured
            // ones below through the target alignment.
            oTheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_circle.TheoCoord);
            oTheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_circle.TheoVector);
            double fTheoDiameter = Command.Get<double>(m_circle.TheoDiameter);

            oMeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_circle.MeasCoord);
            oMeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_circle.MeasVector);
            double fMeasDiameter = oCommand.Get<double>(m_circle.MeasDiameter);

            fDepth = oCommand.Get<double>(m_circle.Depth.Id);

            int iNumberOfPoints = oCommand.Get<int>(m_circle.NumberOfPoints.Id);

            // Outside execution, the stored measured centre sits at reference level (as
            // DoAfterExecute writes it) and is moved to depth here to match the theoretical point
            // passed below; during execution it is passed as read.
            if (!Command.IsExecuting) oMeasCoord -= (fDepth * oMeasVector);

            // Kept so Draw can attach its graphic element id to this command.
            InternalCommand = InternalCommandCreator.AddMeasureCircle(m_circle.IsVisibleInDialog,
                                    sCircleId,
                                    oTheoCoord - fDepth * oTheoVector, oTheoVector, fTheoDiameter,
                                    oMeasCoord, oMeasVector, fMeasDiameter,
                                    iNumberOfPoints);

            BaseHoleHits oBaseHoleHits = new BaseHoleHits(Command, m_circle.Id);

            foreach (BasicHit oBasicHit in oBaseHoleHits.Hits)
            {
                // Each hit is localized by TheoAlign and emitted with its theoretical values
                // standing in for the measured ones as well.
                oTheoCoord = Command.TheoAlign.GetLocalizedPoint(oBasicHit.Coord);
                oTheoVector = Command.TheoAlign.GetLocalizedVector(oBasicHit.Vector);

                InternalCommandCreator.AddBasicHit(m_circle.IsVisibleInDialog, oTheoCoord, oTheoVector, oTheoCoord, oTheoVector);
            }

            InternalCommandCreator.EndMeasureFeature(m_circle.IsVisibleInDialog);
            // The restore emits the original prehit and retract only if they were clamped, closing
            // the sequence opened before the measure block.
            if (RestorePrehit())
            {
                InternalCommandCreator.AddPrehit(false, m_Prehit);
            }
            if (RestoreRetract())
            {
                InternalCommandCreator.AddRetract(false, m_Retract);
            }


            // Registers the circle id with the internal alignments after the commands have been
            // emitted.
            Command.InternalAligns.AddFeature(sCircleId);
        }

        /// <summary>
        /// Clamps retract to ProbeMoveDistance − eps and saves the original. For example, diameter
        /// 10 and probe radius 1 give a travel of 4 and a limit of 3.99: a retract of 5 is saved
        /// and set to 3.99 (returns true), while a retract of 2 is left alone (returns false). A
        /// second call before Restore would see the clamped value and reset the saved one to -1.
        /// </summary>
        bool AdoptRetract()
        {
            m_Retract = -1;

            if (Command.Retract > ProbeMoveDistance - eps)
            {
                m_Retract = Command.Retract;
                Command.Retract = ProbeMoveDistance - eps;
            }

            return m_Retract >= 0;
        }
        /// <summary>
        /// Same rule as AdoptRetract, applied to prehit.
        /// </summary>
        bool AdoptPrehit()
        {
            m_Prehit = -1;

            if (Command.Prehit > ProbeMoveDistance - eps)
            {
                m_Prehit = Command.Prehit;
                Command.Prehit = ProbeMoveDistance - eps;
            }

            return m_Prehit >= 0;
        }
        /// <summary>
        /// Puts back the saved retract only when one was saved; the result tells callers whether to
        /// emit a retract command.
        /// </summary>
        bool RestoreRetract()
        {
            if (m_Retract >= 0)
            {
                Command.Retract = m_Retract;
            }
            return m_Retract >= 0;
        }
        bool RestorePrehit()
        {
            if (m_Prehit >= 0)
            {
                Command.Prehit = m_Prehit;
            }
            return m_Prehit >= 0;
        }

        /// <summary>
        /// How far the probe centre can move from the circle axis: the hole radius minus the probe
        /// radius. For example, diameter 10 and probe radius 1 give 4.
        /// </summary>
        double ProbeMoveDistance
        {
            get
            {
                return Command.Get<double>(m_circle.TheoDiameter) / 2 - Command.ProbeRadius;
            }
        }
        public void Draw()
        {
            // Nothing is drawn unless the circle is marked drawable.
            if (m_circle.IsDrawable)
            {
                DrawParams oDrawParams = new DrawParams();
                oDrawParams.Color = System.Drawing.Color.Black;
                GraphicsMgr.SetDrawParams(oDrawParams);

                IQuataBex oClass = Command;
                Point3 oBasePoint;
                Point3 oNormal;
                double fDepth;
                string sCircleId;

                oBasePoint = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);
                oNormal = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);
                double dTheoDiameter = oClass.Get<double>(m_circle.TheoDiameter);

                fDepth = oClass.Get<double>(m_circle.Depth.Id);
                sCircleId = oClass.Get<string>(m_circle.Id);

                // The label and the circle sit at depth below the reference point, with the label
                // linked back to the reference point.
                Point3 oLabelPoint = new Point3(oBasePoint - fDepth * oNormal);

                GraphicsMgr.DrawFeatureLabel(Command, oLabelPoint, sCircleId, oBasePoint);
                // Must run right after the label is drawn, so the id taken is the label's and not
                // the circle's.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));

                GraphicsMgr.DrawCircle(Command, oLabelPoint, oNormal, dTheoDiameter, 0, 360);
            }

        }

        /// <summary>
        /// Only the id is serialized; the circle's data is read from the dictionary.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return new XmlExecMeasureCircle(m_circle.Id);
        }
        #endregion ICommand Members
        #region ICommandMoveProbe Members

        /// <summary>
        /// Returns the position after the last hit, moved out along that hit's vector by the
        /// current retract, or null when there are no hits. Hit coordinates are used as stored,
        /// without localization.
        /// </summary>
        public Point3 ProbePosition()
        {
            BaseHoleHits oBaseHoleHits = new BaseHoleHits(Command, m_circle.Id);

            if (oBaseHoleHits.Hits.Count == 0)
            {
                return null;
            }

            return oBaseHoleHits.Hits[oBaseHoleHits.Hits.Count - 1].Coord
                + Command.Retract * oBaseHoleHits.Hits[oBaseHoleHits.Hits.Count - 1].Vector;
        }
        #endregion
    }
}

/*
 * Builds a circle from four or six points. CommonPart fits a circle to the points through the math
 * tools manager and writes the measured centre, vector and diameter into the circle's entries.
 * When that manager is not the expected type, it copies the theoretical values instead.
 * AddCommandToInternalList runs the same calculation and, on request, builds an internal best-fit
 * circle command from localized values and registers it with InternalAligns. Draw shows the
 * theoretical circle with its label, and ToSerializable records the point and circle ids.
 */
using System.Collections.Generic;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using System.Drawing;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Summary description for ExecConstBfCircle.
    /// </summary>
    internal class ExecConstBfCircle : IExecutionToolkitCommand, IDrawableToolkitCommand
    {
        /// <summary>
        /// m_point1 to m_point4 are set by both constructors. m_point5 and m_point6 stay null with
        /// the four-point constructor, and those nulls select the four-point paths below.
        /// </summary>
        BasicPointInfo m_point1;
        BasicPointInfo m_point2;
        BasicPointInfo m_point3;
        BasicPointInfo m_point4;
        BasicPointInfo m_point5;
        BasicPointInfo m_point6;
        CircleInfo m_ConstructedCircle;

        /// <summary>
        /// Command, InternalCommandCreator and GraphicsMgr are write-only from outside and must be
        /// set before DoExecute, AddCommandToInternalList or Draw runs, because those methods use
        /// them directly.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        /// <summary>
        /// Assigned only when AddCommandToInternalList runs with CreatePCDCommand true; Draw passes
        /// on whatever value it holds at that moment.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        public ExecConstBfCircle(BasicPointInfo Point1, BasicPointInfo Point2, 
            BasicPointInfo Point3, BasicPointInfo Point4, CircleInfo ConstructedCircle)
        {
            m_point1 = Point1;
            m_point2 = Point2;
            m_point3 = Point3;
            m_point4 = Point4;
            m_ConstructedCircle = ConstructedCircle;
        }

        public ExecConstBfCircle(BasicPointInfo Point1, BasicPointInfo Point2, BasicPointInfo Point3,
            BasicPointInfo Point4, BasicPointInfo Point5, BasicPointInfo Point6, CircleInfo ConstructedCircle)
        {
            m_point1 = Point1;
            m_point2 = Point2;
            m_point3 = Point3;
            m_point4 = Point4;
            m_point5 = Point5;
            m_point6 = Point6;
            m_ConstructedCircle = ConstructedCircle;
        }

        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // The fit runs first, so the MeasCoord, MeasVector and MeasDiameter entries read below
            // hold the fitted or copied values.
            CommonPart();

			if (CreatePCDCommand)
			{
				string constructedCircle = Command.Get<string>(m_ConstructedCircle.Id);
				string pointId1 = Command.Get<string>(m_point1.Id);
				string pointId2 = Command.Get<string>(m_point2.Id);
				string pointId3 = Command.Get<string>(m_point3.Id);
				string pointId4 = Command.Get<string>(m_point4.Id);
				// A missing fifth or sixth point gives an empty id. These ids are only used in the
				// six-point branch, which runs only when both points exist.
				string pointId5 = m_point5 != null ? Command.Get<string>(m_point5.Id) : string.Empty;
				string pointId6 = m_point6 != null ? Command.Get<string>(m_point6.Id) : string.Empty;
				// Values are converted to local coordinates for the internal command, while
				// CommonPart works with global target values.
				Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_ConstructedCircle.TheoCoord);
				Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_ConstructedCircle.TheoVector);
				Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_ConstructedCircle.MeasCoord);
				Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_ConstructedCircle.MeasVector);
				double theoDia = Command.Get<double>(m_ConstructedCircle.TheoDiameter);
				double measDia = Command.Get<double>(m_ConstructedCircle.MeasDiameter);
                // The six-id list overload is chosen only when both extra points exist. A lone
                // fifth point still enters the fit in CommonPart but is not passed here, so the
                // command then names four points.
                if (m_point5 != null && m_point6 != null)
                {
                    List<string> listPointIds = new List<string>() { pointId1, pointId2, pointId3, pointId4, pointId5, pointId6 };
                    InternalCommand = InternalCommandCreator.AddConstBfCircle(m_ConstructedCircle.IsVisibleInDialog, constructedCircle,
                        theoCoord, theoVector, measCoord, measVector, theoDia, measDia, listPointIds);

                }
                else
                {
                    InternalCommand = InternalCommandCreator.AddConstBfCircle(m_ConstructedCircle.IsVisibleInDialog, constructedCircle,
                        theoCoord, theoVector, measCoord, measVector, pointId1, pointId2, pointId3, pointId4, theoDia, measDia);
                }
                // The circle id is registered as a feature first, and then the new command is
                // bound to it.
                Command.InternalAligns.AddFeature(constructedCircle);
                Command.InternalAligns.AddCommand(constructedCircle, InternalCommand);
			}
        } // endmethod AddToInternalCommandList

        private void CommonPart()
        {
            Point3 theoCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_ConstructedCircle.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_ConstructedCircle.TheoVector);
            // The fit needs the math tools manager to be an IPCDMISMathToolsManager; any other
            // manager type takes the else branch.
            if(Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager != null)
            {
                IBestfitCircle bestfit = (Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager).CreateBestfit(FEATTYPE.CIRCLE) as IBestfitCircle;
            List<Toolkit.Features.IPoint> pnts = new List<Toolkit.Features.IPoint>();
                pnts.Add(Command.CreateIPoint(m_point1));
                pnts.Add(Command.CreateIPoint(m_point2));
                pnts.Add(Command.CreateIPoint(m_point3));
                pnts.Add(Command.CreateIPoint(m_point4));
            // Each extra point is added on its own when it is non-null, so the fit uses 4, 5 or 6
            // points.
            if (m_point5 != null)
            {
                pnts.Add(Command.CreateIPoint(m_point5));
            }
            if (m_point6 != null)
            {
                    pnts.Add(Command.CreateIPoint(m_point6));
                }
                // Fits with average calculation around the theoretical centre and vector over 360
                // degrees. DoMath must follow Initialize before the Meas results are read.
                bestfit.Initialize(pnts, MATHCALC.AVERAGE, false, MATHTYPE.NONE, theoCoord, theoVector, 360);
                bestfit.DoMath();
                Command.Set(m_ConstructedCircle.MeasCoord, bestfit.MeasCentroid);
                Point3 projVector = VectorMath.ProjectVectorOnVector(theoVector, bestfit.MeasVector);
                // Scales the projected vector to unit length before storing it; for example, (0,
                // 0, 0.98) becomes (0, 0, 1).
                projVector.Normalize();
                Command.Set(m_ConstructedCircle.MeasVector, projVector);
                Command.Set(m_ConstructedCircle.MeasDiameter, bestfit.MeasDiameter);
            }
            else
            {
                // Without a suitable math manager, the measured entries are set equal to the
                // theoretical ones.
                Command.Set(m_ConstructedCircle.MeasCoord, theoCoord);
                Command.Set(m_ConstructedCircle.MeasVector, theoVector);
                Command.Set(m_ConstructedCircle.MeasDiameter, Command.Get(m_ConstructedCircle.TheoDiameter));
            }
        }  // endmethod CommonPart

        public void Draw()
        {
            // Only the theoretical geometry is drawn, in black.
            if(m_ConstructedCircle.IsDrawable)
            {
                DrawParams drawParams = new DrawParams();
                drawParams.Color = Color.Black;
                this.GraphicsMgr.SetDrawParams(drawParams);
                IQuataBex command = this.Command;
                Point3 theoCoord = command.Get<Point3>(m_ConstructedCircle.TheoCoord);
                Point3 theoVector = command.Get<Point3>(m_ConstructedCircle.TheoVector);
                double theoDiameter = command.Get<double>(m_ConstructedCircle.TheoDiameter);
                string id = command.Get<string>(m_ConstructedCircle.Id);
                GraphicsMgr.DrawFeatureLabel(Command, theoCoord, id, theoCoord);
                // Runs after the label is drawn and before the circle, so the element id stored on
                // InternalCommand is the last one recorded after the label.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                GraphicsMgr.DrawCircle(Command, theoCoord, theoVector, theoDiameter, 0, 360);
            }
        }

        public XmlAddToList ToSerializable()
        {
            // Six ids are written only when both extra points exist. Otherwise the fifth and sixth
            // slots are empty strings, matching the four-point constructor.
            if(m_point5 != null && m_point6 != null)
            {
                return new XmlExecConstBfCircle(
                    m_point1.Id,
                    m_point2.Id,
                    m_point3.Id,
                    m_point4.Id,
                    m_point5.Id,
                    m_point6.Id,
                    m_ConstructedCircle.Id
                    );
            }
            return new XmlExecConstBfCircle(
                m_point1.Id,
                m_point2.Id,
                m_point3.Id,
                m_point4.Id,
                string.Empty,
                string.Empty,
                m_ConstructedCircle.Id);
        }
    } // endclass ExecConstBfCircle
} // end namespace CytaVik.QuataBex

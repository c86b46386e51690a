/*
 * Fits a plane to four measured points and writes its measured centroid and normal into the
 * plane's entries on Command. DoExecute and AddCommandToInternalList both run that fit first, so
 * measured values are current before they are read. When asked, AddCommandToInternalList also
 * builds an internal command and registers it under the plane's label. Draw later reuses that
 * command reference.
 */
using System.Collections.Generic;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class ExecConstBfPlane : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand
    {
        /// <summary>
        /// These are set from outside before any method runs, and the private getters limit reading
        /// them to this class.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        /// <summary>
        /// This is assigned only in AddCommandToInternalList when CreatePCDCommand is true, and
        /// Draw tags its graphics with it.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        private PlaneInfo Plane { get; set; }
        private BasicPointInfo Point1 { get; set; }
        private BasicPointInfo Point2 { get; set; }
        private BasicPointInfo Point3 { get; set; }
        private BasicPointInfo Point4 { get; set; }

        public ExecConstBfPlane(PlaneInfo Plane, BasicPointInfo Point1, BasicPointInfo Point2, BasicPointInfo Point3, BasicPointInfo Point4)
        {
            this.Plane = Plane;
            this.Point1 = Point1;
            this.Point2 = Point2;
            this.Point3 = Point3;
            this.Point4 = Point4;
        }
        public bool DoExecute()
        {
            CommonPart();
            return true;
        }
        /// <summary>
        /// Without the checked math tools manager, no fit runs and the measured values equal the
        /// theoretical ones converted to the global target frame.
        /// </summary>
        private void CommonPart() 
        {
            Point3 FinalMeasCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, Plane.TheoCoord);
            Point3 FinalMeasVector = LocalizeCoordinates.GetGlobalTargetVector(Command, Plane.TheoVector);

            if (Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
            {

                // The four points are fitted with MATHCALC.CON, and the globally converted
                // theoretical normal is passed in with them.
                IBestfitPlane m_Bestfit = (Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager).CreateBestfit(FEATTYPE.PLANE) as IBestfitPlane;
                List<IPoint> Points = new List<IPoint>();
                Points.Add(Command.CreateIPoint(Point1));
                Points.Add(Command.CreateIPoint(Point2));
                Points.Add(Command.CreateIPoint(Point3));
                Points.Add(Command.CreateIPoint(Point4));

                m_Bestfit.Initialize(Points, MATHCALC.CON, FinalMeasVector);
                m_Bestfit.DoMath();

                Command.Set(Plane.MeasCoord, m_Bestfit.MeasCentroid);
                // A fitted normal can point either way, so this keeps it on the theoretical side.
                // For example, a fit of (0,0,-1) against (0,0,1) gives a dot of -1, so (0,0,1) is
                // stored.
                if (m_Bestfit.MeasVector.Dot(FinalMeasVector) < 0)
                {
                    Command.Set(Plane.MeasVector, -m_Bestfit.MeasVector);
                }
                else
                {
                    Command.Set(Plane.MeasVector, m_Bestfit.MeasVector);
                }
                

            }

            else
            {
                Command.Set(Plane.MeasCoord, FinalMeasCoord);
                Command.Set(Plane.MeasVector, FinalMeasVector);
            }
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // The fit runs first so that the local measured coordinate and vector read below hold
            // fresh results.
            CommonPart();
            if (CreatePCDCommand)
            {
                Point3 CoordTheo = LocalizeCoordinates.GetLocalTheoCoord(Command, Plane.TheoCoord);
                Point3 VectorTheo = LocalizeCoordinates.GetLocalTheoVector(Command, Plane.TheoVector);
                Point3 CoordMeas = LocalizeCoordinates.GetLocalTargetCoord(Command, Plane.MeasCoord);
                Point3 VectorMeas = LocalizeCoordinates.GetLocalTargetVector(Command, Plane.MeasVector);

                // The plane's label names both the internal command and its alignment feature.
                string FinalLabel = Command.Get<string>(Plane.Id);
                string P1 = Command.Get<string>(Point1.Id);
                string P2 = Command.Get<string>(Point2.Id);
                string P3 = Command.Get<string>(Point3.Id);
                string P4 = Command.Get<string>(Point4.Id);

                InternalCommand = InternalCommandCreator.AddConstBfPlane(Plane.IsVisibleInDialog, FinalLabel, CoordTheo, VectorTheo, CoordMeas, VectorMeas, P1, P2, P3, P4);

                // The feature is registered before its command is added under the same label.
                Command.InternalAligns.AddFeature(FinalLabel);
                Command.InternalAligns.AddCommand(FinalLabel, InternalCommand);
            }
        }

        void IDrawableToolkitCommand.Draw()
        {
            if (Plane.IsDrawable)
            {
                Point3 p = Command.Get<Point3>(Plane.MeasCoord);
                string FinalLabel = Command.Get<string>(Plane.Id);
                GraphicsMgr.DrawFeatureLabel(Command, p, FinalLabel, p);
                // This is read right after DrawFeatureLabel, so the last graphic element id comes
                // from the label drawing.
                GraphicUtilities.SetGraphicElementId(InternalCommand,GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                
                GraphicsMgr.DrawPoint(Command, p, 1);


            }
        }

        /// <summary>
        /// Only the Ids of the plane and its four points are kept, not their current values.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return new XmlExecConstBfPlane(Plane.Id, Point1.Id, Point2.Id, Point3.Id, Point4.Id);
        }
    }
}

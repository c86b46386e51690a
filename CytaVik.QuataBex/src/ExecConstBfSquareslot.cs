/*
 * Fits a rectangular slot to eight measured points and stores its measured center, normal, length
 * axis, width and length in the slot's entries. The fit runs in a local frame built from the
 * slot's theoretical position, normal and the current workplane. Points go into that frame first,
 * and results come back out before being stored. DoExecute and AddCommandToInternalList both run
 * the fit first. AddCommandToInternalList can then build an internal command from local values,
 * which Draw uses to tag the drawn label.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Features;
using static CytaVik.Toolkit.MathTools.Transform;
using CytaVik.Toolkit.Managers;

namespace CytaVik.QuataBex
{
    class ExecConstBfSquareslot : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand
    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// These are the eight input points in fit order; m_ConstructedSquareslot holds the entries
        /// that receive the results.
        /// </summary>
        private BasicPointInfo m_point1;
        private BasicPointInfo m_point2;
        private BasicPointInfo m_point3;
        private BasicPointInfo m_point4;
        private BasicPointInfo m_point5;
        private BasicPointInfo m_point6;
        private BasicPointInfo m_point7;
        private BasicPointInfo m_point8;
        private SquareSlotInfo m_ConstructedSquareslot;

        public ExecConstBfSquareslot(BasicPointInfo Point1, BasicPointInfo Point2, BasicPointInfo Point3, BasicPointInfo Point4,
                                      BasicPointInfo Point5, BasicPointInfo Point6, BasicPointInfo Point7, BasicPointInfo Point8, 
                                      SquareSlotInfo ConstructedSquareslot)
        {
            m_point1 = Point1;
            m_point2 = Point2;
            m_point3 = Point3;
            m_point4 = Point4;
            m_point5 = Point5;
            m_point6 = Point6;
            m_point7 = Point7;
            m_point8 = Point8;
            m_ConstructedSquareslot = ConstructedSquareslot;
        }
        /// <summary>
        /// This always returns true, since the outcome lives in the slot's measured entries rather
        /// than in the return value.
        /// </summary>
        public bool DoExecute()
        {
            CommonPart();
            return true;
        }
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // The fit runs first so that the measured coordinate, vectors, width and length read
            // below are current.
            CommonPart();
            if (CreatePCDCommand)
            {
                string FinalLabel = Command.Get<string>(m_ConstructedSquareslot.Id);
                string P1 = Command.Get<string>(m_point1.Id);
                string P2 = Command.Get<string>(m_point2.Id);
                string P3 = Command.Get<string>(m_point3.Id);
                string P4 = Command.Get<string>(m_point4.Id);
                string P5 = Command.Get<string>(m_point5.Id);
                string P6 = Command.Get<string>(m_point6.Id);
                string P7 = Command.Get<string>(m_point7.Id);
                string P8 = Command.Get<string>(m_point8.Id);


                // The report vector is localized like the other theoretical vectors, but it has no
                // measured counterpart.
                Point3 CoordTheo = LocalizeCoordinates.GetLocalTheoCoord(Command, m_ConstructedSquareslot.TheoCoord);
                Point3 VectorTheo = LocalizeCoordinates.GetLocalTheoVector(Command, m_ConstructedSquareslot.TheoVector);
                Point3 AxisVectorTheo = LocalizeCoordinates.GetLocalTheoVector(Command, m_ConstructedSquareslot.TheoAxisVector);
                Point3 ReportVectorTheo = LocalizeCoordinates.GetLocalTheoVector(Command, m_ConstructedSquareslot.ReportVector);

                Point3 CoordMeas = LocalizeCoordinates.GetLocalTargetCoord(Command, m_ConstructedSquareslot.MeasCoord);
                Point3 VectorMeas = LocalizeCoordinates.GetLocalTargetVector(Command, m_ConstructedSquareslot.MeasVector);
                Point3 AxisVectorMeas = LocalizeCoordinates.GetLocalTargetVector(Command, m_ConstructedSquareslot.MeasAxisVector);

                // Lengths and widths are scalars, so they pass through without any frame
                // conversion.
                double LengthTheo = Command.Get<double>(m_ConstructedSquareslot.TheoLength);
                double LengthMeas= Command.Get<double>(m_ConstructedSquareslot.MeasLength);

                double WidthTheo= Command.Get<double>(m_ConstructedSquareslot.TheoWidth);
                double WidthMeas = Command.Get<double>(m_ConstructedSquareslot.MeasWidth);

                InternalCommand = InternalCommandCreator.AddConstBfSquareslot(m_ConstructedSquareslot.IsVisibleInDialog, 
                                FinalLabel, CoordTheo, VectorTheo, AxisVectorTheo, ReportVectorTheo, CoordMeas, 
                                VectorMeas, AxisVectorMeas, P1, P2, P3, P4, P5, P6, P7, P8, LengthTheo, LengthMeas,
                                WidthTheo, WidthMeas);

                // The feature is registered before its command is added under the same label.
                Command.InternalAligns.AddFeature(FinalLabel);
                Command.InternalAligns.AddCommand(FinalLabel, InternalCommand);


            }

        }
        /// <summary>
        /// The method fits only when the math tools manager implements the checked interface;
        /// otherwise it copies theoretical values into the measured entries.
        /// </summary>
        private void CommonPart()
        {
            Point3 FinalMeasCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_ConstructedSquareslot.TheoCoord);
            Point3 FinalMeasVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_ConstructedSquareslot.TheoVector);
            Point3 FinalMeasAxisVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_ConstructedSquareslot.TheoAxisVector);
            // The theoretical width and length are used as starting values for the fit.
            double FinalMeasWidth = Command.Get<double>(m_ConstructedSquareslot.TheoWidth);
            double FinalMeasLength = Command.Get<double>(m_ConstructedSquareslot.TheoLength);
            if (Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
            {
                WorkPlanes ws = (WorkPlanes)ExecutionManager.PartProgramManager.CurrentSettings.Get("Workplane");
                // The fit frame is built from the theoretical normal and center in the global
                // target frame, plus the current workplane setting.
                Transform trans = new Transform(FinalMeasVector, FinalMeasCoord, ws);
                // Directions use RotationOnly and positions use All, because applying the frame
                // offset to a direction would change it.
                Point3 localvector = trans.TransformPointForward(Transform.TransformOptions.RotationOnly, FinalMeasVector);
                Point3 localaxisvector = trans.TransformPointForward(Transform.TransformOptions.RotationOnly, FinalMeasAxisVector);
                Point3 localcenter = trans.TransformPointForward(Transform.TransformOptions.All, FinalMeasCoord);

                List<IPoint> Points =new List<IPoint>();
                Points.Add(Command.CreateIPoint(m_point1));
                Points.Add(Command.CreateIPoint(m_point2));
                Points.Add(Command.CreateIPoint(m_point3));
                Points.Add(Command.CreateIPoint(m_point4));
                Points.Add(Command.CreateIPoint(m_point5));
                Points.Add(Command.CreateIPoint(m_point6));
                Points.Add(Command.CreateIPoint(m_point7));
                Points.Add(Command.CreateIPoint(m_point8));
                // Each point is moved into the fit frame. A contact point has its ball center
                // moved, and any other point has its centroid moved. Its vector is rotated in both
                // cases.
                foreach (IPoint p in Points)
                {
                    p.MeasVector = trans.TransformPointForward(Transform.TransformOptions.RotationOnly, p.MeasVector);
                    if (p is IContactPoint)
                    {
                        (p as IContactPoint).MeasBallCenter = trans.TransformPointForward(Transform.TransformOptions.All, (p as IContactPoint).MeasBallCenter);
                    }
                    else
                    {
                        p.MeasCentroid = trans.TransformPointForward(Transform.TransformOptions.All, p.MeasCentroid);
                    }
                    
                }

                IBestfitSlot m_Bestfit = (Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager).CreateBestfit(FEATTYPE.SLOT) as IBestfitSlot;
                // The fit is rectangular (SLOTTYPE.REC) and is seeded with the local normal, axis,
                // center and theoretical width and length.
                m_Bestfit.Initialize(Points, MATHCALC.CON, SLOTTYPE.REC, localvector, localaxisvector, localcenter, FinalMeasWidth, FinalMeasLength);
                m_Bestfit.DoMath();
                // The results are taken back out of the fit frame with the same split: All for the
                // center and RotationOnly for both vectors.
                Point3 finalmeascoord = trans.TransformPointBack(Transform.TransformOptions.All, m_Bestfit.MeasCenter);
                Point3 finalmeasvector = trans.TransformPointBack(Transform.TransformOptions.RotationOnly, m_Bestfit.MeasVector);
                Point3 finalmeasaxisvector = trans.TransformPointBack(Transform.TransformOptions.RotationOnly, m_Bestfit.MeasLengthAxisVector);

                Command.Set(m_ConstructedSquareslot.MeasCoord, finalmeascoord);
                Command.Set(m_ConstructedSquareslot.MeasVector, finalmeasvector);
                // Width and length are stored as the fit returns them, since frame changes do not
                // alter scalars.
                Command.Set(m_ConstructedSquareslot.MeasWidth, m_Bestfit.MeasWidth);
                Command.Set(m_ConstructedSquareslot.MeasLength, m_Bestfit.MeasLength);
                Command.Set(m_ConstructedSquareslot.MeasAxisVector, finalmeasaxisvector);
            }

            else
            {
                // The coordinate, vector, width and length are copied straight from the
                // theoretical entries. Only the axis vector uses the globally converted value
                // computed above.
                Command.Set(m_ConstructedSquareslot.MeasCoord, Command.Get(m_ConstructedSquareslot.TheoCoord));
                Command.Set(m_ConstructedSquareslot.MeasVector, Command.Get(m_ConstructedSquareslot.TheoVector));
                Command.Set(m_ConstructedSquareslot.MeasWidth, Command.Get(m_ConstructedSquareslot.TheoWidth));
                Command.Set(m_ConstructedSquareslot.MeasLength, Command.Get(m_ConstructedSquareslot.TheoLength));
                Command.Set(m_ConstructedSquareslot.MeasAxisVector, FinalMeasAxisVector);
            }
        }

        void IDrawableToolkitCommand.Draw()
        {
            // Nothing is drawn unless the slot is drawable. When it is, the draw color is set to
            // black before drawing.
            if (m_ConstructedSquareslot.IsDrawable)
            {
                DrawParams parms = new DrawParams();
                parms.Color = System.Drawing.Color.Black;
                GraphicsMgr.SetDrawParams(parms);

                IQuataBex myCommand = Command;
                // Drawing reads the measured entries, so it shows whatever the last fit or copy
                // stored.
                Point3 MeasCoord = Command.Get<Point3>(m_ConstructedSquareslot.MeasCoord);
                Point3 MeasVector = Command.Get<Point3>(m_ConstructedSquareslot.MeasVector);
                Point3 MeasAxisVector = Command.Get<Point3>(m_ConstructedSquareslot.MeasAxisVector);

                double MeasLength = myCommand.Get<double>(m_ConstructedSquareslot.MeasLength);
                double MeasWidth = myCommand.Get<double>(m_ConstructedSquareslot.MeasWidth);

                string FinalLabel = myCommand.Get<string>(m_ConstructedSquareslot.Id);
                GraphicsMgr.DrawFeatureLabel(Command, MeasCoord, FinalLabel, MeasCoord);
                // This is read right after DrawFeatureLabel, so the last graphic element id comes
                // from the label drawing and not from the slot shape.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                GraphicsMgr.DrawSquareslot(Command, MeasCoord, MeasVector, MeasAxisVector, MeasLength, MeasWidth);



            }
        }

        /// <summary>
        /// Only Ids are kept: the eight point Ids in order, followed by the slot's own Id.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return new XmlExecConstBfSquareslot(m_point1.Id, m_point2.Id, m_point3.Id, m_point4.Id,
                m_point5.Id, m_point6.Id, m_point7.Id, m_point8.Id, m_ConstructedSquareslot.Id);
        }
    }
}

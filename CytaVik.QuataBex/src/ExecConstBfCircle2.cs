/*
 * Builds a best-fit circle from a list of point features and stores its measured center, vector
 * and diameter in the command's data. CommonPart does the calculation. DoExecute runs only that
 * step, while AddCommandToInternalList runs it and then, when asked, also creates an internal
 * best-fit circle command from local values and registers it with InternalAligns. Draw renders the
 * theoretical circle and its label and ties the label's graphic element to InternalCommand.
 * InternalCommand is only set once AddCommandToInternalList has run with CreatePCDCommand true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Graphics;

namespace CytaVik.QuataBex
{
    class ExecConstBfCircle2 : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand
    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }

        #region Properties private
        private List<BasicPointInfo> Points { get; set; }
        private CircleInfo ConstructedCircle { get; set; }
        public IToolkitCommand InternalCommand { get; private set; }
        #endregion

        /// <summary>
        /// The params array keeps the caller's order in Points. Fitting uses that order, and so do
        /// the point names passed to the internal command.
        /// </summary>
        public ExecConstBfCircle2(CircleInfo constructedCircle, params BasicPointInfo[] points)
        {
            ConstructedCircle = constructedCircle;
            Points = points.ToList();
        }

        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            CommonPart();
            if (CreatePCDCommand)
            {
                // The string stored under each Id is used as the feature name, both for the
                // internal command and for registering it with InternalAligns.
                string constData = Command.Get<string>(ConstructedCircle.Id);
                List<string> points = new List<string>();
                foreach (var item in Points)
                {
                    string mpiData = Command.Get<string>(item.Id);
                    points.Add(mpiData);
                }

                // CommonPart has just written the measured values, so the measured coordinate,
                // vector and diameter read in this block are the freshly fitted ones, converted
                // here to local form.
                Point3 csTheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, ConstructedCircle.TheoCoord);
                Point3 csTheoVec = LocalizeCoordinates.GetLocalTheoVector(Command, ConstructedCircle.TheoVector);

                Point3 csMeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, ConstructedCircle.MeasCoord);
                Point3 csMeasVec = LocalizeCoordinates.GetLocalTargetVector(Command, ConstructedCircle.MeasVector);

                double theoDia = Command.Get<double>(ConstructedCircle.TheoDiameter);
                double measDia = Command.Get<double>(ConstructedCircle.MeasDiameter);

                InternalCommand = InternalCommandCreator.AddConstBfCircle(ConstructedCircle.IsVisibleInDialog, constData, csTheoCoord, csTheoVec, csMeasCoord, csMeasVec, theoDia, measDia, points);

                // Registers the feature name first and then attaches the new command under that
                // same name.
                Command.InternalAligns.AddFeature(constData);
                Command.InternalAligns.AddCommand(constData, InternalCommand);
            }
        }

        private void CommonPart()
        {
            // The nominal center and vector, in global form, serve both as the starting values for
            // the fit and as the result when no fit can be done.
            Point3 targetCad = LocalizeCoordinates.GetGlobalTargetCoord(Command, ConstructedCircle.TheoCoord);
            Point3 vectorCad = LocalizeCoordinates.GetGlobalTargetVector(Command, ConstructedCircle.TheoVector);
            // A least-squares fit is only done when the math tools manager implements
            // IPCDMISMathToolsManager. Otherwise the measured values are copied from the nominal
            // ones, and the diameter from TheoDiameter.
            if (Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
            {
                var me = (Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager).CreateBestfit(FEATTYPE.fcirLSQ);
                IBestfitCircle cir = me as IBestfitCircle;
                List<IPoint> list = new List<IPoint>();
                foreach (BasicPointInfo point in Points)
                {
                    list.Add(Command.CreateIPoint(point));
                }
                // Each point feature is turned into an IPoint through the command before fitting,
                // and the nominal center and vector are passed in as well.
                cir.Initialize(list, MATHCALC.CALC_NOM, false, MATHTYPE.e3D, targetCad, vectorCad, 360);
                cir.DoMath();

                Command.Set<Point3>(ConstructedCircle.MeasCoord, cir.MeasCentroid);
                // The fitted normal is combined with the nominal vector through
                // ProjectVectorOnVector and then scaled to unit length before it is stored.
                Point3 vc = VectorMath.ProjectVectorOnVector(vectorCad, cir.MeasVector);
                vc.Normalize();
                Command.Set<Point3>(ConstructedCircle.MeasVector, vc);
                Command.Set<double>(ConstructedCircle.MeasDiameter, cir.MeasDiameter);
            }
            else
            { 
                Command.Set<Point3>(ConstructedCircle.MeasCoord, targetCad);
                Command.Set<Point3>(ConstructedCircle.MeasVector, vectorCad);
                Command.Set<double>(ConstructedCircle.MeasDiameter, Command.Get<double>(ConstructedCircle.TheoDiameter));
            }
       }

        /// <summary>
        /// Nothing is drawn unless the circle is marked drawable. The label and the circle use the
        /// theoretical values and are drawn in black.
        /// </summary>
        public void Draw()
        {
            if (ConstructedCircle.IsDrawable)
            {
                DrawParams drawParams = new DrawParams();
                drawParams.Color = System.Drawing.Color.Black;
                GraphicsMgr.SetDrawParams(drawParams);
                IQuataBex comm = Command;
                Point3 theoCoord = comm.Get<Point3>(ConstructedCircle.TheoCoord);
                Point3 theoVector = comm.Get<Point3>(ConstructedCircle.TheoVector);
                double diameter = comm.Get<double>(ConstructedCircle.TheoDiameter);
                string circleTag = comm.Get<string>(ConstructedCircle.Id);
                GraphicsMgr.DrawFeatureLabel(Command, theoCoord, circleTag, theoCoord);
                // GetLastGraphicElementId is read right after the label is drawn and before the
                // circle, so it is the label's element that gets linked to InternalCommand.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                this.GraphicsMgr.DrawCircle(Command, theoCoord, theoVector, diameter, 0.0, 360.0);
            }
        }

        /// <summary>
        /// Returns null, so this command contributes nothing to XML list serialization.
        /// </summary>
        public XmlAddToList ToSerializable() { return null; }
    }
}

/*
 * Projects a referenced point onto a plane and stores the result as the measured coordinate of
 * another point. CommonPart writes the projected coordinate, and uses the plane's normalized
 * normal as that point's measured vector. DoExecute runs only CommonPart. AddCommandToInternalList
 * also builds and registers an internal command, but only when its flag is set. Draw reads the
 * stored coordinate and tags the label with InternalCommand.
 */
using System;
using System.Drawing;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class ExecProjectPointOnPlane : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand
    {
        /// <summary>
        /// Point whose measured coordinate and vector this command writes.
        /// </summary>
        BasicPointInfo m_Original;
        /// <summary>
        /// Point that is projected.
        /// </summary>
        BasicPointInfo m_Referenced;
        /// <summary>
        /// Plane that supplies the point and normal for the projection.
        /// </summary>
        PlaneInfo m_plane;

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        public ExecProjectPointOnPlane(BasicPointInfo Original, PlaneInfo plane_info, BasicPointInfo Referenced)
        {
            m_Original = Original;
            m_plane = plane_info;
            m_Referenced = Referenced;
        }

        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        void CommonPart()
        {
            //get the point to be projected
            Point3 point = Command.Get<Point3>(m_Referenced.MeasCoord);
            Point3 n_vect = Command.Get<Point3>(m_Referenced.MeasVector);

            //get the plane's representaion
            Point3 a_point = Command.Get<Point3>(m_plane.MeasCoord);
            Point3 n_point = Command.Get<Point3>(m_plane.MeasVector);
            // The normalized normal is used for the projection and is also stored as the point's
            // measured vector. The circle variant stores the plane's raw vector instead.
            n_point.Normalize();
            point = VectorMath.ProjectPointOnPlane(a_point, n_point, point);
            Command.Set(m_Original.MeasCoord, point);
            Command.Set(m_Original.MeasVector, n_point);

            Point3 theo_coord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Original.TheoCoord);
            Point3 theo_vect = LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.MeasVector);
        }

        #region IScriptingToolkitCommand Members

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            CommonPart();

            // When the flag is false, the measured values are still updated, but no internal
            // command is created or registered and InternalCommand is left unchanged.
            if (CreatePCDCommand)
            {
                Point3 theo_coord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Original.TheoCoord);
                Point3 theo_vect = LocalizeCoordinates.GetLocalTheoVector(Command, m_Original.TheoVector);
                Point3 meas_coord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Original.MeasCoord);
                Point3 meas_vect = LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.MeasVector);

                string id = Command.Get<string>(m_Original.Id);
                string referenced_id = Command.Get<string>(m_Referenced.Id);
                string plane_id = Command.Get<string>(m_plane.Id);

                // Theoretical values come from the original point's own fields; measured values
                // come from what CommonPart wrote.
                InternalCommand = InternalCommandCreator.AddConstProjectPoint(m_Original.IsVisibleInDialog,
                    id, theo_coord, theo_vect, meas_coord, meas_vect, referenced_id, plane_id);
                Command.InternalAligns.AddFeature(id);
                Command.InternalAligns.AddCommand(id, InternalCommand);
            }
        }

        #endregion

        #region IDrawableToolkitCommand Members

        void IDrawableToolkitCommand.Draw()
        {
            if (m_Original.IsDrawable)
            {
                DrawParams dp = new DrawParams();
                dp.Color = Color.Black;
                GraphicsMgr.SetDrawParams(dp);
                IQuataBex vwmp = Command;
                // The stored coordinate is used directly, without the global conversion the circle
                // variant applies.
                Point3 proj_coord = vwmp.Get<Point3>(m_Original.MeasCoord);
                string id = vwmp.Get<string>(m_Original.Id);
                GraphicsMgr.DrawFeatureLabel(Command, proj_coord, id, proj_coord);
                // InternalCommand is assigned only when AddCommandToInternalList runs with its
                // flag set.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                // Draws the projected point with size 1.0.
                GraphicsMgr.DrawPoint(Command, proj_coord, 1.0);
			}
        }

        #endregion

        #region IScriptingCommand Members

        /// <summary>
        /// Only the three ids are serialized; no coordinates are stored.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return new XmlExecProjectPointOnPlane(m_Original.Id, m_Referenced.Id, m_plane.Id);
        }

        #endregion

    }
}

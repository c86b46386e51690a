/*
 * Projects a referenced circle onto a plane and stores the result as the measured values of
 * another circle. The new centre is the referenced centre projected onto the plane, the new vector
 * is the plane's vector, and the diameter is copied from the referenced circle. DoExecute and
 * AddCommandToInternalList both run CommonPart first, which writes these values into the Command
 * data dictionary. AddCommandToInternalList then reads them back in local coordinates to build an
 * internal command and registers it with InternalAligns. Draw reads them in global coordinates and
 * tags the drawn label with InternalCommand.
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
    internal class ExecProjectCircleOnPlane : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand
    {
        /// <summary>
        /// Circle whose measured centre, vector and diameter this command writes.
        /// </summary>
        CircleInfo m_Original;
        /// <summary>
        /// Circle whose centre is projected and whose diameter is reused.
        /// </summary>
        CircleInfo m_Referenced;
        /// <summary>
        /// Plane that supplies the point and normal for the projection.
        /// </summary>
        PlaneInfo m_plane;

        /// <summary>
        /// Shared data store that every method here reads and writes, so it must be set before any
        /// of them runs.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        public ExecProjectCircleOnPlane(CircleInfo Original, PlaneInfo plane_info, CircleInfo Referenced)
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
            IDataDictionaryBase idd = Command;
            // Each of the three writes reads only referenced or plane data, so their order does
            // not affect the result.
            idd.Set(m_Original.MeasCoord, CalculateMeasCoord());
            // The plane's stored vector is copied as it is; only the local copy in
            // CalculateMeasCoord is normalized.
            idd.Set(m_Original.MeasVector, idd.Get(m_plane.MeasVector));
            idd.Set(m_Original.MeasDiameter, idd.Get(m_Referenced.MeasDiameter));

        }
        /// <summary>
        /// Reads the referenced centre and the plane's point and normal, normalizes the normal, and
        /// returns what ProjectPointOnPlane gives for them.
        /// </summary>
        Point3 CalculateMeasCoord()
        {
            Point3 point = Command.Get<Point3>(m_Referenced.MeasCoord);
            Point3 a_point = Command.Get<Point3>(m_plane.MeasCoord);
            Point3 n_point = Command.Get<Point3>(m_plane.MeasVector);
            n_point.Normalize();
            point = VectorMath.ProjectPointOnPlane(a_point, n_point, point);
            return point;
        }

        #region IScriptingToolkitCommand Members

        /// <summary>
        /// CommonPart runs first so the measured values read below are current. The internal
        /// command is built here whatever the value of the flag.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            CommonPart();
            IQuataBex vwmp = Command;
            // Theoretical values come from the original circle's own fields; measured values come
            // from what CommonPart just wrote.
            Point3 theo_coord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Original.TheoCoord);
            Point3 theo_vect = LocalizeCoordinates.GetLocalTheoVector(Command, m_Original.TheoVector);
            double theo_diameter = vwmp.Get<double>(m_Original.TheoDiameter);
            Point3 meas_coord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Original.MeasCoord);
            Point3 meas_vect = LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.MeasVector);
            double meas_diameter = vwmp.Get<double>(m_Original.MeasDiameter);
            string id = vwmp.Get<string>(m_Original.Id);
            string referenced_id = vwmp.Get<string>(m_Referenced.Id);
            string plane_id = vwmp.Get<string>(m_plane.Id);
            InternalCommand = InternalCommandCreator.AddConstProjectCircleOnPlane(m_Original.IsVisibleInDialog,
                id, theo_coord, theo_vect, meas_coord, meas_vect, theo_diameter, meas_diameter, referenced_id,plane_id);

            // The feature is registered under its id before the command is attached to that id.
            Command.InternalAligns.AddFeature(id);
            Command.InternalAligns.AddCommand(id, InternalCommand);
        }

        #endregion

        #region IDrawableToolkitCommand Members

        void IDrawableToolkitCommand.Draw()
        {
            // Circles not marked drawable produce no graphics.
            if (m_Original.IsDrawable)
            {
                DrawParams dp = new DrawParams();
                dp.Color = Color.Black;
                GraphicsMgr.SetDrawParams(dp);
                IQuataBex vwmp = Command;
                // Drawing uses global coordinates, while the internal list uses local ones.
                Point3 proj_coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Original.MeasCoord);
                Point3 proj_vect = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Original.MeasVector);
                double diameter = vwmp.Get<double>(m_Original.MeasDiameter);
                string id = vwmp.Get<string>(m_Original.Id);

                GraphicsMgr.DrawFeatureLabel(Command, proj_coord, id, proj_coord);
                // InternalCommand is assigned only in AddCommandToInternalList.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                // Draws a full circle, from 0 to 360.
                GraphicsMgr.DrawCircle(Command, proj_coord, proj_vect, diameter, 0.0, 360.0);
			}
        }

        #endregion

        #region IScriptingCommand Members

        /// <summary>
        /// Only the three ids are serialized; no measured values are stored.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return new XmlExecProjectCircleOnPlane(m_Original.Id, m_Referenced.Id, m_plane.Id);
        }

        #endregion

    }
}

/*
 * Binds one point's values by the key names the EdgePoint holds, reading and writing the command
 * on each access rather than keeping copies. A listener on the command turns changes under those
 * keys into notifications for the matching property. The flip command inverts the stored surface
 * vectors of the point and its linked points. It then reruns the CAD selection on data only,
 * redraws it and refreshes the path lines, so the view and CAD display match the new vectors.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Shows one edge (run-out) point: its position, surface vector and edge vector. Flipping the
    /// surface vector, where the page offers it, also flips the vectors of the linked points.
    /// </summary>
    public class ViewModel_CAD_EdgePoint : ViewModel_VWMP_Base
    {
        /// <summary>
        /// Holds only key names (TheoCoord, TheoVector, TheoEdgeVector, Color); the values
        /// themselves stay in the command.
        /// </summary>
        private EdgePoint m_Point;
        /// <summary>
        /// Only the surface vectors of these points are touched, by Flip. Their keys are not
        /// watched by DataChangedEvent.
        /// </summary>
        private List<BasicPointInfo> m_LinkedPoints;
        private string m_Description;
        private bool m_ShowFlipSurfaceVector;
        private System.Windows.Media.Brush m_ForegroundColor;

        public ViewModel_CAD_EdgePoint(QuataBex Command, EdgePoint Point, List<BasicPointInfo> LinkedPoints, string Description, bool ShowFlipSurfaceVector)
            : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
            m_Point = Point;
            m_LinkedPoints = LinkedPoints;
            m_Description = Description;
            m_ShowFlipSurfaceVector = ShowFlipSurfaceVector;
            m_ForegroundColor = GetColor(m_Point, System.Drawing.Color.Blue);
        }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            // Keys are compared case-insensitively and in this order, so a key equal to several of
            // them raises only the first match.
            if (string.Compare(i_Key, m_Point.TheoCoord, true) == 0)
            {
                // Stores nothing; the notification makes the view read the getter, which reads the
                // command again.
                OnPropertyChanged("THEOCENTER");
            }
            else if (string.Compare(i_Key, m_Point.TheoVector, true) == 0)
            {
                OnPropertyChanged("THEOVECTOR");
            }
            else if (string.Compare(i_Key, m_Point.TheoEdgeVector, true) == 0)
            {
                OnPropertyChanged("THEOEDGEVECTOR");
            }
            else if (string.Compare(i_Key, m_Point.Color, true) == 0)
            {
                ForegroundColor = GetColor(m_Point, System.Drawing.Color.Blue);
            }
        }

        public Point3 THEOCENTER
        {
            get { return m_Command.Get<Point3>(m_Point.TheoCoord); }
            set { m_Command.Set(m_Point.TheoCoord, value); }
        }

        public Point3 THEOVECTOR
        {
            get { return m_Command.Get<Point3>(m_Point.TheoVector); }
            set { m_Command.Set(m_Point.TheoVector, value); }
        }

        public Point3 THEOEDGEVECTOR
        {
            get { return m_Command.Get<Point3>(m_Point.TheoEdgeVector); }
            set { m_Command.Set(m_Point.TheoEdgeVector, value); }
        }

        public string Description
        {
            get { return m_Description; }
        }

        public bool ShowFlipSurfaceVector
        {
            get { return m_ShowFlipSurfaceVector; }
        }

        public ICommand FlipSurfaceVector
        {
            // Builds a new RelayCommand on each get, and the action ignores its parameter.
            get { return new RelayCommand(p => DoFlipSurfaceVector()); }
        }

        /// <summary>
        /// Inverts the surface vector of this point and of each linked point, then recomputes the
        /// selection data, redraws and refreshes the path lines.
        /// </summary>
        public void DoFlipSurfaceVector()
        {
            // The point's own vector is flipped first, then each linked one. All of them are
            // written before the selection is rerun.
            Flip(m_Point);
            foreach (var point in m_LinkedPoints)
                Flip(point);

            // Runs after all vectors are written, so the selection data is computed from the
            // flipped vectors.
            m_Command.CADSelectionManager.Execute(m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly);
            m_Command.CADSelectionManager.Draw();
            m_Command.RefreshPathLines();
        }

        private void Flip(BasicPointInfo point)
        {
            // The vector is read, inverted and written back under the same key, so the command
            // ends up holding the flipped value.
            Point3 vector = m_Command.Get<Point3>(point.TheoVector);
            vector.Invert();
            m_Command.Set(point.TheoVector, vector);
        }

        public System.Windows.Media.Brush ForegroundColor
        {
            get { return m_ForegroundColor; }
            set
            {
                m_ForegroundColor = value;
                OnPropertyChanged("ForegroundColor");
            }
        }

        public int NumberOfDecimalPlaces
        {
            get { return m_Command.NumberOfDecimalPlaces; }
        }

        public int NumberOfDecimalPlaces2
        {
            get { return m_Command.NumberOfDecimalPlaces2; }
        }
    }
}

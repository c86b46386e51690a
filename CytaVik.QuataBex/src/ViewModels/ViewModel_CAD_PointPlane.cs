using System;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Shows one measure point together with the vector of its reference plane.
    /// </summary>
    public class ViewModel_CAD_PointPlane : ViewModel_CAD_Point
    {
        private BasicPointInfo m_Plane;

        public ViewModel_CAD_PointPlane(QuataBex Command, MeasurePointInfo Point, BasicPointInfo Plane)
            : base(Command, Point)
        {
            m_Plane = Plane;
        }

        public override void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            base.DataChangedEvent(i_Key, i_Obj, i_Guid);
            if (string.Compare(i_Key, m_Plane.TheoVector, true) == 0)
            {
                OnPropertyChanged("PLANEVECTOR");
            }
        }

        /// <summary>
        /// Theoretical vector of the reference plane
        /// </summary>
        public Point3 PLANEVECTOR
        {
            get { return m_Command.Get<Point3>(m_Plane.TheoVector); }
            set { m_Command.Set(m_Plane.TheoVector, value); }
        }
    }
}

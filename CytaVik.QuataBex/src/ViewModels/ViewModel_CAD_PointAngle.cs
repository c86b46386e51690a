/*
 * Extends the measure-point view with the angle's theoretical vector, stored in the command under
 * the key named by the angle info's TheoVector. It also carries a fixed description text given at
 * construction.
 */
using System;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Shows one measure point together with the vector that gives its angle.
    /// </summary>
    public class ViewModel_CAD_PointAngle : ViewModel_CAD_Point
    {
        private BasicPointInfo m_Angle;
        private string m_Description;

        public ViewModel_CAD_PointAngle(QuataBex Command, MeasurePointInfo Point, BasicPointInfo Angle, string Description)
            : base(Command, Point)
        {
            m_Angle = Angle;
            m_Description = Description;
        }

        public override void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            base.DataChangedEvent(i_Key, i_Obj, i_Guid);
            // Runs after the base class has handled its own keys. The third argument makes the key
            // match ignore case.
            if (string.Compare(i_Key, m_Angle.TheoVector, true) == 0)
            {
                OnPropertyChanged("ANGLEVECTOR");
            }
        }

        /// <summary>
        /// Theoretical angle vector
        /// </summary>
        public Point3 ANGLEVECTOR
        {
            get { return m_Command.Get<Point3>(m_Angle.TheoVector); }
            // The setter raises no change itself; ANGLEVECTOR is only raised from
            // DataChangedEvent.
            set { m_Command.Set(m_Angle.TheoVector, value); }
        }

        public string Description
        {
            get { return m_Description; }
        }
    }
}

/*
 * Keeps no copy of the vector: THEOVECTOR reads and writes the command under m_VectorKey on each
 * access, and a listener on the command turns later changes to either key into property
 * notifications. A vector key change only tells the view to read the getter again, while a colour
 * key change rebuilds the brush from GetColor, as the constructor does.
 */
using System;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Shows one orientation vector, read and written under its key, in the colour stored under
    /// its colour key.
    /// </summary>
    public class ViewModel_CAD_Angle : ViewModel_VWMP_Base
    {
        private string m_VectorKey;
        private string m_ColorKey;
        private string m_Description;
        private System.Windows.Media.Brush m_ForegroundColor;

        public ViewModel_CAD_Angle(QuataBex Command, string VectorKey, string Description, string ColorKey)
            : base(Command)
        {
            // Hooked up to the command so that changes to its data made outside this page also
            // reach the view.
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
            m_VectorKey = VectorKey;
            m_ColorKey = ColorKey;
            m_Description = Description;
            m_ForegroundColor = GetColor(m_ColorKey, System.Drawing.Color.Blue);
        }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            // Keys match whatever their case, e.g. "theovector" matches "TheoVector". If both keys
            // are the same, only the vector branch runs.
            if (string.Compare(i_Key, m_VectorKey, true) == 0)
            {
                OnPropertyChanged("THEOVECTOR");
            }
            else if (string.Compare(i_Key, m_ColorKey, true) == 0)
            {
                // Goes through the setter so the view is told of the new brush.
                ForegroundColor = GetColor(m_ColorKey, System.Drawing.Color.Blue);
            }
        }

        /// <summary>
        /// Theoretical orientation vector
        /// </summary>
        public Point3 THEOVECTOR
        {
            get { return m_Command.Get<Point3>(m_VectorKey); }
            set { m_Command.Set(m_VectorKey, value); }
        }

        public string Description
        {
            get { return m_Description; }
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

        public int NumberOfDecimalPlaces2
        {
            get { return m_Command.NumberOfDecimalPlaces2; }
        }
    }
}

/*
 * Draws a measured point as an arrow along its theoretical vector, optionally with an RT marker
 * oriented by its report vector. Init passes m_Color to Command.SetDefaultColor for the point's
 * color key, and Draw reads the drawing color back from that key. Draw does nothing when the
 * constructor color is Color.Empty.
 */
using System;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    class CADSelectDrawMeasuredPoint : CADSelectionDrawableCommand, ICloneable
    {
        private MeasurePointInfo Mpi { get; set; }

        /// <summary>
        /// When true, Draw adds the RT marker before the arrow; the constructor defaults it to
        /// true.
        /// </summary>
        private bool DrawRT { get; set; }

        public CADSelectDrawMeasuredPoint(MeasurePointInfo mpi, System.Drawing.Color color, bool DrawRT = true)
            : base("", color)
        {
            Mpi = mpi;
            this.DrawRT = DrawRT;
        }

        public override void Init()
        {
            Command.SetDefaultColor(Mpi.Color, m_Color);
        }

        public object Clone()
        {
            return new CADSelectDrawMeasuredPoint(Mpi, m_Color);
        }

        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            // The constructor color only switches drawing on or off here; the shapes themselves
            // use the color looked up under Mpi.Color.
            if (m_Color != System.Drawing.Color.Empty)
            {
				var point = this.CADSelectionManager.GetDictionaryValue<Toolkit.MathTools.Point3>(Mpi.TheoCoord);
				var vector = this.CADSelectionManager.GetDictionaryValue<Toolkit.MathTools.Point3>(Mpi.TheoVector);
				// The report vector orients the RT marker, and the theoretical vector orients the
				// arrow.
				var confirmVector = this.CADSelectionManager.GetDictionaryValue<Toolkit.MathTools.Point3>(Mpi.ReportVector);
				//Feature color
				var color = Command.Get<System.Drawing.Color>(Mpi.Color);

				if (DrawRT)
                {
                    this.CADSelectionManager.DrawRT(color, point, confirmVector);
                }
                this.CADSelectionManager.DrawArrow(color, point, vector);
            }
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}

using System.Drawing;

using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    /// <summary>
	/// CAD selection command that that calculates the target and report points of the square
	/// </summary>
    public class CADSelectSquareSlot : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private SquareSlotInfo m_info;
        private Color m_AxisColor;
		
		/// <summary>
		/// Constructor.
		/// </summary>
        /// <param name="info">Square slot object that defines the slot</param>		
		public CADSelectSquareSlot(SquareSlotInfo info, string ErrorMessage, Color Color, Color AxisColor)
			: base(ErrorMessage, Color)
		{   
            m_info = info;
            m_AxisColor = AxisColor;
		}

        /// <summary>
        /// The default colours are registered in Init so that Draw can read them back through the
        /// info keys.
        /// </summary>
        public override void Init()
        {
            Command.SetDefaultColor(m_info.Color, m_Color);
            Command.SetDefaultColor(m_info.AxisColor, m_AxisColor);
        }

        /// <summary>
		/// Overriden method that executes the command.
		/// </summary>
		/// <returns>True if the command is successfully. </returns>
		public override bool DoExecute()
		{
            // The command fails when the current selection is not a square slot, and in that case
            // nothing is written.
            if (CADManagerUtils.IsSelectedSquareSlot(CADSelectionManager))
            {
                CADManagerUtils.SetSquareSlot(CADSelectionManager, m_info);

                return true;
            }
            
            return false;
		}

		/// <summary>
		/// Overriden method that draws the target and report points of the square
		/// </summary>
        public override void Draw()
		{
            // The false argument is passed on every read here, whereas the execute steps pass
            // true.
            Point3 TheoCoord = CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoCoord, false);
            Point3 TheoVector = CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoVector, false);
            Point3 ReportVector = CADSelectionManager.GetDictionaryValue<Point3>(m_info.ReportVector, false);
            Point3 TheoAxisVector = CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoAxisVector, false);

            Color color = Command.Get<Color>(m_info.Color);
            Color axiscolor = Command.Get<Color>(m_info.AxisColor);

            // The report vector is drawn as RT at the target coordinate, and the normal and axis
            // are drawn as arrows from the same point.
            CADSelectionManager.DrawRT(color, TheoCoord, ReportVector);
            CADSelectionManager.DrawArrow(color, TheoCoord, TheoVector);
            CADSelectionManager.DrawArrow(axiscolor, TheoCoord, TheoAxisVector);
		}
		
		/// <summary>
		/// Creates an XML serializable object.
		/// </summary>
		public override XmlAddToList ToSerializable()
		{
            return new XmlCADSelectSquareSlot(m_info.Id, ErrorMessageBase, m_Color, m_AxisColor);
		}
    }
}

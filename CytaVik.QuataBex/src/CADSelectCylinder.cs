/*
 * An interactive drawable command that accepts the current selection only when it is a cylinder,
 * and then stores that cylinder into the given MeasurePointInfo. Draw later reads the stored
 * theoretical coordinate and vector and the report vector back from the dictionary to render them.
 */
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using static CytaVik.QuataBex.VectorMath;

namespace CytaVik.QuataBex
{
	public class CADSelectCylinder : CADSelectionDrawableCommand, IInteractiveCAD
	{
		MeasurePointInfo m_info;

		public CADSelectCylinder(MeasurePointInfo info, string ErrorMessage, Color Color) : base(ErrorMessage, Color)
		{
			m_info = info;
		}

		public override void Init()
		{
			// Passes the info's colour key and this command's colour to SetDefaultColor, so Draw's
			// later lookup of that key has a value.
			Command.SetDefaultColor(m_info.Color, m_Color);
		}

		public override bool DoExecute()
		{
			// Returning false leaves the info untouched.
			if (CADManagerUtils.IsSelectedCylinder(this.CADSelectionManager))
			{
				CADManagerUtils.SetCylinder(this.CADSelectionManager, m_info);
				return true;
			}

			return false;
		}

		public override void Draw()
		{
			var theoCoord = this.CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoCoord);
			var theoVector = this.CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoVector);
			var measVector = this.CADSelectionManager.GetDictionaryValue<Point3>(m_info.ReportVector);
			var Color = Command.Get<Color>(m_info.Color);

			// Both shapes are anchored at the theoretical coordinate; the RT shape uses the report
			// vector and the arrow uses the theoretical vector.
			this.CADSelectionManager.DrawRT(Color, theoCoord, measVector);
			this.CADSelectionManager.DrawArrow(Color, theoCoord, theoVector);
		}

		public override XmlAddToList ToSerializable()
		{
			return new XmlCADSelectCylinder(m_info.Id, ErrorMessageBase, m_Color);
		}
	}
}

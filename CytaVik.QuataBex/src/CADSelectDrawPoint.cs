/*
 * A drawable command that holds only a point's dictionary key and a colour, and looks the point up
 * and plots it on each Draw.
 */
using System;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
	internal class CADSelectDrawPoint : CADSelectionDrawableCommand, ICloneable
	{
		private string Coordinates;

		public CADSelectDrawPoint(string coordinates, Color color) : base("", color)
		{
			Coordinates = coordinates;
		}

		/// <summary>
		/// The clone gets the same key string, so it reads the same dictionary entry.
		/// </summary>
		public object Clone()
		{
			return new CADSelectDrawPoint(Coordinates, m_Color);
		}

		public override bool DoExecute()
		{
			// There is nothing to execute; all work happens in Draw.
			return true;
		}

		public override void Draw()
		{
			Point3 Coordinate = this.CADSelectionManager.GetDictionaryValue<Point3>(Coordinates);

            this.CADSelectionManager.DrawPoint(m_Color, Coordinate);
		}

		public override XmlAddToList ToSerializable()
		{
			return new XmlCADSelectDrawPoint(Coordinates, m_Color);
		}
	}
}

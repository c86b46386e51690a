using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
	/// CAD selection command that calculates the slice CAD.
	/// </summary>
	class CADSelectSliceCADCalculate2 : CADSelectionCommand 
	{
        private BasicPointInfo m_point1;
        private BasicPointInfo m_point2;
        private BasicPoint m_Point;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="pt1">Point whose coordinate and vector are used.</param>
		/// <param name="pt2">Point whose vector is used.</param>
		/// <param name="point">Point object that stores the result in the dictionary.</param>
		public CADSelectSliceCADCalculate2(MeasurePointInfo pt1, MeasurePointInfo pt2, BasicPoint point)
			: base("")
		{
            m_Point = point;
            m_point1 = pt1;
            m_point2 = pt2;   
		}

        /// <summary>
		/// Overriden method that executes the command.
		/// </summary>
		/// <returns>true</returns>
		public override bool DoExecute()
		{
            // The slice takes its position only from the first point; the second point contributes
            // nothing but its vector.
            Point3 point1 = CADSelectionManager.GetDictionaryValue<Point3>(m_point1.TheoCoord, true);
            Point3 vector1 = CADSelectionManager.GetDictionaryValue<Point3>(m_point1.TheoVector, true);
            Point3 vector2 = CADSelectionManager.GetDictionaryValue<Point3>(m_point2.TheoVector, true);

            Point3 coord = new Point3(point1);
            // The slice normal is perpendicular to both input vectors; parallel vectors give a
            // zero cross product.
            Point3 vector = Point3.CrossProduct(vector1, vector2);

            CADSelectionManager.SetDictionaryValue(m_Point.Coord, coord);
            CADSelectionManager.SetDictionaryValue(m_Point.Vector, vector);
            // Valid is stored as false so that the in-workplane step recalculates the slice from
            // this coordinate and vector instead of applying them directly.
            CADSelectionManager.SetDictionaryValue(m_Point.Valid, false);

            return true;
		}

        /// <summary>
		/// Creates an XML serializable object.
		/// </summary>
		public override XmlAddToList ToSerializable()
		{
			return new XmlCADSelectSliceCADCalculate2(m_point1.Id, m_point2.Id, m_Point.Id);
		}
	}
}

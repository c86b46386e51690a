using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
	/// CAD selection command that calculates the slice CAD.
	/// </summary>
	class CADSelectSliceInWorkplaneCADCalculate : CADSelectionCommand 
	{
		private BasicPoint m_Point;
        private string m_SliceCADInWorkplane;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="Point">Point object that stores the result in the dictionary.</param>
		/// <param name="SliceCADInWorkplane">Key in the dictionary where the value will be stored.</param>
		public CADSelectSliceInWorkplaneCADCalculate(BasicPoint Point, string SliceCADInWorkplane, string ErrorMessage)
			: base(ErrorMessage)
		{
            m_Point = Point;
            m_SliceCADInWorkplane = SliceCADInWorkplane;
		}

        /// <summary>
		/// Overriden method that executes the command.
		/// </summary>
		/// <returns>true</returns>
		public override bool DoExecute()
		{
            Point3 coord = CADSelectionManager.GetDictionaryValue<Point3>(m_Point.Coord, true);
            Point3 vector = CADSelectionManager.GetDictionaryValue<Point3>(m_Point.Vector, true);

            bool valid = CADSelectionManager.GetDictionaryValue<bool>(m_Point.Valid, true);

            // A valid point is applied as it stands, while an invalid one is first recalculated
            // and the new coordinate and vector are written back.
            if (valid)
            {
                if (!CADSelectionManager.SetSliceCAD(coord, vector))
                    valid = false;
            }
            else
            {
                // The workplane index defaults to 0 when the key has no value.
                int iWP = CADSelectionManager.GetDictionaryValueDefault<int>(m_SliceCADInWorkplane, 0, true);
                ReturnCode rc = CADSelectionManager.CalculateSliceCAD(ref coord, ref vector, iWP);
                if (rc.Successful)
                {
                    valid = true;

                    CADSelectionManager.SetDictionaryValue(m_Point.Coord, coord);
                    CADSelectionManager.SetDictionaryValue(m_Point.Vector, vector);
                }
                else
                {
                    valid = false;
                    // The manager's reason is appended in parentheses to the configured error
                    // message, e.g. "msg(reason)".
                    ErrorMessage += "(";
                    ErrorMessage += rc.Information;
                    ErrorMessage += ")";
                }
            }
			
            // Valid is written back even after a failure, so a later validate step reads the
            // outcome of this one.
            CADSelectionManager.SetDictionaryValue(m_Point.Valid, valid);
			return valid;
		}

        /// <summary>
		/// Creates an XML serializable object.
		/// </summary>
		public override XmlAddToList ToSerializable()
		{
			return new XmlCADSelectSliceInWorkplaneCADCalculate(m_Point.Id, m_SliceCADInWorkplane, ErrorMessageBase);
		}
	}
}

namespace CytaVik.QuataBex
{
    /// <summary>
	/// CAD selection command that validates the slice CAD.
	/// </summary>
	class CADSelectSliceCADValidate : CADSelectionCommand 
	{
        private BasicPoint m_Point;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="Point">Point object whose valid value will be evaluated.</param>
		public CADSelectSliceCADValidate(BasicPoint Point, string ErrorMessage)
			: base(ErrorMessage)
		{   
            m_Point = Point;
		}
		
		/// <summary>
		/// Overriden method that executes the command.
		/// </summary>
		/// <returns>True if the slice point is valid. </returns>
		public override bool DoExecute()
		{
            // This only reports the Valid flag left by the earlier slice steps and computes
            // nothing itself.
            return CADSelectionManager.GetDictionaryValue<bool>(m_Point.Valid, true);            
		}

        /// <summary>
		/// Creates an XML serializable object.
		/// </summary>
		public override XmlAddToList ToSerializable()
		{
            return new XmlCADSelectSliceCADValidate(m_Point.Id, ErrorMessageBase);
		}
	}
}

using System.Drawing;

using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
	/// CAD selection command that calculates a symmetry point out of two points
	/// </summary>
    class CADSelectSymmetryPoint : CADSelectionDrawableCommand
    {
        private BasicPointInfo SymmetryPoint;

        private BasicPointInfo Point1;
        private BasicPointInfo Point2;
		
		/// <summary>
		/// Constructor.
		/// </summary>
        /// <param name="SymmetryPoint">BasicPointInfo object that defines the symmetry point</param>
        /// <param name="Point1">First point</param>
        /// <param name="Point2">Second Point</param>
        public CADSelectSymmetryPoint(BasicPointInfo SymmetryPoint, BasicPointInfo Point1, BasicPointInfo Point2, Color Color)
            : base("", Color)
		{   
            this.SymmetryPoint = SymmetryPoint;
            this.Point1 = Point1;
            this.Point2 = Point2;
		}

        public override void Init()
        {
            Command.SetDefaultColor(SymmetryPoint.Color, m_Color);
        }

        /// <summary>
		/// Overriden method that executes the command.
		/// </summary>
		/// <returns>True if the command is successfully. </returns>
		public override bool DoExecute()
		{
            Point3 Point1Coord = Command.Get<Point3>(Point1.TheoCoord);
            Point3 Point1Vector = Command.Get<Point3>(Point1.TheoVector);            

            Point3 Point2Coord = Command.Get<Point3>(Point2.TheoCoord);
            Point3 Point2Vector = Command.Get<Point3>(Point2.TheoVector);

            // The symmetry target is the midpoint of both coordinates and the mean of both
            // vectors. For example, (0,0,0)+(2,4,0) gives (1,2,0). Opposite vectors average to
            // zero, and the averaged vector is not renormalised here.
            TargetPoint SymmetryTarget = new TargetPoint( (Point1Coord + Point2Coord) / 2.0, (Point1Vector + Point2Vector) / 2.0 );

            Command.Set(SymmetryPoint.TheoCoord, SymmetryTarget.Point);
            Command.Set(SymmetryPoint.TheoVector, SymmetryTarget.Vector);

			return true;
		}

		/// <summary>
		/// Overriden method that draws the symmetryc point
		/// </summary>
		public override void Draw()
		{
            // Points that are not drawable are computed but never shown.
            if (SymmetryPoint.IsDrawable)
            {
                Point3 TheoCoord = CADSelectionManager.GetDictionaryValue<Point3>(SymmetryPoint.TheoCoord, false);
                Point3 TheoVector = CADSelectionManager.GetDictionaryValue<Point3>(SymmetryPoint.TheoVector, false);

                Color Color = Command.Get<Color>(SymmetryPoint.Color);

                CADSelectionManager.DrawArrow(Color, TheoCoord, TheoVector);
			}
		}
		
		/// <summary>
		/// Creates an XML serializable object.
		/// </summary>
		public override XmlAddToList ToSerializable()
		{
            return new XmlCADSelectSymmetryPoint(SymmetryPoint.Id, Point1.Id, Point2.Id, m_Color);
		}
	}
}

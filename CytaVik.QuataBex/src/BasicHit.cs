using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// contins information about hit point and hit vector
	/// </summary>
	public class BasicHit
	{
		/// <summary>
		/// gets or sets the hitpoint
		/// </summary>
		public Point3 Coord { get; set; }

		/// <summary>
		/// gets or sets the hit vector
		/// </summary>
		public Point3 Vector { get; set; }
	}
}

/*
 * Three corner points whose Normal passes (B − A) × (C − A) through Point3Extensions.Unity.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex;

public class Triangle
{
	public Point3 A { get; set; }

	public Point3 B { get; set; }

	public Point3 C { get; set; }

	public Point3 Normal => Point3Extensions.Unity(Point3.CrossProduct(B - A, C - A));
}

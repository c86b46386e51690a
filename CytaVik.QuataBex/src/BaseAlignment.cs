using System;
using System.Linq;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// name and matrix for an alignment
	/// </summary>
	public class BaseAlignment : IBaseAlignment
	{
		/// <summary>
		/// gets or sets name of alignment
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// gets ot sets matrix of alignment
		/// </summary>
		public Matrix Matrix { get; set; }

		/// <summary>
		/// creates a new instance of BaseAlignment
		/// </summary>
		public BaseAlignment(string Name, Matrix Matrix)
		{
			this.Name = Name;
			this.Matrix = Matrix;
		}

		/// <summary>
		/// compares to BaseAlignment instances
		/// </summary>
		/// <param name="obj">a BaseAlignment instance</param>
		/// <returns>true if Names and Matrices are equal</returns>
		public override bool Equals(object obj)
		{
			// Also returns false for null, because the is test fails on null.
			if (!(obj is BaseAlignment)) {
				return false;
			}

			BaseAlignment _BaseAlignment = (BaseAlignment)obj;

			//name
			if (!_BaseAlignment.Name.Equals(this.Name)) {
				return false;
			}

			//matrix
			if (!_BaseAlignment.Matrix.Equals(this.Matrix)) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// creates hash from members
		/// </summary>
		/// <returns>hash</returns>
		public override int GetHashCode()
		{
			// Both members must be non-null, and this value can change when either settable
			// property changes, so instances should not be changed while they are keys in a
			// hash-based collection.
			return this.Name.GetHashCode() ^ this.Matrix.GetHashCode();
		}
	}
}

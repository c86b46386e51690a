using System.Collections.Generic;
using CytaVik.Toolkit.MathTools;
using System;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// stack of named alignments
	/// </summary>
	public class VWMPAlignment : IVWMPAlignment
	{
		/// <summary>
		/// Each entry holds the full accumulated matrix from global coordinates, not a single step,
		/// so any entry can be used on its own to convert a point.
		/// </summary>
		private List<BaseAlignment> _Alignmentlist = new List<BaseAlignment>();
		/// <summary>
		/// Index of the current alignment; every Add* call moves it to the newly pushed entry, and
		/// Recall moves it back to the named entry.
		/// </summary>
		private int _Current;

		/// <summary>
		/// gets or sets current Alignment
		/// </summary>
		public BaseAlignment Current
		{
			get
			{
				// An empty list leaves the index at zero, so this returns null instead of
				// throwing; after Clear the same holds.
				if ((_Current < _Alignmentlist.Count)) {
					return _Alignmentlist[_Current];
				} else {
					return null;
				}
			}
			// The setter has no range check and throws on an empty list, because index zero does
			// not exist yet.
			set { _Alignmentlist[_Current] = value; }
		}

		/// <summary>
		/// Count Alignments
		/// </summary>
		public int Count
		{
			get { return _Alignmentlist.Count; }
		}

		/// <summary>
		/// Add new Alignment as current Alignment
		/// </summary>
		public void Add(BaseAlignment newAlignment)
		{
			_Alignmentlist.Add(newAlignment);
			// The pushed alignment becomes current, so the next Add* call chains onto it.
			_Current = _Alignmentlist.Count - 1;
		}

		/// <summary>
		/// Translate current Alignment
		/// </summary>
		public void AddTransValue(string name, double deltaX, double deltaY, double deltaZ)
		{
			Matrix _Matrix;
			// With no alignment yet the step starts from a new Matrix, so the first entry contains
			// only this step.
			if ((_Alignmentlist.Count == 0)) {
				_Matrix = new Matrix();
			} else {
				_Matrix = _Alignmentlist[_Current].Matrix;
			}

			// The deltas are negated because the origin moves by delta, so points are shifted the
			// other way; moving by (10,0,0) maps the global point (10,0,0) to (0,0,0).
			_Matrix = Matrix.GetTranslationMatrix(-deltaX, -deltaY, -deltaZ) * _Matrix;
			// A new entry is pushed rather than changing the current one, so Recall can return to
			// any earlier state.
			_Alignmentlist.Add(new BaseAlignment(name, _Matrix));
			_Current = _Alignmentlist.Count - 1;
		}

		/// <summary>
		/// Translate current Alignment
		/// </summary>
		public void AddTransValue(string name, Point3 delta)
		{
			Matrix _Matrix;

			// Checked before the matrix is read, so a null delta adds nothing to the stack.
			if (delta == null) {
				throw new ArgumentException("delta ist nothing");
			}

			if ((_Alignmentlist.Count == 0)) {
				_Matrix = new Matrix();
			} else {
				_Matrix = _Alignmentlist[_Current].Matrix;
			}

			_Matrix = Matrix.GetTranslationMatrix(-delta.X, -delta.Y, -delta.Z) * _Matrix;
			_Alignmentlist.Add(new BaseAlignment(name, _Matrix));
			_Current = _Alignmentlist.Count - 1;
		}

		/// <summary>
		/// turns around x 
		/// </summary>
		/// <param name="angle"> angle in degree</param>
		public void AddRotateXValue(string name, double angle)
		{
			Matrix _Matrix;

			if ((_Alignmentlist.Count == 0)) {
				_Matrix = new Matrix();
			} else {
				_Matrix = _Alignmentlist[_Current].Matrix;
			}

			// The new rotation is multiplied on the left, so it acts on coordinates that the
			// earlier alignments have already converted.
			_Matrix = Matrix.GetRotationAroundXMatrix(angle) * _Matrix;
			_Alignmentlist.Add(new BaseAlignment(name, _Matrix));
			_Current = _Alignmentlist.Count - 1;
		}

		/// <summary>
		/// turns around y
		/// </summary>
		public void AddRotateYValue(string name, double angle)
		{
			Matrix _Matrix;

			if ((_Alignmentlist.Count == 0)) {
				_Matrix = new Matrix();
			} else {
				_Matrix = _Alignmentlist[_Current].Matrix;
			}

			_Matrix = Matrix.GetRotationAroundYMatrix(angle) * _Matrix;
			_Alignmentlist.Add(new BaseAlignment(name, _Matrix));
			_Current = _Alignmentlist.Count - 1;
		}

		/// <summary>
		/// turns around z
		/// </summary>
		public void AddRotateZValue(string name, double angle)
		{
			Matrix _Matrix;

			if ((_Alignmentlist.Count == 0)) {
				_Matrix = new Matrix();
			} else {
				_Matrix = _Alignmentlist[_Current].Matrix;
			}

			_Matrix = Matrix.GetRotationAroundZMatrix(angle) * _Matrix;
			_Alignmentlist.Add(new BaseAlignment(name, _Matrix));
			_Current = _Alignmentlist.Count - 1;
		}

		/// <summary>
		/// turns around the y axis to the left or the right until the vevtor is oriented in positive x-direction
		/// </summary>
		/// <param name="name">name of the alignment</param>
		/// <param name="dir">vector to turn</param>
		/// <returns>angle by whitch vector was turned</returns>
		public double RotateAroundYToXPlusDir(string name, Point3 dir)
		{
			double _Angle = 0;
			if (dir == null) {
				throw new ArgumentException("Dir is null");
			}

			// The four quadrant branches below share their boundaries; the later branches and the
			// special cases after them take precedence because they are applied in order.
			if ((dir.X <= 0) && (dir.Z > 0)) {
				_Angle = Math.Atan(dir.X / dir.Z) * 180 / Math.PI * -1 + 90;
			}

			if ((dir.X > 0) && (dir.Z > 0)) {
				_Angle = Math.Atan(dir.Z / dir.X) * 180 / Math.PI;
			}

			if ((dir.X > 0) && (dir.Z <= 0)) {
				_Angle = Math.Atan(-dir.Z / dir.X) * 180 / Math.PI * -1;
			}

			if ((dir.X <= 0) && (dir.Z < 0)) {
				_Angle = -90 - (Math.Atan(-dir.X / -dir.Z) * 180 / Math.PI);
			}

			// This checks for exactly 1, so any other vector on +X, such as (2,0,0), falls into
			// the quadrant branch above, where the atan term is zero and the result is still 0.
			if ((dir.X == 1) && (dir.Z == 0)) {
				_Angle = 0.0;
			}

			if ((dir.Z == 0) && (dir.X < 0)) {
				_Angle = 180.0;
			}

			// Angles of 0.01 degree or less push no entry, so the stack does not fill with no-op
			// rotations; the return value is still the negated angle.
			if (Math.Abs(_Angle) > 0.01) {
				AddRotateYValue(name, _Angle);
			}

			// The negated angle is returned, so the caller can pass it back to the angle-based
			// AlignToAxis, which negates it again and repeats the same rotation.
			return -_Angle;
		}

		/// <summary>
		/// turns around the z axis to the left or the right until the vevtor is oriented in positive x-direction
		/// </summary>
		/// <param name="name">name of the alignment</param>
		/// <param name="dir">vector to turn</param>
		/// <returns>angle by whitch vector was turned</returns>
		public double RotateAroundZToXPlusDir(string name, Point3 dir)
		{
			double _Angle = 0;
			if (dir == null) {
				throw new ArgumentException("Dir is null");
			}

			if ((dir.X <= 0) && (dir.Y > 0)) {
				_Angle = Math.Atan(dir.X / dir.Y) * 180 / Math.PI - 90;
			}

			if ((dir.X > 0) && (dir.Y > 0)) {
				_Angle = Math.Atan(dir.Y / dir.X) * 180 / Math.PI * -1;
			}

			if ((dir.X > 0) && (dir.Y <= 0)) {
				_Angle = Math.Atan(-dir.Y / dir.X) * 180 / Math.PI;
			}

			if ((dir.X <= 0) && (dir.Y < 0)) {
				_Angle = Math.Atan(-dir.X / -dir.Y) * 180 / Math.PI + 90;
			}

			// A vector with no X or Y component, such as one along Z, has no direction in this
			// plane and leaves the alignment unchanged.
			if ((dir.X == 0) && (dir.Y == 0)) {
				_Angle = 0.0;
			}

			if ((dir.Y == 0) && (dir.X < 0)) {
				_Angle = 180.0;
			}

			if (Math.Abs(_Angle) > 0.01) {
				AddRotateZValue(name, _Angle);
			}

			return -_Angle;
		}

		/// <summary>
		/// turns around the X axis to the left or the right until the vevtor is oriented in positive y-direction
		/// </summary>
		/// <param name="name">name of the alignment</param>
		/// <param name="dir">vector to turn</param>
		/// <returns>angle by whitch vector was turned</returns>
		public double RotateAroundXToYPlusDir(string name, Point3 dir)
		{
			double _Angle = 0;
			if (dir == null) {
				throw new ArgumentException("Dir is null");
			}

			if ((dir.Y <= 0) && (dir.Z > 0)) {
				_Angle = -(Math.Atan(-dir.Y / dir.Z) * 180 / Math.PI + 90);
			}

			if ((dir.Y > 0) && (dir.Z > 0)) {
				_Angle = -(90 - Math.Atan(dir.Y / dir.Z) * 180 / Math.PI);
			}

			if ((dir.Y > 0) && (dir.Z < 0)) {
				_Angle = 90 - Math.Atan(dir.Y / -dir.Z) * 180 / Math.PI;
			}

			if ((dir.Y <= 0) && (dir.Z < 0)) {
				_Angle = Math.Atan(-dir.Y / -dir.Z) * 180 / Math.PI + 90;
			}

			// A vector with no Y or Z component lies on the rotation axis, so no rotation is
			// added.
			if ((dir.Y == 0) && (dir.Z == 0)) {
				_Angle = 0.0;
			}

			if ((dir.Z == 0) && (dir.Y < 0)) {
				_Angle = 180.0;
			}

			if (Math.Abs(_Angle) > 0.01) {
				AddRotateXValue(name, _Angle);
			}

			return -_Angle;
		}

		/// <summary>
		/// turns around the Z axis to the left or the right until the vevtor is oriented in positive y-direction
		/// </summary>
		/// <param name="name">name of the alignment</param>
		/// <param name="dir">vector to turn</param>
		/// <returns>angle by whitch vector was turned</returns>
		public double RotateAroundZToYPlusDir(string name, Point3 dir)
		{
			double _Angle = 0;
			if (dir == null) {
				throw new ArgumentException("Dir is null");
			}

			if ((dir.X <= 0) && (dir.Y > 0)) {
				_Angle = -(Math.Atan(-dir.X / dir.Y) * 180 / Math.PI);
			}

			if ((dir.X > 0) && (dir.Y >= 0)) {
				_Angle = Math.Atan(dir.X / dir.Y) * 180 / Math.PI;
			}

			if ((dir.X > 0) && (dir.Y < 0)) {
				_Angle = 180 - Math.Atan(dir.X / -dir.Y) * 180 / Math.PI;
			}

			if ((dir.X <= 0) && (dir.Y < 0)) {
				_Angle = 180 + Math.Atan(-dir.X / -dir.Y) * 180 / Math.PI;
			}

			if ((dir.X == 0) && (dir.Y == 0)) {
				_Angle = 0.0;
			}

			if ((dir.X == 0) && (dir.Y < 0)) {
				_Angle = 180.0;
			}

			if ((dir.X < 0) && (dir.Y == 0)) {
				_Angle = -90.0;
			}

			if (Math.Abs(_Angle) > 0.01) {
				AddRotateZValue(name, _Angle);
			}

			return -_Angle;
		}

		/// <summary>
		/// turns around the x axis to the left or the right until the vevtor is oriented in positive z-direction
		/// </summary>
		/// <param name="name">name of the alignment</param>
		/// <param name="dir">vector to turn</param>
		/// <returns>angle by whitch vector was turned</returns>
		public double RotateAroundXToZPlusDir(string name, Point3 dir)
		{
			double _Angle = 0;
			if (dir == null) {
				throw new ArgumentException("Dir is null");
			}

			if ((dir.Y < 0) && (dir.Z > 0)) {
				_Angle = -(Math.Atan(-dir.Y / dir.Z) * 180 / Math.PI);
			}

			if ((dir.Y > 0) && (dir.Z > 0)) {
				_Angle = Math.Atan(dir.Y / dir.Z) * 180 / Math.PI;
			}

			if ((dir.Y > 0) && (dir.Z < 0)) {
				_Angle = 180 - Math.Atan(dir.Y / -dir.Z) * 180 / Math.PI;
			}

			if ((dir.Y < 0) && (dir.Z < 0)) {
				_Angle = 180 + Math.Atan(-dir.Y / -dir.Z) * 180 / Math.PI;
			}

			// When exactly one of the two components is zero, the angle is set directly, because
			// the quadrant branches use strict comparisons and would otherwise leave it at 0.
			if ((dir.Y == 0) && (dir.Z != 0)) {
				if ((dir.Z < 0)) {
					_Angle = 180;
				} else {
					_Angle = 0;
				}
			}

			if ((dir.Z == 0) && (dir.Y != 0)) {
				if ((dir.Y < 0.0)) {
					_Angle = -90;
				} else {
					_Angle = 90;
				}
			}

			if (Math.Abs(_Angle) > 0.01) {
				AddRotateXValue(name, _Angle);
			}

			return -_Angle;
		}

		/// <summary>
		/// turns around the y axis to the left or the right until the vevtor is oriented in positive z-direction
		/// </summary>
		/// <param name="name">name of the alignment</param>
		/// <param name="dir">vector to turn</param>
		/// <returns>angle by whitch vector was turned</returns>
		public double RotateAroundYToZPlusDir(string name, Point3 dir)
		{
			double _Angle = 0;
			if (dir == null) {
				throw new ArgumentException("Dir is null");
			}

			if ((dir.X < 0) && (dir.Z > 0)) {
				_Angle = Math.Atan(-dir.X / dir.Z) * 180 / Math.PI;
			}

			if ((dir.X > 0) && (dir.Z > 0)) {
				_Angle = -(Math.Atan(dir.X / dir.Z) * 180 / Math.PI);
			}

			if ((dir.X > 0) && (dir.Z < 0)) {
				_Angle = -(180 - Math.Atan(dir.X / -dir.Z) * 180 / Math.PI);
			}

			if ((dir.X < 0) && (dir.Z < 0)) {
				_Angle = 180 - Math.Atan(-dir.X / -dir.Z) * 180 / Math.PI;
			}

			if ((dir.X == 0) && (dir.Z != 0)) {
				if ((dir.Z < 0)) {
					_Angle = 180;
				} else {
					_Angle = 0;
				}
			}

			if ((dir.Z == 0) && (dir.X != 0)) {
				if ((dir.X < 0)) {
					_Angle = 90;
				} else {
					_Angle = -90;
				}
			}

			if (Math.Abs(_Angle) > 0.01) {
				AddRotateYValue(name, _Angle);
			}

			return -_Angle;
		}

		/// <summary>
		/// turns around the y axis to the left or the right until the vevtor is oriented in negative x-direction
		/// </summary>
		/// <param name="name">name of the alignment</param>
		/// <param name="dir">vector to turn</param>
		/// <returns>angle by whitch vector was turned</returns>
		public double RotateAroundYToXMinusDir(string name, Point3 dir)
		{
			double _Angle = 0;
			if (dir == null) {
				throw new ArgumentException("Dir is null");
			}

			if ((dir.X <= 0) && (dir.Z > 0)) {
				_Angle = -180 - Math.Atan(dir.X / dir.Z) * 180 / Math.PI + 90;
			}

			if ((dir.X > 0) && (dir.Z > 0)) {
				_Angle = 180 + Math.Atan(dir.Z / dir.X) * 180 / Math.PI;
			}

			if ((dir.X > 0) && (dir.Z <= 0)) {
				_Angle = -180 - Math.Atan(-dir.Z / dir.X) * 180 / Math.PI;
			}

			if ((dir.X <= 0) && (dir.Z < 0)) {
				_Angle = 90 - Math.Atan(-dir.X / -dir.Z) * 180 / Math.PI;
			}

			// A vector with no X or Z component lies on the rotation axis, so the angle stays 0
			// and nothing is pushed.
			if ((dir.X == 0) && (dir.Z == 0)) {
				_Angle = 0.0;
			}

			if ((dir.Z == 0) && (dir.X > 0)) {
				_Angle = 180.0;
			}

			if (Math.Abs(_Angle) > 0.01) {
				AddRotateYValue(name, _Angle);
			}

			return -_Angle;
		}

		/// <summary>
		/// turns around the z axis to the left or the right until the vevtor is oriented in negative x-direction
		/// </summary>
		/// <param name="name">name of the alignment</param>
		/// <param name="dir">vector to turn</param>
		/// <returns>angle by whitch vector was turned</returns>
		public double RotateAroundZToXMinusDir(string name, Point3 dir)
		{
			double _Angle = 0;
			if (dir == null) {
				throw new ArgumentException("Dir is null");
			}

			if ((dir.X <= 0) && (dir.Y > 0)) {
				_Angle = 180 + Math.Atan(dir.X / dir.Y) * 180 / Math.PI - 90;
			}

			if ((dir.X > 0) && (dir.Y > 0)) {
				_Angle = -180 - Math.Atan(dir.Y / dir.X) * 180 / Math.PI;
			}

			if ((dir.X > 0) && (dir.Y <= 0)) {
				_Angle = 180 + Math.Atan(-dir.Y / dir.X) * 180 / Math.PI;
			}

			if ((dir.X <= 0) && (dir.Y < 0)) {
				_Angle = Math.Atan(-dir.X / -dir.Y) * 180 / Math.PI - 90;
			}

			if ((dir.X == 0) && (dir.Y == 0)) {
				_Angle = 0.0;
			}

			if ((dir.Y == 0) && (dir.X > 0)) {
				_Angle = 180.0;
			}

			if (Math.Abs(_Angle) > 0.01) {
				AddRotateZValue(name, _Angle);
			}

			return -_Angle;
		}

		/// <summary>
		/// turns around the x axis to the left or the right until the vevtor is oriented in negative y-direction
		/// </summary>
		/// <param name="name">name of the alignment</param>
		/// <param name="dir">vector to turn</param>
		/// <returns>angle by whitch vector was turned</returns>
		public double RotateAroundXToYMinusDir(string name, Point3 dir)
		{
			double _Angle = 0;
			if (dir == null) {
				throw new ArgumentException("Dir is null");
			}

			if ((dir.Y <= 0) && (dir.Z > 0)) {
				_Angle = 180 - (Math.Atan(-dir.Y / dir.Z) * 180 / Math.PI + 90);
			}

			if ((dir.Y > 0) && (dir.Z > 0)) {
				_Angle = 90 + (Math.Atan(dir.Y / dir.Z) * 180 / Math.PI);
			}

			if ((dir.Y > 0) && (dir.Z < 0)) {
				_Angle = 270 - (Math.Atan(dir.Y / -dir.Z) * 180 / Math.PI);
			}

			if ((dir.Y <= 0) && (dir.Z < 0)) {
				_Angle = -(90 - Math.Atan(-dir.Y / -dir.Z) * 180 / Math.PI);
			}

			// Along +Y a half turn is needed; along -Y, the case below, no turn is needed.
			if ((dir.Y > 0) && (dir.Z == 0)) {
				_Angle = 180.0;
			}

			if ((dir.Y < 0) && (dir.Z == 0)) {
				_Angle = 0.0;
			}

			if (Math.Abs(_Angle) > 0.01) {
				AddRotateXValue(name, _Angle);
			}

			return -_Angle;
		}

		/// <summary>
		/// turns around the Z axis to the left or the right until the vevtor is oriented in negative y-direction
		/// </summary>
		/// <param name="name">name of the alignment</param>
		/// <param name="dir">vector to turn</param>
		/// <returns>angle by whitch vector was turned</returns>
		public double RotateAroundZToYMinusDir(string name, Point3 dir)
		{
			double _Angle = 0;
			if (dir == null) {
				throw new ArgumentException("Dir is null");
			}

			if ((dir.X <= 0) && (dir.Y > 0)) {
				_Angle = -180 - Math.Atan(-dir.X / dir.Y) * 180 / Math.PI;
			}

			if ((dir.X > 0) && (dir.Y >= 0)) {
				_Angle = 180 + Math.Atan(dir.X / dir.Y) * 180 / Math.PI;
			}

			if ((dir.X > 0) && (dir.Y < 0)) {
				_Angle = -(Math.Atan(dir.X / -dir.Y) * 180 / Math.PI);
			}

			if ((dir.X <= 0) && (dir.Y < 0)) {
				_Angle = Math.Atan(-dir.X / -dir.Y) * 180 / Math.PI;
			}

			if ((dir.X == 0) && (dir.Y == 0)) {
				_Angle = 0.0;
			}

			// A vector along +Y needs a half turn about Z to reach -Y.
			if ((dir.X == 0) && (dir.Y > 0)) {
				_Angle = 180.0;
			}

			if ((dir.X < 0) && (dir.Y == 0)) {
				_Angle = 90.0;
			}

			if (Math.Abs(_Angle) > 0.01) {
				AddRotateZValue(name, _Angle);
			}

			return -_Angle;
		}

		/// <summary>
		/// turns around the x axis to the left or the right until the vevtor is oriented in negative z-direction
		/// </summary>
		/// <param name="name">name of the alignment</param>
		/// <param name="dir">vector to turn</param>
		/// <returns>angle by whitch vector was turned</returns>
		public double RotateAroundXToZMinusDir(string name, Point3 dir)
		{
			double _Angle = 0;
			if (dir == null) {
				throw new ArgumentException("Dir is null");
			}

			if ((dir.Y < 0) && (dir.Z > 0)) {
				_Angle = -180 - Math.Atan(-dir.Y / dir.Z) * 180 / Math.PI;
			}

			if ((dir.Y > 0) && (dir.Z > 0)) {
				_Angle = 180 + Math.Atan(dir.Y / dir.Z) * 180 / Math.PI;
			}

			if ((dir.Y > 0) && (dir.Z < 0)) {
				_Angle = -(Math.Atan(dir.Y / -dir.Z) * 180 / Math.PI);
			}

			if ((dir.Y < 0) && (dir.Z < 0)) {
				_Angle = Math.Atan(-dir.Y / -dir.Z) * 180 / Math.PI;
			}

			if ((dir.Y == 0) && (dir.Z != 0)) {
				if ((dir.Z > 0)) {
					_Angle = 180;
				} else {
					_Angle = 0;
				}
			}

			// For a vector in the Y axis only, a quarter turn is used whose sign depends on the
			// side Y lies on.
			if ((dir.Z == 0) && (dir.Y != 0)) {
				if ((dir.Y < 0.0)) {
					_Angle = 90;
				} else {
					_Angle = -90;
				}
			}

			if (Math.Abs(_Angle) > 0.01) {
				AddRotateXValue(name, _Angle);
			}

			return -_Angle;
		}

		/// <summary>
		/// turns around the y axis to the left or the right until the vevtor is oriented in negative z-direction
		/// </summary>
		/// <param name="name">name of the alignment</param>
		/// <param name="dir">vector to turn</param>
		/// <returns>angle by whitch vector was turned</returns>
		public double RotateAroundYToZMinusDir(string name, Point3 dir)
		{
			double _Angle = 0;
			if (dir == null) {
				throw new ArgumentException("Dir is null");
			}

			if ((dir.X < 0) && (dir.Z > 0)) {
				_Angle = 180 + Math.Atan(-dir.X / dir.Z) * 180 / Math.PI;
			}

			if ((dir.X > 0) && (dir.Z > 0)) {
				_Angle = 180 - (Math.Atan(dir.X / dir.Z) * 180 / Math.PI);
			}

			if ((dir.X > 0) && (dir.Z < 0)) {
				_Angle = Math.Atan(dir.X / -dir.Z) * 180 / Math.PI;
			}

			if ((dir.X < 0) && (dir.Z < 0)) {
				_Angle = -(Math.Atan(-dir.X / -dir.Z) * 180 / Math.PI);
			}

			if ((dir.X == 0) && (dir.Z != 0)) {
				if ((dir.Z > 0)) {
					_Angle = 180;
				} else {
					_Angle = 0;
				}
			}

			if ((dir.Z == 0) && (dir.X != 0)) {
				if ((dir.X < 0)) {
					_Angle = -90;
				} else {
					_Angle = 90;
				}
			}

			if (Math.Abs(_Angle) > 0.01) {
				AddRotateYValue(name, _Angle);
			}

			return -_Angle;
		}

		/// <summary>
		/// gets or sets angle of first turn
		/// </summary>
		public double Angle1 { get; private set; }

		/// <summary>
		/// gets or sets angle of second turn
		/// </summary>
		public double Angle2 { get; private set; }

		/// <summary>
		/// gets or sets first turn axis
		/// </summary>
		public VectorMath.eAxis Axis1 { get; private set; }

		/// <summary>
		/// gets or sets second turn axis
		/// </summary>
		public VectorMath.eAxis Axis2 { get; private set; }

		/// <summary>
		/// aligns a 3d point to the positive or negative x,y or z axis ( without info about position of z-axis)
		/// </summary>
		/// <param name="i_Vector">point to turn</param>
		public VectorMath.eSignedAxis AlignToMajorAxis(Point3 i_Vector, string Name1 = "", string Name2 = "")
		{
			// The major axis is taken from the vector in current aligned coordinates, not global
			// ones, so the result depends on the alignments already on the stack.
			VectorMath.eSignedAxis _SignedMajorAxis = VectorMath.GetSignedMajorAxis(GetLocalizedVector(i_Vector));
			AlignToAxis(i_Vector, _SignedMajorAxis, Name1, Name2);
			return _SignedMajorAxis;
		}

		/// <summary>
		/// aligns a vector to a specific axis (specific axis can be positiv or negativ)
		/// </summary>
		/// <param name="i_Vector">a 3d vector - the current vector in new vectors</param>
		/// <param name="SignedMajorAxis">axis to align to</param>
		/// <param name="Name1">alignment name</param>
		/// <param name="Name2">alignment name</param>
		public void AlignToAxis(Point3 i_Vector, VectorMath.eSignedAxis SignedMajorAxis, string Name1 = "", string Name2 = "")
		{
			// The caller passes a global vector; it is converted through the current alignment
			// before each of the two turns.
			Point3 _Norm = GetLocalizedVector(i_Vector);
			switch (SignedMajorAxis) {
				case VectorMath.eSignedAxis.X_PLUS:
					Angle1 = RotateAroundYToXPlusDir(Name1, _Norm);
					Axis1 = VectorMath.eAxis.Y_AXIS;
					// The conversion is repeated after the first turn because that turn may have
					// pushed a new current matrix, and the second angle must be measured in the
					// rotated frame.
					_Norm = GetLocalizedVector(i_Vector);
					Angle2 = RotateAroundZToXPlusDir(Name2, _Norm);
					Axis2 = VectorMath.eAxis.Z_AXIS;
					break;
				case VectorMath.eSignedAxis.X_MINUS:
					Angle1 = RotateAroundYToXMinusDir(Name1, _Norm);
					Axis1 = VectorMath.eAxis.Y_AXIS;
					_Norm = GetLocalizedVector(i_Vector);
					Angle2 = RotateAroundZToXMinusDir(Name2, _Norm);
					Axis2 = VectorMath.eAxis.Z_AXIS;
					break;
				case VectorMath.eSignedAxis.Y_PLUS:
					Angle1 = RotateAroundXToYPlusDir(Name1, _Norm);
					Axis1 = VectorMath.eAxis.X_AXIS;
					_Norm = GetLocalizedVector(i_Vector);
					Angle2 = RotateAroundZToYPlusDir(Name2, _Norm);
					Axis2 = VectorMath.eAxis.Z_AXIS;
					break;
				case VectorMath.eSignedAxis.Y_MINUS:
					Angle1 = RotateAroundXToYMinusDir(Name1, _Norm);
					Axis1 = VectorMath.eAxis.X_AXIS;
					_Norm = GetLocalizedVector(i_Vector);
					Angle2 = RotateAroundZToYMinusDir(Name2, _Norm);
					Axis2 = VectorMath.eAxis.Z_AXIS;
					break;

				case VectorMath.eSignedAxis.Z_PLUS:
					Angle1 = RotateAroundXToZPlusDir(Name1, _Norm);
					Axis1 = VectorMath.eAxis.X_AXIS;
					_Norm = GetLocalizedVector(i_Vector);
					Angle2 = RotateAroundYToZPlusDir(Name2, _Norm);
					Axis2 = VectorMath.eAxis.Y_AXIS;
					break;
				default:
					Angle1 = RotateAroundXToZMinusDir(Name1, _Norm);
					Axis1 = VectorMath.eAxis.X_AXIS;
					_Norm = GetLocalizedVector(i_Vector);
					Angle2 = RotateAroundYToZMinusDir(Name2, _Norm);
					Axis2 = VectorMath.eAxis.Y_AXIS;
					break;
			}
		}

		/// <summary>
		/// aligns a vector to a specific axis (specific axis can be positiv or negativ)
		/// </summary>
		/// <param name="SignedMajorAxis">axis to align to</param>
		/// <param name="Angle1">angle by which vector will be turned (Axis1 axis)</param>
		/// <param name="Angle2">angle by which vector will be turned (Axis2 axis)</param>
		/// <param name="Name1">alignment name</param>
		/// <param name="Name2">alignment name</param>
		public void AlignToAxis(VectorMath.eSignedAxis SignedMajorAxis, double Angle1, double Angle2, string Name1, string Name2)
		{
			// This replays turns that were recorded earlier. The angles are negated because the
			// Rotate* methods return the negative of the angle they applied, and the same 0.01
			// degree threshold drops tiny turns.
			switch (SignedMajorAxis) {
				case VectorMath.eSignedAxis.X_PLUS:
					if (Math.Abs(Angle1) > 0.01) {
						AddRotateYValue(Name1, -Angle1);
					}
					if (Math.Abs(Angle2) > 0.01) {
						AddRotateZValue(Name2, -Angle2);
					}
					break;
				case VectorMath.eSignedAxis.X_MINUS:
					if (Math.Abs(Angle1) > 0.01) {
						AddRotateYValue(Name1, -Angle1);
					}
					if (Math.Abs(Angle2) > 0.01) {
						AddRotateZValue(Name2, -Angle2);
					}
					break;
				case VectorMath.eSignedAxis.Y_PLUS:
					if (Math.Abs(Angle1) > 0.01) {
						AddRotateXValue(Name1, -Angle1);
					}
					if (Math.Abs(Angle2) > 0.01) {
						AddRotateZValue(Name2, -Angle2);
					}
					break;
				case VectorMath.eSignedAxis.Y_MINUS:
					if (Math.Abs(Angle1) > 0.01) {
						AddRotateXValue(Name1, -Angle1);
					}
					if (Math.Abs(Angle2) > 0.01) {
						AddRotateZValue(Name2, -Angle2);
					}
					break;
				case VectorMath.eSignedAxis.Z_PLUS:
					if (Math.Abs(Angle1) > 0.01) {
						AddRotateXValue(Name1, -Angle1);
					}
					if (Math.Abs(Angle2) > 0.01) {
						AddRotateYValue(Name2, -Angle2);
					}
					break;
				default:
					if (Math.Abs(Angle1) > 0.01) {
						AddRotateXValue(Name1, -Angle1);
					}
					if (Math.Abs(Angle2) > 0.01) {
						AddRotateYValue(Name2, -Angle2);
					}
					break;
			}
		}

		/// <summary>
		/// aligns a vector around a second vector to the positive or negative x,y or z axis ( without info about position of z-axis)
		/// </summary>
		/// <param name="Vector1">vector the first vector to tunr around</param>
		/// <param name="Vector2">second vector until which the first vector is turned</param>
		public void AlignAroundVectorToVector(Point3 Vector1, Point3 Vector2, string Name1 = "")
		{
			// Only the axis of Vector1 is used, ignoring its sign. Vector2 is passed to the
			// rotations as given, without conversion through the current alignment.
			VectorMath.eAxis _Axis = VectorMath.GetMajorAxis(Vector1);
			switch (_Axis) {
				case VectorMath.eAxis.X_AXIS:
					Axis1 = VectorMath.eAxis.X_AXIS;
					switch (VectorMath.GetSignedMajorAxis(Vector2)) {
						case VectorMath.eSignedAxis.Y_PLUS:
							Angle1 = RotateAroundXToYPlusDir(Name1, Vector2);
							break;
						case VectorMath.eSignedAxis.Y_MINUS:
							Angle1 = RotateAroundXToYMinusDir(Name1, Vector2);
							break;
						case VectorMath.eSignedAxis.Z_PLUS:
							Angle1 = RotateAroundXToZPlusDir(Name1, Vector2);
							break;
						default:
							Angle1 = RotateAroundXToZMinusDir(Name1, Vector2);
							break;
					}
					break;
				case VectorMath.eAxis.Y_AXIS:
					Axis1 = VectorMath.eAxis.Y_AXIS;
					switch (VectorMath.GetSignedMajorAxis(Vector2)) {
						case VectorMath.eSignedAxis.X_PLUS:
							Angle1 = RotateAroundYToXPlusDir(Name1, Vector2);
							break;
						case VectorMath.eSignedAxis.X_MINUS:
							Angle1 = RotateAroundYToXMinusDir(Name1, Vector2);
							break;
						case VectorMath.eSignedAxis.Z_PLUS:
							Angle1 = RotateAroundYToZPlusDir(Name1, Vector2);
							break;
						default:
							Angle1 = RotateAroundYToZMinusDir(Name1, Vector2);
							break;
					}
					break;
				default:
					Axis1 = VectorMath.eAxis.Z_AXIS;
					switch (VectorMath.GetSignedMajorAxis(Vector2)) {
						case VectorMath.eSignedAxis.X_PLUS:
							Angle1 = RotateAroundZToXPlusDir(Name1, Vector2);
							break;
						case VectorMath.eSignedAxis.X_MINUS:
							Angle1 = RotateAroundZToXMinusDir(Name1, Vector2);
							break;
						case VectorMath.eSignedAxis.Y_PLUS:
							Angle1 = RotateAroundZToYPlusDir(Name1, Vector2);
							break;
						default:
							Angle1 = RotateAroundZToYMinusDir(Name1, Vector2);
							break;
					}
					break;
			}
		}

		/// <summary>
		/// checks whether an alignment with this name exists
		/// </summary>
		/// <returns>true when name ist found</returns>
		public bool Exists(string name)
		{
			bool _Found = false;
			// Names are compared exactly and with case sensitivity, unlike the prefix match used
			// by the Globalized methods.
			foreach (BaseAlignment _Base in _Alignmentlist) {
				if (_Base.Name == name) {
					_Found = true;
					break;
				}
			}

			return _Found;
		}

		/// <summary>
		/// searches for named alignment and moves there when found on stackposition and removes all alignments on following stackposition
		/// </summary>
		/// <returns>true when name ist found</returns>
		public bool Recall(string Name)
		{
			// When the name is missing, the method returns false before the loop, so the stack and
			// current index stay unchanged.
			if (!Exists(Name)) {
				return false;
			}

			Int32 i = 0;
			// The first entry with this name wins; later duplicates are removed along with
			// everything else above it.
			for (i = 0; i <= _Alignmentlist.Count - 1; i++) {
				if ((_Alignmentlist[i].Name == Name)) {
					_Current = i;
					// When the match is already the top entry there is nothing to remove, and
					// RemoveRange with a zero count is skipped.
					if (i + 1 >= _Alignmentlist.Count) {
						break;
					}
					// Removes everything above the match; with 5 entries and a match at index 1, 3
					// entries are removed starting at index 2.
					_Alignmentlist.RemoveRange(i + 1, _Alignmentlist.Count - i - 1);
					break;
				}
			}

			return true;
		}

		/// <summary>
		/// calculates 3D point corresponding to all Alignments
		/// </summary>
		/// <param name="point">3d point</param>
		/// <returns>transformed point</returns>
		public Point3 GetLocalizedPoint(Point3 point)
		{
			// With no alignment the input object itself is returned, not a converted copy.
			if ((_Alignmentlist.Count == 0)) {
				return point;
			} else {
				return Current.Matrix.TransformPoint(point);
			}
		}

		/// <summary>
		/// calculates 3D vector corresponding to all Alignments
		/// </summary>
		/// <param name="vector">3d vector</param>
		/// <returns>transformed vector</returns>
		public Point3 GetLocalizedVector(Point3 vector)
		{
			if ((_Alignmentlist.Count == 0)) {
				return vector;
			} else {
				return Current.Matrix.TransformVector(vector);
			}
		}

		/// <summary>
		/// calculates 3D point inverse to all Alignments
		/// </summary>
		/// <returns>converted point</returns>
		/// <remarks>search for an alignment with this name and returns inverse converted point when nothing was found normal point is returned</remarks>
		public Point3 GetGlobalizedPoint(Point3 point, string Alignmentname = "")
		{
			if (string.IsNullOrEmpty(Alignmentname)) {
				if (_Alignmentlist.Count > 0) {
					// With no name given, the top entry is used, which may differ from Current
					// after a Recall only until the entries above it are removed.
					return _Alignmentlist[_Alignmentlist.Count - 1].Matrix.RETransformPoint(point);
				} else {
					return point;
				}
			}

			// The name is matched as a case-insensitive prefix, and the last match wins, so the
			// most recent alignment whose name starts with the text is used; with no match the
			// point is returned unchanged.
			if (_Alignmentlist.Exists((a) => a.Name.StartsWith(Alignmentname, System.StringComparison.OrdinalIgnoreCase))) {
				return _Alignmentlist.FindLast((a) => a.Name.StartsWith(Alignmentname, System.StringComparison.OrdinalIgnoreCase)).Matrix.RETransformPoint(point);
			}

			return point;
		}

		/// <summary>
		/// calculates 3D vector inverse to all Alignments
		/// </summary>
		/// <returns>converted vector</returns>
		public Point3 GetGlobalizedVector(Point3 vector, string Alignmentname = "")
		{
			if (string.IsNullOrEmpty(Alignmentname)) {
				if (_Alignmentlist.Count > 0) {
					return _Alignmentlist[_Alignmentlist.Count - 1].Matrix.RETransformVector(vector);
				} else {
					return vector;
				}
			}

			if (_Alignmentlist.Exists((a) => a.Name.StartsWith(Alignmentname, System.StringComparison.OrdinalIgnoreCase))) {
				return _Alignmentlist.FindLast((a) => a.Name.StartsWith(Alignmentname, System.StringComparison.OrdinalIgnoreCase)).Matrix.RETransformVector(vector);
			}

			return vector;
		}

		/// <summary>
		/// clears stack of alignments
		/// </summary>
		public void Clear()
		{
			// The current index is not reset; Current returns null because the list is empty, and
			// the next Add* call sets the index again.
			_Alignmentlist.Clear();
		}
	}
}

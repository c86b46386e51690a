using CytaVik.Toolkit.MathTools;
using System;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// For transformations. Stores a Matrix with the dimensions 4 x 4 for
    /// the homogeneous coordinates.
    /// </summary>
    public class Matrix
    {
        /// <summary>
        /// Row-major 4x4 storage; column 3 holds the translation (dx,dy,dz) and row 3 the
        /// homogeneous row.
        /// </summary>
        private double[,] _Matrix = new double[4, 4];
        /// <summary>
        /// Only CalcInverse fills this, so every method that produces a new matrix calls
        /// CalcInverse before returning it.
        /// </summary>
        private double[,] _Inverse = new double[4, 4];
        /// <summary>
        /// Stores _Matrix times _Inverse from the last CalcInverse; nothing in this class reads it.
        /// </summary>
        private double[,] _TestUnit = new double[4, 4];
        /// <summary>
        /// Default constructor, inits the matrix to unit matrix form.
        /// </summary>
        public Matrix()
        {

            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    this._Matrix[i, j] = 0.0;
                }
            }
            // Sets the diagonal so that a new matrix starts as the identity.
            this._Matrix[0, 0] = 1.0;
            this._Matrix[1, 1] = 1.0;
            this._Matrix[2, 2] = 1.0;
            this._Matrix[3, 3] = 1.0;
        }
        /// <summary>
        /// Get the value of the matrix at the given position
        /// </summary>
        /// <param name="row">Defines the row in the matrix</param>
        /// <param name="column">Defines the column in the matrix</param>
        /// <returns>the value of the matrix at the position defined by row and column</returns>
        public double this[int row, int column]
        {
            // Writing through this indexer does not update _Inverse; call CalcInverse after
            // changing elements.
            get
            {
                return this._Matrix[row, column];
            }
            set
            {
                this._Matrix[row, column] = value;
            }
        }
        /// <summary>
        /// The inverse of this Matrix.
        /// </summary>
        public Matrix Inverse
        {
            // Returns a copy built from the stored inverse, so changes to the result leave this
            // matrix unchanged.
            get
            {
                Matrix InverseMatrix = new Matrix();
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        InverseMatrix[i, j] = this._Inverse[i, j];
                    }
                }
                return InverseMatrix;
            }
        }
        /// <summary>
        /// Operator overloading for +
        /// </summary>
        /// <param name="first">First matrix to add</param>
        /// <param name="second">Second matrix to add</param>
        /// <returns>first + second</returns>
        public static Matrix operator +(Matrix first, Matrix second)
        {
            return Matrix.Add(first, second);
        }

        /// <summary>
        /// Adds two matrices
        /// </summary>
        /// <param name="first">First matrix to add</param>
        /// <param name="second">Second matrix to add</param>
        /// <returns>first + second</returns>
        public static Matrix Add(Matrix first, Matrix second)
        {
            // Null operands raise ArgumentException rather than ArgumentNullException.
            if (first == null || second == null)
            {
                throw new ArgumentException("First or second is empty");
            }

            Matrix retMatrix = new Matrix();
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    retMatrix[i, j] = first[i, j] + second[i, j];
                }
            }
            // The inverse is recalculated for every result, so each operation pays for one
            // Gauss-Jordan run.
            retMatrix.CalcInverse();
            return retMatrix;
        }

        /// <summary>
        /// Operator overloading for -
        /// </summary>
        /// <param name="first">First matrix to subtract</param>
        /// <param name="second">Second matrix to subtract</param>
        /// <returns>first - second</returns>
        public static Matrix operator -(Matrix first, Matrix second)
        {
            return Matrix.Subtract(first, second);
        }

        /// <summary>
        /// Subtracts two matrices
        /// </summary>
        /// <param name="first">First matrix to subtract</param>
        /// <param name="second">Second matrix to subtract</param>
        /// <returns>first - second</returns>
        public static Matrix Subtract(Matrix first, Matrix second)
        {
            if (first == null || second == null)
            {
                throw new ArgumentException("First or second is empty");
            }

            Matrix retMatrix = new Matrix();
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    retMatrix[i, j] = first[i, j] - second[i, j];
                }
            }
            retMatrix.CalcInverse();
            return retMatrix;
        }

        /// <summary>
        /// Operator overloading for *
        /// </summary>
        /// <param name="Matrix">A matrix that should be multiplied by a point</param>
        /// <param name="Vector">A point that should be multiplied by a matrix</param>
        /// <returns>Matrix * Vector</returns>
        public static Point3 operator *(Matrix Matrix, Point3 Vector)
        {
            return Matrix.Multiply(Matrix, Vector);
        }

        /// <summary>
        /// Multiplies a matrix with a point
        /// </summary>
        /// <param name="Matrix">A matrix that should be multiplied by a point</param>
        /// <param name="Vector">A point that should be multiplied by a matrix</param>
        /// <returns>Matrix * Vector</returns>
        public static Point3 Multiply(Matrix Matrix, Point3 Vector)
        {
            // The product uses only the upper-left 3x3 block, so translation is dropped and the
            // result acts like TransformVector.
            if (Matrix == null)
            {
                throw new ArgumentException("Matrix is empty");
            }
            if (Vector == null)
            {
                throw new ArgumentException("Vector is empty");
            }

            return new Point3
            {
                X = Matrix[0, 0] * Vector.X
                  + Matrix[0, 1] * Vector.Y
                  + Matrix[0, 2] * Vector.Z,
                Y = Matrix[1, 0] * Vector.X
                  + Matrix[1, 1] * Vector.Y
                  + Matrix[1, 2] * Vector.Z,
                Z = Matrix[2, 0] * Vector.X
                  + Matrix[2, 1] * Vector.Y
                  + Matrix[2, 2] * Vector.Z
            };
        }
        /// <summary>
        /// Operator overloading for *
        /// </summary>
        /// <param name="skalar">A factor to multiply the matrix</param>
        /// <param name="matrix">A matrix</param>
        /// <returns>skalar * matrix</returns>
        public static Matrix operator *(double skalar, Matrix matrix)
        {
            return Matrix.Multiply(skalar, matrix);
        }

        /// <summary>
        /// Multiplies a skalar to a Matrix.
        /// </summary>
        /// <param name="skalar">A factor to multiply the matrix</param>
        /// <param name="matrix">A matrix</param>
        /// <returns>skalar * matrix</returns>

        public static Matrix Multiply(double skalar, Matrix matrix)
        {
            if (matrix == null)
            {
                throw new ArgumentException("Matrix is empty");
            }
            Matrix retMatrix = new Matrix();
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // Every element is scaled, including the homogeneous [3,3], so a factor of 2
                    // also turns [3,3] from 1 into 2.
                    retMatrix[i, j] = matrix[i, j] * skalar;
                }
            }
            retMatrix.CalcInverse();
            return retMatrix;
        }
        /// <summary>
        /// Operator overloading for *
        /// </summary>
        /// <param name="matrix">A matrix</param>
        /// <param name="skalar">A factor to multiply the matrix</param>
        /// <returns>matrix * skalar</returns>
        public static Matrix operator *(Matrix matrix, double skalar)
        {
            return Matrix.Multiply(matrix, skalar);
        }

        /// <summary>
        /// Multiplies a skalar to a matrix.
        /// </summary>
        /// <param name="matrix">A matrix</param>
        /// <param name="skalar">A factor to multiply the matrix</param>
        /// <returns>matrix * skalar</returns>
        public static Matrix Multiply(Matrix matrix, double skalar)
        {
            return Matrix.Multiply(skalar, matrix);
        }
        /// <summary>
        /// Operator overloading for *
        /// </summary>
        /// <param name="first">A matrix</param>
        /// <param name="second">Another matrix, must have the same dimension</param>
        /// <returns>first * second</returns>
        public static Matrix operator *(Matrix first, Matrix second)
        {
            return Matrix.Multiply(first, second);
        }

        /// <summary>
        /// Multiplies two matrices with the same dimension (4 x 4).
        /// The dimensions of the matricex are NOT checked!
        /// </summary>
        /// <param name="first">A matrix</param>
        /// <param name="second">Another matrix, must have the same dimension</param>
        /// <returns>first * second</returns>
        public static Matrix Multiply(Matrix first, Matrix second)
        {
            if (first == null || second == null)
            {
                throw new ArgumentException("first or second is empty");
            }
            Matrix retMatrix = new Matrix();

            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    double result = 0.0;
                    for (int k = 0; k < 4; k++)
                    {
                        // Standard row-by-column product: the element [i,j] is the sum over k of
                        // first[i,k] times second[k,j].
                        result += first[i, k] * second[k, j];
                    }
                    retMatrix[i, j] = result;
                }
            }
            retMatrix.CalcInverse();
            return retMatrix;
        }
        /// <summary>
        /// Calculates the inverted matrix to the "this" matrix.
        /// The result especly needed in the transformation of the point/vector-test.
        /// </summary>
        public void CalcInverse()
        {
            // Copies the 16 elements into a GenMatrix and inverts it in place with GaussJordan.
            GenMatrix gmA = new GenMatrix(3, 3);
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    gmA[i, j] = this._Matrix[i, j];
                }
            }
            GenMatrix.GaussJordan(gmA);
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    this._Inverse[i, j] = gmA[i, j];
                }
            }
            //This part multiplies this Matrix with the calculated Inverse Matrix and
            //stores the result in _TestUnit - for dubugging purposes.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    double temp = 0.0;
                    for (int k = 0; k < 4; k++)
                    {
                        temp += this._Matrix[i, k] * this._Inverse[k, j];
                    }
                    this._TestUnit[i, j] = temp;
                }
            }
        }

        /// <summary>
        /// Transforms a vector with the matrix in "this".
        /// Adds the information (dx,dy,dz) that are stored in the column column 4!
        /// </summary>
        /// <param name="vector">The vector to transform</param>
        /// <returns>transformed vector</returns>
        public Point3 TransformPoint(Point3 vector)
        {
            // Applies the rotation or scale and then adds column 3, so the translation acts on
            // points. Example: a translation by (1,2,3) maps (0,0,0) to (1,2,3).
            Point3 retVector = new Point3(

            this._Matrix[0, 0] * vector.X
            + this._Matrix[0, 1] * vector.Y
            + this._Matrix[0, 2] * vector.Z
            + this._Matrix[0, 3],
            this._Matrix[1, 0] * vector.X
            + this._Matrix[1, 1] * vector.Y
            + this._Matrix[1, 2] * vector.Z
            + this._Matrix[1, 3],
            this._Matrix[2, 0] * vector.X
            + this._Matrix[2, 1] * vector.Y
            + this._Matrix[2, 2] * vector.Z
            + this._Matrix[2, 3]);

            return retVector;
        }
        /// <summary>
        /// Transforms a vector with the matrix in "this".
        /// Adds the information (0,0,0) that are stored in the column column 4!
        /// </summary>
        /// <param name="vector">The vector to transform</param>
        /// <returns>transformed vector</returns>
        public Point3 TransformVector(Point3 vector)
        {
            // Ignores column 3, so directions are turned but not shifted.
            Point3 retVector = new Point3(

            this._Matrix[0, 0] * vector.X
            + this._Matrix[0, 1] * vector.Y
            + this._Matrix[0, 2] * vector.Z,
            this._Matrix[1, 0] * vector.X
            + this._Matrix[1, 1] * vector.Y
            + this._Matrix[1, 2] * vector.Z,
            this._Matrix[2, 0] * vector.X
            + this._Matrix[2, 1] * vector.Y
            + this._Matrix[2, 2] * vector.Z);

            return retVector;
        }

        /// <summary>
        /// Transforms a vector with the inverted matrix in "this".
        /// Adds the information (dx,dy,dz) that are stored in the column column 4!
        /// </summary>
        /// <param name="vector">The vector to transform</param>
        /// <returns>transformed vector</returns>
        public Point3 RETransformPoint(Point3 vector)
        {
            // Uses the stored inverse; the result is only correct if CalcInverse ran after the
            // last change to the elements.
            Point3 retVector = new Point3(

            this._Inverse[0, 0] * vector.X
            + this._Inverse[0, 1] * vector.Y
            + this._Inverse[0, 2] * vector.Z
            + this._Inverse[0, 3],
            this._Inverse[1, 0] * vector.X
            + this._Inverse[1, 1] * vector.Y
            + this._Inverse[1, 2] * vector.Z
            + this._Inverse[1, 3],
            this._Inverse[2, 0] * vector.X
            + this._Inverse[2, 1] * vector.Y
            + this._Inverse[2, 2] * vector.Z
            + this._Inverse[2, 3]);

            return retVector;
        }
        /// <summary>
        /// Transforms a vector with the inverted matrix in "this".
        /// Adds the information (0,0,0) that are stored in the column column 4!
        /// </summary>
        /// <param name="vector">The vector to transform</param>
        /// <returns>transformed vector</returns>
        public Point3 RETransformVector(Point3 vector)
        {
            Point3 retVector = new Point3(

            this._Inverse[0, 0] * vector.X
            + this._Inverse[0, 1] * vector.Y
            + this._Inverse[0, 2] * vector.Z,
            this._Inverse[1, 0] * vector.X
            + this._Inverse[1, 1] * vector.Y
            + this._Inverse[1, 2] * vector.Z,
            this._Inverse[2, 0] * vector.X
            + this._Inverse[2, 1] * vector.Y
            + this._Inverse[2, 2] * vector.Z);

            return retVector;
        }

        /// <summary>
        /// Returns the matrix for a rotation around the X-axis.
        /// The matrix fotrmat is not corrected!
        /// </summary>
        /// <param name="angle">The angle of the rotation</param>
        /// <returns>A matrix that rotates a vector or coordsystem around the X-axis</returns>
        public static Matrix GetRotationAroundXMatrix(double angle)
        {
            Matrix Matrix = new Matrix();
            Matrix[0, 0] = 1.0; Matrix[0, 1] = 0.0;
                                     Matrix[0, 2] = 0.0; Matrix[0, 3] = 0.0;
            // Angles are in degrees and are converted to radians inline; 90 degrees maps Y (0,1,0)
            // to (0,0,1).
            Matrix[1, 0] = 0.0; Matrix[1, 1] = Math.Cos(angle * Math.PI / 180.0);
                                     Matrix[1, 2] = -Math.Sin(angle * Math.PI / 180.0); Matrix[1, 3] = 0.0;
            Matrix[2, 0] = 0.0; Matrix[2, 1] = Math.Sin(angle * Math.PI / 180.0);
                                     Matrix[2, 2] = Math.Cos(angle * Math.PI / 180.0); Matrix[2, 3] = 0.0;
            Matrix[3, 0] = 0.0; Matrix[3, 1] = 0.0;
                                     Matrix[3, 2] = 0.0; Matrix[3, 3] = 1.0;

            Matrix.CalcInverse();
            return Matrix;
        }
        /// <summary>
        /// Returns the matrix for a rotation around the Y-axis.
        /// The matrix fotrmat is not corrected!
        /// </summary>
        /// <param name="angle">The angle of the rotation</param>
        /// <returns>A matrix that rotates a vector or coordsystem around the Y-axis</returns>
        public static Matrix GetRotationAroundYMatrix(double angle)
        {
            Matrix Matrix = new Matrix();
            // Sine signs are opposite to the X and Z cases, as in the usual right-handed rotation
            // about Y; 90 degrees maps Z to X.
            Matrix[0, 0] = Math.Cos(angle * Math.PI / 180.0); Matrix[0, 1] = 0.0;
                                     Matrix[0, 2] = Math.Sin(angle * Math.PI / 180.0); Matrix[0, 3] = 0.0;
            Matrix[1, 0] = 0.0; Matrix[1, 1] = 1.0;
                                     Matrix[1, 2] = 0.0; Matrix[1, 3] = 0.0;
            Matrix[2, 0] = -Math.Sin(angle * Math.PI / 180.0); Matrix[2, 1] = 0.0;
                                     Matrix[2, 2] = Math.Cos(angle * Math.PI / 180.0); Matrix[2, 3] = 0.0;
            Matrix[3, 0] = 0.0; Matrix[3, 1] = 0.0;
                                     Matrix[3, 2] = 0.0; Matrix[3, 3] = 1.0;

            Matrix.CalcInverse();
            return Matrix;
        }
        /// <summary>
        /// Returns the matrix for a rotation around the Z-axis.
        /// The matrix fotrmat is not corrected!
        /// </summary>
        /// <param name="angle">The angle of the rotation</param>
        /// <returns>A matrix that rotates a vector or coordsystem around the Z-axis</returns>
        public static Matrix GetRotationAroundZMatrix(double angle)
        {
            Matrix Matrix = new Matrix();
            // 90 degrees maps X (1,0,0) to (0,1,0).
            Matrix[0, 0] = Math.Cos(angle * Math.PI / 180.0); Matrix[0, 1] = -Math.Sin(angle * Math.PI / 180.0);
                                     Matrix[0, 2] = 0.0; Matrix[0, 3] = 0.0;
            Matrix[1, 0] = Math.Sin(angle * Math.PI / 180.0); Matrix[1, 1] = Math.Cos(angle * Math.PI / 180.0);
                                     Matrix[1, 2] = 0.0; Matrix[1, 3] = 0.0;
            Matrix[2, 0] = 0.0; Matrix[2, 1] = 0.0;
                                     Matrix[2, 2] = 1.0; Matrix[2, 3] = 0.0;
            Matrix[3, 0] = 0.0; Matrix[3, 1] = 0.0;
                                     Matrix[3, 2] = 0.0; Matrix[3, 3] = 1.0;

            Matrix.CalcInverse();
            return Matrix;
        }

        /// <summary>
        /// Returns the matrix for a translation.
        /// The matrix fotrmat is not corrected!
        /// </summary>
        /// <param name="deltaX">The distance of the translation in X-direction</param>
        /// <param name="deltaY">The distance of the translation in Y-direction</param>
        /// <param name="deltaZ">The distance of the translation in Z-direction</param>
        /// <returns>A matrix that applies translation to a vector or coordsystem</returns>
        public static Matrix GetTranslationMatrix(double deltaX, double deltaY, double deltaZ)
        {
            // The offsets go into column 3, which only TransformPoint and RETransformPoint read.
            Matrix Matrix = new Matrix();
            Matrix[0, 0] = 1.0; Matrix[0, 1] = 0.0;
                                     Matrix[0, 2] = 0.0; Matrix[0, 3] = deltaX;
            Matrix[1, 0] = 0.0; Matrix[1, 1] = 1.0;
                                     Matrix[1, 2] = 0.0; Matrix[1, 3] = deltaY;
            Matrix[2, 0] = 0.0; Matrix[2, 1] = 0.0;
                                     Matrix[2, 2] = 1.0; Matrix[2, 3] = deltaZ;
            Matrix[3, 0] = 0.0; Matrix[3, 1] = 0.0;
                                     Matrix[3, 2] = 0.0; Matrix[3, 3] = 1.0;
            Matrix.CalcInverse();

            return Matrix;
        }

        /// <summary>
        /// Returns the matrix for a scaling.
        /// The matrix fotrmat is not corrected!
        /// </summary>
        /// <param name="factorX">The scaling in X-direction that should be applied</param>
        /// <param name="factorY">The scaling in Y-direction that should be applied</param>
        /// <param name="factorZ">The scaling in Z-direction that should be applied</param>
        /// <returns>A matrix that applies scaling to a vector or coordsystem</returns>
        public static Matrix GetScaleMatrix(double factorX, double factorY, double factorZ)
        {
            // A factor of zero makes the matrix singular, and CalcInverse then works on a singular
            // matrix.
            Matrix Matrix = new Matrix();
            Matrix[0, 0] = factorX; Matrix[0, 1] = 0.0;
                                     Matrix[0, 2] = 0.0; Matrix[0, 3] = 0.0;
            Matrix[1, 0] = 0.0; Matrix[1, 1] = factorY;
                                     Matrix[1, 2] = 0.0; Matrix[1, 3] = 0.0;
            Matrix[2, 0] = 0.0; Matrix[2, 1] = 0.0;
                                     Matrix[2, 2] = factorZ; Matrix[2, 3] = 0.0;
            Matrix[3, 0] = 0.0; Matrix[3, 1] = 0.0;
                                     Matrix[3, 2] = 0.0; Matrix[3, 3] = 1.0;

            Matrix.CalcInverse();
            return Matrix;
        }

        /// <summary>
        /// Overrides the equals method of the object class.
        /// Compares the values of both matrices.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>True if the matrices are the same, false, if not.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is Matrix))
            {
                return false;
            }

            Matrix test = (Matrix)obj;

            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // Values count as equal when they differ by at most 1e-6 per element; the
                    // inverse is not compared.
                    if (Math.Abs(test[i, j] - this[i, j]) > 0.000001)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Overrides the GetHashCode method of the object class.
        /// </summary>
        /// <returns>an integer value</returns>
        public override int GetHashCode()
        {
            // Equals compares values with a tolerance, so every matrix returns the same hash code
            // to keep matrices that Equals calls equal in the same bucket.
            return 0;
        }

    }
}

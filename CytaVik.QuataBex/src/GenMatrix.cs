/*
 * Holds a dense matrix of doubles with value-returning addition, subtraction, scalar and matrix
 * multiplication, plus an in-place Gauss-Jordan inversion. Each operator forwards to a static
 * method. That method checks for null and for equal shapes, builds a fresh result through the
 * constructor and fills it cell by cell through the indexer. All loops run from 0 up to and
 * including NumRows and NumColumns, so each operation touches the same rows+1 by columns+1 cells
 * that the constructor allocates. GaussJordan is the only member that changes its argument.
 */
using System;

/// <summary>
/// Matrix Math Functions
/// </summary>

public class GenMatrix
{
    /// <summary>
    /// Backing store sized rows+1 by columns+1, so valid indices run 0..NumRows and 0..NumColumns
    /// inclusive, matching the &lt;= bounds used in every loop here.
    /// </summary>
    double[,] _Matrix;
    int _rows, _columns;

    /// <summary>
    /// Creates a matrix with 1 in the diagonal direction
    /// </summary>
    public GenMatrix(int rows, int columns)
    {
        _rows = rows;
        _columns = columns;
        // For new GenMatrix(2, 3) this allocates 3 by 4 cells, and the diagonal loop below then
        // sets [0,0], [1,1] and [2,2] to 1.
        _Matrix = new double[_rows + 1, _columns + 1];
        for (int r = 0; r <= _rows; r++)
        {
            for (int c = 0; c <= _columns; c++)
            {
                _Matrix[r, c] = 0;
            }
        }
        // Every stored diagonal cell gets 1, the extra row and column included where both exist.
        for (int i = 0; i <= Math.Min(_rows, _columns); i++)
        {
            _Matrix[i, i] = 1;
        }
    }

    #region Properties and Operators
    /// <summary>
    /// Reads and writes the backing array directly, so an index above NumRows or NumColumns throws
    /// IndexOutOfRangeException from the array itself.
    /// </summary>
    public double this[int row, int column]
    {
        get { return _Matrix[row, column]; }
        set { _Matrix[row, column] = value; }
    }
    /// <summary>
    /// Returns the count given to the constructor, which is one less than the number of stored
    /// rows.
    /// </summary>
    public int NumRows
    {
        get
        {
            return _rows;
        }
    }

    public int NumColumns
    {
        get
        {
            return _columns;
        }
    }

    public static GenMatrix operator +(GenMatrix first, GenMatrix second)
    {
        return Add(first, second);
    }

    #endregion

    /// <summary>
    /// Null input raises ArgumentException rather than ArgumentNullException; the result starts as
    /// the constructor's diagonal matrix, but every stored cell is overwritten with the sum.
    /// </summary>
    public static GenMatrix Add(GenMatrix first, GenMatrix second)
    {
        if (first == null || second == null)
        {
            throw new ArgumentException("First or second ist nothing");
        }
        if (first.NumRows != second.NumRows || first.NumColumns != second.NumColumns)
        {
            throw new ArgumentException("Number of rows and columns of matrixes must be the same");
        }
        GenMatrix erg = new GenMatrix(first.NumRows, first.NumColumns);
        for (int r = 0; r <= first.NumRows; r++)
        {
            for (int c = 0; c <= first.NumColumns; c++)
            {
                erg[r, c] = first[r, c] + second[r, c];
            }
        }
        return erg;
    }

    public static GenMatrix operator -(GenMatrix first, GenMatrix second)
    {
        return Subtract(first, second);
    }

    public static GenMatrix Subtract(GenMatrix first, GenMatrix second)
    {
        if (first == null || second == null)
        {
            throw new ArgumentException("First or second is empty");
        }

        if (first.NumRows != second.NumRows || first.NumColumns != second.NumColumns)
        {
            throw new ArgumentException("Number of rows and columns of matrixes must be the same");
        }
        GenMatrix erg = new GenMatrix(first.NumRows, first.NumColumns);
        for (int r = 0; r <= first.NumRows; r++)
        {
            for (int c = 0; c <= first.NumColumns; c++)
            {
                erg[r, c] = first[r, c] - second[r, c];
            }
        }
        return erg;
    }
    /// <summary>
    /// Multiplication with skalar
    /// </summary>
    public static GenMatrix operator *(double skalar, GenMatrix matrix)
    {
        return Multiply(skalar, matrix);
    }
    /// <summary>
    ///  Multiplication with skalar
    /// </summary>
    public static GenMatrix Multiply(double skalar, GenMatrix matrix)
    {
        if (matrix == null)
        {
            throw new ArgumentException("Matrix is empty");
        }

        GenMatrix erg = new GenMatrix(matrix.NumRows, matrix.NumColumns);
        for (int r = 0; r <= matrix.NumRows; r++)
        {
            for (int c = 0; c <= matrix.NumColumns; c++)
            {
                erg[r, c] = matrix[r, c] * skalar;
            }
        }
        return erg;
    }

    public static GenMatrix operator *(GenMatrix matrix, double skalar)
    {
        return Multiply(matrix, skalar);
    }

    /// <summary>
    /// Forwards to the scalar-first overload so both argument orders share one loop.
    /// </summary>
    public static GenMatrix Multiply(GenMatrix matrix, double skalar)
    {
        return Multiply(skalar, matrix);
    }

    public static GenMatrix operator *(GenMatrix first, GenMatrix second)
    {
        return Multiply(first, second);
    }

    /// <summary>
    /// Each result cell is the dot product of row r of first with column c of second, taken over
    /// all NumColumns+1 stored columns.
    /// </summary>
    public static GenMatrix Multiply(GenMatrix first, GenMatrix second)
    {
        if (first == null || second == null)
        {
            throw new ArgumentException("First or second is empty");
        }

        // Both operands must have identical shapes, not just matching inner dimensions, so a 2x3
        // times 3x2 product is rejected here.
        if (first.NumRows != second.NumRows || first.NumColumns != second.NumColumns)
        {
            throw new ArgumentException("Number of rows and columns of matrixes must be the same");
        }

        GenMatrix erg = new GenMatrix(first.NumRows, second.NumColumns);
        for (int r = 0; r <= first.NumRows; r++)
        {
            for (int c = 0; c <= second.NumColumns; c++)
            {
                double val = 0;
                for (int i = 0; i <= first.NumColumns; i++)
                {
                    val += first[r, i] * second[i, c];
                }
                erg[r, c] = val;
            }
        }
        return erg;
    }

    /// <summary>
    /// Replaces a square matrix with its inverse using Gauss-Jordan elimination with full pivoting.
    /// Each pass picks the largest remaining element as pivot, swaps its row onto the diagonal,
    /// normalizes that row and clears the pivot column from every other row; the final loop swaps
    /// columns back. The input can be left partly transformed when a singular-matrix exception
    /// stops it part way.
    /// </summary>
    public static void GaussJordan(GenMatrix matrix)
    {
        if (matrix == null || matrix.NumRows != matrix.NumColumns)
        {
            throw new ArgumentException("Only quadratic matrix");
        }
        int i, icol, irow, j, k, l, ll;
        double big, dum;
        // indxr and indxc record the row and column of the pivot chosen in each pass; ipiv counts
        // how often each column has served as pivot.
        int[] indxc = new int[matrix.NumColumns + 1];
        int[] indxr = new int[matrix.NumRows + 1];
        int[] ipiv = new int[matrix.NumRows + 1];
        for (j = 0; j <=matrix.NumColumns; j++)
        {
            ipiv[j] = 0;
        }
        for (i = 0; i <= matrix.NumRows; i++)
        {
            big = 0;
            irow = -1;
            icol = -1;
            for (j = 0; j <= matrix.NumColumns; j++)
            {
                if (ipiv[j] != 1)
                {
                    for (k = 0; k <= matrix.NumRows; k++)
                    {
                        if (ipiv[k] == 0)
                        {
                            // Using >= with big starting at 0 picks a candidate even when all
                            // remaining entries are zero, so icol is never left at -1; the zero
                            // pivot is then caught below.
                            if (Math.Abs(matrix[j, k]) >= big)
                            {
                                big = Math.Abs(matrix[j, k]);
                                irow = j;
                                icol = k;
                            }
                        }
                        else if (ipiv[k] > 1)
                        {
                            throw new ArgumentException("gaussj: Singular Matrix -1");
                        }
                    }
                }
            }
            ++(ipiv[icol]);
            // Swapping rows irow and icol moves the pivot onto the diagonal at [icol, icol]; the
            // pair is kept in indxr and indxc so the final loop can undo it on the columns.
            if (irow != icol)
            {
                for (l = 0; l <= matrix.NumRows; l++)
                {
                    dum = matrix[irow, l]; matrix[irow, l] = matrix[icol, l]; matrix[icol, l] = dum;
                }
            }
            indxr[i] = irow;
            indxc[i] = icol;

            if (matrix[icol, icol] == 0)
            {
                throw new ArgumentException("gaussj: singualr Matrix -2");
            }
            // Setting the pivot cell to 1 before scaling leaves 1/pivot in it, which is the
            // inverse's entry; for a 1x1 matrix holding 4 the result is 0.25.
            dum = (1 / matrix[icol, icol]);
            matrix[icol, icol] = 1;
            for (l = 0; l <= matrix.NumColumns; l++)
            {
                matrix[icol, l] = matrix[icol, l] * dum;
            }
            // Same trick for each other row: zeroing [ll, icol] before the subtraction leaves
            // -dum/pivot there, building the inverse in the same storage.
            for (ll = 0; ll <= matrix.NumRows; ll++)
            {
                if (ll != icol)
                {
                    dum = matrix[ll, icol];
                    matrix[ll, icol] = 0;
                    for (l = 0; l <= matrix.NumColumns; l++)
                    {
                        matrix[ll, l] = matrix[ll, l] - matrix[icol, l] * dum;
                    }
                }
            }
        }
        // Row swaps made during elimination show up as column permutations in the inverse, so
        // columns are swapped back in reverse pass order.
        for (l = matrix.NumRows; l >= 0; l--)
        {
            if (indxr[l] != indxc[l])
            {
                for (k = 0; k <= matrix.NumColumns; k++)
                {
                    dum = matrix[k, indxr[l]];
                    matrix[k, indxr[l]] = matrix[k, indxc[l]];
                    matrix[k, indxc[l]] = dum;
                }
            }
        }
    }
}

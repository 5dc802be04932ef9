using System;

namespace DrabeNo
{
    /// <summary>
    /// This version of the complex matrix class has been written for doubles only
    /// </summary>
    public class ComplexMatrix : IDisposable
    {
        /// <summary>
        /// The number of rows
        /// </summary>
        private int m_nrows;
        /// <summary>
        /// The number of columns
        /// </summary>
        private int m_ncols;
        /// <summary>
        /// The matrix data
        /// </summary>
        private Complex[,] m_data;

        /// <summary>
        /// Reference to the matrix editor, if active
        /// </summary>
        private MatrixEditor m_matrixEditor;

        /// <summary>
        /// Constructor for 3 by 3 matrix
        /// </summary>
        public ComplexMatrix()
        {
            m_nrows = 3;
            m_ncols = 3;
            m_data = new Complex[m_nrows, m_ncols];
            for (int i = 0; i < m_nrows; i++)
                for (int j = 0; j < m_ncols; j++)
                    m_data[i, j] = new Complex(0, 0);
        }

        /// <summary>
        /// Constructor that returns an empty complex matrix with the specified numbers of rows and columns
        /// </summary>
        /// <param name="inRows">
        /// Initial number of rows
        /// </param>
        /// <param name="inCols">
        /// Initial number of columns
        /// </param>
        public ComplexMatrix(int inRows, int inCols)
        {
            m_nrows = inRows;
            m_ncols = inCols;
            m_data = new Complex[m_nrows, m_ncols];
            for (int i = 0; i < m_nrows; i++)
                for (int j = 0; j < m_ncols; j++)
                    m_data[i, j] = new Complex(0, 0);
        }

        /// <summary>
        /// Constructor that takes a complex matrix as input
        /// </summary>
        /// <param name="inMat">
        /// A  complex matrix
        /// </param>
        public ComplexMatrix(ComplexMatrix inMat)
        {
            m_nrows = inMat.m_nrows;
            m_ncols = inMat.m_ncols;
            m_data = new Complex[m_nrows, m_ncols];
            for (int i = 0; i < m_nrows; i++)
                for (int j = 0; j < m_ncols; j++)
                    m_data[i, j] = new Complex(inMat.m_data[i, j]);
        }

        /// <summary>
        /// Number of rows
        /// </summary>
        public int Nrows
        { get { return m_nrows; } }

        /// <summary>
        /// Number of columns
        /// </summary>
        public int Ncols
        { get { return m_ncols; } }

        /// <summary>
        /// Returns the real part of the matrix as a matrix of real numbers
        /// </summary>
        public Matrix Real
        {
            get
            {
                Matrix ret = new Matrix(m_nrows, m_ncols);
                for (int i = 0; i < m_nrows; i++)
                    for (int j = 0; j < m_ncols; j++)
                        ret[i, j] = this[i, j].Real;
                return ret;
            }
        }

        /// <summary>
        /// Returns the imaginary part of the matrix as a matrix of real numbers
        /// </summary>
        public Matrix Imaginary
        {
            get
            {
                Matrix ret = new Matrix(m_nrows, m_ncols);
                for (int i = 0; i < m_nrows; i++)
                    for (int j = 0; j < m_ncols; j++)
                        ret[i, j] = this[i, j].Imaginary;
                return ret;
            }
        }

        /// <summary>
        /// Returns the main diagonal of the complex matrix as a vector
        /// </summary>
        public ComplexVector Diagonal
        {
            get
            {
                // A rectangular matrix has min(rows, cols) diagonal entries; 2 by 3 gives 2.
                int mindim = Math.Min(Nrows, Ncols);
                ComplexVector ret = new ComplexVector(mindim);
                for (int i = 0; i < mindim; i++)
                    ret[i] = this[i, i];
                return ret;
            }
        }

        /// <summary>
        /// Returns the identity matrix of order size
        /// </summary>
        /// <param name="size">
        /// Size of matrix
        /// </param>
        public static ComplexMatrix Identity(int size)
        {
            ComplexMatrix ret = new ComplexMatrix(size, size);
            for (int i = 0; i < size; i++)
                for (int j = 0; j < size; j++)
                {
                    if (i == j)
                        ret[i, j] = new Complex(1, 0);
                    else
                        ret[i, j] = new Complex(0, 0);
                }
            return ret;
        }

        /// <summary>
        /// Returns the Identity matrix of extents m by n
        /// </summary>
        /// <param name="m">
        /// First extent
        /// </param>
        /// <param name="n">
        /// Second extent
        /// </param>
        public static ComplexMatrix Eye(int m, int n)
        {
            ComplexMatrix ret = new ComplexMatrix(m, n);
            // Ones go only on the first min(m, n) diagonal positions; Eye(2, 3) sets (0,0) and
            // (1,1).
            int li = Math.Min(m, n);
            for (int i = 0; i < li; i++)
                ret[i, i] = new Complex(1.0, 0);
            return ret;
        }

        /// <summary>
        /// Returns the i-j-th element of the matrix
        /// </summary>
        public Complex this[int index1, int index2]
        {
            get
            {
                // Out-of-range indices throw InvalidOperationException rather than
                // IndexOutOfRangeException, so callers catching the standard index exception will
                // not see it.
                if (index1 < 0 || index1 >= m_nrows || index2 < 0 || index2 >= m_ncols)
                    throw new InvalidOperationException("Index was out of range when getting an array element");
                return m_data[index1, index2];
            }
            set
            {
                if (index1 < 0 || index1 >= m_nrows || index2 < 0 || index2 >= m_ncols)
                    throw new InvalidOperationException("Index was out of range when setting an array element");
                m_data[index1, index2] = value;
            }
        }

        /// <summary>
        /// Matrix addition
        /// </summary>
        /// <param name="mat1">
        ///  first operand
        /// </param>
        /// <param name="mat2">
        /// second operand
        /// </param>
        public static ComplexMatrix operator +(ComplexMatrix mat1, ComplexMatrix mat2)
        {
            ComplexMatrix ret = new ComplexMatrix(mat1.m_nrows, mat1.m_ncols);
            // The result is allocated before the size check, so the allocation uses mat1's size
            // even when the call then throws.
            if (mat1.m_nrows != mat2.m_nrows || mat1.m_ncols != mat2.m_ncols)
                throw new InvalidOperationException("attempt to add two matrices of unequal dimension");
            for (int i = 0; i < mat1.m_nrows; i++)
                for (int j = 0; j < mat1.m_ncols; j++)
                    ret[i, j] = mat1[i, j] + mat2[i, j];
            return ret;
        }

        /// <summary>
        /// Matrix addition
        /// </summary>
        /// <param name="mat2">
        /// Matrix to be added
        /// </param>
        public ComplexMatrix Add(ComplexMatrix mat2)
        {
            ComplexMatrix ret = new ComplexMatrix(m_nrows, m_ncols);
            if (m_nrows != mat2.m_nrows || m_ncols != mat2.m_ncols)
                throw new InvalidOperationException("attempt to add two matrices of unequal dimension");
            for (int i = 0; i < m_nrows; i++)
                for (int j = 0; j < m_ncols; j++)
                    ret[i, j] = this[i, j] + mat2[i, j];
            return ret;
        }

        /// <summary>
        /// Matrix addition with real matrix
        /// </summary>
        /// <param name="mat1">
        ///  first operand
        /// </param>
        /// <param name="mat2">
        ///  second operand
        /// </param>
        public static ComplexMatrix operator +(ComplexMatrix mat1, Matrix mat2)
        {
            ComplexMatrix ret = new ComplexMatrix(mat1.m_nrows, mat1.m_ncols);
            if (mat1.m_nrows != mat2.Nrows || mat1.m_ncols != mat2.Ncols)
                throw new InvalidOperationException("attempt to add two matrices of unequal dimension");
            for (int i = 0; i < mat1.m_nrows; i++)
                for (int j = 0; j < mat1.m_ncols; j++)
                    ret[i, j] = mat1[i, j] + mat2[i, j];
            return ret;
        }

        /// <summary>
        /// Matrix addition with real matrix
        /// </summary>
        /// <param name="mat2">
        ///  matrix to be added
        /// </param>
        public ComplexMatrix Add(Matrix mat2)
        {
            ComplexMatrix ret = new ComplexMatrix(m_nrows, m_ncols);
            if (m_nrows != mat2.Nrows || m_ncols != mat2.Ncols)
                throw new InvalidOperationException("attempt to add two matrices of unequal dimension");
            for (int i = 0; i < m_nrows; i++)
                for (int j = 0; j < m_ncols; j++)
                    ret[i, j] = this[i, j] + mat2[i, j];
            return ret;
        }


        /// <summary>
        /// Matrix addition with real matrix
        /// </summary>
        /// <param name="mat1">
        ///  first operand
        /// </param>
        /// <param name="mat2">
        ///  second operand
        /// </param>
        public static ComplexMatrix operator +(Matrix mat1, ComplexMatrix mat2)
        {
            ComplexMatrix ret = new ComplexMatrix(mat1.Nrows, mat1.Ncols);
            if (mat1.Nrows != mat2.m_nrows || mat1.Ncols != mat2.m_ncols)
                throw new InvalidOperationException("attempt to add two matrices of unequal dimension");
            for (int i = 0; i < mat1.Nrows; i++)
                for (int j = 0; j < mat1.Ncols; j++)
                    ret[i, j] = mat1[i, j] + mat2[i, j];
            return ret;
        }

        /// <summary>
        /// Matrix subtraction
        /// </summary>
        /// <param name="mat1">
        ///  first operand
        /// </param>
        /// <param name="mat2">
        /// second operand
        /// </param>
        public static ComplexMatrix operator -(ComplexMatrix mat1, ComplexMatrix mat2)
        {
            ComplexMatrix ret = new ComplexMatrix(mat1.m_nrows, mat1.m_ncols);
            if (mat1.m_nrows != mat2.m_nrows || mat1.m_ncols != mat2.m_ncols)
                throw new InvalidOperationException("attempt to subtract two matrices of unequal dimension");
            for (int i = 0; i < mat1.m_nrows; i++)
                for (int j = 0; j < mat1.m_ncols; j++)
                    ret[i, j] = mat1[i, j] - mat2[i, j];
            return ret;
        }

        /// <summary>
        /// Matrix subtraction
        /// </summary>
        /// <param name="mat2">
        ///  matrix to be subtracted
        /// </param>
        public ComplexMatrix Subtract(ComplexMatrix mat2)
        {
            ComplexMatrix ret = new ComplexMatrix(m_nrows, m_ncols);
            if (m_nrows != mat2.m_nrows || m_ncols != mat2.m_ncols)
                throw new InvalidOperationException("attempt to subtract two matrices of unequal dimension");
            for (int i = 0; i < m_nrows; i++)
                for (int j = 0; j < m_ncols; j++)
                    ret[i, j] = this[i, j] - mat2[i, j];
            return ret;
        }

        /// <summary>
        /// Matrix subtraction with real valued matrix
        /// </summary>
        /// <param name="mat1">
        ///  first operand
        /// </param>
        /// <param name="mat2">
        ///  second operand
        /// </param>
        /// <returns></returns>
        public static ComplexMatrix operator -(Matrix mat1, ComplexMatrix mat2)
        {
            ComplexMatrix ret = new ComplexMatrix(mat1.Nrows, mat1.Ncols);
            if (mat1.Nrows != mat2.m_nrows || mat1.Ncols != mat2.m_ncols)
                throw new InvalidOperationException("attempt to subtract two matrices of unequal dimension");
            for (int i = 0; i < mat1.Nrows; i++)
                for (int j = 0; j < mat1.Ncols; j++)
                    ret[i, j] = mat1[i, j] - mat2[i, j];
            return ret;
        }

        /// <summary>
        /// Matrix subtraction with real valued matrix
        /// </summary>
        /// <param name="mat1">
        ///  first operand
        /// </param>
        /// <param name="mat2">
        ///  second operand
        /// </param>
        /// <returns></returns>
        public static ComplexMatrix operator -(ComplexMatrix mat1, Matrix mat2)
        {
            ComplexMatrix ret = new ComplexMatrix(mat1.Nrows, mat1.Ncols);
            if (mat1.Nrows != mat2.Nrows || mat1.Ncols != mat2.Ncols)
                throw new InvalidOperationException("attempt to subtract two matrices of unequal dimension");
            for (int i = 0; i < mat1.Nrows; i++)
                for (int j = 0; j < mat1.Ncols; j++)
                    ret[i, j] = mat1[i, j] - mat2[i, j];
            return ret;
        }

        /// <summary>
        /// Matrix subtraction with real valued matrix
        /// </summary>
        /// <param name="mat2">
        ///  matrix to be subtracted
        /// </param>
        /// <returns></returns>
        public ComplexMatrix Subtract(Matrix mat2)
        {
            ComplexMatrix ret = new ComplexMatrix(Nrows, Ncols);
            if (Nrows != mat2.Nrows || Ncols != mat2.Ncols)
                throw new InvalidOperationException("attempt to subtract two matrices of unequal dimension");
            for (int i = 0; i < Nrows; i++)
                for (int j = 0; j < Ncols; j++)
                    ret[i, j] = this[i, j] - mat2[i, j];
            return ret;
        }

        /// <summary>
        /// Multiply a complex matrix on the left by a complex
        /// </summary>
        /// <param name="multiplier">
        /// multiplying complex
        /// </param>
        /// <param name="mat2">
        /// matrix to be multiplied
        /// </param>
        public static ComplexMatrix operator *(Complex multiplier, ComplexMatrix mat2)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(mat2.m_nrows, mat2.m_ncols);
            for (i = 0; i < mat2.m_nrows; i++)
                for (j = 0; j < mat2.m_ncols; j++)
                    ret[i, j] = multiplier * mat2[i, j];
            return ret;
        }

        /// <summary>
        /// Multiply a complex matrix on the left by a complex
        /// </summary>
        /// <param name="multiplier">
        /// multiplying complex
        /// </param>
        public ComplexMatrix Multiply(Complex multiplier)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(m_nrows, m_ncols);
            for (i = 0; i < m_nrows; i++)
                for (j = 0; j < m_ncols; j++)
                    ret[i, j] = multiplier * this[i, j];
            return ret;
        }

        /// <summary>
        /// Multiply a complex matrix on the left by a real number
        /// </summary>
        /// <param name="multiplier">
        /// multiplier
        /// </param>
        /// <param name="mat2">
        /// matrix to be multiplied
        /// </param>
        /// <returns></returns>
        public static ComplexMatrix operator *(double multiplier, ComplexMatrix mat2)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(mat2.m_nrows, mat2.m_ncols);
            for (i = 0; i < mat2.m_nrows; i++)
                for (j = 0; j < mat2.m_ncols; j++)
                    ret[i, j] = multiplier * mat2[i, j];
            return ret;
        }

        /// <summary>
        /// Multiply a complex matrix on the left by a real number
        /// </summary>
        /// <param name="multiplier">
        /// multiplier
        /// </param>
        /// <returns></returns>
        public ComplexMatrix Multiply(double multiplier)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(m_nrows, m_ncols);
            for (i = 0; i < m_nrows; i++)
                for (j = 0; j < m_ncols; j++)
                    ret[i, j] = multiplier * this[i, j];
            return ret;
        }

        /// <summary>
        /// Multiply a complex matrix on the left by a integer
        /// </summary>
        /// <param name="multiplier">
        /// multiplier
        /// </param>
        public static ComplexMatrix operator *(int multiplier, ComplexMatrix mat2)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(mat2.m_nrows, mat2.m_ncols);
            for (i = 0; i < mat2.m_nrows; i++)
                for (j = 0; j < mat2.m_ncols; j++)
                    ret[i, j] = multiplier * mat2[i, j];
            return ret;
        }

        /// <summary>
        /// Multiply a complex matrix on the left by a integer
        /// </summary>
        /// <param name="multiplier">
        /// multiplier
        /// </param>
        public ComplexMatrix Multiply(int multiplier)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(m_nrows, m_ncols);
            for (i = 0; i < m_nrows; i++)
                for (j = 0; j < m_ncols; j++)
                    ret[i, j] = multiplier * this[i, j];
            return ret;
        }

        /// <summary>
        /// Multiply a complex matrix on the right by a integer
        /// </summary>
        /// <param name="multiplier">
        /// multiplier
        /// </param>
        public static ComplexMatrix operator *(ComplexMatrix mat1, int multiplier)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(mat1.m_nrows, mat1.m_ncols);
            for (i = 0; i < mat1.m_nrows; i++)
                for (j = 0; j < mat1.m_ncols; j++)
                    ret[i, j] = multiplier * mat1[i, j];
            return ret;
        }

        /// <summary>
        /// Divide a complex matrix by a real number
        /// </summary>
        /// <param name="mat1">
        /// matrix to be divided
        /// </param>
        /// <param name="divisor">
        /// divisor
        /// </param>
        public static ComplexMatrix operator /(ComplexMatrix mat1, double divisor)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(mat1.m_nrows, mat1.m_ncols);
            // Division by zero is rejected up front instead of producing infinite or NaN entries.
            if (divisor == 0)
                throw new InvalidOperationException("attempt to divide by zero");
            for (i = 0; i < mat1.m_nrows; i++)
                for (j = 0; j < mat1.m_ncols; j++)
                    ret[i, j] = mat1[i, j] / divisor;
            return ret;
        }

        /// <summary>
        /// Divide a complex matrix by a real number
        /// </summary>
        /// <param name="divisor">
        /// divisor
        /// </param>
        public ComplexMatrix Divide(double divisor)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(m_nrows, m_ncols);
            if (divisor == 0)
                throw new InvalidOperationException("attempt to divide by zero");
            for (i = 0; i < m_nrows; i++)
                for (j = 0; j < m_ncols; j++)
                    ret[i, j] = this[i, j] / divisor;
            return ret;
        }

        /// <summary>
        /// Divide a complex matrix by a complex number
        /// </summary>
        /// <param name="mat1">
        /// matrix to be divided
        /// </param>
        /// <param name="divisor">
        /// divisor
        /// </param>
        public static ComplexMatrix operator /(ComplexMatrix mat1, Complex divisor)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(mat1.m_nrows, mat1.m_ncols);
            // A complex divisor is treated as zero only when its magnitude is exactly 0.
            if (divisor.Magnitude == 0)
                throw new InvalidOperationException("attempt to divide by zero");
            for (i = 0; i < mat1.m_nrows; i++)
                for (j = 0; j < mat1.m_ncols; j++)
                    ret[i, j] = mat1[i, j] / divisor;
            return ret;
        }

        /// <summary>
        /// Divide a complex matrix by a complex number
        /// </summary>
        /// <param name="divisor">
        /// divisor
        /// </param>
        public ComplexMatrix Divide(Complex divisor)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(m_nrows, m_ncols);
            if (divisor.Magnitude == 0)
                throw new InvalidOperationException("attempt to divide by zero");
            for (i = 0; i < m_nrows; i++)
                for (j = 0; j < m_ncols; j++)
                    ret[i, j] = this[i, j] / divisor;
            return ret;
        }

        /// <summary>
        /// Complex matrix multiplication
        /// </summary>
        /// <param name="mat1">
        /// left hand matrix
        /// </param>
        /// <param name="mat2">
        /// right hand matrix
        /// </param>
        public static ComplexMatrix operator *(ComplexMatrix mat1, ComplexMatrix mat2)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(mat1.m_nrows, mat2.m_ncols);
            // An m by k matrix times a k by n matrix gives an m by n matrix. The inner dimensions
            // must agree.
            if (mat1.m_ncols != mat2.m_nrows)
                throw new InvalidOperationException("attempt to multiply two matrices of incompatible dimension");
            for (i = 0; i < mat1.m_nrows; i++)
                for (j = 0; j < mat2.m_ncols; j++)
                {
                    Complex sum = new Complex(0, 0);
                    for (int k = 0; k < mat1.m_ncols; k++)
                        sum = sum + mat1[i, k] * mat2[k, j];
                    ret[i, j] = sum;
                }
            return ret;
        }

        /// <summary>
        /// Complex matrix multiplication
        /// </summary>
        /// <param name="mat2">
        /// right hand matrix
        /// </param>
        public ComplexMatrix Multiply(ComplexMatrix mat2)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(m_nrows, mat2.m_ncols);
            if (m_ncols != mat2.m_nrows)
                throw new InvalidOperationException("attempt to multiply two matrices of incompatible dimension");
            for (i = 0; i < m_nrows; i++)
                for (j = 0; j < mat2.m_ncols; j++)
                {
                    Complex sum = new Complex(0, 0);
                    for (int k = 0; k < m_ncols; k++)
                        sum = sum + this[i, k] * mat2[k, j];
                    ret[i, j] = sum;
                }
            return ret;
        }

        /// <summary>
        /// Matrix multiplication (real matrix on the left)
        /// </summary>
        /// <param name="mat1">
        /// left hand matrix
        /// </param>
        /// <param name="mat2">
        /// right hand matrix
        /// </param>
        public static ComplexMatrix operator *(Matrix mat1, ComplexMatrix mat2)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(mat1.Nrows, mat2.m_ncols);
            if (mat1.Ncols != mat2.m_nrows)
                throw new InvalidOperationException("attempt to multiply two matrices of incompatible dimension");
            for (i = 0; i < mat1.Nrows; i++)
                for (j = 0; j < mat2.m_ncols; j++)
                {
                    Complex sum = new Complex(0, 0);
                    for (int k = 0; k < mat1.Ncols; k++)
                        sum = sum + mat1[i, k] * mat2[k, j];
                    ret[i, j] = sum;
                }
            return ret;
        }

        /// <summary>
        /// Matrix multiplication of a complex matrix on the left with a real matrix on the right
        /// </summary>
        /// <param name="mat1">
        /// left hand matrix
        /// </param>
        /// <param name="mat2">
        /// right hand matrix
        /// </param>
        public static ComplexMatrix operator *(ComplexMatrix mat1, Matrix mat2)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(mat1.m_nrows, mat2.Ncols);
            if (mat1.m_ncols != mat2.Nrows)
                throw new InvalidOperationException("attempt to multiply two matrices of incompatible dimension");
            for (i = 0; i < mat1.m_nrows; i++)
                for (j = 0; j < mat2.Ncols; j++)
                {
                    Complex sum = new Complex(0, 0);
                    for (int k = 0; k < mat1.m_ncols; k++)
                        sum = sum + mat1[i, k] * mat2[k, j];
                    ret[i, j] = sum;
                }
            return ret;
        }

        /// <summary>
        /// Matrix multiplication of a complex matrix on the left with a real matrix on the right
        /// </summary>
        /// <param name="mat2">
        /// right hand matrix
        /// </param>
        public ComplexMatrix Multiply(Matrix mat2)
        {
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(m_nrows, mat2.Ncols);
            if (m_ncols != mat2.Nrows)
                throw new InvalidOperationException("attempt to multiply two matrices of incompatible dimension");
            for (i = 0; i < m_nrows; i++)
                for (j = 0; j < mat2.Ncols; j++)
                {
                    Complex sum = new Complex(0, 0);
                    for (int k = 0; k < m_ncols; k++)
                        sum = sum + this[i, k] * mat2[k, j];
                    ret[i, j] = sum;
                }
            return ret;
        }

        /// <summary>
        /// Multiplication of a complex matrix with a complex vector
        /// </summary>
        /// <param name="mat1">
        /// left hand matrix
        /// </param> 
        /// <param name="vector2">
        /// complex vector
        /// </param>
        public static ComplexVector operator *(ComplexMatrix mat1, ComplexVector vector2)
        {
            int i, j;
            ComplexVector ret = new ComplexVector(mat1.Nrows);
            if (mat1.m_ncols != vector2.Dim)
                throw new InvalidOperationException("attempt to mutiply vector by matrix of incompatible dimensions");
            for (i = 0; i < mat1.m_nrows; i++)
            {
                ret[i] = new Complex(0, 0);
                for (j = 0; j < mat1.m_ncols; j++)
                    ret[i] = ret[i] + mat1[i, j] * vector2[j];
            }
            return ret;
        }

        /// <summary>
        /// Multiply a matrix with a vector
        /// </summary>
        /// <param name="vector2">
        /// vector to be multiplied
        /// </param>
        public ComplexVector Multiply(ComplexVector vector2)
        {
            int i, j;
            ComplexVector ret = new ComplexVector(Nrows);
            if (m_ncols != vector2.Dim)
                throw new InvalidOperationException("attempt to mutiply vector by matrix of incompatible dimensions");
            for (i = 0; i < m_nrows; i++)
            {
                ret[i] = new Complex(0, 0);
                for (j = 0; j < m_ncols; j++)
                    ret[i] = ret[i] + this[i, j] * vector2[j];
            }
            return ret;
        }

        /// <summary>
        /// Matrix multiplication
        /// </summary>
        /// <param name="mat1">
        /// left hand matrix
        /// </param>
        /// <param name="vector2">
        /// right hand matrix (actually a vector)
        /// </param>
        public static ComplexVector operator *(ComplexMatrix mat1, Vector vector2)
        {
            int i, j;
            ComplexVector ret = new ComplexVector(mat1.Nrows);
            if (mat1.m_ncols != vector2.Dim)
                throw new InvalidOperationException("attempt to mutiply vector by matrix of incompatible dimensions");
            for (i = 0; i < mat1.m_nrows; i++)
            {
                ret[i] = new Complex(0, 0);
                for (j = 0; j < mat1.m_ncols; j++)
                    ret[i] = ret[i] + mat1[i, j] * vector2[j];
            }
            return ret;
        }

        /// <summary>
        /// Matrix multiplication
        /// </summary>
        /// <param name="vector2">
        /// right hand matrix (actually a vector)
        /// </param>
        public ComplexVector Multiply(Vector vector2)
        {
            int i, j;
            ComplexVector ret = new ComplexVector(Nrows);
            if (m_ncols != vector2.Dim)
                throw new InvalidOperationException("attempt to mutiply vector by matrix of incompatible dimensions");
            for (i = 0; i < m_nrows; i++)
            {
                ret[i] = new Complex(0, 0);
                for (j = 0; j < m_ncols; j++)
                    ret[i] = ret[i] + this[i, j] * vector2[j];
            }
            return ret;
        }

        /// <summary>
        /// Complex Matrix equality
        /// </summary>
        /// <param name="mat1">
        /// first operand
        /// </param>
        /// <param name="mat2">
        /// second operand
        /// </param>
        public static bool operator ==(ComplexMatrix mat1, ComplexMatrix mat2)
        {
            // The reference check first makes two null references compare equal. The null check
            // then covers comparison against one null.
            if (ReferenceEquals(mat1, mat2))
            {
                return true;
            }

            if (mat1 is null || mat2 is null)
            {
                return false;
            }

            if (mat1.Nrows != mat2.Nrows || mat1.Ncols != mat2.Ncols)
            {
                return false;
            }

            bool ret = true;

            for (int i = 0; i < mat1.Nrows; i++)
            {
                for (int j = 0; j < mat1.Ncols; j++)
                {
                    if (mat1[i, j] != mat2[i, j])
                    {
                        ret = false;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Complex Matrix  inequality
        /// </summary>
        /// <param name="mat1">
        /// first operand
        /// </param>
        /// <param name="mat2">
        /// second operand
        /// </param>
        public static bool operator !=(ComplexMatrix mat1, ComplexMatrix mat2)
        {
            return !(mat1 == mat2);
        }

        /// <summary>
        /// Matrix matrix equality
        /// </summary>
        /// <param name="obj">
        /// The other matrix
        /// </param>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            ComplexMatrix mat2 = obj as ComplexMatrix;
            if (mat2 is null)
            {
                return false;
            }
            else if (Nrows != mat2.Nrows || Ncols != mat2.Ncols)
            {
                return false;
            }
            else
            {
                bool ret = true;

                for (int i = 0; i < mat2.Nrows; i++)
                {
                    for (int j = 0; j < mat2.Ncols; j++)
                    {
                        if (this[i, j] != mat2[i, j])
                        {
                            ret = false;
                            break;
                        }
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// The default hash function
        /// </summary>
        public override int GetHashCode()
        {
            // Only the dimensions are hashed. Equal matrices always have equal dimensions and so
            // equal hashes, but all matrices of one size share a single hash value.
            return m_nrows + m_ncols;
        }

        /// <summary>
        /// Assign a matrix to a matrix
        /// </summary>
        /// <param name="mat">
        /// The matrix being assigned
        /// </param>
        public void Assign(ComplexMatrix mat)
        {
            // Both dimensions must match. The target keeps its own storage and only the entries
            // are copied.
            if (mat.m_ncols != Ncols || mat.m_nrows != Nrows)
                throw new InvalidOperationException("attemp to assign a matrix of incompatible size");
            for (int i = 0; i < Nrows; i++)
                for (int j = 0; j < Ncols; j++)
                    m_data[i, j] = mat[i, j];
        }

        /// <summary>
        /// Return a matrix row as a complex vector
        /// </summary>
        /// <param name="i">
        ///  Row index
        /// </param>
        public ComplexVector GetRowVector(int i)
        {
            ComplexVector retVect = new ComplexVector(m_ncols);
            if (i < 0 || i > m_nrows - 1)
                throw new InvalidOperationException("Attempt to get an invalid row");
            for (int j = 0; j < m_ncols; j++)
                retVect[j] = m_data[i, j];
            return retVect;
        }

        /// <summary>
        /// Set the elements of a matrix row (as returned by GetRowVector)
        /// </summary>
        /// <param name="i">
        /// Row index
        /// </param>
        /// <param name="row">
        /// The new row entries
        /// </param>
        public void SetRowVector(int i, ComplexVector row)
        {
            if ((i < 0 || i > m_nrows - 1) || row.Dim != m_ncols)
                throw new InvalidOperationException("Attempt to set an invalid row");
            for (int j = 0; j < m_ncols; j++)
                this[i, j] = row[j];
        }

        /// <summary>
        /// Set the elements of a matrix row (as returned by GetRowVector)
        /// </summary>
        /// <param name="i">
        /// Row index
        /// </param>
        /// <param name="row">
        /// The new row entries
        /// </param>
        public void SetRowVector(int i, Vector row)
        {
            if ((i < 0 || i > m_nrows - 1) || row.Dim != m_ncols)
                throw new InvalidOperationException("Attempt to set an invalid row");
            for (int j = 0; j < m_ncols; j++)
            {
                this[i, j].Real = row[j];
                this[i, j].Imaginary = 0.0;
            }
        }

        /// <summary>
        /// Return a matrix column as a complex vector
        /// </summary>
        /// <param name="i">
        /// Column index
        /// </param>
        public ComplexVector GetColumnVector(int i)
        {
            ComplexVector retVect = new ComplexVector(m_nrows);
            if (i < 0 || i > m_ncols - 1)
                throw new InvalidOperationException("Attempt to get an invalid column");
            for (int j = 0; j < m_nrows; j++)
                retVect[j] = m_data[j, i];
            return retVect;
        }

        /// <summary>
        /// Set the elements of a matrix column (as returned by GetColumnVector) from a complex vector
        /// </summary>
        /// <param name="i">
        /// Column index
        /// </param>
        /// <param name="column">
        /// Vector to be set
        /// </param>
        public void SetColumnVector(int i, ComplexVector column)
        {
            if ((i < 0 || i > m_ncols - 1) || column.Dim != m_nrows)
                throw new InvalidOperationException("Attempt to get an invalid column");
            for (int j = 0; j < m_nrows; j++)
                this[j, i] = column[j];
        }

        /// <summary>
        /// Set the elements of a matrix column (as returned by GetColumnVector) from a matrix vector
        /// </summary>
        /// <param name="i">
        /// Column index
        /// </param>
        /// <param name="column">
        /// Vector to be set
        /// </param>
        public void SetColumnVector(int i, Vector column)
        {
            if ((i < 0 || i > m_ncols - 1) || column.Dim != m_nrows)
                throw new InvalidOperationException("Attempt to get an invalid column");
            for (int j = 0; j < m_nrows; j++)
            {
                this[j, i].Real = column[j];
                this[j, i].Imaginary = 0.0;
            }
        }

        /// <summary>
        /// Return a submatrix of a matrix
        /// </summary>
        /// <param name="i1">
        /// The lower row limit of the submatrix
        /// </param>
        /// <param name="i2">
        /// The upper row limit of the submatrix
        /// </param>
        /// <param name="j1">
        /// The lower column limit of the submatrix
        /// </param>
        /// <param name="j2">
        /// The upper column limit of the submatrix
        /// </param>
        public ComplexMatrix SubMatrix(int i1, int i2, int j1, int j2)
        {
            // Both bounds are inclusive. For i1=1, i2=2 the result has 1 + 2 - 1 = 2 rows.
            if (i1 < 0 || i2 < i1 || i2 >= m_nrows || j1 < 0 || j2 < j1 || j2 >= m_ncols)
                throw new InvalidOperationException("Attempt to get an invalid submatrix");
            int i, j;
            ComplexMatrix ret = new ComplexMatrix(1 + i2 - i1, 1 + j2 - j1);
            for (i = i1; i <= i2; i++)
                for (j = j1; j <= j2; j++)
                    ret[i - i1, j - j1] = this[i, j];
            return ret;
        }

        /// <summary>
        /// Set a submatrix of a matrix - the submatrix must be the right size
        /// </summary>
        /// <param name="i1">
        /// The lower row limit of the submatrix
        /// </param>
        /// <param name="i2">
        /// The upper row limit of the submatrix
        /// </param>
        /// <param name="j1">
        /// The lower column limit of the submatrix
        /// </param>
        /// <param name="j2">
        /// The upper column limit of the submatrix
        /// </param>
        /// <param name="mat">
        /// The submatrix to be set
        /// </param>
        public void SetSubMatrix(int i1, int i2, int j1, int j2,
                                 ComplexMatrix mat)
        {
            // The size of mat has to match the inclusive range exactly; a mismatch throws instead
            // of copying a partial block.
            if (i1 < 0 || i2 < i1 || i2 >= m_nrows || j1 < 0 || j2 < j1 ||
                j2 >= m_ncols || mat.Ncols != 1 + j2 - j1 || mat.Nrows != 1 + i2 - i1)
                throw new InvalidOperationException("Attempt to set an invalid submatrix");
            for (int i = i1; i <= i2; i++)
                for (int j = j1; j <= j2; j++)
                    this[i, j] = mat[i - i1, j - j1];
        }

        /// <summary>
        /// Set a submatrix of a matrix - the submatrix must be the right size
        /// </summary>
        /// <param name="i1">
        /// The lower row limit of the submatrix
        /// </param>
        /// <param name="i2">
        /// The upper row limit of the submatrix
        /// </param>
        /// <param name="j1">
        /// The lower column limit of the submatrix
        /// </param>
        /// <param name="j2">
        /// The upper column limit of the submatrix
        /// </param>
        /// <param name="mat">
        /// The submatrix to be set
        /// </param>
        public void SetSubMatrix(int i1, int i2, int j1, int j2,
                         Matrix mat)
        {
            if (i1 < 0 || i2 < i1 || i2 >= m_nrows || j1 < 0 || j2 < j1 ||
                j2 >= m_ncols || mat.Ncols != 1 + j2 - j1 || mat.Nrows != 1 + i2 - i1)
                throw new InvalidOperationException("Attempt to set an invalid submatrix");
            for (int i = i1; i <= i2; i++)
                for (int j = j1; j <= j2; j++)
                {
                    this[i, j].Real = mat[i - i1, j - j1];
                    this[i, j].Imaginary = 0.0;
                }
        }

        /// <summary>
        /// Test if a matrix is zero
        /// </summary>
        public bool IsZero()
        {
            int i, j;
            bool ret = true;
            for (i = 0; i < Nrows; i++)
                for (j = 0; j < Ncols; j++)
                    if (Math.Abs(this[i, j].Magnitude) > Matrix.ZeroTolerance)
                    {
                        ret = false;
                        return ret;
                    }
            return ret;
        }

        /// <summary>
        /// Set the diagonal of the matrix using a complex vector
        /// </summary>
        /// <param name="diagonal">
        /// The diagonal elements
        /// </param>
        public void SetDiagonal(ComplexVector diagonal)
        {
            int mindim = Math.Min(Nrows, Ncols);
            // The vector length must equal min(rows, cols), the number of diagonal entries.
            if (diagonal.Dim != mindim)
                throw new InvalidOperationException("Invalid attemp to set a diagonal");
            for (int i = 0; i < mindim; i++)
                this[i, i] = diagonal[i];
        }

        /// <summary>
        /// Set the diagonal of the matrix using a vector
        /// </summary>
        /// <param name="diagonal">
        /// The diagonal elements
        /// </param>
        public void SetDiagonal(Vector diagonal)
        {
            int mindim = Math.Min(Nrows, Ncols);
            if (diagonal.Dim != mindim)
                throw new InvalidOperationException("Invalid attemp to set a diagonal");
            for (int i = 0; i < mindim; i++)
            {
                this[i, i].Real = diagonal[i];
                this[i, i].Imaginary = 0.0;
            }
        }

        /// <summary>
        /// The transpose of a complex matrix
        /// </summary>
        public ComplexMatrix Transpose()
        {
            int i, j;
            ComplexMatrix tr = new ComplexMatrix(m_ncols, m_nrows);
            for (i = 0; i < tr.m_nrows; i++)
                for (j = 0; j < tr.m_ncols; j++)
                    tr[i, j] = this[j, i];
            return tr;
        }

        /// <summary>
        /// The conjugate of a complex matrix
        /// </summary>
        public ComplexMatrix Conjugate()
        {
            int i, j;
            ComplexMatrix tr = new ComplexMatrix(m_nrows, m_ncols);
            for (i = 0; i < tr.m_nrows; i++)
                for (j = 0; j < tr.m_ncols; j++)
                    tr[i, j] = this[i, j].Conjugate();
            return tr;
        }

        /// <summary>
        /// Conjugate transpose of a complex matrix
        /// </summary>
        public ComplexMatrix ConjugateTranspose()
        {
            int i, j;
            ComplexMatrix tr = new ComplexMatrix(m_ncols, m_nrows);
            for (i = 0; i < tr.m_nrows; i++)
                for (j = 0; j < tr.m_ncols; j++)
                    tr[i, j] = this[j, i].Conjugate();
            return tr;
        }

        /// <summary>
        /// Augmenting a matrix by a Householder vector on the left
        /// </summary>
        /// <param name="v">
        /// The Householder vector
        /// </param>    
        public void RowHouseholder(ComplexVector v)
        {
            if (v.Dim != Nrows)
                throw new InvalidOperationException("Invalid attempt to perform a Householder pre-multiplication");
            ComplexMatrix ret = new ComplexMatrix(Nrows, Ncols);
            // A Householder reflection H = I - 2vv^H / (v^H v) is applied on the left without
            // forming H: z = -2/(v^H v)·A^H·v, and then A + v·z^H = H·A.
            ComplexVector z = new Complex(-2.0 / v.Dot(v.Conjugate()).Real, 0.0) *
            ConjugateTranspose() * v;
            ComplexMatrix A = (v.ViewAsMatrix()) * ((z.ViewAsMatrix()).ConjugateTranspose()) + this;
            // The result is written back over the whole matrix, so the caller keeps its own
            // reference.
            SetSubMatrix(0, Nrows - 1, 0, Ncols - 1, A);
        }

        /// <summary>
        /// Augment a matrix by a Householder matrix on the right
        /// </summary>
        /// <param name="v">
        /// The Householder vector
        /// </param>    
        public void ColumnHouseholder(ComplexVector v)
        {
            if (v.Dim != Ncols)
                throw new InvalidOperationException("Invalid attempt to perform a Householder post-multiplication");
            ComplexMatrix A = new ComplexMatrix(Nrows, Ncols);
            // Right-side form: A - 2(Av)v^H / |v|² = A·H.
            A = (new Complex(-2.0 / (v.Modulus * v.Modulus), 0.0) * this * v).ViewAsMatrix() * v.ViewAsMatrix().ConjugateTranspose();
            SetSubMatrix(0, Nrows - 1, 0, Ncols - 1, A + this);
        }

        /// <summary>
        /// Is a complex matrix unitary (i.e. its transpose conjugate times the orginal matrix is the identity)?
        /// </summary>
        public bool IsUnitary()
        {
            if (((this * ConjugateTranspose()) - Matrix.Identity(Nrows)).IsZero())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Is a complex matrix bidiagonal?
        /// </summary> 
        public bool IsBidiagonal()
        {
            bool ret = true;
            for (int i = 0; i < Nrows; i++)
                for (int j = 0; j < Ncols; j++)
                    if (Math.Abs(this[i, j].Magnitude) > Matrix.ZeroTolerance && i != j && i + 1 != j)
                    {
                        ret = false;
                        break;
                    }
            return ret;
        }

        /// <summary>
        /// Houseder bidiagonalisation
        /// </summary>
        public void HouseholderBidiagonalization(ComplexMatrix matrixU, ComplexMatrix matrixV)
        {
            int i, iFinish, iHalf;
            // Tall and square matrices get one left reflection per column and right reflections up
            // to column n-2. A wide matrix stops the left reflections at row m-2 and finishes the
            // last row with the extra right reflection below.
            if (Nrows >= Ncols)
            {
                iHalf = Ncols - 2;
                if (Nrows == Ncols)
                    iFinish = Ncols - 1;
                else
                    iFinish = Ncols;
            }
            else
            {
                iFinish = Nrows - 1;
                iHalf = Nrows;
            }

            ComplexMatrix WH = new ComplexMatrix(Nrows, Ncols);
            ComplexMatrix WV = new ComplexMatrix(Nrows, Ncols);

            for (i = 0; i < iFinish; i++)
            {
                ComplexVector z = GetColumnVector(i).SubVector(i, Nrows - 1).HouseholderVector();
                ComplexMatrix A = new ComplexMatrix(Nrows - i, Ncols - 1);
                // Each left Householder vector is stored in column i of WH, so that U can be
                // rebuilt in reverse order after the reduction.
                WH.SetSubMatrix(i, Nrows - 1, i, i, z.ViewAsMatrix());
                A = SubMatrix(i, Nrows - 1, i, Ncols - 1);
                A.RowHouseholder(z);
                SetSubMatrix(i, Nrows - 1, i, Ncols - 1, A);
                if (i < iHalf)
                {
                    ComplexVector w = GetRowVector(i).SubVector(i + 1, Ncols - 1).Conjugate().HouseholderVector();
                    // Right Householder vectors are stored as rows of WV for building V.
                    WV.SetSubMatrix(i, i, i + 1, Ncols - 1, w.ViewAsMatrix().Transpose());
                    ComplexMatrix B = new ComplexMatrix(Nrows - i, Ncols - i - 1);
                    B = SubMatrix(i, Nrows - 1, i + 1, Ncols - 1);
                    B.ColumnHouseholder(w);
                    SetSubMatrix(i, Nrows - 1, i + 1, Ncols - 1, B);
                }
            }

            if (Ncols > Nrows)
            {
                ComplexVector w = GetRowVector(Nrows - 1).SubVector(Nrows, Ncols - 1).Conjugate().HouseholderVector();
                WV.SetSubMatrix(Nrows - 1, Nrows - 1, Nrows, Ncols - 1, w.ViewAsMatrix().Transpose());
                ComplexMatrix A = new ComplexMatrix(1, Ncols - Nrows);
                A = SubMatrix(Nrows - 1, Nrows - 1, Nrows, Ncols - 1);
                A.ColumnHouseholder(w);
                SetSubMatrix(Nrows - 1, Nrows - 1, Nrows, Ncols - 1, A);
            }
            ComplexMatrix U = Matrix.Identity(Nrows).ViewAsComplex;
            // U is rebuilt from the last reflection to the first, which applies each reflection
            // only to the trailing block it acts on.
            for (i = iFinish - 1; i >= 0; i--)
            {
                ComplexMatrix A = U.SubMatrix(i, Nrows - 1, i, Nrows - 1);
                ComplexVector z = new ComplexVector(Nrows - i);
                z = WH.GetColumnVector(i).SubVector(i, Nrows - 1);
                A.RowHouseholder(z);
                U.SetSubMatrix(i, Nrows - 1, i, Nrows - 1, A);
            }
            matrixU.Assign(U);

            ComplexMatrix V = Matrix.Identity(Ncols).ViewAsComplex;
            for (i = iHalf - 1; i >= 0; i--)
            {
                if (i == Nrows - 1 && Nrows < Ncols)
                {
                    ComplexMatrix A = V.SubMatrix(Nrows - 1, Ncols - 1, Nrows, Ncols - 1);
                    ComplexVector z = new ComplexVector(Ncols - Nrows);
                    z = WV.GetRowVector(Nrows - 1).SubVector(Nrows, Ncols - 1);
                    A.ColumnHouseholder(z);
                    V.SetSubMatrix(Nrows - 1, Ncols - 1, Nrows, Ncols - 1, A);
                }
                else
                {
                    ComplexMatrix A = V.SubMatrix(i + 1, Ncols - 1, i + 1, Ncols - 1);
                    ComplexVector z = new ComplexVector(Ncols - i - 1);
                    z = WV.GetRowVector(i).SubVector(i + 1, Ncols - 1);
                    A.ColumnHouseholder(z);
                    V.SetSubMatrix(i + 1, Ncols - 1, i + 1, Ncols - 1, A);
                }
            }
            // V is stored as the conjugate transpose of the accumulated right reflections.
            matrixV.Assign(V.ConjugateTranspose());
        }

        /// <summary>
        /// Reduce the matrix to a real bidiagonal matrix using unitary transformations
        /// </summary>
        public void RealBidiagonalization(ComplexMatrix matrixU, ComplexMatrix matrixV)
        {
            Bidiagonalization(matrixU, matrixV);
            Complex c = new Complex(1, 0);
            Complex s = new Complex(0, 0);
            ComplexMatrix Qhat = Identity(2);

            int mindim = Math.Min(Nrows, Ncols);
            // The 1-row and 1-column cases are handled separately, because they have no 2 by 2
            // diagonal pair for the general loop below.
            if (1 == mindim)
            {
                if (1 == Nrows)
                {
                    if (1 == Ncols)
                    {
                        if (!this[0, 0].IsReal())
                        {
                            // Dividing the conjugate of a nonzero entry by its magnitude gives a
                            // unit phase; for 3+4i it gives (3-4i)/5. Multiplying by it turns the
                            // entry into its real magnitude, 5.
                            matrixV[0, 0] = new Complex(this[0, 0].Conjugate() / this[0, 0].Magnitude);
                            this[0, 0] = new Complex(this[0, 0].Magnitude, 0);
                        }
                    }
                    else
                        if (!this[0, 0].IsReal())
                        {
                            Qhat[0, 0] = new Complex(this[0, 0].Conjugate() / this[0, 0].Magnitude);
                            if (!this[0, 1].IsReal())
                                Qhat[1, 1] = new Complex(this[0, 1].Conjugate() / this[0, 1].Magnitude);
                            else
                                Qhat[1, 1] = new Complex(1, 0);
                            OrthogonalPostUpdate(0, 1, Qhat);
                            matrixV.OrthogonalPostUpdate(0, 1, Qhat);
                        }
                }
                else
                {
                    if (1 == Nrows)
                    {
                        if (!this[0, 0].IsReal())
                        {
                            matrixU[0, 0] = new Complex(this[0, 0] / this[0, 0].Magnitude);
                            this[0, 0] = new Complex(this[0, 0].Magnitude, 0);
                        }
                    }
                    else
                        if (!this[0, 0].IsReal())
                        {
                            Qhat[0, 0] = new Complex(this[0, 0] / this[0, 0].Magnitude);
                            if (!this[1, 0].IsReal())
                                Qhat[1, 1] = new Complex(this[1, 0] / this[1, 0].Magnitude);
                            else
                                Qhat[1, 1] = new Complex(1, 0);
                            OrthogonalPreUpdate(0, 1, Qhat);
                            matrixU.OrthogonalPostUpdate(0, 1, Qhat);
                        }
                }
            }
            else
            {
                for (int k = 0; k < mindim - 1; k++)
                {
                    // A complex diagonal entry is made real by a diagonal unitary on the rows. U
                    // is updated with the same factor so that the factorization still holds.
                    if (!this[k, k].IsReal())
                    {
                        Qhat[0, 0] = new Complex(this[k, k] / this[k, k].Magnitude);
                        Qhat[1, 1] = new Complex(1, 0);
                        OrthogonalPreUpdate(k, k + 1, Qhat);
                        matrixU.OrthogonalPostUpdate(k, k + 1, Qhat);
                    }

                    // With a zero superdiagonal, only the next diagonal entry has to be
                    // phase-adjusted, using a row scaling.
                    if (this[k, k + 1].IsZero())
                    {
                        if (!this[k + 1, k + 1].IsReal())
                        {
                            Qhat[0, 0] = new Complex(1, 0);
                            Qhat[1, 1] = new Complex(this[k + 1, k + 1] / this[k + 1, k + 1].Magnitude);
                            OrthogonalPreUpdate(k, k + 1, Qhat);
                            matrixU.OrthogonalPostUpdate(k, k + 1, Qhat);

                        }
                    }
                    else
                    {
                        if (this[k + 1, k + 1].IsZero())
                        {
                            Qhat[0, 0] = new Complex(1, 0);
                            Qhat[1, 1] = new Complex(this[k, k + 1].Conjugate() / this[k, k + 1].Magnitude);
                            OrthogonalPostUpdate(k, k + 1, Qhat);
                            matrixV.OrthogonalPostUpdate(k, k + 1, Qhat);
                        }
                        else
                        {
                            // Both entries are nonzero. A row phase is applied first, then a
                            // column phase, with the column phase chosen so that the superdiagonal
                            // entry becomes real. Each phase is recorded in U or V.
                            Qhat[0, 0] = new Complex(1, 0);
                            Qhat[1, 1] = new Complex(this[k, k + 1].Conjugate() * this[k + 1, k + 1] /
                                                 (this[k, k + 1] * this[k + 1, k + 1]).Magnitude);
                            OrthogonalPreUpdate(k, k + 1, Qhat);
                            matrixU.OrthogonalPostUpdate(k, k + 1, Qhat);

                            Qhat[1, 1] = new Complex(this[k, k + 1].Conjugate() / this[k, k + 1].Magnitude);
                            OrthogonalPostUpdate(k, k + 1, Qhat);
                            matrixV.OrthogonalPostUpdate(k, k + 1, Qhat);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Bidiagonalization using Givens rotations
        /// </summary>
        /// <param name="matrixU">
        /// First orthogonal transformation
        /// </param>
        /// <param name="matrixV">
        /// Second orthogonal transformation
        /// </param>
        public void Bidiagonalization(ComplexMatrix matrixU, ComplexMatrix matrixV)
        {
            int iFinish, jleh;
            iFinish = m_ncols - 2;
            if (m_nrows == m_ncols)
                jleh = m_ncols - 1;
            else
                jleh = m_ncols;
            Complex c = new Complex(1, 0);
            Complex s = new Complex(0, 0);
            // U and V start as identities, and every Givens rotation used on this matrix is
            // recorded in them.
            matrixU.Assign(Identity(m_nrows));
            matrixV.Assign(Identity(m_ncols));
            for (int j = 0; j < jleh; j++)
            {
                // Each column below the diagonal is zeroed bottom up, pairing neighbouring rows,
                // and only columns j onward are touched.
                for (int i = m_nrows - 1; i >= j + 1; i--)
                {
                    CalculateGivensParameters(this[i - 1, j], this[i, j], ref c, ref s);
                    GivensPreMultiplication(i - 1, i, c, s, j, m_ncols - 1);
                    matrixU.GivensPostMultiplication(i - 1, i, c, s, i - (j + 1), m_nrows - 1);
                }

                // Right rotations zero the entries beyond the superdiagonal. They use conjugates
                // so that the post-rotation removes the right entry in row j.
                if (j < iFinish)
                {
                    for (int i = m_ncols - 1; i >= j + 2; i--)
                    {
                        CalculateGivensParameters(this[j, i - 1].Conjugate(), this[j, i].Conjugate(), ref c, ref s);
                        GivensPostMultiplication(i - 1, i, c, s, j, m_nrows - 1);
                        matrixV.GivensPostMultiplication(i - 1, i, c, s, i - (j + 1), m_ncols - 1);
                    }

                }
            }
        }

        /// <summary>
        /// Perform a householder bidiagonalisation on the calling matrix
        /// </summary>
        private void Bidiagonalisation()
        {
            int i, iFinish, iHalf;
            if (Nrows >= Ncols)
            {
                iHalf = Ncols - 2;
                if (Nrows == Ncols)
                    iFinish = Ncols - 1;
                else
                    iFinish = Ncols;
            }
            else
            {
                iFinish = Nrows - 1;
                iHalf = Nrows;
            }

            for (i = 0; i < iFinish; i++)
            {
                ComplexVector z = GetColumnVector(i).SubVector(i, Nrows - 1).HouseholderVector();
                ComplexMatrix A = new ComplexMatrix(Nrows - i, Ncols - 1);
                A = SubMatrix(i, Nrows - 1, i, Ncols - 1);
                A.RowHouseholder(z);
                SetSubMatrix(i, Nrows - 1, i, Ncols - 1, A);
                if (i < iHalf)
                {
                    ComplexVector w = GetRowVector(i).SubVector(i + 1, Ncols - 1).Conjugate().HouseholderVector();
                    ComplexMatrix B = new ComplexMatrix(Nrows - i, Ncols - i - 1);
                    B = SubMatrix(i, Nrows - 1, i + 1, Ncols - 1);
                    B.ColumnHouseholder(w);
                    SetSubMatrix(i, Nrows - 1, i + 1, Ncols - 1, B);
                }
            }

            if (Ncols > Nrows)
            {
                ComplexVector w = GetRowVector(Nrows - 1).SubVector(Nrows, Ncols - 1).Conjugate().HouseholderVector();
                ComplexMatrix A = new ComplexMatrix(1, Ncols - Nrows);
                A = SubMatrix(Nrows - 1, Nrows - 1, Nrows, Ncols - 1);
                A.ColumnHouseholder(w);
                SetSubMatrix(Nrows - 1, Nrows - 1, Nrows, Ncols - 1, A);
            }
        }

        /// <summary>
        /// Perform a Golub bidiagonalisation of the calling matrix using Givens rotations
        /// </summary>
        private void GolubBidiagonalization()
        {
            int iFinish, jleh;
            iFinish = m_ncols - 2;
            if (m_nrows == m_ncols)
                jleh = m_ncols - 1;
            else
                jleh = m_ncols;
            Complex c = new Complex(1, 0);
            Complex s = new Complex(0, 0);
            for (int j = 0; j < jleh; j++)
            {
                for (int i = m_nrows - 1; i >= j + 1; i--)
                {
                    CalculateGivensParameters(this[i - 1, j], this[i, j], ref c, ref s);
                    GivensPreMultiplication(i - 1, i, c, s, j, m_ncols - 1);
                }

                if (j < iFinish)
                {
                    for (int i = m_ncols - 1; i >= j + 2; i--)
                    {
                        CalculateGivensParameters(this[j, i - 1].Conjugate(), this[j, i].Conjugate(), ref c, ref s);
                        GivensPostMultiplication(i - 1, i, c, s, j, m_nrows - 1);
                    }
                }
            }
        }

        /// <summary>
        /// QR factorization by Householder reflections
        /// </summary>
        /// <param name="matrixQ">
        /// The sequence of Householder reflections which acting on the original matrix produces an upper triangular matrix
        /// </param>
        /// <param name="matrixR">
        /// The upper triangular matrix
        /// </param>
        public void HouseholderQRDecomposition(ComplexMatrix matrixQ, ComplexMatrix matrixR)
        {
            matrixR.Assign(this);
            int r;
            // For a wide matrix there are only rows-1 columns to reduce. A tall matrix needs one
            // reflection per column, including the last one.
            if (Nrows < Ncols)
                r = Nrows - 1;
            else
                r = Ncols;
            ComplexMatrix WM = new ComplexMatrix(Nrows, Ncols);
            for (int i = 0; i < r; i++)
            {
                ComplexVector z = matrixR.GetColumnVector(i).SubVector(i, Nrows - 1).HouseholderVector();
                // Householder vectors are saved in WM so that Q can be built afterwards from the
                // last reflection to the first.
                WM.SetSubMatrix(i, Nrows - 1, i, i, z.ViewAsMatrix());
                ComplexMatrix A = matrixR.SubMatrix(i, Nrows - 1, i, Ncols - 1);
                A.RowHouseholder(z);
                matrixR.SetSubMatrix(i, Nrows - 1, i, Ncols - 1, A);
            }
            ComplexMatrix Q = Matrix.Identity(Nrows).ViewAsComplex;
            for (int i = r - 1; i >= 0; i--)
            {
                ComplexMatrix A = Q.SubMatrix(i, Nrows - 1, i, Nrows - 1);
                ComplexVector z = new ComplexVector(Nrows - i);
                z = WM.GetColumnVector(i).SubVector(i, Nrows - 1);
                A.RowHouseholder(z);
                Q.SetSubMatrix(i, Nrows - 1, i, Nrows - 1, A);
            }
            matrixQ.Assign(Q);
        }

        /// <summary>
        /// QR factorization using Givens rotations
        /// </summary>
        /// <param name="matrixQ">
        /// The sequence of Givens rotations which acting on the original matrix produces an upper triangular matrix
        /// </param>
        /// <param name="matrixR">
        /// The upper triangular matrix
        /// </param>
        public void QRDecomposition(ComplexMatrix matrixQ, ComplexMatrix matrixR)
        {
            matrixR.Assign(this);
            int r;
            // Only rows-1 columns are reduced when the matrix is square or wide, because the last
            // row has nothing below it.
            if (m_nrows <= m_ncols)
                r = m_nrows - 1;
            else
                r = m_ncols;
            Complex c = new Complex(1, 0);
            Complex s = new Complex(0, 0);
            matrixQ.Assign(Identity(m_nrows));
            for (int j = 0; j < r; j++)
            {
                for (int i = m_nrows - 1; i >= j + 1; i--)
                {
                    CalculateGivensParameters(matrixR[i - 1, j], matrixR[i, j], ref c, ref s);
                    matrixR.GivensPreMultiplication(i - 1, i, c, s);
                    // Q collects the rotations G with G·A = R, so its conjugate transpose is the Q
                    // of A = Q·R.
                    matrixQ.GivensPreMultiplication(i - 1, i, c, s);
                }
            }
            matrixQ.Assign(matrixQ.ConjugateTranspose());
        }

        /// <summary>
        /// The QR Hessenberg algorithm 
        /// </summary>
        /// <returns></returns>
        private void QRHessenberg(ComplexMatrix Q, ComplexMatrix R)
        {
            Complex cosAngle = new Complex(1, 0);
            Complex sinAngle = new Complex(0, 0);
            ComplexMatrix mat = new ComplexMatrix(this);
            for (int k = 1; k < Nrows; k++)
            {
                // On a Hessenberg matrix one rotation per column is enough, since each column has
                // only one entry below the diagonal.
                CalculateGivensParameters(mat[k - 1, k - 1], mat[k, k - 1], ref cosAngle, ref sinAngle);
                mat.GivensPreMultiplication(k - 1, k, cosAngle, sinAngle);
                Q.GivensPostMultiplication(k - 1, k, cosAngle, sinAngle);
            }
            R.Assign(mat);
        }

        /// <summary>
        /// Calculate the parameters of a complex Givens rotation
        /// from the scalars of the (2,1) element of a 2 by 2 submatrix to be zeroed
        /// </summary>
        /// <param name="aScalar">
        /// The (1,1) scalar of the 2 by 2 submatrix
        /// </param>
        /// <param name="bScalar">
        /// The (2,1) scalar to be zeored
        /// </param>
        /// <param name="cosAngle">
        /// The cosine of the Givens transformation
        /// </param>
        /// <param name="sinAngle">
        /// The sine of the Givens transformation
        /// </param>
        public static void CalculateGivensParameters(Complex aScalar, Complex bScalar,
                                                     ref Complex cosAngle, ref Complex sinAngle)
        {
            // A zero second entry needs no rotation, so the identity rotation is returned. This
            // also avoids dividing by bScalar below.
            if (bScalar.IsZero())
            {
                cosAngle = new Complex(1, 0);
                sinAngle = new Complex(0, 0);
                return;
            }

            // The ratio is always formed with the larger magnitude as the divisor, so |t| <= 1 and
            // 1 + |t|² cannot overflow. Example with a=3, b=4: t=0.75, cos=0.75/1.25=0.6,
            // sin=-0.8. Then cos·a - conj(sin)·b = 1.8+3.2 = 5 and sin·a + cos·b = -2.4+2.4 = 0.
            if (bScalar.Magnitude > aScalar.Magnitude)
            {
                Complex t = aScalar / bScalar;
                double theta = Math.Atan2(t.Imaginary, t.Real);
                Complex sTheta = new Complex(Math.Cos(-theta), Math.Sin(-theta));
                // When a is zero, the rotation is a pure swap (cos 0, sin 1). The general formula
                // would give cos 0 and a sine whose phase comes from a zero ratio.
                if (aScalar.IsZero())
                {
                    cosAngle = new Complex(0, 0);
                    sinAngle = new Complex(1, 0);
                }
                else
                {
                    cosAngle = new Complex(t.Magnitude / Math.Sqrt(1 + t.Magnitude * t.Magnitude), 0);
                    sinAngle = -1.0 * sTheta / Math.Sqrt(1 + t.Magnitude * t.Magnitude);
                }
            }
            else
            {
                // Example with a=4, b=3: t=0.75, cos=0.8, sin=-0.6. The rotated first entry is
                // 3.2+1.8 = 5 and the second is -2.4+2.4 = 0.
                Complex t = bScalar / aScalar;
                cosAngle = new Complex(1.0 / Math.Sqrt(1 + t.Magnitude * t.Magnitude), 0);
                sinAngle = -1 * cosAngle * t;
            }
        }

        /// <summary>
        /// Calculate a matrix product GkM where M is the calling matrix and Gk is a Givens
        /// transformation. The matrix M is overwritten by the new matrix
        /// </summary>
        /// <param name="i">
        /// The row index of the pre multiplying Givens transformation
        /// </param>
        /// <param name="k">
        /// The other row index, where Gk(i,k) = -Gk(k,i)'
        /// </param>
        /// <param name="cosAngle">
        /// The cosine of the Givens transformation
        /// </param>
        /// <param name="sinAngle">
        /// The sine of the Givens transformation
        /// </param>
        public void GivensPreMultiplication(int i, int k, Complex cosAngle,
                                             Complex sinAngle)
        {
            Complex c;
            Complex d;
            for (int j = 0; j < Ncols; j++)
            {
                c = new Complex(this[i, j]);
                d = new Complex(this[k, j]);
                // Both old values are copied into c and d before either row is overwritten.
                // Otherwise the second line would read the row that was just updated.
                this[i, j] = cosAngle * c - sinAngle.Conjugate() * d;
                this[k, j] = sinAngle * c + cosAngle * d;
            }
        }

        /// <summary>
        /// Calculate a matrix product GkM where M is the calling matrix and Gk is a Givens
        /// transformation. The matrix M is overwritten by the new matrix
        /// </summary>
        /// <param name="i">
        /// The row index of the pre multiplying Givens transformation
        /// </param>
        /// <param name="k">
        /// The other row index, where Gk(i,k) = -Gk(k,i)'
        /// </param>
        /// <param name="cosAngle">
        /// The cosine of the Givens transformation
        /// </param>
        /// <param name="sinAngle">
        /// The sine of the Givens transformation
        /// </param>
        /// <param name="col1">
        /// The start column index
        /// </param>
        /// <param name="col2">
        /// The end column index
        /// </param>
        public void GivensPreMultiplication(int i, int k, Complex cosAngle,
                             Complex sinAngle, int col1, int col2)
        {
            Complex c;
            Complex d;
            // Only columns col1..col2 are rotated. Callers pass the range where the two rows can
            // be nonzero, which saves work but is valid only while entries outside the range are
            // zero in both rows.
            for (int j = col1; j <= col2; j++)
            {
                c = new Complex(this[i, j]);
                d = new Complex(this[k, j]);
                this[i, j] = cosAngle * c - sinAngle.Conjugate() * d;
                this[k, j] = sinAngle * c + cosAngle * d;
            }
        }

        /// <summary>
        /// Calculate a matrix product MGk where M is the calling matrix and Gk is a Givens
        /// transformation. The matrix M is overwritten by the new matrix
        /// </summary>
        /// <param name="i">
        /// The column index of the post multiplying Givens transformation
        /// </param>
        /// <param name="k">
        /// The other column index, where Gk(i,k) = -Gk(k,i)'
        /// </param>
        /// <param name="cosAngle">
        /// The cosine of the Givens transformation
        /// </param>
        /// <param name="sinAngle">
        /// The sine of the Givens transformation
        /// </param>
        public void GivensPostMultiplication(int i, int k, Complex cosAngle,
                                             Complex sinAngle)
        {
            Complex c;
            Complex d;
            for (int j = 0; j < Nrows; j++)
            {
                c = new Complex(this[j, i]);
                d = new Complex(this[j, k]);
                // The post-multiplying form uses sin on the i column and conj(sin) on the k
                // column, the mirror of the pre-multiplying form. A rotation G passed to the pre
                // and post calls therefore gives G·M·G^H.
                this[j, i] = cosAngle * c - sinAngle * d;
                this[j, k] = sinAngle.Conjugate() * c + cosAngle * d;
            }
        }

        /// <summary>
        /// Calculate a matrix product MGk where M is the calling matrix and Gk is a Givens
        /// transformation. The matrix M is overwritten by the new matrix
        /// It is assumed that rows from row1 to row2 already have been premultiplied
        /// </summary>
        /// <param name="i">
        /// The column index of the post multiplying Givens transformation
        /// </param>
        /// <param name="k">
        /// The other column index, where Gk(i,k) = -Gk(k,i)'
        /// </param>
        /// <param name="cosAngle">
        /// The cosine of the Givens transformation
        /// </param>
        /// <param name="sinAngle">
        /// The sine of the Givens transformation
        /// </param>
        /// <param name="row1">
        /// The start row index
        /// </param>
        /// <param name="row2">
        /// The end row index
        /// </param>
        public void GivensPostMultiplication(int i, int k, Complex cosAngle,
                              Complex sinAngle, int row1, int row2)
        {
            Complex c;
            Complex d;
            // Only rows row1..row2 are rotated. Entries outside that range must already be zero in
            // both columns for the full product to be correct.
            for (int j = row1; j <= row2; j++)
            {
                c = new Complex(this[j, i]);
                d = new Complex(this[j, k]);
                this[j, i] = cosAngle * c - sinAngle * d;
                this[j, k] = sinAngle.Conjugate() * c + cosAngle * d;
            }
        }

        /// <summary>
        /// One iteration of the SVD Gollub Kahan algorithm
        /// </summary>
        private void Golub_Kahan_SVD_step(ComplexMatrix U, ComplexMatrix V)
        {
            Complex s, c;
            Complex sinAngle = new Complex(1, 0);
            Complex cosAngle = new Complex(0, 0);
            c = this[0, 0];
            s = this[0, 1];
            ComplexMatrix ul = Identity(Nrows);
            ComplexMatrix vl = Identity(Ncols);
            for (int k = 0; k < Ncols - 1; k++)
            {
                CalculateGivensParameters(c, s, ref cosAngle, ref sinAngle);
                GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                vl.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                c = this[k, k];
                s = this[k + 1, k];
                CalculateGivensParameters(c, s, ref cosAngle, ref sinAngle);
                GivensPreMultiplication(k, k + 1, cosAngle, sinAngle);
                ul.GivensPreMultiplication(k, k + 1, cosAngle, sinAngle);
                if (k < Ncols - 2)
                {
                    c = this[k, k + 1];
                    s = this[k, k + 2];
                }
            }
            V.Assign(vl);
            U.Assign(ul.ConjugateTranspose());
        }

        /// <summary>
        /// One iteration of the SVD Gollub Kahan algorithm
        /// </summary>
        private void Golub_Kahan_SVD_step2(ComplexMatrix U, ComplexMatrix V)
        {
            Complex s, c;
            Complex sinAngle = new Complex(1, 0);
            Complex cosAngle = new Complex(0, 0);
            c = this[0, 0] * this[0, 0] -
                (this[Ncols - 1, Ncols - 1] * this[Ncols - 1, Ncols - 1] + this[Ncols - 2, Ncols - 1] * this[Ncols - 2, Ncols - 1]);
            s = this[0, 0] * this[0, 1];
            ComplexMatrix ul = Identity(Nrows);
            ComplexMatrix vl = Identity(Ncols);
            for (int k = 0; k < Ncols - 1; k++)
            {
                CalculateGivensParameters(c.Conjugate(), s.Conjugate(), ref cosAngle, ref sinAngle);
                GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                vl.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                c = this[k, k];
                s = this[k + 1, k];
                CalculateGivensParameters(c, s, ref cosAngle, ref sinAngle);
                GivensPreMultiplication(k, k + 1, cosAngle, sinAngle);
                ul.GivensPreMultiplication(k, k + 1, cosAngle, sinAngle);
                if (k < Ncols - 2)
                {
                    c = this[k, k + 1];
                    s = this[k, k + 2];
                }
            }
            V.Assign(vl);
            U.Assign(ul.ConjugateTranspose());
        }

        /// <summary>
        /// One iteration of the SVD Gollub Kahan algorithm, 
        /// continue as long as the values stay above the main diagonal
        /// </summary>
        /// <param name="U">
        /// Orthonomal rows transformation
        /// </param>
        /// <param name="V">
        /// Orthonomal columns transformation
        /// </param>
        /// <param name="p1">
        /// First remaining row of the matrix to be updated
        /// </param>
        /// <param name="p2">
        /// Last remaining row of the matrix to be updated
        /// </param>
        private void Golub_Kahan_SVD_step3(ComplexMatrix U, ComplexMatrix V, int p1, int p2)
        {
            Complex s, c;
            Complex sinAngle = new Complex(1, 0);
            Complex cosAngle = new Complex(0, 0);
            c = m_data[p1, p1];
            s = m_data[p1, p1 + 1];
            int startCol, endCol;
            for (int k = p1; k < p2; k++)
            {
                CalculateGivensParameters(c.Conjugate(), s.Conjugate(), ref cosAngle, ref sinAngle);
                // Only the bulge and its neighbours are touched: the first rotation of the sweep
                // has no entry to its left, later ones start one column earlier to catch the
                // bulge.
                startCol = k == p1 ? k : k - 1;
                endCol = k + 1;
                GivensPostMultiplication(k, k + 1, cosAngle, sinAngle, startCol, endCol);
                V.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                c = m_data[k, k];
                s = m_data[k + 1, k];
                CalculateGivensParameters(c, s, ref cosAngle, ref sinAngle);
                int startRow = k;
                // On the last step there is no row k+2, so the pre-rotation stops at column k+1.
                int endRow = k < p2 - 1 ? k + 2 : k + 1;
                GivensPreMultiplication(k, k + 1, cosAngle, sinAngle, startRow, endRow);
                U.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                if (k < p2 - 1)
                {
                    c = m_data[k, k + 1];
                    s = m_data[k, k + 2];
                }
            }
        }

        /// <summary>
        /// One double iteration of the SVD Gollub Kahan algorithm, 
        /// continue as long as the values stay above the main diagonal
        /// </summary>
        /// <param name="U">
        /// Orthonomal rows transformation
        /// </param>
        /// <param name="V">
        /// Orthonomal columns transformation
        /// </param>
        /// <param name="p1">
        /// First remaining row of the matrix to be updated
        /// </param>
        /// <param name="p2">
        /// Last remaining row of the matrix to be updated
        /// </param>
        private void Golub_Kahan_SVD_step4(ComplexMatrix U, ComplexMatrix V, int p1, int p2, int reps)
        {
            Complex s, c;
            Complex sinAngle = new Complex(1, 0);
            Complex cosAngle = new Complex(0, 0);
            // The integer division reps / 10 equals its double ceiling only when reps is a
            // multiple of 10. On every tenth call the sweep therefore starts from the plain
            // leading entries instead of the shifted ones; for reps=20 the unshifted start is
            // used, for reps=21 the shifted one.
            if (Math.Ceiling((double)reps / (double)10) == reps / 10)
            {
                c = m_data[p1, p1];
                s = m_data[p1, p1 + 1];
            }
            else
            {
                // The shift comes from the trailing diagonal and superdiagonal entries at p2, so
                // the first rotation of the sweep aims at the bottom of the active block.
                c = m_data[p1, p1] * m_data[p1, p1] - (m_data[p2, p2] * m_data[p2, p2] + m_data[p2 - 1, p2] * m_data[p2 - 1, p2]);
                s = m_data[p1, p1] * m_data[p1, p1 + 1];
            }
            for (int k = p1; k < p2; k++)
            {
                CalculateGivensParameters(c.Conjugate(), s.Conjugate(), ref cosAngle, ref sinAngle);
                GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                V.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                c = m_data[k, k];
                s = m_data[k + 1, k];
                CalculateGivensParameters(c, s, ref cosAngle, ref sinAngle);
                GivensPreMultiplication(k, k + 1, cosAngle, sinAngle);
                U.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                if (k < p2 - 1)
                {
                    c = m_data[k, k + 1];
                    s = m_data[k, k + 2];
                }
            }
        }

        /// <summary>
        /// One iteration of the SVD Gollub Kahan algorithm, 
        /// continue as long as the values stay above the main diagonal
        /// </summary>
        /// <param name="p1">
        /// First remaining row of the matrix to be updated
        /// </param>
        /// <param name="p2">
        /// Last remaining row of the matrix to be updated
        /// </param>
        private void Golub_Kahan_SVD_step3(int p1, int p2)
        {
            Complex s, c;
            Complex sinAngle = new Complex(1, 0);
            Complex cosAngle = new Complex(0, 0);
            c = m_data[p1, p1];
            s = m_data[p1, p1 + 1];
            int startCol, endCol;
            for (int k = p1; k < p2; k++)
            {
                CalculateGivensParameters(c.Conjugate(), s.Conjugate(), ref cosAngle, ref sinAngle);
                startCol = k == p1 ? k : k - 1;
                endCol = k + 1;
                GivensPostMultiplication(k, k + 1, cosAngle, sinAngle, startCol, endCol);
                c = m_data[k, k];
                s = m_data[k + 1, k];
                CalculateGivensParameters(c, s, ref cosAngle, ref sinAngle);
                int startRow = k;
                int endRow = k < p2 - 1 ? k + 2 : k + 1;
                GivensPreMultiplication(k, k + 1, cosAngle, sinAngle, startRow, endRow);
                if (k < p2 - 1)
                {
                    c = m_data[k, k + 1];
                    s = m_data[k, k + 2];
                }
            }
        }

        /// <summary>
        /// Return the i-j-th minor of a complex matrix. We define the minor of a
        /// square m by m matrix as the determinant of the m-1 by m-1 matrix obtained
        /// by removing row i and column j. 
        /// </summary>
        /// <param name="i">
        /// Row index
        /// </param>
        /// <param name="j">
        /// Column index
        /// </param>
        public ComplexMatrix Minor(int i, int j)
        {
            if (Nrows != Ncols)
                throw new InvalidOperationException("We do not define the minor of a non-square matrix");
            if (i < 0 || i >= Nrows || j < 0 || j >= Ncols)
                throw new InvalidOperationException("The index is out of range when computing the minor of a matrix");
            // A 1 by 1 matrix has no minor, because removing a row would leave zero rows.
            if (Nrows == 1 || Ncols == 1)
                throw new InvalidOperationException("Cannot compute the minor when one of the dimensions is one");
            ComplexMatrix ret = new ComplexMatrix(Nrows - 1, Ncols - 1);
            int Row = 0;
            int Col;
            // Row advances only on kept rows and Col restarts on each kept row. For i=0, j=1 of a
            // 3 by 3 matrix, the result takes rows 1,2 and columns 0,2.
            for (int m = 0; m < Nrows; m++)
            {
                Col = 0;
                if (m != i)
                {
                    for (int n = 0; n < Ncols; n++)
                    {
                        if (n != j)
                        {
                            ret[Row, Col] = this[m, n];
                            Col++;
                        }
                    }
                    Row++;
                }
            }
            return ret;
        }

        /// <summary>
        /// Return the determinant  of a square complex matrix 
        /// </summary>
        private Complex Determinant()
        {
            if (Nrows != Ncols)
                throw new InvalidOperationException("We do not define the determinant of a non-square matrix");
            Complex ret;
            if (Nrows == 1)
                ret = this[0, 0];
            else
            {
                int j;
                Complex sum = new Complex(0.0, 0.0);
                for (j = 0; j < Nrows; j++)
                    sum = sum + Math.Pow(-1.0, (double)j) * this[0, j] * Minor(0, j).Determinant();
                ret = sum;
            }
            return ret;
        }

        /// <summary>
        /// One iteration of the SVD algorithm
        /// </summary>
        private int SVDIteration()
        {
            int done = 0;
            int m = Nrows;
            int n = Ncols;
            int q, p, b;
            q = p = b = 0;
            GolubPartitioning(ref p, ref b, ref q);
            // The iteration reports done only once all columns are decoupled (q reaches n).
            if (q < n)
            {
                bool OK = false;
                for (int j = p + b - 2; j >= p; j--)
                {
                    // A zero diagonal entry inside the active block stalls the shifted step. Its
                    // row is zeroed instead by rotating it against the rows below, and the block
                    // splits at j on a later pass.
                    if (m_data[j, j].Magnitude < Matrix.ZeroTolerance)
                    {
                        OK = true;
                        for (int k = j + 1; k <= p + b - 1; k++)
                        {
                            Complex cosAngle = new Complex(1, 0);
                            Complex sinAngle = new Complex(0, 0);
                            CalculateGivensParameters(m_data[k, k], m_data[j, k], ref cosAngle, ref sinAngle);
                            GivensPreMultiplication(k, j, cosAngle, sinAngle, k, p + b - 1);
                        }
                        break;
                    }
                }
                // A shifted sweep runs only when no zero diagonal entry was handled in this pass.
                if (!OK) Golub_Kahan_SVD_step3(p, p + b - 1);
            }
            else
            {
                done = 1;
            }
            return done;
        }

        /// <summary>
        /// Compute the Golub kahan partitioning of a real or complex bidiagonal matrix
        /// This routine returns the number of initial columns q and final columns b that
        /// can be decuplated because of zeros found to lie on or above the main diagonal. The
        /// matrix is devided into three diagonal blocks, the middle block has p = m - q - b 
        /// columns and rows
        /// </summary>
        private void GolubPartitioning(ref int p, ref int b, ref int q)
        {
            int i, j;
            for (int k = 0; k < m_ncols - 1; k++)
            {
                // A superdiagonal entry that is small relative to its two diagonal neighbours is
                // set to exactly zero. The block search below tests for zero-like values, so
                // without this it would never see a split.
                if (this[k, k + 1].Magnitude <= Matrix.ZeroTolerance * (this[k, k].Magnitude + this[k + 1, k + 1].Magnitude))
                {
                    this[k, k + 1] = new Complex(0.0, 0.0);
                }
            }
            // A single column has no superdiagonal, so it counts as already converged (q = 1).
            if (m_ncols == 1)
            {
                q = 1;
            }
            else
                q = 0;
            for (j = m_ncols - 2; j >= 0; j--)
            {
                if (this[j, j + 1].Magnitude > Matrix.ZeroTolerance) break;
                // Reaching j == 0 means every superdiagonal is zero. It adds 2 because column 0
                // and column 1 both become decoupled at once; for 3 columns with all zero
                // superdiagonals, q = 1 + 2 = 3.
                if (j == 0)
                    q = q + 2;
                else
                    q = q + 1;
            }
            b = 0;
            for (i = m_ncols - q - 1; i > 0; i--)
            {
                if (this[i - 1, i].Magnitude < Matrix.ZeroTolerance)
                {
                    b = b + 1;
                    break;
                }
                // For the same reason, the top of the unreduced block adds 2 when the scan reaches
                // row 1.
                if (i == 1)
                    b = b + 2;
                else
                    b = b + 1;
            }
            // The columns split into three groups, p + b + q = m_ncols: p leading, b active (still
            // coupled), q trailing decoupled columns.
            p = m_ncols - b - q;
        }

        /// <summary>
        /// Singular value decomposition of a complex matrix.The complex matrix 
        /// is reduced to  bidiagonal form by Golub Kahan bidiagonalisation.
        /// The diagonal of the reduced matrix is set with the magnitudes of the
        /// diagonal elements An attempt is made to
        /// split the matrix into upper and lower diagonal blocks
        /// The final matrix is modified by an iterative process until convergence
        /// or a maximum number of iterations. The resulting matrix S satisfies U' A V = S
        /// where U and V are orthogonal transformations that satisfy UU' = I and VV' = I
        /// </summary>
        /// <param name="matrixU">
        /// Matrix with orthonormal rows
        /// </param>
        /// <param name="matrixS">
        /// Diagonal matrix (off diagonal are zero)
        /// </param>
        /// <param name="matrixV">
        /// Matrix with orthonormal columns
        /// </param>
        /// <returns>
        /// 1 if the algorithm converged, else 0
        /// </returns>
        public int SVD(ComplexMatrix matrixU, ComplexMatrix matrixS, ComplexMatrix matrixV)
        {
            int c, converged;
            ComplexMatrix A, U, V;
            Matrix UOne, VOne, S;
            // A wide matrix is replaced by its conjugate transpose, so that bidiagonalization
            // always works on a matrix with at least as many rows as columns. The roles of U and V
            // are swapped back when the results are written out.
            if (Nrows < Ncols)
            {
                int mindim = Ncols;
                c = Nrows;
                A = new ComplexMatrix(this.ConjugateTranspose());
                U = Identity(Ncols);
                V = Identity(Nrows);
                UOne = Matrix.Identity(Ncols);
                VOne = Matrix.Identity(Nrows);
                S = new Matrix(Ncols, Nrows);
            }
            else
            {
                int mindim = Nrows;
                c = Ncols;
                A = new ComplexMatrix(this);
                U = Identity(Nrows);
                V = Identity(Ncols);
                UOne = Matrix.Identity(Nrows);
                VOne = Matrix.Identity(Ncols);
                S = new Matrix(Nrows, Ncols);

            }
            // After this call A is bidiagonal with real entries. This is why only A.Real is copied
            // into the real matrix S and the rest of the iteration runs in real arithmetic.
            A.RealBidiagonalization(U, V);
            S.Assign(A.Real);
            int done = 0;
            int loops = 0;
            // Loops stop when the real iteration reports done or the loop limit is hit. The limit
            // is checked again at the end to report non-convergence.
            while (done == 0 && loops < Matrix.MaxNumberOfLoops) { done = Matrix.SVDIteration(UOne, S, VOne); loops++; }
            for (int i = 0; i < c; i++)
            {
                // Singular values are reported as non-negative. A negative diagonal entry is
                // flipped, and the matching column of VOne is flipped too, so the product U·S·V^H
                // is unchanged.
                if (S[i, i] < 0)
                {
                    S[i, i] = -1.0 * S[i, i];
                    for (int j = 0; j < c; j++)
                        VOne[j, i] = -1.0 * VOne[j, i];
                }
            }

            // The complex transforms from bidiagonalization and the real transforms from the
            // iteration are combined into the final U and V.
            U.Assign(U * UOne);
            V.Assign(V * VOne);
            A.Assign(S.ViewAsComplex);
            Vector diag = new Vector(A.Diagonal.Abs);
            int[] order = new int[c];
            Vector r = new Vector(c);
            // Sort also fills order with the permutation it applied. The columns of U and V are
            // moved with the same permutation below, so each singular value keeps its vectors.
            r = diag.Sort(order); // Sort the eigenvalues and return the permutation matrix
            A.SetDiagonal(r);  // Put the sorted eigenvalues on the diagonal
            // Copies are taken first, because U and V are overwritten column by column while the
            // old columns are still being read.
            ComplexMatrix Uhat = new ComplexMatrix(U);
            ComplexMatrix Vhat = new ComplexMatrix(V);
            for (int i = 0; i < c; i++)
            {
                U.SetColumnVector(order[i], Uhat.GetColumnVector(i));
                V.SetColumnVector(order[i], Vhat.GetColumnVector(i));
            }
            // For a wide input the decomposition was computed on the conjugate transpose.
            // Transposing S back and swapping U with V gives the factors of the original matrix.
            if (Nrows < Ncols)
            {
                matrixS.Assign(A.ConjugateTranspose());
                matrixU.Assign(V);
                matrixV.Assign(U);
            }
            else
            {
                matrixS.Assign(A);
                matrixU.Assign(U);
                matrixV.Assign(V);
            }
            if (loops >= Matrix.MaxNumberOfLoops)
                converged = 0;
            else converged = 1;
            return converged;
        }

        /// <summary>
        /// Singular value decomposition of a complex matrix.The complex matrix 
        /// is reduced to  bidiagonal form by Golub Kahan bidiagonalisation.
        /// The diagonal of the reduced matrix is set with the magnitudes of the
        /// diagonal elements An attempt is made to
        /// split the matrix into upper and lower diagonal blocks
        /// The final matrix is modified by an iterative process until convergence
        /// or a maximum number of iterations. The resulting matrix S satisfies U' A V = S
        /// where U and V are orthogonal transformations that satisfy UU' = I and VV' = I
        /// </summary>
        /// <param name="matrixU">
        /// Matrix with orthonormal rows
        /// </param>
        /// <param name="matrixS">
        /// Diagonal matrix (off diagonal are zero)
        /// </param>
        /// <param name="matrixV">
        /// Matrix with orthonormal columns
        /// </param>
        /// <returns>
        /// 1 if the algorithm converged, else 0
        /// </returns>
        private int SVD2(ComplexMatrix matrixU, ComplexMatrix matrixS, ComplexMatrix matrixV)
        {
            int mindim, maxdim, q, p;
            ComplexMatrix A, U, V;
            if (Nrows < Ncols)
            {
                maxdim = Ncols;
                mindim = Nrows;
                A = new ComplexMatrix(this.ConjugateTranspose());
                U = Identity(Ncols);
                V = Identity(Nrows);
            }
            else
            {
                maxdim = Nrows;
                mindim = Ncols;
                A = new ComplexMatrix(this);
                U = Identity(Nrows);
                V = Identity(Ncols);
            }
            if (!A.IsBidiagonal())
                A.Bidiagonalization(U, V);

            q = 0;
            int counter = 0;
            while (q < mindim && counter < Matrix.MaxNumberOfLoops)
            {
                counter++;
                for (int k = 0; k < mindim - 1; k++)
                {
                    // Negligible superdiagonal entries are set to exactly zero, as in
                    // GolubPartitioning, so that the block search below can detect splits.
                    if (A[k, k + 1].Magnitude <= Matrix.ZeroTolerance * (A[k, k].Magnitude + A[k + 1, k + 1].Magnitude))
                    {
                        A[k, k + 1] = new Complex(0.0, 0.0);
                    }
                }
                if (mindim == 1)
                    q = 1;
                else
                    q = 0;
                for (int j = mindim - 2; j >= 0; j--)
                {
                    if (A[j, j + 1].Magnitude > Matrix.ZeroTolerance) break;
                    if (j == 0)
                        q = q + 2;
                    else
                        q = q + 1;
                }
                int p1 = 0;
                for (int i = mindim - q - 1; i > 0; i--)
                {
                    if (A[i - 1, i].Magnitude < Matrix.ZeroTolerance)
                    {
                        p1 = p1 + 1;
                        break;
                    }
                    if (i == 1)
                        p1 = p1 + 2;
                    else
                        p1 = p1 + 1;
                }
                p = mindim - p1 - q;

                if (q < mindim)
                {
                    bool OK = false;

                    for (int j = p + p1 - 2; j >= p; j--)
                    {
                        if (A[j, j].Magnitude < Matrix.ZeroTolerance)
                        {
                            OK = true;
                            // A zero diagonal entry at j is handled by rotating row j against each
                            // later row k of the block. The rotation is also applied to U so that
                            // the factorization stays consistent.
                            for (int k = j + 1; k <= p + p1 - 1; k++)
                            {
                                Complex cosAngle = new Complex(1, 0);
                                Complex sinAngle = new Complex(0, 0);
                                CalculateGivensParameters(A[k, k], A[j, k], ref cosAngle, ref sinAngle);
                                A.GivensPreMultiplication(k, j, cosAngle, sinAngle, k, p + p1 - 1);
                                U.GivensPostMultiplication(k, j, cosAngle, sinAngle);
                            }
                            break;
                        }
                    }
                    if (!OK) A.Golub_Kahan_SVD_step3(U, V, p, p + p1 - 1);
                }
            }
            // The diagonal may still carry complex phases. The magnitudes become the singular
            // values, and the phases are moved into U through the diagonal matrix P, so that U·S
            // stays equal to the previous product.
            ComplexMatrix Aconj = new ComplexMatrix(A);
            A.SetDiagonal(Aconj.Diagonal.Abs);
            ComplexMatrix P = Identity(maxdim);
            int len = Math.Min(maxdim, mindim);
            for (int i = 0; i < len; i++)
            {
                // cos(φ) + i·sin(φ) is the unit complex number with the same phase as the diagonal
                // entry; for an entry 0+2i, P gets 0+1i and S gets 2.
                P[i, i] = new Complex(Math.Cos(Aconj[i, i].Phase), Math.Sin(Aconj[i, i].Phase));
            }
            U.Assign(U * P);
            Vector diag = new Vector(A.Diagonal.Abs);

            int[] order = new int[mindim];
            Vector r = new Vector(mindim);
            r = diag.Sort(order); // Sort the eigenvalues and return the permutation matrix
            A.SetDiagonal(r);  // Put the sorted eigenvalues on the diagonal
            ComplexMatrix Uhat = new ComplexMatrix(U);
            ComplexMatrix Vhat = new ComplexMatrix(V);
            for (int i = 0; i < mindim; i++)
            {
                U.SetColumnVector(order[i], Uhat.GetColumnVector(i));
                V.SetColumnVector(order[i], Vhat.GetColumnVector(i));
            }
            if (Nrows < Ncols)
            {
                matrixS.Assign(A.ConjugateTranspose());
                matrixU.Assign(V);
                matrixV.Assign(U);
            }
            else
            {
                matrixS.Assign(A);
                matrixU.Assign(U);
                matrixV.Assign(V);
            }
            int converged;
            if (counter >= Matrix.MaxNumberOfLoops)
                converged = 0;
            else converged = 1;
            return converged;
        }

        /// <summary>
        /// One iteration of the SVD Jacobi process
        /// </summary>
        /// <param name="U">
        /// Orthogonal matrix
        /// </param>
        /// <param name="S">
        /// Complex matrix being diagonalized
        /// </param>
        /// <param name="V">
        /// Orthogonal matrix
        /// </param>
        /// <returns>
        /// Returns 1 if the algorithm has converged else zero
        /// </returns>
        private static int JacobiSVDIteration(ComplexMatrix U, ComplexMatrix S,
                                              ComplexMatrix V)
        {
            int converged = 0;
            int m, n;
            m = S.Nrows;
            n = S.Ncols;
            if (S.Ncols > 1)
            {
                // A single column has no off-diagonal pair, so it is treated as converged in the
                // else branch.
                ComplexMatrix Ul = Identity(m);
                ComplexMatrix VL = Identity(n);

                // Find the gretest off diagonal element
                double max = -1.0e+12;
                int maxrow = 0, maxcol = 0;
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        if (S[i, j].Magnitude > max && i != j)
                        {
                            max = S[i, j].Magnitude;
                            maxrow = i;
                            maxcol = j;
                        }
                    }
                }
                // Convergence is judged on the largest off-diagonal magnitude, against the square
                // root of the tolerance.
                if (S[maxrow, maxcol].Magnitude < Math.Sqrt(Matrix.ZeroTolerance))
                    converged = 1;
                else
                {
                    Complex p = S[maxrow, maxrow];
                    Complex q = S[maxrow, maxcol];
                    Complex r = S[maxcol, maxrow];
                    Complex t = S[maxcol, maxcol];
                    ComplexMatrix B = new ComplexMatrix(2, 2)
                    {
                        [0, 0] = p,
                        [0, 1] = q,
                        [1, 0] = r,
                        [1, 1] = t
                    };
                    Complex cs = new Complex(1, 0);
                    Complex sn = new Complex(0, 0);
                    // Two stages: first a rotation makes the 2 by 2 block symmetric, then a
                    // symmetric Schur rotation diagonalizes it. Each stage is applied to B, to the
                    // rows and columns of S, and accumulated in Ul and VL.
                    B.CalculateSymmetricInducingRotation(ref cs, ref sn);
                    B.GivensPreMultiplication(0, 1, cs, sn);
                    S.GivensPreMultiplication(maxrow, maxcol, cs, sn);
                    Ul.GivensPreMultiplication(maxrow, maxcol, cs, sn);
                    B.CalculateSymmetricSchurUpdate(ref cs, ref sn);
                    B.GivensPreMultiplication(0, 1, cs, sn);
                    B.GivensPostMultiplication(0, 1, cs, sn);
                    S.GivensPreMultiplication(maxrow, maxcol, cs, sn);
                    Ul.GivensPreMultiplication(maxrow, maxcol, cs, sn);
                    S.GivensPostMultiplication(maxrow, maxcol, cs, sn);
                    VL.GivensPostMultiplication(maxrow, maxcol, cs, sn);
                    V.Assign(V * VL);
                    U.Assign(U * Ul.ConjugateTranspose());
                }
            }
            else
                converged = 1;
            return converged;
        }

        /// <summary>
        /// Calculate  the parameters of a Jacobi rotation given a
        /// 2 by 2 hermitian matrix
        /// </summary>
        /// <param name="c">
        /// The cosine of the Jacobi rotation
        /// </param>
        /// <param name="s">
        /// The sine of the Jacobi rotation
        /// </param>
        public void CalculateSymmetricSchurUpdate(ref Complex c, ref Complex s)
        {
            Complex a11 = new Complex(this[0, 0]);
            Complex a21 = new Complex(this[1, 0]);
            Complex a22 = new Complex(this[1, 1]);
            // A small off-diagonal entry means the block is already diagonal, and returning the
            // identity also avoids dividing by a21 below.
            if (a21.Magnitude < Math.Sqrt(Matrix.ZeroTolerance)) // Already diagonalized
            {
                c = new Complex(1, 0); // Return the identity transformation
                s = new Complex(0, 0);
                return;
            }
            // u = (a22 - a11) / (2·a21) and t = -u + sqrt(1 + u²). For a11 = a22, u = 0 and t = 1,
            // so c = 1/sqrt(2) and s = 1/sqrt(2), the 45 degree rotation.
            Complex u = (a22 - a11) / (2 * a21);
            Complex t = -1 * u + (1 + u * u).Sqrt;
            c = new Complex((1 / (1 + t * t.Conjugate()).Sqrt).Real, 0);
            s = new Complex(t * c);
        }

        /// <summary>
        /// Calculate  the parameters of a Jacobi rotation given a
        /// 2 by 2 Hermitian matrix
        /// </summary>
        /// <param name="c">
        /// The cosine of the Jacobi rotation
        /// </param>
        /// <param name="s">
        /// The sine of the Jacobi rotation
        /// </param>
        public void CalculateSymmetricInducingRotation(ref Complex c, ref Complex s)
        {
            Complex a11 = new Complex(this[0, 0]);
            Complex a12 = new Complex(this[0, 1]);
            Complex a21 = new Complex(this[1, 0]);
            Complex a22 = new Complex(this[1, 1]);
            c = new Complex(1, 0);
            s = new Complex(0, 0);
            // Returns the identity when a12 and a21 are already equal within the square-root
            // tolerance, and avoids dividing by their difference below.
            if (((a12 - a21)).Magnitude < Math.Sqrt(Matrix.ZeroTolerance)) return;
            double realt = (1 / (a12 - a21)).Real;
            double imagt = (1 / (a12 - a21)).Imaginary;
            double lam = -1 * (a11.Imaginary * realt + a22.Imaginary * realt + a11.Real * imagt + a22.Real * imagt);
            double mu = a11.Real * realt - a22.Real * realt - a11.Imaginary * imagt + a22.Imaginary * imagt;
            double theta = Math.Atan2(lam, mu);
            Complex angle = new Complex(0, 1);
            Complex Alpha = (theta * angle).Exp;
            // The phase Alpha is chosen so that the ratio used for the rotation is real, and only
            // its real part tval is used for the cosine.
            Complex t = new Complex((Alpha * a11 + (1 / Alpha) * a22) / (a12 - a21));
            double tval = ((Alpha * a11 + (1 / Alpha) * a22) / (a12 - a21)).Real;
            double csval = 1 / Math.Sqrt(1 + tval * tval);
            if (tval < 0)
                s = -1 * Alpha * csval;
            else
                s = Alpha * csval;
            c = new Complex(Math.Sqrt(1 - csval * csval), 0);
        }

        /// <summary>
        /// Solve the system of equations using an SVD decomposition
        /// </summary>
        /// <param name="b">
        /// The right hand side
        /// </param>
        /// <param name="converged">
        /// This is set to 1 if the SVD method converged else 0
        /// </param>
        public ComplexVector SVDSolve(ComplexVector b, ref int converged)
        {
            int c;
            ComplexVector sol = new ComplexVector(Ncols);
            // The right-hand side must have one entry per row. The solution has one entry per
            // column.
            if (b.Dim != Nrows)
                throw new InvalidOperationException(" The dimensions of the linear system are incompatible ");
            ComplexMatrix U = Identity(Nrows);
            ComplexMatrix V = Identity(Ncols);
            ComplexMatrix S = new ComplexMatrix(this);
            converged = SVD(U, S, V);
            if (Ncols < Nrows)
                c = Ncols;
            else
                c = Nrows;
            for (int j = 0; j < c; j++)
            {
                ComplexVector w = new ComplexVector(Ncols);
                // Singular values at or below the tolerance are skipped. Their terms are left out,
                // which gives the minimum-norm least-squares solution instead of dividing by a
                // near-zero value.
                if (S[j, j].Magnitude > Matrix.ZeroTolerance)
                {
                    // Each kept singular value adds (u_j^H·b / s_j)·v_j to the solution.
                    w.Assign((1.0 / S[j, j]) * U.GetColumnVector(j).Conjugate().Dot(b) * V.GetColumnVector(j));
                    for (int k = 0; k < Ncols; k++)
                        sol[k] = w[k] + sol[k];
                }
            }
            return sol;
        }

        /// <summary>
        /// Singular values, assumes that matrix is rectangular and the non-zero 
        /// off diagonal elements are in rows 0-(p-1) while the zero off diagonal
        /// elements are in rows p - n
        /// </summary>
        /// <param name="singularValues">
        /// The singular values in ascending order
        /// </param>
        public int SingularValues(Vector singularValues)
        {
            int mindim;
            ComplexMatrix A;
            if (Nrows < Ncols)
            {
                mindim = Nrows;
                A = new ComplexMatrix(ConjugateTranspose());
            }
            else
            {
                mindim = Ncols;
                A = new ComplexMatrix(this);
            }
            if (!A.IsBidiagonal())
                A.GolubBidiagonalization();
            int done = 0;
            int loops = 0;
            while (done == 0 && loops < Matrix.MaxNumberOfLoops) { done = A.SVDIteration(); loops++; }
            ComplexMatrix sigma = new ComplexMatrix(A);
            A.SetDiagonal(sigma.Diagonal.Abs);
            Vector diag = new Vector(A.Diagonal.Abs);
            int[] order = new int[mindim];
            Vector r = new Vector(mindim);
            r = diag.Sort(order); // Sort the eigenvalues and return the permutation matrix
            singularValues.Assign(r);  // Put the sorted eigenvalues on the diagonal
            int converged;
            if (loops >= Matrix.MaxNumberOfLoops)
                converged = 0;
            else converged = 1;
            return converged;
        }

        /// <summary>
        /// The inverse of a complex matrix 
        /// Return value is 0(Good) , 1 (Matrix not square), 2 (SVD failed to converge)
        ///                                               , 3 (Matrix is singular)
        /// </summary>
        public int Inverse(ComplexMatrix inv)
        {
            int fail = 0;
            if (Nrows != Ncols)
            {
                fail = 1;
                // The failure code is set but the exception is thrown anyway, so a non-square
                // matrix never returns 1.
                throw new InvalidOperationException("It is not possible to compute the inverse of a non-square matrix");
            }
            ComplexMatrix U = new ComplexMatrix(Nrows, Nrows);
            ComplexMatrix V = new ComplexMatrix(Nrows, Nrows);
            ComplexMatrix sing = new ComplexMatrix(Nrows, Nrows);
            if (SVD(U, sing, V) == 1)
            {
                // After sorting, the last diagonal entry is treated as the smallest singular
                // value; if it is below the tolerance the matrix is reported as singular (code 3)
                // and inv is left unchanged.
                if (sing[Nrows - 1, Nrows - 1].Magnitude < Matrix.ZeroTolerance)
                    fail = 3;
                else
                {
                    ComplexMatrix mat = new ComplexMatrix(Nrows, Nrows);
                    for (int i = 0; i < Nrows; i++)
                        mat[i, i] = 1.0 / sing[i, i];
                    ComplexMatrix inv1 = new ComplexMatrix(Nrows, Nrows);
                    // The inverse is summed term by term as Σ (1/s_i)·v_i·u_i^H into inv, which is
                    // cleared first so that what it held before does not add to the sum.
                    inv.Assign(new ComplexMatrix(Nrows, Nrows));
                    for (int i = 0; i < Nrows; i++)
                    {
                        inv1.Assign(mat[i, i] * V.GetColumnVector(i).ViewAsMatrix() *
                            U.GetColumnVector(i).ViewAsMatrix().ConjugateTranspose());
                        inv.Assign(inv + inv1);
                    }
                }
            }
            else
                fail = 2;
            return fail;
        }

        /// <summary>
        /// Compute the rank of a complex matrix
        /// </summary>
        public int Rank()
        {
            int mindim = Math.Min(Nrows, Ncols);
            Vector sing = new Vector(mindim);
            SingularValues(sing);
            int i = 0;
            // Counts the singular values before the first one below the tolerance. This relies on
            // the order produced by Sort in SingularValues.
            for (i = 0; i < mindim; i++)
                if (sing[i] < Matrix.ZeroTolerance) break;
            return i;
        }

        /// <summary>
        /// Calculate the determinant of a complex matrix
        /// </summary>
        public Complex Determinant(ref int converged)
        {
            if (Nrows != Ncols)
                throw new InvalidOperationException("You can only calculate the determinant of a square matrix");
            Complex Det = new Complex(1.0, 0.0);
            int n = Ncols;
            ComplexMatrix Acopy = new ComplexMatrix(this);
            // The matrix is reduced to bidiagonal form and then iterated like the SVD. The result
            // is the product of the diagonal of the reduced copy, the original matrix is not
            // changed.
            if (!Acopy.IsBidiagonal())
                Acopy.GolubBidiagonalization();
            int done = 0;
            int loops = 0;
            while (done == 0 && loops < Matrix.MaxNumberOfLoops) { done = Acopy.SVDIteration(); loops++; }
            for (int j = 0; j < n; j++)
            {
                Det *= Acopy[j, j];
            }
            if (loops >= Matrix.MaxNumberOfLoops) converged = 0; else converged = 1;
            return Det;
        }

        /// <summary>
        /// QR schur decomposition of a complex matrix
        /// </summary>
        public int SchurDecomposition(ComplexMatrix matrixQ, ComplexMatrix matrixT)
        {
            if (m_nrows != m_ncols)
                throw new InvalidOperationException("Schur decomposition routine is only allowed on a square matrix");
            int converged = 1;
            ComplexMatrix A = new ComplexMatrix(this);
            if (m_nrows == 1)
            {
                matrixQ[0, 0] = new Complex(1, 0);
                converged = 1;
            }
            else if (m_nrows == 2)
            {
                converged = 1;
                Complex d0 = A[0, 0];
                Complex d1 = A[0, 1];
                Complex d2 = A[1, 0];
                Complex d3 = A[1, 1];
                ComplexVector eigenLocal = new ComplexVector(2);
                // For a 2 by 2 matrix, Q is built from one unit eigenvector (x, y) as [x,
                // -conj(y); y, conj(x)]. The columns are orthonormal, so Q^H·A·Q is upper
                // triangular with the eigenvalues on the diagonal.
                eigenLocal.Assign(A.TwoDEigenvector());
                matrixQ[0, 0] = eigenLocal[0];
                matrixQ[1, 0] = eigenLocal[1];
                matrixQ[0, 1] = -1.0 * matrixQ[1, 0].Conjugate();
                matrixQ[1, 1] = matrixQ[0, 0].Conjugate();

                A.Assign(matrixQ.ConjugateTranspose() * A * matrixQ);
            }
            else
            {
                // Larger matrices are first brought to quasi-triangular form. Each remaining 2 by
                // 2 diagonal block with a nonzero subdiagonal is then split by a unitary rotation
                // built from its eigenvector, which leaves T triangular.
                converged = A.QuasiTriangularReduction(matrixQ);
                int j = 0;
                ComplexVector eval = new ComplexVector(2);
                ComplexMatrix M = new ComplexMatrix(2, 2);
                ComplexMatrix Uhat = Identity(A.Nrows);
                Complex cosAngle = new Complex(1, 0);
                Complex sinAngle = new Complex(0, 0);
                for (j = 1; j < m_nrows; j++)
                {
                    if (A[j, j - 1].Magnitude > Matrix.ZeroTolerance)
                    {
                        M[0, 0] = A[j - 1, j - 1];
                        M[0, 1] = A[j - 1, j];
                        M[1, 0] = A[j, j - 1];
                        M[1, 1] = A[j, j];
                        eval.Assign(M.TwoDEigenvector());
                        cosAngle.Assign(eval[0]);
                        sinAngle.Assign(eval[1]);
                        // The same rotation is applied on both sides of A and accumulated in Q, so
                        // Q^H·(original)·Q = A holds after every step.
                        A.OrthogonalPreUpdate(j - 1, j, cosAngle, sinAngle);
                        A.OrthogonalPostUpdate(j - 1, j, cosAngle, sinAngle);
                        matrixQ.OrthogonalPostUpdate(j - 1, j, cosAngle, sinAngle);
                    }
                }
            }
            matrixT.Assign(A);
            return converged;
        }

        /// <summary>
        /// One step of the double shift algorithm to compute the eigenvalues
        /// </summary>
        /// <param name="Q"></param>
        /// <param name="p"></param>
        /// <param name="b"></param>
        /// <param name="q"></param>
        private void Complex_double_shift(ComplexMatrix Q, int p, int b, int q)
        {
            ComplexMatrix QL = new ComplexMatrix(Q);
            ComplexMatrix Ql1 = Identity(b);
            ComplexMatrix Ql2 = Identity(b);
            ComplexMatrix Rl = new ComplexMatrix(b, b);
            ComplexMatrix QL3 = Identity(m_nrows);
            ComplexMatrix A = SubMatrix(p, p + b - 1, p, p + b - 1);
            // Using wilkinson shifts (see Golub and Van Loan)
            Complex A1 = this[p + b - 2, p + b - 2];
            Complex B1 = this[p + b - 2, p + b - 1];
            Complex C1 = this[p + b - 1, p + b - 2];
            Complex D1 = this[p + b - 1, p + b - 1];
            // The two shifts are the eigenvalues of the trailing 2 by 2 block [A1 B1; C1 D1],
            // taken from the quadratic λ² - (A1+D1)λ + (A1·D1 - B1·C1) = 0. For A1=2, D1=2, B1=1,
            // C1=1 this gives s1=3 and s2=1.
            Complex s1 = (A1 + D1 + ((A1 + D1) * (A1 + D1) - 4.0 * (A1 * D1 - B1 * C1)).Sqrt) / 2.0;
            Complex s2 = (A1 + D1 - ((A1 + D1) * (A1 + D1) - 4.0 * (A1 * D1 - B1 * C1)).Sqrt) / 2.0;
            (A - s1 * Identity(b)).QRHessenberg(Ql1, Rl);
            A = Rl * Ql1 + s1 * Identity(b);
            (A - s2 * Identity(b)).QRHessenberg(Ql2, Rl);
            A = Rl * Ql2 + s2 * Identity(b);
            // The two sweep rotations are combined, so that one unitary matrix can be applied to
            // the rows above the block and the columns to its right.
            Ql1 = Ql1 * Ql2;
            SetSubMatrix(p, p + b - 1, p, p + b - 1, A);
            QL3.SetSubMatrix(p, p + b - 1, p, p + b - 1, Ql1);
            QL = QL * QL3;
            // The block rows p..p+b-1 were updated in place, so the coupling entries above the
            // block have to be post-multiplied as well. Without this, the full matrix would no
            // longer be similar to the original one.
            if (p > 0)
            {
                ComplexMatrix hold = new ComplexMatrix(p, b);
                hold = SubMatrix(0, p - 1, p, p + b - 1);
                hold = hold * Ql1;
                SetSubMatrix(0, p - 1, p, p + b - 1, hold);
            }
            // Likewise, the entries to the right of the block are pre-multiplied by the conjugate
            // transpose of the same rotation.
            if (q > 0)
            {
                ComplexMatrix hold = new ComplexMatrix(b, q);
                hold = SubMatrix(p, p + b - 1, p + b, m_nrows - 1);
                hold = Ql1.ConjugateTranspose() * hold;
                SetSubMatrix(p, p + b - 1, p + b, m_nrows - 1, hold);
            }
            Q.Assign(QL);
        }

        /// <summary>
        /// One step of the double shift algorithm to compute the eigenvalues
        /// </summary>
        /// <param name="p"></param>
        /// <param name="b"></param>
        private void Complex_double_shift(int p, int b)
        {
            ComplexMatrix Ql1 = new ComplexMatrix(b, b);
            ComplexMatrix Ql2 = new ComplexMatrix(b, b);
            ComplexMatrix Rl = new ComplexMatrix(b, b);
            ComplexMatrix A = SubMatrix(p, p + b - 1, p, p + b - 1);
            // Using wilkinson shifts (see Golub and Van Loan)
            Complex A1 = this[p + b - 2, p + b - 2];
            Complex B1 = this[p + b - 2, p + b - 1];
            Complex C1 = this[p + b - 1, p + b - 2];
            Complex D1 = this[p + b - 1, p + b - 1];
            Complex s1 = (A1 + D1 + ((A1 + D1) * (A1 + D1) - 4.0 * (A1 * D1 - B1 * C1)).Sqrt) / 2.0;
            Complex s2 = (A1 + D1 - ((A1 + D1) * (A1 + D1) - 4.0 * (A1 * D1 - B1 * C1)).Sqrt) / 2.0;
            (A - s1 * Identity(b)).QRDecomposition(Ql1, Rl);
            A = Rl * Ql1 + s1 * Identity(b);
            (A - s2 * Identity(b)).QRDecomposition(Ql2, Rl);
            A = Rl * Ql2 + s2 * Identity(b);
            SetSubMatrix(p, p + b - 1, p, p + b - 1, A);
        }

        /// <summary>
        /// Compute Schur decomposition using the basic QR algorithm. converted is returned 
        /// as 1 or  0 to indicate success or failure of the algorithm
        /// </summary>
        /// <param name="Q">
        /// Orthogonal matrix
        /// </param>
        /// <param name="T">
        /// Upper triangular matrix (Hessenberg if the matrix has complex eigenvalues)
        /// </param>
        /// <returns></returns>
        private int SchurDecomposition2(ComplexMatrix Q, ComplexMatrix T)
        {
            int converged = 1;
            ComplexMatrix A = new ComplexMatrix(this);
            if (m_nrows == 1)
            {
                Q[0, 0] = new Complex(1, 0);
                converged = 1;
            }
            else if (m_nrows == 2)
            {
                converged = 1;
                Complex h1 = A[0, 0];
                Complex h2 = A[0, 1];
                Complex h3 = A[1, 0];
                Complex h4 = A[1, 1];
                ComplexVector eigenLocal = new ComplexVector(2);
                eigenLocal.Assign(A.TwoDEigenvector());
                Q[0, 0] = eigenLocal[0];
                Q[1, 0] = eigenLocal[1];
                Q[0, 1] = -1.0 * Q[1, 0].Conjugate();
                Q[1, 1] = Q[0, 0].Conjugate();
                A.Assign(Q.ConjugateTranspose() * A * Q);
            }
            else
            {
                if (!A.IsHessenberg())
                    A.HessenbergReduction(Q);
                int p = 0;
                int blockSizeActive, blockSizeRemaining;
                int loops = 0;
                while (p < m_nrows && loops < Matrix.MaxNumberOfLoops)
                {
                    loops++;
                    // Subdiagonal entries that are small relative to their diagonal neighbours are
                    // set to zero first, so that the deflation count below sees them.
                    for (int k = 0; k < m_nrows - 1; k++)
                        if (A[k + 1, k].Magnitude <= Matrix.ZeroTolerance * (A[k, k].Magnitude + A[k + 1, k + 1].Magnitude))
                        {
                            A[k + 1, k] = new Complex(0.0, 0.0);
                        }
                    p = 0;
                    for (int j = m_nrows - 1; j >= 2; j--)
                    {
                        if (A[j, j - 1].Magnitude >= Matrix.ZeroTolerance && A[j - 1, j - 2].Magnitude >= Matrix.ZeroTolerance)
                            break;
                        // At j == 2, both subdiagonals of the top 3 rows are small, so all three
                        // rows count as deflated at once. For a 4 by 4 matrix with every
                        // subdiagonal zero, p = 1 + 3 = 4 and the loop ends.
                        if (j == 2)
                            p = p + 3;
                        else
                            p++;
                    }
                    if (p < m_nrows)
                    {
                        blockSizeRemaining = 0;
                        for (int j = m_nrows - p - 1; j >= 1; j--)
                        {
                            // A subdiagonal only has to reach a tenth of the tolerance to keep the
                            // active block growing upward, a looser split test than the deflation
                            // test above.
                            if (A[j, j - 1].Magnitude >= 0.1 * Matrix.ZeroTolerance)
                            {
                                if (j == 1)
                                    blockSizeRemaining += 2;
                                else
                                    blockSizeRemaining++;
                            }
                            else
                            {
                                blockSizeRemaining++;
                                break;
                            }
                        }
                        blockSizeActive = m_nrows - blockSizeRemaining - p;
                        // The Francis step gets the first and last row of the active block; it
                        // returns at once when the block spans fewer than three rows.
                        A.Francis_QR_step(Q, blockSizeActive, blockSizeActive + blockSizeRemaining - 1);
                    }
                }
                if (loops >= Matrix.MaxNumberOfLoops)
                    converged = 0;
                else
                    converged = 1;
            }
            int j1 = 0;
            ComplexVector eval = new ComplexVector(2);
            ComplexMatrix M = new ComplexMatrix(2, 2);
            Complex cosAngle = new Complex(1, 0);
            Complex sinAngle = new Complex(0, 0);
            for (j1 = 1; j1 < m_nrows; j1++)
            {
                if (A[j1, j1 - 1].Magnitude > Matrix.ZeroTolerance)
                {
                    M[0, 0] = A[j1 - 1, j1 - 1];
                    M[0, 1] = A[j1 - 1, j1];
                    M[1, 0] = A[j1, j1 - 1];
                    M[1, 1] = A[j1, j1];
                    eval.Assign(M.TwoDEigenvector());
                    cosAngle.Assign(eval[0]);
                    sinAngle.Assign(eval[1]);
                    A.OrthogonalPreUpdate(j1 - 1, j1, cosAngle, sinAngle);
                    A.OrthogonalPostUpdate(j1 - 1, j1, cosAngle, sinAngle);
                    Q.OrthogonalPostUpdate(j1 - 1, j1, cosAngle, sinAngle);
                }
            }
            T.Assign(A);
            return converged;
        }

        /// <summary>
        /// Compute the eigenvalues of a general matrix using the QR algorithm 
        /// </summary>
        /// <param name="Eval">
        /// Vector of eigenvalues
        /// </param>
        public int Eigenvalues(ComplexVector Eval)
        {
            if (m_nrows != m_ncols)
                throw new InvalidOperationException("Eigenvalues routine is only allowed on a square matrix");
            int converged;
            ComplexMatrix A = new ComplexMatrix(this);
            if (m_nrows == 1)
            {
                Eval[0] = A[0, 0];
                converged = 1;
            }
            else if (m_nrows == 2)
            {
                converged = 1;
                ComplexMatrix matQ = new ComplexMatrix(2, 2);
                A.TwoDEigensystem(Eval, matQ);
            }
            else
            {
                if (!A.IsHessenberg())
                    A.HessenbergReduction();
                int p = 0;
                int loops = 0;
                while (p < m_nrows && loops < Matrix.MaxNumberOfLoops)
                {
                    loops++;
                    for (int k = 0; k < m_nrows - 1; k++)
                        if (A[k + 1, k].Magnitude <= Matrix.ZeroTolerance * (A[k, k].Magnitude + A[k + 1, k + 1].Magnitude))
                        {
                            A[k + 1, k] = new Complex(0.0, 0.0);
                        }
                    p = 0;
                    for (int j = m_nrows - 1; j >= 2; j--)
                    {
                        if (A[j, j - 1].Magnitude >= Matrix.ZeroTolerance && A[j - 1, j - 2].Magnitude >= Matrix.ZeroTolerance)
                            break;
                        if (j == 2)
                            p = p + 3;
                        else
                            p++;
                    }
                    // Unlike the Schur loop, the shift step runs only when at least two rows are
                    // still undeflated.
                    if (p < m_nrows - 1)
                    {
                        int n = 0;
                        for (int j = m_nrows - p - 1; j >= 1; j--)
                        {
                            if (A[j, j - 1].Magnitude >= Matrix.ZeroTolerance)
                            {
                                if (j == 1)
                                    n += 2;
                                else
                                    n++;
                            }
                            else
                            {
                                n++;
                                break;
                            }
                        }
                        int blockSizeActive = m_nrows - n - p;
                        // Only the active block is updated, without accumulating Q, because only
                        // the eigenvalues are needed here.
                        A.Complex_double_shift(blockSizeActive, n);
                    }
                }
                if (loops >= Matrix.MaxNumberOfLoops)
                    converged = 0;
                else
                    converged = 1;
            }
            int j1 = 0;
            ComplexVector eval = new ComplexVector(2);
            ComplexMatrix M = new ComplexMatrix(2, 2);
            Complex cosAngle = new Complex(1, 0);
            Complex sinAngle = new Complex(0, 0);
            for (j1 = 1; j1 < m_nrows; j1++)
            {
                if (A[j1, j1 - 1].Magnitude > Matrix.ZeroTolerance)
                {
                    M[0, 0] = A[j1 - 1, j1 - 1];
                    M[0, 1] = A[j1 - 1, j1];
                    M[1, 0] = A[j1, j1 - 1];
                    M[1, 1] = A[j1, j1];
                    eval.Assign(M.TwoDEigenvector());
                    cosAngle = eval[0];
                    sinAngle = eval[1];
                    A.OrthogonalPreUpdate(j1 - 1, j1, cosAngle, sinAngle);
                    A.OrthogonalPostUpdate(j1 - 1, j1, cosAngle, sinAngle);
                }
            }
            // To handle the calculation of complex eigenvalues this part
            // searches along the main diagonal to extract the eigenvalues
            // of 1 by 1 and 2 by 2 submatrices 
            Vector absEval = new Vector(A.Diagonal.Abs);
            // The diagonal is copied before sorting, because Sort reorders the magnitudes and the
            // complex values must follow the same permutation through order.
            ComplexVector hold = new ComplexVector(A.Diagonal);
            int[] order = new int[m_nrows];
            absEval.Sort(order); // Sort the eigenvalues and return the permutation matrix
            for (int i = 0; i < Nrows; i++)
                Eval[order[i]].Assign(hold[i]);   // Assign the sorted eigenvalues to the Eval vector
            return converged;
        }

        /// <summary>
        /// Compute the eigenvalues and eigenvectors  of a general matrix A
        /// using the QR algorithm on the matrix B = A - s*I where I is the identity
        /// matrix. The matrix B has no repeated eigenvalues in its main diagonal
        /// and is triangular so that the eigenvectors are the columns of B inverse.
        /// </summary>
        public int Eigenvectors(ComplexVector Eval, ComplexMatrix Evec)
        {
            if (m_nrows != m_ncols)
                throw new InvalidOperationException("Eigenvectors routine is only allowed on a square matrix");
            int converged = 1;
            if (Nrows == 1)
            {
                Eval[0] = this[0, 0];
                Evec[0, 0] = new Complex(1.0, 0.0);
                return  1;
            }
            int i;
            ComplexMatrix matQ, matT;
            matQ = Identity(Nrows);
            matT = new ComplexMatrix(Nrows, Nrows);
            // The eigenvalues are the diagonal of the Schur form T. The eigenvectors are built
            // from Q and T and then permuted with the same order as the eigenvalues.
            converged = SchurDecomposition(matQ, matT);
            for (i = 0; i < Nrows; i++)
                Eval[i] = matT[i, i];
            Evec.Assign(Eigenvectors2(matQ, matT));
            Vector eval = new Vector(Eval.Abs);
            ComplexVector holdEigenvalues = new ComplexVector(Eval);
            int[] order = new int[m_nrows];
            eval.Sort(order);
            for (int j = 0; j < Nrows; j++)
                Eval[order[j]].Assign(holdEigenvalues[j]);
            // Evec is copied first because its columns are overwritten while the old columns are
            // still read.
            ComplexMatrix MatrixHold = new ComplexMatrix(Evec);
            for (int j = 0; j < Nrows; j++)
                Evec.SetColumnVector(order[j], MatrixHold.GetColumnVector(j));
            return converged;
        }

        /// <summary>
        /// For a given eigenvalue compute its eigenvector
        /// </summary>
        public Complex Eigenvector(ComplexVector Eval, ComplexVector initial, ref int conv)
        {
            if (m_nrows != m_ncols)
                throw new InvalidOperationException("Eigenvector routine is only allowed on a square matrix");
            Complex current = new Complex(0, 0);
            int count = 0;
            ComplexVector x = new ComplexVector(initial);
            ComplexVector r = new ComplexVector(Nrows);
            ComplexVector lambda = new ComplexVector(Nrows);
            while (count < Matrix.MaxNumberOfLoops)
            {
                // Power iteration: x is normalized each step and the Rayleigh quotient x^H·A·x
                // gives the eigenvalue estimate. The loop stops when the residual A·x - λ·x is
                // below the tolerance. It converges toward the eigenvalue of largest magnitude,
                // and the result depends on the starting vector initial.
                r.Assign(this * x);
                x = r.UnitVector;
                current = x.Conjugate().Dot(this * x);
                lambda.Assign((this * x) - current * x);
                if (lambda.Modulus < Matrix.ZeroTolerance)
                    break;
                count++;
            }
            if (count == Matrix.MaxNumberOfLoops)
                conv = 0;
            else conv = 1;
            // The converged vector is written into Eval and the eigenvalue is returned.
            Eval.Assign(x);
            return current;
        }

        /// <summary>
        /// Calculate the eigenvectors of a general matrix using the eigenvalues
        /// computed by the schur decomposition to find a basis for each invariant subspace
        /// </summary>
        /// <param name="matrixQ">
        /// The Schur vectors
        /// </param>
        /// <param name="matrixT">
        /// The quasi triangular matrix
        /// </param>
        public ComplexMatrix Eigenvectors2(ComplexMatrix matrixQ,
                                           ComplexMatrix matrixT)
        {
            if (m_nrows != m_ncols)
                throw new InvalidOperationException("Eigenvectors routine is only allowed on a square matrix");
            ComplexMatrix matrixX = new ComplexMatrix(Nrows, Nrows);
            int i, j, l, cn, id;
            Complex s = new Complex(0, 0);
            if (Nrows == 1)
            {
                matrixX[0, 0] = new Complex(1, 0);
                return matrixX;
            }
            // iColSubInvariant[i] is 1 if the column i has a basis vector, 0 if not
            int[] iColSubInvariant = new int[Nrows];
            int[] pivotIndex = new int[Nrows];
            int[] row_check = new int[Nrows];
            // norm1T is the largest absolute eigenvalue approximation
            double norm1T = 0;
            // Fill the sign vector determing whether columns need evaluation (0 means an eigenvector
            // for that column has not been evaluated yet and needs to be
            // evaluated)
            for (j = 0; j < Nrows; j++)
            {
                iColSubInvariant[j] = 0;
                if (matrixT[j, j].Magnitude > norm1T)
                    norm1T = matrixT[j, j].Magnitude;
            }
            // The scale is at least 1, so the equality tolerance for eigenvalues never shrinks
            // below 10 times the zero tolerance.
            if (norm1T < 1)
                norm1T = 1.0;
            for (j = 0; j < Nrows; j++)
            {
                if (iColSubInvariant[j] != 1)
                {
                    ComplexMatrix ShiftT = Identity(Nrows);
                    for (i = 0; i < Nrows; i++)
                        row_check[i] = 0;
                    for (cn = 0; cn < Nrows; cn++)
                    {
                        // Diagonal entries within the scaled tolerance of T[j,j] are treated as
                        // the same eigenvalue. Their columns share the basis computed for this j
                        // below.
                        if ((matrixT[j, j] - matrixT[cn, cn]).Magnitude < norm1T * 10 * Matrix.ZeroTolerance)
                            row_check[cn] = 1;
                        else
                            row_check[cn] = 0;
                    }
                    ComplexMatrix W = new ComplexMatrix(matrixT);
                    for (i = 0; i < Nrows; i++)
                    {
                        // W = T - λ_j·I. The reduction below finds its null space, whose vectors,
                        // multiplied by Q, are eigenvectors of the original matrix.
                        W[i, i] = matrixT[i, i] - matrixT[j, j];
                        pivotIndex[i] = 0;
                    }
                    i = 0;
                    l = 0;
                    while (i < Nrows)
                    {
                        // Columns that are already zero from row l down to their diagonal, and
                        // column j itself, have no pivot. They are marked as free columns, and
                        // each free column yields a basis vector.
                        while (i < Nrows && (W.GetColumnVector(i).SubVector(l, i).IsZero() || (i == j)))
                        {
                            pivotIndex[i] = 1;
                            i = i + 1;
                        }
                        if (i < Nrows)
                        {
                            // Pivoting starts here
                            double pivvalmax = W[l, i].Magnitude;
                            int pivrowindex = l;
                            // Partial pivoting: the largest entry in column i from row l down is
                            // swapped into row l before dividing, which keeps the multipliers
                            // bounded by 1.
                            for (cn = l; cn < Nrows; cn++)
                            {
                                if (W[cn, i].Magnitude > pivvalmax)
                                {
                                    pivvalmax = W[cn, i].Magnitude;
                                    pivrowindex = cn;
                                }
                            }
                            W.ElementaryRowOperation(pivrowindex, l);
                            s = W[l, i];
                            for (cn = i; cn < Nrows; cn++)
                                W[l, cn] = W[l, cn] / s;
                            // Entries above the pivot are eliminated as well, so W ends in reduced
                            // row-echelon form on the pivot columns.
                            for (id = 0; id <= i; id++)
                            {
                                if (id != l)
                                {
                                    s = -1 * W[id, i];
                                    for (cn = i; cn < Nrows; cn++)
                                        W[id, cn] = W[id, cn] + s * W[l, cn];
                                }
                            }
                            l = l + 1;
                            i = i + 1;
                        }
                    }
                    cn = 0;
                    i = 0;
                    while (i < l)
                    {
                        // Each free column gets back-substitution terms from the pivot rows, built
                        // up as column operations on ShiftT.
                        while (cn < Nrows && pivotIndex[cn] != 0)
                            cn++;
                        for (id = cn + 1; id < Nrows; id++)
                        {
                            if (pivotIndex[id] != 0)
                            {
                                s = -1 * W[i, id];
                                ShiftT.ElementaryColumnOperation(cn, id, s);
                            }
                        }
                        cn++;
                        i++;
                    }
                    //
                    // Search  all columns (starting from the last) and find the
                    // ones which do not have a basis vector
                    //
                    int lastIndex = 0;
                    int lastColumnIndex = 0;
                    for (i = j; i < Nrows; i++)
                    {
                        ComplexVector hold = new ComplexVector(Nrows);
                        if (pivotIndex[i] == 1 && iColSubInvariant[i] == 0)
                        {
                            hold[i] = new Complex(1.0, 0.0);
                            if (lastIndex == 0)
                            {
                                lastIndex = 1;
                                lastColumnIndex = i;
                            }
                            // For each free column without a vector yet, the unit vector on that
                            // column is mapped through ShiftT and then Q.
                            matrixX.SetColumnVector(i, matrixQ * ShiftT * hold);
                            iColSubInvariant[i] = 1;
                        }
                    }
                    for (i = j; i < Nrows; i++)
                    {
                        // A column whose eigenvalue equals λ_j but got no vector of its own reuses
                        // the last vector found for this eigenvalue.
                        if ((row_check[i] == 1) && (pivotIndex[i] == 0))
                        {
                            iColSubInvariant[i] = 1;
                            matrixX.SetColumnVector(i, matrixX.GetColumnVector(lastColumnIndex));
                        }
                    }
                }
            }
            return matrixX;
        }

        /// <summary>
        ///  Reduce a matrix A using similarity transformations to a Quasi-Triangular
        ///  matrix Q' A Q where Q is the Schur vector (i.e. eigenvector) matrix
        /// </summary> 
        /// <param name="Q">
        /// The Schur vector matrix
        /// </param>
        private int QuasiTriangularReduction(ComplexMatrix Q)
        {
            int converge;
            if (!IsHessenberg())
                HessenbergReduction(Q);
            int p = 0;
            int blockSizeActive, blockSizeRemaining;
            int loops = 0;
            while (p < m_nrows && loops < Matrix.MaxNumberOfLoops)
            {
                loops++;
                for (int k = 0; k < m_nrows - 1; k++)
                    if (this[k + 1, k].Magnitude <= Matrix.ZeroTolerance * (this[k, k].Magnitude + this[k + 1, k + 1].Magnitude))
                    {
                        this[k + 1, k] = new Complex(0.0, 0.0);
                    }
                p = 0;
                for (int j = m_nrows - 1; j >= 2; j--)
                {
                    if (this[j, j - 1].Magnitude >= Matrix.ZeroTolerance && this[j - 1, j - 2].Magnitude >= Matrix.ZeroTolerance)
                        break;
                    if (j == 2)
                        p = p + 3;
                    else
                        p++;
                }
                if (p < m_nrows)
                {
                    blockSizeRemaining = 0;
                    for (int j = m_nrows - p - 1; j >= 1; j--)
                    {
                        if (this[j, j - 1].Magnitude >= Matrix.ZeroTolerance)
                        {
                            if (j == 1)
                                blockSizeRemaining += 2;
                            else
                                blockSizeRemaining++;
                        }
                        else
                        {
                            blockSizeRemaining++;
                            break;
                        }
                    }
                    blockSizeActive = m_nrows - blockSizeRemaining - p;
                    // The Q overload of Complex_double_shift accumulates each similarity transform
                    // into Q and also updates the coupling blocks outside the active block.
                    Complex_double_shift(Q, blockSizeActive, blockSizeRemaining, p);
                }
            }
            if (loops >= Matrix.MaxNumberOfLoops)
                converge = 0;
            else
                converge = 1;
            return converge;
        }

        /// <summary>
        /// Premultiply a matrix A by an elementary row transformation
        /// without actually storing it anywhere
        /// </summary>
        /// <param name="iRow">
        /// The first row index
        /// </param>
        /// <param name="jRow">
        /// The second row index
        /// </param>
        public void ElementaryRowOperation(int iRow, int jRow)
        {
            if ((iRow < 0) || (iRow > Nrows - 1) || (jRow < 0) || (jRow > Nrows - 1))
                throw new InvalidOperationException("Invalid row index");
            if (iRow != jRow)
            {
                // The row is copied before it is overwritten, so the swap does not lose it.
                ComplexVector hold = GetRowVector(iRow);
                SetRowVector(iRow, GetRowVector(jRow));
                SetRowVector(jRow, hold);
            }
        }

        /// <summary>
        /// Post multiply a matrix A by an elementary row transformation
        /// without actually storing it anywhere
        /// </summary>
        /// <param name="iCol">
        /// The first column index
        /// </param>
        /// <param name="jCol">
        /// The second column index
        /// </param>
        public void ElementaryColumnOperation(int iCol, int jCol)
        {
            if ((iCol < 0) || (iCol > Ncols - 1) || (jCol < 0) || (jCol > Ncols - 1))
                throw new InvalidOperationException("Invalid column index");
            if (iCol != jCol)
            {
                ComplexVector hold = GetColumnVector(iCol);
                SetColumnVector(iCol, GetColumnVector(jCol));
                SetColumnVector(jCol, hold);
            }
        }

        /// <summary>
        /// Post multiply a matrix A by an elementary row transformation
        /// without actually storing it anywhere. In this case a multiple of the 
        /// iCol'th column is added to the jCol'th column
        /// </summary>
        /// <param name="iCol">
        /// The first column
        /// </param>
        /// <param name="jCol">
        /// The second column
        /// </param>
        /// <param name="multiplier">
        /// This number multiplies the elements of column vector iCol before it is added to the
        /// column vector jCol
        /// </param>
        public void ElementaryColumnOperation(int iCol, int jCol, Complex multiplier)
        {
            if ((iCol < 0) || (iCol > Ncols - 1) || (jCol < 0) || (jCol > Ncols - 1))
                throw new InvalidOperationException("Invalid column index");
            // Adds multiplier times column iCol into column jCol; column iCol is unchanged unless
            // iCol equals jCol.
            ComplexVector hold = GetColumnVector(jCol);
            SetColumnVector(jCol, multiplier * GetColumnVector(iCol) + hold);
        }

        /// <summary>
        /// Pre multiply a matrix A by an elementary row transformation
        /// without actually storing it anywhere. In this case a multiple of the 
        /// iRow'th row is added to the jRow'th row
        /// </summary>
        /// <param name="iRow">
        /// The first row
        /// </param>
        /// <param name="jRow">
        /// The second row
        /// </param>
        /// <param name="multiplier">
        /// This number multiplies the elements of row vector iRow before it is added to the
        /// row vector jRow
        /// </param>
        public void ElementaryRowOperation(int iRow, int jRow, Complex multiplier)
        {
            if ((iRow < 0) || (iRow > Nrows - 1) || (jRow < 0) || (jRow > Nrows - 1))
                throw new InvalidOperationException("Invalid column index");
            ComplexVector hold = GetRowVector(jRow);
            SetRowVector(jRow, multiplier * GetRowVector(iRow) + hold);
        }

        /// <summary>
        /// Premultiply a matrix A by an orthogonal transformation represented by a 2 by 2 unitary matrix
        /// </summary>
        /// <param name="p1">
        /// The first row index to be affected
        /// </param>
        /// <param name="p2">
        /// The second row index to be affected
        /// </param>
        /// <param name="cosAngle">
        /// The cosine of the rotation angle
        /// </param>
        /// <param name="sinAngle">
        /// The sine of the rotation angle
        /// </param>
        public void OrthogonalPreUpdate(int p1, int p2, Complex cosAngle,
                                            Complex sinAngle)
        {
            Complex p;
            Complex q;
            for (int j = 0; j < Ncols; j++)
            {
                p = new Complex(this[p1, j]);
                q = new Complex(this[p2, j]);
                // Applies Q^H of the 2 by 2 unitary [c, -s̄; s, c̄] to rows p1 and p2. The
                // matching post-update applies Q to the columns, so the pair performs a similarity
                // transform.
                this[p1, j] = cosAngle.Conjugate() * p + sinAngle.Conjugate() * q;
                this[p2, j] = -1.0 * sinAngle * p + cosAngle * q;
            }
        }
        /// <summary>
        /// Premultiply a matrix A by an orthogonal transformation represented by a 2 by 2 unitary matrix
        /// </summary>
        /// <param name="p1">
        /// The first row index to be affected
        /// </param>
        /// <param name="p2">
        /// The second row index to be affected
        /// </param>
        /// <param name="Q">
        /// The 2 by 2 Schur vector matrix
        /// </param>
        /// <returns></returns>
        public void OrthogonalPreUpdate(int p1, int p2, ComplexMatrix Q)
        {
            Complex p;
            Complex q;
            for (int j = 0; j < Ncols; j++)
            {
                p = new Complex(this[p1, j]);
                q = new Complex(this[p2, j]);
                // Row form of Q^H·A for a general 2 by 2 unitary Q.
                this[p1, j] = Q[0, 0].Conjugate() * p + Q[1, 0].Conjugate() * q;
                this[p2, j] = Q[0, 1].Conjugate() * p + Q[1, 1].Conjugate() * q;
            }
        }

        /// <summary>
        /// Postmultiply a matrix A by an orthogonal transformation represented by a 2 by 2 unitary matrix
        /// </summary>
        /// <param name="p1">
        /// The first row index to be affected
        /// </param>
        /// <param name="p2">
        /// The second row index to be affected
        /// </param>
        /// <param name="cosAngle">
        /// The cosine of the rotation angle
        /// </param>
        /// <param name="sinAngle">
        /// The sine of the rotation angle
        /// </param>
        public void OrthogonalPostUpdate(int p1, int p2, Complex cosAngle,
                                            Complex sinAngle)
        {
            Complex p;
            Complex q;
            for (int j = 0; j < Nrows; j++)
            {
                p = new Complex(this[j, p1]);
                q = new Complex(this[j, p2]);
                this[j, p1] = cosAngle * p + sinAngle * q;
                this[j, p2] = -1.0 * sinAngle.Conjugate() * p + cosAngle.Conjugate() * q;
            }
        }

        /// <summary>
        /// Postmultiply a matrix A by an orthogonal transformation represented by a 2 by 2 unitary matrix
        /// </summary>
        /// <param name="p1">
        /// The first row index to be affected
        /// </param>
        /// <param name="p2">
        /// The second row index to be affected
        /// </param>
        /// <param name="Q">
        /// The 2 by 2 Schur vector matrix
        /// </param>
        /// <returns></returns>
        public void OrthogonalPostUpdate(int p1, int p2, ComplexMatrix Q)
        {
            Complex p;
            Complex q;
            for (int j = 0; j < Nrows; j++)
            {
                p = new Complex(this[j, p1]);
                q = new Complex(this[j, p2]);
                // Column form of A·Q for a general 2 by 2 unitary Q.
                this[j, p1] = Q[0, 0] * p + Q[1, 0] * q;
                this[j, p2] = Q[0, 1] * p + Q[1, 1] * q;
            }
        }

        /// <summary>
        /// Francis Double QR step - after some maximum number of iterations or when the magnitude
        /// of the subdiagonal entries of Hessenberg form are very small, QR of a complex matrix
        /// converges quadratically.
        /// </summary>
        /// <param name="p1">
        /// First index of the matrix components to be affected
        /// </param>
        /// <param name="p2">
        /// Second index of the matrix components to be affected
        /// </param>
        private void Francis_QR_step(int p1, int p2)
        {
            if ((p2 - p1) < 2) return;
            Complex s = this[p2 - 1, p2 - 1] + this[p2, p2];
            Complex t = this[p2 - 1, p2 - 1] * this[p2, p2] - this[p2 - 1, p2] * this[p2, p2 - 1];
            // h11, h21 and h31 are the first column of (H - σ1·I)(H - σ2·I) for the two shifts
            // from the trailing 2 by 2 block, with s their sum and t their product. The sweep
            // starts by zeroing h31 and then h21 against h11.
            Complex h11 = this[p1, p1] * this[p1, p1] + this[p1, p1 + 1] * this[p1 + 1, p1] - s * this[p1, p1] + t;
            Complex h21 = this[p1 + 1, p1] * (this[p1, p1] + this[p1 + 1, p1 + 1] - s);
            Complex h31 = this[p1 + 1, p1] * this[p1 + 2, p1 + 1];
            Complex c = new Complex(1, 0);
            Complex s1 = new Complex(0, 0);
            Complex d = new Complex(1, 0);
            Complex e = new Complex(0, 0);
            CalculateGivensParameters(h21, h31, ref c, ref s1);
            GivensPreMultiplication(p1 + 1, p1 + 2, c, s1);
            GivensPostMultiplication(p1 + 1, p1 + 2, c, s1);
            CalculateGivensParameters(h11, c * h21 - s1.Conjugate() * h31, ref d, ref e);
            GivensPreMultiplication(p1, p1 + 1, d, e);
            GivensPostMultiplication(p1, p1 + 1, d, e);
            // Each step pushes the bulge one row down. The entries below the subdiagonal at column
            // k are eliminated with two rotations, each applied on both sides so H stays similar.
            for (int k = p1; k < p2 - 2; k++)
            {
                Complex hold = this[k + 1, k];
                h21 = this[k + 2, k];
                h31 = this[k + 3, k];
                CalculateGivensParameters(h21, h31, ref c, ref s1);
                GivensPreMultiplication(k + 2, k + 3, c, s1);
                GivensPostMultiplication(k + 2, k + 3, c, s1);
                CalculateGivensParameters(hold, c * h21 - s1.Conjugate() * h31, ref d, ref e);
                GivensPreMultiplication(k + 1, k + 2, d, e);
                GivensPostMultiplication(k + 1, k + 2, d, e);
            }
            // The last rotation clears the final bulge entry, which brings the block back to
            // Hessenberg form.
            Complex hold2 = this[p2 - 1, p2 - 2];
            h21 = this[p2, p2 - 2];
            CalculateGivensParameters(hold2, h21, ref c, ref s1);
            GivensPreMultiplication(p2 - 1, p2, c, s1);
            GivensPostMultiplication(p2 - 1, p2, c, s1);
        }

        /// <summary>
        /// Francis Double QR step - after some maximum number of iterations or when the magnitude
        /// of the subdiagonal entries of Hessenberg form are very small, QR of a complex matrix
        /// converges quadratically.
        /// </summary>
        /// <param name="Q">
        /// The accumulated transformation
        /// </param>
        /// <param name="p1">
        /// First index of the matrix components to be affected
        /// </param>
        /// <param name="p2">
        /// Second index of the matrix components to be affected
        /// </param>
        private void Francis_QR_step(ComplexMatrix Q, int p1, int p2)
        {
            if ((p2 - p1) < 2) return;
            Complex s = new Complex(0, 0);
            Complex t = new Complex(0, 0);
            Complex h = new Complex(0, 0);
            Complex c = new Complex(0, 0);
            Complex hold = new Complex(0, 0);
            s.Assign(this[p2 - 1, p2 - 1] + this[p2, p2]);
            t.Assign(this[p2 - 1, p2 - 1] * this[p2, p2] - this[p2 - 1, p2] * this[p2, p2 - 1]);
            h.Assign(this[p1, p1] * this[p1, p1] + this[p1, p1 + 1] * this[p1 + 1, p1] - s * this[p1, p1] + t);
            c.Assign(this[p1 + 1, p1] * (this[p1, p1] + this[p1 + 1, p1 + 1] - s));
            hold.Assign(this[p1 + 1, p1] * this[p1 + 2, p1 + 1]);
            Complex cosAngle = new Complex(1, 0);
            Complex sinAngle = new Complex(0, 0);
            Complex cosAngle2 = new Complex(1, 0);
            Complex sinAngle2 = new Complex(0, 0);
            // Same bulge-chasing sweep as the overload above, but every rotation is also applied
            // to Q. The next bulge entries are read after the updates of each step.
            for (int k = p1; k <= p2 - 2; k++)
            {
                CalculateGivensParameters(c, hold, ref cosAngle, ref sinAngle);
                GivensPreMultiplication(k + 1, k + 2, cosAngle, sinAngle);
                GivensPostMultiplication(k + 1, k + 2, cosAngle, sinAngle);
                Q.GivensPostMultiplication(k + 1, k + 2, cosAngle, sinAngle);
                CalculateGivensParameters(h, cosAngle * c - sinAngle.Conjugate() * hold, ref cosAngle2, ref sinAngle2);
                GivensPreMultiplication(k, k + 1, cosAngle2, sinAngle2);
                GivensPostMultiplication(k, k + 1, cosAngle2, sinAngle2);
                Q.GivensPostMultiplication(k, k + 1, cosAngle2, sinAngle2);
                h.Assign(this[k + 1, k]);
                c.Assign(this[k + 2, k]);
                // There is no row k+3 on the last step, so hold keeps its old value.
                if (k < p2 - 2)
                    hold.Assign(this[k + 3, k]);
            }
            CalculateGivensParameters(h, c, ref cosAngle, ref sinAngle);
            GivensPreMultiplication(p2 - 1, p2, cosAngle, sinAngle);
            GivensPostMultiplication(p2 - 1, p2, cosAngle, sinAngle);
            Q.GivensPostMultiplication(p2 - 1, p2, cosAngle, sinAngle);
        }

        /// <summary>
        /// Calculate eigenvector of the larger eigenvalue
        /// </summary>
        public ComplexVector TwoDEigenvector()
        {
            if (Nrows != 2 || Ncols != 2)
                throw new InvalidOperationException("This routine only applies to a 2 by 2 matrix");
            Complex a, b, c, d;
            ComplexVector argu = new ComplexVector(2);
            ComplexVector Etvals = new ComplexVector(2);
            a = this[0, 0]; b = this[0, 1]; c = this[1, 0]; d = this[1, 1];
            // z is the discriminant of λ² - (a+d)λ + (ad - bc), so the two eigenvalues are (a + d
            // ± sqrt(z)) / 2.
            Complex z = (a + d) * (a + d) - 4.0 * (a * d - b * c);
            Etvals[0] = (a + d + z.Sqrt) / 2.0;
            Etvals[1] = (a + d - z.Sqrt) / 2.0;
            ComplexVector dum1 = new ComplexVector(2);
            ComplexVector dum2 = new ComplexVector(2);
            // When c is nonzero, (λ - d, c) solves the second row of (A - λI)v = 0, since c(λ - d)
            // + (d - λ)c = 0. The candidate with the larger first entry is kept, which is the
            // better-conditioned choice.
            if (c.Magnitude > Matrix.ZeroTolerance)
            {
                dum1[0] = Etvals[0] - d;
                dum1[1] = c;
                dum2[0] = Etvals[1] - d;
                dum2[1] = c;
                if ((Etvals[0] - d).Magnitude > (Etvals[1] - d).Magnitude)
                    argu.Assign(dum1.UnitVector);
                else
                    argu.Assign(dum2.UnitVector);
            }
            else
            {
                // With c effectively zero the matrix is upper triangular, so the first unit vector
                // is an eigenvector of a.
                dum1[0] = new Complex(1, 0);
                dum1[1] = new Complex(0, 0);
                argu.Assign(dum1);
            }
            return argu;
        }

        /// <summary>
        /// Calculate the eigenvalues and eigenvectors of a 2 by 2 matrix
        /// </summary>
        public void TwoDEigensystem(ComplexVector Eval, ComplexMatrix Evec)
        {
            if (Nrows != 2 || Ncols != 2)
                throw new InvalidOperationException("This routine only applies to a 2 by 2 matrix");
            Complex a, b, c, d;
            a = this[0, 0]; b = this[0, 1]; c = this[1, 0]; d = this[1, 1];
            Complex z = (a + d) * (a + d) - 4.0 * (a * d - b * c);
            Eval[0] = (a + d + z.Sqrt) / 2.0;
            Eval[1] = (a + d - z.Sqrt) / 2.0;
            ComplexVector dum1 = new ComplexVector(2);
            ComplexVector dum2 = new ComplexVector(2);
            if (c.Magnitude > Matrix.ZeroTolerance)
            {
                dum1[0] = Eval[0] - d;
                dum1[1] = c;
                Evec.SetColumnVector(0, dum1.UnitVector);
                dum2[0] = Eval[1] - d;
                dum2[1] = c;
                Evec.SetColumnVector(1, dum2.UnitVector);
            }
            else
            {
                dum1[0] = new Complex(1, 0);
                dum1[1] = new Complex(0, 0);
                Evec.SetColumnVector(0, dum1);
                // For distinct diagonal entries, (b, d - a) solves (A - dI)v = 0 in the first row:
                // (a - d)b + b(d - a) = 0. A zero b leaves the second unit vector.
                if ((a - d).Magnitude > Matrix.ZeroTolerance)
                {
                    if (b.Magnitude > Matrix.ZeroTolerance)
                    {
                        dum2[0] = b;
                        dum2[1] = d - a;
                    }
                    else
                    {
                        dum2[0] = new Complex(0, 0);
                        dum2[1] = new Complex(1, 0);
                    }
                    Evec.SetColumnVector(1, dum2.UnitVector);
                }
                else
                {
                    // Equal diagonal entries with c zero give a repeated eigenvalue. The second
                    // column repeats the first unit vector, so Evec is then not invertible.
                    dum2[0] = new Complex(1, 0);
                    dum2[1] = new Complex(0, 0);
                    Evec.SetColumnVector(1, dum2);
                }
            }
        }

        /// <summary>
        /// For  a square matrix A1 return an unitary
        /// transformation U1 such that U1 A U1 is an upper Hessenberg matrix A2.  
        /// </summary>
        public void HessenbergReduction()
        {
            if (m_nrows != m_ncols)
                throw new InvalidOperationException("Hessenberg reduction is only allowed on a square matrix");
            Complex cosAngle = new Complex(1, 0);
            Complex sinAngle = new Complex(0, 0);
            // For each column k, the entries below the subdiagonal are zeroed bottom up by
            // rotating neighbouring rows. The same rotation is applied to the columns to keep the
            // transform a similarity.
            for (int k = 0; k < m_nrows - 2; k++)
                for (int j = m_nrows - 1; j > k + 1; j--)
                {
                    CalculateGivensParameters(this[j - 1, k], this[j, k], ref cosAngle, ref sinAngle);
                    // The row rotation starts at column k, because the columns left of k are
                    // already zero in both rows.
                    GivensPreMultiplication(j - 1, j, cosAngle, sinAngle, k, m_ncols - 1);
                    GivensPostMultiplication(j - 1, j, cosAngle, sinAngle);
                }
        }

        /// <summary>
        /// For  a square matrix A1 return an unitary
        /// transformation U1 such that U1 A U1 is an upper Hessenberg matrix A2. 
        /// The transformation matrix U1 is accumulated as a sequence of Givens rotations
        /// </summary>
        /// <param name="matrixQ">
        /// The Schur vector matrix storing the sequence of Givens rotations
        /// </param>
        public void HessenbergReduction(ComplexMatrix matrixQ)
        {
            if (m_nrows != m_ncols)
                throw new InvalidOperationException("Hessenberg reduction is only allowed on a square matrix");
            Complex cosAngle = new Complex(1, 0);
            Complex sinAngle = new Complex(0, 0);
            // Q starts as the identity, so after the loop it holds the product of all the
            // rotations.
            matrixQ.Assign(Identity(m_nrows));
            for (int k = 0; k < m_nrows - 2; k++)
                for (int j = m_nrows - 1; j > k + 1; j--)
                {
                    CalculateGivensParameters(this[j - 1, k], this[j, k], ref cosAngle, ref sinAngle);
                    GivensPreMultiplication(j - 1, j, cosAngle, sinAngle, k, m_ncols - 1);
                    GivensPostMultiplication(j - 1, j, cosAngle, sinAngle);
                    matrixQ.GivensPostMultiplication(j - 1, j, cosAngle, sinAngle);
                }
        }

        /// <summary>
        /// Is a matrix in Hessenberg form?
        /// A Hessenberg matrix is an upper triangular matrix with possibly one extra
        /// diagonal below the diagonal. Below a subdiagonal all entries are zero.
        /// </summary>
        public bool IsHessenberg()
        {
            if (m_nrows != m_ncols)
                return false;
            else
            {
                // Only entries more than one row below the diagonal are checked, against the zero
                // tolerance. A non-square matrix is never reported as Hessenberg.
                for (int k = 0; k < m_nrows - 2; k++)
                    for (int j = m_nrows - 1; j > k + 1; j--)
                        if (this[j, k].Magnitude > Matrix.ZeroTolerance)
                            return false;
                return true;
            }
        }

        /// <summary>
        /// Open the matrix editor
        /// </summary>
        public void Edit()

        {
            // The editor is shown modally. Every entry is copied back from it afterwards, whatever
            // way the dialog was closed. An editor from an earlier call is disposed first.
            m_matrixEditor?.Dispose();
            m_matrixEditor = new MatrixEditor(this);
            m_matrixEditor.ShowDialog();
            for (int i = 0; i < Nrows; i++)
                for (int j = 0; j < Ncols; j++)
                    m_data[i, j].Assign(m_matrixEditor.Complex_database_value(i, j));
        }

        /// <summary>
        /// Dispose an object
        /// </summary>
        /// <param name="disposing">
        /// Should it be disposed
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // The only owned disposable is the matrix editor, which exists only after Edit has
            // been called.
            if (disposing)
            {
                if (!(m_matrixEditor is null))
                {
                    m_matrixEditor.Dispose();
                }
            }
        }

        /// <summary>
        /// Dispose this instance
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // No finalizer work remains after an explicit Dispose, so finalization is suppressed.
            GC.SuppressFinalize(this);
        }
    }
}

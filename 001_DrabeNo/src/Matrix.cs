using System;
using System.IO;   // For streaming

namespace DrabeNo
{
    /// <summary>
    ///  This class allows manipulation of a matrix of real valued numbers
    /// </summary>
	public class Matrix : IDisposable
	{
        // This is the number of ccyles of eigevalue and svd calcualtions that
        // the routines execute at most. If the routines do not converge within
        // m_max_no_iterations, the convergence flag passed to the eigenvalue
        // and svd functions the methos specify that convergence has not occurred.
        // The user is advised to increase this value if convergies fails in confromity 
        // with expectation
        private static double m_zero_tolerance = 1.0e-14;
        /// <summary>
        /// Cap on the iteration loops in the solvers, SVD and eigenvalue routines. When a loop
        /// reaches this cap, the routine returns 0 instead of 1.
        /// </summary>
        private static int m_max_no_iterations = 10000;

        /// <summary>
        ///  The default constructor for Matrix that initializes all entries
        ///  to zero. The matrix dimensions are set by default to 3x3
        /// </summary>
        public Matrix()
		{
			m_nrows = 3;
			m_ncols = 3;
			m_data = new double[m_nrows, m_ncols];
			for(int i = 0; i < m_nrows; i++)
				for(int j = 0; j < m_ncols; j++)
					m_data[i, j] = 0.0;
        }

        /// <summary>
        ///  Another constructor that initializes the entries to zero. 
        ///  The matrix dimensions are specified by the user in the form 
        ///  of parameters to the constructor.
        /// </summary>
        /// <param name="inNrows">
        ///  The initial number of rows
        /// </param>
        /// <param name="inNcols">
        ///  The initial number of columns
        /// </param>
        public Matrix(int inNrows, int inNcols)
		{
			m_nrows = inNrows;
			m_ncols = inNcols;
			m_data = new double[m_nrows, m_ncols];
			for(int i = 0; i < m_nrows; i++)
				for(int j = 0; j < m_ncols; j++)
					m_data[i, j] = 0.0;
        }

        /// <summary>
        ///  Copy constructor. Copies the contents of the input matrix to the parent.
        /// </summary>
        /// <param name="inMatrix">
        ///  Matrix whose contents are to be copied to the parent
        /// </param>
        public Matrix(Matrix inMatrix)
		{
			m_nrows = inMatrix.m_nrows;
			m_ncols = inMatrix.m_ncols;
			m_data = new double[m_nrows, m_ncols];
			for(int i = 0; i < m_nrows; i++)
				for(int j = 0; j < m_ncols; j++)
					m_data[i, j] = inMatrix.m_data[i, j];
        }

        /// <summary>
        ///  Constructor from string. Assigns values to columns given
        ///  a string representation of the matrix. The string representation
        ///  has the form:
        ///   [1  2  3; 4  5  6; 7  8  9]
        /// </summary>
        /// <param name="inString">
        ///  String representation of a matrix
        /// </param>
        public Matrix(System.String inString)
		{
			// "[1 2; 3 4]" splits on brackets and semicolons into "", "1 2", " 3 4" and "". The
			// two outer empty pieces are why the row count is the length minus 2. A row is split
			// on spaces with the empty pieces dropped, so leading and repeated spaces are allowed.
			char[] chseps = {'[', ']', ';'};
			System.String[] strArray = inString.Split(chseps);
			m_nrows = strArray.Length - 2;
			char[] chseps2 = {' '};
			System.String[] strArray2 = strArray[1].Split(chseps2, StringSplitOptions.RemoveEmptyEntries);
			m_ncols = strArray2.Length;

			m_data = new double[m_nrows, m_ncols];
			for(int i = 0; i < m_nrows; i++)
			{
				strArray2 = strArray[i + 1].Split(chseps2, StringSplitOptions.RemoveEmptyEntries);
				for(int j = 0; j < m_ncols; j++)
					m_data[i, j] = Convert.ToDouble(strArray2[j]);
			}
        }
        #region Public getters and setters
        /// <summary>
        /// Accessor and interrogator for number of rows. This is a read-only 
        ///  propoperty
        /// </summary>
        public int Nrows
		{
			get { return m_nrows; }
		}

        /// <summary>
        /// Accessor and interrogator for number of columns. This is a read-only 
        ///  propoperty
        /// </summary>
        public int Ncols
		{
			get { return m_ncols; }
        }

        public Vector Diagonal
        {
            get
            {
                int imax = Math.Min(Nrows, Ncols);
                Vector s = new Vector(imax);
                for (int i = 0; i < imax; i++)
                    s[i] = this[i, i];
                return s;
            }
        }

        /// <summary>
        ///  Accessor and interrogator for the maximum number of loops that iterative
        ///  proceses undergo at most
        /// </summary>
        public static int MaxNumberOfLoops
        {
            get { return m_max_no_iterations; }
            set { m_max_no_iterations = value; }
        }

        /// <summary>
        ///  Accessor and interrogator for the zero tolerance user set value
        /// </summary>
        public static double ZeroTolerance
        {
            get { return m_zero_tolerance; }
            set 
            {
                if (value <= 0.0)
                    throw new System.InvalidOperationException("Zero tolerance must be a positive number.");
                m_zero_tolerance = value;
            }
        }

        /// <summary>
        /// This static property is used to assign the unlock code of the library
        /// </summary>
        public static string UnlockCode
        {
            get { return m_unlockCode; }
            set { m_unlockCode = value; }
        }

        /// <summary>
        /// This property is used to view a real valued Matrix object as a complex valued Matrix
        /// </summary>
        public ComplexMatrix ViewAsComplex
        {
            get
            {
                ComplexMatrix cmat = new ComplexMatrix(Nrows, Ncols);
                for (int i = 0; i < Nrows; i++)
                    for (int j = 0; j < Ncols; j++)
                        cmat[i, j] = new Complex(this[i, j], 0.0);
                return cmat;
            }
        }
        #endregion Public getters and setters

        #region Indexers and double valued operators 
        /// <summary>
        ///  Indexer for matrix. Assigns and retrieves values in matrix by
        ///  row and column indices
        /// </summary>
        public double this[int index1, int index2]
		{
			set
			{
                if (index1 < 0 || index1 >= m_nrows || index2 < 0 || index2 >= m_ncols)
                    throw new System.InvalidOperationException ("Index was out of range when setting an array element");
                m_data[index1, index2] = value;
			}

			get
			{
                if (index1 < 0 || index1 >= m_nrows || index2 < 0 || index2 >= m_ncols)
                    throw new System.InvalidOperationException("Index was out of range when getting an array element");
                else
                    return m_data[index1, index2];
			}
        }

        /// <summary>
        /// This property determines the maximum value in a matrix
        /// </summary>
        public double Max
        {
            get
            {
                // The first entry is the starting value, so an empty matrix throws through the
                // indexer.
                double mxval = this[0, 0];
                for (int i = 0; i < Nrows; i++)
                {
                    for (int ic = 0; ic < Ncols; ic++)
                    {
                        if (this[i, ic] > mxval)
                        {
                            mxval = this[i, ic];
                        }
                    }
                }
                return mxval;
            }
        }

        /// <summary>
        /// This property determines the minimum value in a matrix
        /// </summary>
        public double Min
        {
            get
            {
                double mnval = this[0, 0];
                for (int i = 0; i < Nrows; i++)
                {
                    for (int ic = 0; ic < Ncols; ic++)
                    {
                        if (this[i, ic] < mnval)
                        {
                            mnval = this[i, ic];
                        }
                    }
                }
                return mnval;
            }
        }

        public double Modulos
        {
            get
            {
                double sum = 0.0;
                for (int i = 0; i < Nrows; i++)
                {
                    for (int ic = 0; ic < Ncols; ic++)
                    {
                        sum = sum + this[i, ic] * this[i, ic];
                    }
                }
                return Math.Sqrt(sum);
            }
        }

        public Matrix UnitMatrix()
        {
            Matrix out_matrix = new Matrix(Nrows, Ncols);
            // A matrix whose norm is at most the tolerance returns all zeros instead of dividing
            // by a near-zero norm.
            if (Modulos > m_zero_tolerance)
            {
                for (int i = 0; i < Nrows; i++)
                {
                    for (int ic = 0; ic < Ncols; ic++)
                    {
                        // Modulos is recomputed for every entry, so this costs O((mn)^2).
                        out_matrix[i, ic] = this[i, ic] / Modulos;
                    }
                }
            }
            return out_matrix;
        }

        public double Dot(Matrix mat)
        {
            double sum = 0.0;
            if (Nrows == mat.Nrows && Ncols == mat.Ncols)
            {
                for (int i = 0; i < Nrows; i++)
                {
                    for (int ic = 0; ic < Ncols; ic++)
                    {
                        sum = sum + this[i, ic] * mat[i, ic];
                    }
                }
            }
            else
            {
                throw new System.InvalidOperationException("Matrix dimensions must be equal for a dot product");
            }
            return sum;
        }

        public Matrix Pdot(Matrix mat)
        {
            Matrix out_matrix = new Matrix(Nrows, Ncols);
            if (Nrows == mat.Nrows && Ncols == mat.Ncols)
            {
                for (int i = 0; i < Nrows; i++)
                {
                    for (int ic = 0; ic < Ncols; ic++)
                    {
                        out_matrix[i, ic] = this[i, ic] * mat[i, ic];
                    }
                }
            }
            else
            {
                throw new System.InvalidOperationException("Matrix dimensions must be equal for a pointwise dot product");
            }
            return out_matrix;
        }

        /// <summary>
        ///  A method that performs pointwise division of two matrices and outputs the result 
        ///  to the parent
        /// </summary>
        /// <param name="mat">
        ///  Matrix operand on the right hand side for point-wise division
        /// </param>
        /// <returns>
        ///  Matrix formed from the point-wise division of matrix operands on LHS and RHS
        /// </returns>
        public Matrix Pdivide(Matrix mat)
        {
            Matrix out_matrix = new Matrix(Nrows, Ncols);
            if (Nrows == mat.Nrows && Ncols == mat.Ncols)
            {
                for (int i = 0; i < Nrows; i++)
                {
                    for (int ic = 0; ic < Ncols; ic++)
                    {
                        // A divisor below the tolerance is replaced by the tolerance with its sign
                        // kept. A zero divisor counts as positive, so 2 divided by 0 gives 2e14
                        // with the default tolerance.
                        if (Math.Abs(mat[i, ic]) < ZeroTolerance)
                        {
                            if (mat[i, ic] >= 0.0)
                                out_matrix[i, ic] = this[i, ic] / ZeroTolerance;
                            else
                                out_matrix[i, ic] = -1 * this[i, ic] / ZeroTolerance;
                        }
                        else
                            out_matrix[i, ic] = this[i, ic] / mat[i, ic];
                    }
                }
            }
            else
            {
                throw new System.InvalidOperationException("Matrix dimensions must be equal for a pointwise divide");
            }
            return out_matrix;
        }
        #endregion Indexers and double valued operators 

        /// <summary>
        /// This static function generates an identity matrix of the specified dimensions
        /// </summary>
        /// <param name="size">
        /// the order of the square identity matrix
        /// </param>
        /// <returns>
        /// A matrix of the specified dimensions with all diagonal entries equal to one and 
        /// the remaining entries all equal to zero
        /// </returns>
        public static Matrix Identity(int size)
        {
            Matrix iden = new Matrix(size, size);
            for (int i = 0; i < size; i++)
                for (int j = 0; j < size; j++)
                {
                    if (i == j)
                        iden[i, j] = 1.0;
                    else
                        iden[i, j] = 0.0;
                }
            return iden;
        }

        /// <summary>
        /// This static function generates identity-like matrix of the specified dimensions
        /// m and n. This result of this method is the same as if a matrix of dimensions
        /// m by n were constructed in MATLAB and then the MATLAB function eye applied to it
        /// </summary>
        /// <param name="m">
        /// The number of rows of the identity-like matrix
        /// </param>
        /// <param name="n">
        /// The number of columns of the identity-like matrix
        /// </param>
        /// <returns>
        /// Identity-like matrix returned by this method
        /// </returns>
        public static Matrix Eye(int m, int n)
        {
            Matrix eye = new Matrix(m, n);
            int min_mn = Math.Min(m, n);
            for (int i = 0; i < min_mn; i++)
                eye[i, i] = 1.0;
            return eye;
        }

        #region Matrix operators
        /// <summary>
        ///  Operator to add real valued matreces
        /// </summary>
        public static Matrix operator+(Matrix mat1, Matrix mat2)
		{
			Matrix sum = new Matrix(mat1.m_nrows, mat1.m_ncols);
			if(mat1.m_nrows != mat2.m_nrows || mat1.m_ncols != mat2.m_ncols)
                throw new System.InvalidOperationException("attempt to add two matrices of unequal dimension");
            else
			{
				for(int i = 0; i < mat1.m_nrows; i++)
					for(int j = 0; j < mat1.m_ncols; j++)
						sum[i, j] = mat1[i, j] + mat2[i, j];
				return sum;
			}
        }

        /// <summary>
        /// Method that adds an input matrix to the parent without explicitly returning any matrix
        /// but replacing the parent with the result
        /// </summary>
        /// <param name="mat2">
        /// Second matrix operand
        /// </param>
        /// <returns>
        /// The sum of the two operands: the function call is operating on the first operand who's value
        /// is replaced by the computed sum
        /// </returns>
        public Matrix Add(Matrix mat2)
        {
			Matrix sum = new Matrix(this.m_nrows, this.m_ncols);
			if(this.m_nrows != mat2.m_nrows || this.m_ncols != mat2.m_ncols)
				throw new System.InvalidOperationException("attempt to add two matrices of unequal dimension");
			else
			{
				for(int i = 0; i < this.m_nrows; i++)
					for(int j = 0; j < this.m_ncols; j++)
						sum[i, j] = this.m_data[i, j] + mat2[i, j];
				return sum;
			}
		}

		public static Matrix operator-(Matrix mat1, Matrix mat2)
		{
			Matrix diff = new Matrix(mat1.m_nrows, mat1.m_ncols);
			if(mat1.m_nrows != mat2.m_nrows || mat1.m_ncols != mat2.m_ncols)
				throw new System.InvalidOperationException("attempt to subtract two matrices of unequal dimension");
			else
			{
				for(int i = 0; i < mat1.m_nrows; i++)
					for(int j = 0; j < mat1.m_ncols; j++)
						diff[i, j] = mat1[i, j] - mat2[i, j];
				return diff;
			}
        }

        /// <summary>
        /// Method that subtracts the input matrix from the parent and replaces the parent with the result
        /// </summary>
        /// <param name="mat2">
        /// Matrix operand whose components are to be subtracted from the components of the parent, which
        /// is the first matrix operand in the operation
        /// </param>
        /// <returns>
        /// The difference of the two matrix operands: the function call is operating on the first operand who's value
        /// is replaced by the computed difference
        /// </returns>
        public Matrix Subtract(Matrix mat2)
        {
            Matrix diff = new Matrix(this.m_nrows, this.m_ncols);
            if (this.m_nrows != mat2.m_nrows || this.m_ncols != mat2.m_ncols)
                throw new System.InvalidOperationException("attempt to subtract two matrices of unequal dimension");
            else
            {
                for (int i = 0; i < this.m_nrows; i++)
                    for (int j = 0; j < this.m_ncols; j++)
                        diff[i, j] = this.m_data[i, j] - mat2[i, j];
                return diff;
            }
        }

        /// <summary>
        /// Operator to allow left hand scalar multiplication of a Matrix
        /// </summary>
        public static Matrix operator*(double multiplier, Matrix matrix2)
        {
            Matrix product = new Matrix(matrix2.m_nrows, matrix2.m_ncols);
            for (int i = 0; i < matrix2.m_nrows; i++)
                for (int j = 0; j < matrix2.m_ncols; j++)
                    product[i, j] = multiplier * matrix2[i, j];
            return product;
        }

        /// <summary>
        /// Method to allow scalar multiplication of a Matrix, the product being returned to the parent
        /// </summary>
        /// <param name="multiplier">
        /// The double valued scalar by which the parent is to be multiplied
        /// </param>
        /// <returns>
        /// Matrix that is the product of that parent and the scalar multiplier
        /// </returns>
        public Matrix Multiply(double multiplier)
        {
            Matrix product = new Matrix(this.m_nrows, this.m_ncols);
            for (int i = 0; i < this.m_nrows; i++)
                for (int j = 0; j < this.m_ncols; j++)
                    product[i, j] = multiplier * this[i, j];
            return product;
        }

        /// <summary>
        /// Operator to allow left hand scalar multiplication of a Matrix with a Complex multiplier
        /// and output a ComplexMatrix as a result
        /// </summary>
        public static ComplexMatrix operator*(Complex multiplier, Matrix matrix2)
        {
            ComplexMatrix product = new ComplexMatrix(matrix2.m_nrows, matrix2.m_ncols);
            for (int i = 0; i < matrix2.m_nrows; i++)
                for (int j = 0; j < matrix2.m_ncols; j++)
                    product[i, j] = multiplier * matrix2[i, j];
            return product;
        }

        /// <summary>
        /// Method to allow scalar multiplication of a Matrix with a Complex multiplier
        /// and output a ComplexMatrix as a result. The product is being returned to the parent
        /// </summary>
        /// <param name="multiplier">
        /// The double valued scalar by which the parent is to be multiplied
        /// </param>
        /// <returns>
        /// Matrix that is the product of that parent and the scalar multiplier
        /// </returns>
        public ComplexMatrix Multiply(Complex multiplier)
        {
            ComplexMatrix product = new ComplexMatrix(this.m_nrows, this.m_ncols);
            for (int i = 0; i < this.m_nrows; i++)
                for (int j = 0; j < this.m_ncols; j++)
                    product[i, j] = multiplier * this[i, j];
            return product;
        }

        /// <summary>
        /// Right hand multiplication operator
        /// </summary>
        public static Matrix operator*(Matrix matrix1, double multiplier)
        {
            Matrix product = new Matrix(matrix1.m_nrows, matrix1.m_ncols);
            for (int i = 0; i < matrix1.m_nrows; i++)
                for (int j = 0; j < matrix1.m_ncols; j++)
                    product[i, j] = multiplier * matrix1[i, j];
            return product;
        }

        /// <summary>
        /// Right hand complex scalar multiplication operator
        /// </summary>
        public static ComplexMatrix operator*(Matrix matrix1, Complex multiplier)
        {
            ComplexMatrix product = new ComplexMatrix(matrix1.m_nrows, matrix1.m_ncols);
            for (int i = 0; i < matrix1.m_nrows; i++)
                for (int j = 0; j < matrix1.m_ncols; j++)
                    product[i, j] = multiplier * matrix1[i, j];
            return product;
        }

        /// <summary>
        /// Operator to multiply an integer by a matrice to return a corresponding matrix
        /// </summary>
        public static Matrix operator*(int multiplier, Matrix matrix2)
		{
			Matrix product = new Matrix(matrix2.m_nrows, matrix2.m_ncols);
			for(int i = 0; i < matrix2.m_nrows; i++)
				for(int j = 0; j < matrix2.m_ncols; j++)
					product[i, j] = multiplier * matrix2[i, j];
			return product;
        }

        /// <summary>
        /// Operator to multiply a matrix by an integer to return a corresponding matrix
        /// </summary>
        public static Matrix operator *(Matrix matrix1, int multiplier)
		{
			Matrix product = new Matrix(matrix1.m_nrows, matrix1.m_ncols);
			for(int i = 0; i < matrix1.m_nrows; i++)
				for(int j = 0; j < matrix1.m_ncols; j++)
					product[i, j] = multiplier * matrix1[i, j];
            return product;
        }

        /// <summary>
        /// Method to multiply the parent by an integer to return a corresponding matrix
        /// </summary>
        public Matrix Multiply(int multiplier)
        {
            Matrix product = new Matrix(this.m_nrows, this.m_ncols);
            for (int i = 0; i < this.m_nrows; i++)
                for (int j = 0; j < this.m_ncols; j++)
                    product[i, j] = multiplier * this[i, j];
            return product;
        }

        /// <summary>
        ///  Operator for scalar division of a Matrix
        /// </summary>
        /// <param name="matrix1">
        ///  Matrix operand on numerator of division
        /// </param>
        /// <param name="divisor">
        ///  Double valued divisor
        /// </param>
        /// <returns>
        ///  Matrix division result
        /// </returns>
        public static Matrix operator/(Matrix matrix1, double divisor)
        {
            Matrix product = new Matrix(matrix1.m_nrows, matrix1.m_ncols);
            if (divisor == 0.0)
                throw new System.InvalidOperationException("attempt to divide by zero");
            for (int i = 0; i < matrix1.m_nrows; i++)
                for (int j = 0; j < matrix1.m_ncols; j++)
                    product[i, j] = matrix1[i, j] / divisor;
            return product;
        }

        public Matrix Divide(double divisor)
        {
            Matrix product = new Matrix(this.m_nrows, this.m_ncols);
            if (divisor == 0.0)
                throw new System.InvalidOperationException("attempt to divide by zero");
            for (int i = 0; i < this.m_nrows; i++)
                for (int j = 0; j < this.m_ncols; j++)
                    product[i, j] = this[i, j] / divisor;
            return product;
        }

        /// <summary>
        ///  Operator for division of a matrix by a complex valued scalar
        /// </summary>
        /// <param name="mat1">
        ///  Parent matrix as left hand operand in multiplication
        /// </param>
        /// <param name="div">
        ///  Input complex scalar for division
        /// </param>
        /// <returns>
        ///  Complex valued matrix result
        /// </returns>
        public static ComplexMatrix operator/(Matrix mat1, Complex div)
        {
            ComplexMatrix product = new ComplexMatrix(mat1.m_nrows, mat1.m_ncols);
            if (div.Magnitude == 0.0)
                throw new System.InvalidOperationException("attempt to divide by zero");
            for (int i = 0; i < mat1.m_nrows; i++)
                for (int j = 0; j < mat1.m_ncols; j++)
                    product[i, j] = mat1[i, j] / div;
            return product;
        }

        /// <summary>
        ///  Method for division of the parent matrix by a complex valued scalar
        /// </summary>
        /// <param name="div">
        ///  Input complex scalar for division
        /// </param>
        /// <returns>
        ///  Complex valued matrix result. The result is placed into the parent
        /// </returns>
        public ComplexMatrix Divide(Complex div)
        {
            ComplexMatrix product = new ComplexMatrix(this.m_nrows, this.m_ncols);
            if (div.Magnitude == 0.0)
                throw new System.InvalidOperationException("attempt to divide by zero");
            for (int i = 0; i < this.m_nrows; i++)
                for (int j = 0; j < this.m_ncols; j++)
                    product[i, j] = this[i, j] / div;
            return product;
        }

        /// <summary>
        ///  Operator to allow multiplication of two matrix operands
        /// </summary>
        /// <param name="mat1">
        /// Left hand side matrix operand
        /// </param>
        /// <param name="mat2">
        /// Right hand side matrix operand
        /// </param>
        /// <returns></returns>
        public static Matrix operator*(Matrix mat1, Matrix mat2)
		{
            Matrix product = new Matrix(mat1.m_nrows, mat2.m_ncols);
            if (mat1.m_ncols != mat2.m_nrows)
                throw new System.InvalidOperationException("attempt to multiply two matrices of incompatible dimension");
            else
            {
                for (int i = 0; i < mat1.m_nrows; i++)
                    for (int j = 0; j < mat2.m_ncols; j++)
                    {
                        double element = 0.0;
                        for (int k = 0; k < mat1.m_ncols; k++)
                            element = element + mat1[i, k] * mat2[k, j];
                        product[i, j] = element;
                    }
                return product;
            }
        }

        /// <summary>
        ///  Method that allows multiplication of the parent matrix operand and
        ///  an input matrix operand with the output replacing the parent
        /// </summary>
        /// <param name="mat2">
        /// Right hand side matrix operand
        /// </param>
        /// <returns>
        ///  Matrix operand that has the parent matrix operand on its LHS and the input matrix operand
        ///  on its RHS with the result of the multiplication being output in the parent matrix
        /// </returns>
        public Matrix Multiply(Matrix mat2)
        {
            Matrix product = new Matrix(this.m_nrows, mat2.m_ncols);
            if (this.m_ncols != mat2.m_nrows)
                throw new System.InvalidOperationException("attempt to multiply two matrices of incompatible dimension");
            else
            {
                for (int i = 0; i < this.m_nrows; i++)
                    for (int j = 0; j < mat2.m_ncols; j++)
                    {
                        double element = 0.0;
                        for (int k = 0; k < this.m_ncols; k++)
                            element = element + this[i, k] * mat2[k, j];
                        product[i, j] = element;
                    }
                return product;
            }
        }

        /// <summary>
        /// Method that allows for multiplication of a matrix operand with a vector operand and the
        /// output is provided as a vector
        /// </summary>
        /// <param name="matrix1">
        ///  Left hand side double valued matrix operand
        ///</param>
        ///<param name="vector2">
        ///  Right hand side double valued vector operand
        ///</param>
        /// <returns>
        ///  Vector result of the multiplication operation
        ///</returns>
		public static Vector operator*(Matrix matrix1, Vector vector2)
		{
            Vector product = new Vector(matrix1.Nrows);
            if (matrix1.m_ncols != vector2.Dim)
                throw new System.InvalidOperationException("attempt to mutiply vector by matrix of incompatible dimensions");
            else
            {
                for (int i = 0; i < matrix1.m_nrows; i++)
                {
                    product[i] = 0.0;
                    for (int j = 0; j < matrix1.m_ncols; j++)
                        product[i] = product[i] + matrix1[i, j] * vector2[j];
                }
                return product;
            }
        }

        /// <summary>
        /// Method that allows for multiplication of the parent's matrix operand with a vector operand and
        /// places the output into a vector as a new initialized value for the parent
        /// </summary>
        /// <param name="vector2">
        ///  Right hand side double valued vector operand
        ///</param>
        /// <returns>
        ///  Initializes the parent with the computed result
        ///</returns>
        public Vector Multiply(Vector vector2)
        {
            Vector product = new Vector(this.Nrows);
            if (this.m_ncols != vector2.Dim)
                throw new System.InvalidOperationException("attempt to mutiply vector by matrix of incompatible dimensions");
            else
            {
                for (int i = 0; i < this.m_nrows; i++)
                {
                    product[i] = 0.0;
                    for (int j = 0; j < this.m_ncols; j++)
                        product[i] = product[i] + this[i, j] * vector2[j];
                }
                return product;
            }
        }

        /// <summary>
        /// Operator for multiplication of a matrix of real components and a complex vector 
        /// operand and the
        /// output is provided as a vector
        /// </summary>
        /// <param name="matrix1">
        ///  Left hand side double valued matrix operand
        ///</param>
        ///<param name="vector2">
        ///  Right hand side double valued vector operand
        ///</param>
        /// <returns>
        ///  Vector result of the multiplication operation
        ///</returns>
        public static ComplexVector operator *(Matrix matrix1, ComplexVector vector2)
        {
            ComplexVector product = new ComplexVector(matrix1.Nrows);
            if (matrix1.m_ncols != vector2.Dim)
                throw new System.InvalidOperationException("attempt to mutiply vector by matrix of incompatible dimensions");
            else
            {
                for (int i = 0; i < matrix1.m_nrows; i++)
                {
                    product[i] = new Complex(0.0, 0.0);
                    for (int j = 0; j < matrix1.m_ncols; j++)
                        product[i] = product[i] + matrix1[i, j] * vector2[j];
                }
                return product;
            }
        }

        /// <summary>
        /// Method to multiply a real valued matrix operand by a complex valued vector operand and return the result
        /// to the parent
        /// </summary>
        /// <param name="vector2">
        ///  Input vector operand with complex valued entries
        /// </param>
        /// <returns>
        ///  Complex valued vector operand that results from the multiplication
        /// </returns>
        public ComplexVector Multiply(ComplexVector vector2)
        {
            ComplexVector product = new ComplexVector(this.Nrows);
            if (this.m_ncols != vector2.Dim)
                throw new System.InvalidOperationException("attempt to mutiply vector by matrix of incompatible dimensions");
            else
            {
                for (int i = 0; i < this.m_nrows; i++)
                {
                    product[i] = new Complex(0.0, 0.0);
                    for (int j = 0; j < this.m_ncols; j++)
                        product[i] = product[i] + this[i, j] * vector2[j];
                }
                return product;
            }
        }
        #endregion Matrix operators
        /// <summary>
        /// Equality operator for two matrices. The matrices are equal if all the
        /// corresponding component entries are equal to one another (within zero 
        /// tolerance)
        /// </summary>
        /// <param name="m1">
        /// Left hand side operand of equality comparison
        /// </param>
        /// <param name="m2">
        /// Right hand side operand of equality comparison
        /// </param>
        /// <returns>
        /// bool - true if variables are equal, else false
        /// </returns>
        public static bool operator ==(Matrix m1, Matrix m2)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(m1, m2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)m1 == null) || ((object)m2 == null))
            {
                return false;
            }
            // If the numbers of rows and columns are not equal then false
            if (m1.Nrows != m2.Nrows || m1.Ncols != m2.Ncols)
                return false;
            bool flag = true;
            for (int ic = 0; ic < m1.Nrows;ic ++)
            {
                for (int jc = 0; jc < m1.Ncols; jc++)
                {
                    // Equal means every entry differs by at most ZeroTolerance. This comparison is
                    // not transitive.
                    if (Math.Abs(m1[ic, jc] - m2[ic, jc]) > Matrix.ZeroTolerance)
                    {
                        flag = false;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Inequality operator for two matrices. The matrices are inequal if any of the
        /// corresponding component entries are unequal to one another (within zero 
        /// tolerance)
        /// </summary>
        /// <param name="m1">
        /// Left hand side operand of equality comparison
        /// </param>
        /// <param name="m2">
        /// Right hand side operand of equality comparison
        /// </param>
        /// <returns>
        /// bool - true if variables are unequal, else false
        /// </returns>
        public static bool operator !=(Matrix m1, Matrix m2)
        {
            return !(m1 == m2);
        }

        /// <summary>
        /// Method to compare whether an input object's value is the same as the parent's value
        /// </summary>
        /// <param name="obj">
        /// Object against which we are comparing the parent Matrix
        /// </param>
        /// <returns>
        /// bool - true if the objects are deemed to be equal, else false
        /// </returns>
        public override bool Equals(Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to Matrix return false.
            Matrix m1 = obj as Matrix;
            if ((object)m1 == null)
            {
                return false;
            }
            // If the numbers of rows and columns are not equal then false
            if (this.Nrows != m1.Nrows || this.Ncols != m1.Ncols)
                return false;
            bool flag = true;
            for (int ic = 0; ic < m1.Nrows; ic++)
            {
                for (int jc = 0; jc < m1.Ncols; jc++)
                {
                    if (Math.Abs(this[ic, jc] - m1[ic, jc]) > Matrix.ZeroTolerance)
                    {
                        flag = false;
                        break;
                    }
                }
            }
            return flag;
        }


        /// <summary>
        ///  An override for the hash code retrieval when we override the equals method
        ///  which we have done in this class. This is an override for the object class that the
        ///  parent inherits from (like all C# classes)
        /// </summary>
        /// <returns>
        ///  int: a user-defined hash code for which we simply return the sum 
        ///  of the m_nrows and m_ncols 
        /// </returns>
        public override int GetHashCode()
        {
            // Equal matrices always have equal dimensions, so this hash stays consistent with
            // Equals. It does not tell apart matrices of the same size.
            return this.m_nrows + this.m_ncols;
        }
        /// <summary>
        /// Method that assigns the value of the object operand to the parent
        /// </summary>
        /// <param name="mat">
        /// Input operand whose value is assigned to the parent
        /// </param>
        public void Assign(Matrix mat)
        {
            if (mat.m_ncols != this.Ncols || mat.m_nrows != this.Nrows)
                throw new System.InvalidOperationException("attemp to assign a matrix of incompatible size");
            else
            {
                for (int i = 0; i < this.Nrows; i++)
                    for (int j = 0; j < this.Ncols; j++)
                        this.m_data[i, j] = mat[i, j];
            }
        }

        /// <summary>
        /// Method that retrieves a row vector from the parent 
        /// given an input row index
        /// </summary>
        /// <param name="i">
        /// Input int row index
        /// </param>
        /// <returns>
        /// Vector: the row vector at the input row index in the parent
        /// </returns>
        public Vector GetRowVector(int i)
		{
			Vector rVector = new Vector(m_ncols);
			if (i < 0 || i > m_nrows-1)
				throw new System.InvalidOperationException("Attempt to get an invalid row");

			for (int j = 0; j < m_ncols; j++)
				rVector[j] = m_data[i, j];
			return rVector;
        }

        /// <summary>
        /// Method to set a specified row vector in the parent - the vector input is placed into the 
        /// matrix operand at a specified row index
        /// </summary>
        /// <param name="i">
        /// Input int row index
        /// </param>
        /// <param name="vector">
        /// Input vector whose values are placed into the specified row index
        /// </param>
        public void SetRowVector(int i, Vector vector)
		{
			if (i < 0 || i > m_nrows - 1 || vector.Dim != m_ncols)
				throw new System.InvalidOperationException("Attempt to set an invalid row");

			for(int j = 0; j < m_ncols; j++)
				this[i, j] = vector[j];
        }

        /// <summary>
        /// Method to output a specified column vector from the parent
        /// </summary>
        /// <param name="i">
        /// Column index whose values are output into a Vector: the column vector at the specified index
        /// </param>
        /// <returns></returns>
        public Vector GetColumnVector(int i)
		{
			Vector cVector = new Vector(m_nrows);
			if (i < 0 || i > m_ncols - 1)
				throw new System.InvalidOperationException("Attempt to get an invalid column");

			for(int j = 0; j < m_nrows; j++)
				cVector[j] = m_data[j, i];
			return cVector;
        }

        /// <summary>
        /// Method that allows the parent's column vector to be set to the value of the input vector
        /// </summary>
        /// <param name="i">
        /// Int column index whose column vector is to be set to the values of the input vector
        /// </param>
        /// <param name="vector">
        /// Input vector whose values are used to update the values in the parent's column vector
        /// </param>
        public void SetColumnVector(int i, Vector vector)
		{
			if (i < 0 || i > m_ncols - 1 || vector.Dim != m_nrows)
				throw new System.InvalidOperationException("Attempt to get an invalid column");

			for(int j = 0; j < m_nrows; j++)
				this[j, i] = vector[j];
        }

        /// <summary>
        /// This method retrieves a submatrix from the matrix parent. There is no constraint
        /// on index orders
        /// </summary>
        /// <param name="i1">
        /// beginning row index for submatrix extraction
        /// </param>
        /// <param name="i2">
        /// end row index for submatrix extraction
        /// </param>
        /// <param name="j1">
        /// beginning column index for submatrix extraction
        /// </param>
        /// <param name="j2">
        /// end column index for submatrix extraction
        /// </param>
        /// <returns>
        /// Matrix - the submatrix formed by extracting rows i1--> i2 and columns
        /// j1-->j2 from the input matrix operand in the parent
        /// </returns>
		public Matrix SubMatrix(int i1, int i2, int j1, int j2)
		{
			if(i1 < 0 || i2 < i1 || i2 >= m_nrows || j1 < 0 || j2 < j1 || j2 >= m_ncols)
				throw new System.InvalidOperationException("Attempt to get an invalid submatrix");

			int i, j;
			Matrix subm = new Matrix(1 + i2 - i1, 1 + j2 - j1);
			for(i = i1; i <= i2; i++)
				for(j = j1; j <= j2; j++)
					subm[i - i1, j - j1] = this[i, j];
			return subm;
        }

        /// <summary>
        /// An alternative interface to retrieval a submatrix from a parent matrix input operand. 
        /// </summary>
        /// <param name="i1">
        /// beginning row index for submatrix extraction
        /// </param>
        /// <param name="i2">
        /// end row index for submatrix extraction
        /// </param>
        /// <param name="istep">
        /// Step by which we increment the i1 to i2 row index range (positive or negative value)
        /// </param>
        /// <param name="j1">
        /// beginning column index for submatrix extraction
        /// </param>
        /// <param name="j2">
        /// end column index for submatrix extraction
        /// </param>
        /// <param name="jstep">
        /// Step by which we increment the j1 to j2 column index range (positive or negative value)
        /// </param>
        /// <returns>
        /// Matrix - the submatrix formed by extracting rows i1--> i2 and columns
        /// j1-->j2 stepping through by istep and jstep sizes, from the input matrix operand in the parent
        /// </returns>
        public Matrix SubMatrix(int i1, int i2, int istep, int j1, int j2, int jstep)
        {
            if (i1 < 0 || i2 < i1 || i2 >= m_nrows || j1 < 0 || j2 < j1 || j2 >= m_ncols || 
                istep == 0 || jstep == 0)
                throw new System.InvalidOperationException("Attempt to get an invalid submatrix");
            // The step must divide the span exactly. For example, i1=0, i2=6, istep=2 gives rows
            // 0, 2, 4, 6, which is 4 rows, while istep=4 is rejected.
            if( istep*((i2 - i1) / istep) != i2 - i1) 
                throw new System.InvalidOperationException("Invalid row step for submatrix");
            if (jstep * ((j2 - j1) / jstep) != j2 - j1)
                throw new System.InvalidOperationException("Invalid column step for submatrix");
                
            int i, j;
            Matrix subm = new Matrix(1 + (i2 - i1) / istep, 1 + (j2 - j1) / jstep);
            for (i = i1; i <= i2; i+=istep)
                for (j = j1; j <= j2; j+=jstep)
                    subm[(i - i1)/istep, (j - j1) / jstep] = this[i, j];
            return subm;
        }

        /// <summary>
        /// Method to replace a sub-matrix of the parent with a provided matrix operand. The dimensions of the 
        /// input operand must equal that of the sub-matrix to be replaced.
        /// </summary>
        /// <param name="i1">
        /// The beginning index of the row in the submatrix to be replaced
        /// </param>
        /// <param name="i2">
        /// The ending index of the row in the submatrix to be replaced
        /// </param>
        /// <param name="j1">
        /// The beginning index of the column in the submatrix to be replaced
        /// </param>
        /// <param name="j2">
        /// The ending index of the column in the submatrix to be replaced
        /// </param>
        /// <param name="mat">
        /// The input matrix that replaces the submatrix region of the parent
        /// </param>
		public void SetSubMatrix(int i1, int i2, int j1, int j2, Matrix mat)
		{
			if(i1 < 0 || i2 < i1 || i2 >= m_nrows || j1 < 0 || j2 < j1 || j2 >= m_ncols ||
				mat.Ncols != 1 + j2 - j1 || mat.Nrows != 1 + i2 - i1)
				throw new System.InvalidOperationException("Attempt to set an invalid submatrix");

			for(int i = i1; i <= i2; i++)
				for(int j = j1; j <= j2; j++)
					this[i, j] = mat[i - i1, j - j1];
        }

        /// <summary>
        /// Method that determines whether a matrix is zero. In this context, zero is defined
        /// relative to a zero tolerance value (user-set)
        /// </summary>
        /// <returns>
        /// bool true if the matrix is zero (within ZeroTolerance value)
        /// </returns>
        public bool IsZero()
		{
			int i, j;
			bool isZero = true;
			for(i = 0; i < Nrows; i++)
				for(j = 0; j < Ncols; j++)
				{
					if(Math.Abs(this[i, j]) > ZeroTolerance)
					{
						isZero = false;
						return isZero;
					}
				}
			return isZero;
        }

        /// <summary>
        /// Method to set the diagonal of a matrix to the values provided in the input vector operand
        /// </summary>
        /// <param name="diagonal">Vector containing values to replace the diagonal of the parent matrix</param>
		public void SetDiagonal(Vector diagonal)
		{
			int n = Math.Min(Nrows, Ncols);
			if(diagonal.Dim != n)
				throw new System.InvalidOperationException("Invalid attemp to set a diagonal");
			for(int i = 0; i < n; i++)
				this[i, i] = diagonal[i];
        }

        /// <summary>
        /// Method to make all entries zero in the parent
        /// </summary>
		public void SetZero()
		{
			for(int i = 0; i < Nrows; i++)
				for(int j = 0; j < Ncols; j++)
					m_data[i, j] = 0.0;
			return;
        }

        /// <summary>
        /// Method to transpose the elements of a parent matrix operand and return the result
        /// </summary>
        /// <returns>
        /// Matrix that has the transposed values of the parent operand
        /// </returns>
		public Matrix Transpose()
		{
			Matrix transpose = new Matrix(m_ncols, m_nrows);
			for(int i = 0; i < transpose.m_nrows; i++)
				for(int j = 0; j < transpose.m_ncols; j++)
					transpose[i, j] = this[j, i];
			return transpose;
        }


        /// <summary>
        /// Method to calculate the soft-max normalisation of a matrix operand
        /// </summary>
        /// <returns>
        ///  Matrix operand as a result given by the soft-max normalisation of the parent
        /// </returns>
        public Matrix Softmax_normalisation()
        {
            Matrix out_mat = new Matrix(this.Nrows, this.Ncols);
            // Softmax is applied per column. For example, a column (0, ln 3) gives exponentials 1
            // and 3, so the result is 0.25 and 0.75. Large entries overflow Math.Exp.
            for (int j = 0; j < this.Ncols; j++)
            {
                double sum_exp = 0.0;
                for (int i = 0; i < this.Nrows; i++)
                {
                    sum_exp = sum_exp + Math.Exp(this[i, j]);
                }
                for (int i = 0; i < this.Nrows; i++)
                {
                    out_mat[i, j] = Math.Exp(this[i, j]) / (sum_exp);
                }
            }
            return out_mat;
        }

        /// <summary>
        /// Method to premultiply the parent matrix operand with the HouseHolder transform corresponding to
        /// the input vecotr uinput
        /// </summary>
        /// <param name="v">
        /// Vector operand that defines the HouseHolder transformation which is pre-multiplied to the parent
        /// matrix
        /// </param>
        public void RowHouseholder(Vector v)
        {
            if (v.Dim != this.Nrows)
                throw new System.InvalidOperationException("Invalid attempt to perform a Householder pre-multiplication");
            else
            {
                // This computes H A with H = I - 2vv^T/(v^T v) as a rank-one update, A + v w^T,
                // without forming H. A zero v makes v^T v zero, and the divide then produces
                // non-finite values.
                Vector w = (-2.0 / v.Dot(v)) * this.Transpose() * v;
                for (int i = 0; i < v.Dim; i++)
                    for (int j = 0; j < w.Dim; j++)
                        this[i, j] = v[i] * w[j] + this[i, j];
            }
        }

        /// <summary>
        ///  Method to post-multiply the parent matrix operand with the HouseHolder transform corresponding to
        ///  the input vecotr uinput
        /// </summary>
        /// <param name="v">
        /// Vector operand that defines the HouseHolder transformation which is post-multiplied to the parent
        /// matrix
        /// </param>
        public void ColumnHouseholder(Vector v)
        {
            if (v.Dim != this.Ncols)
                throw new System.InvalidOperationException("Invalid attempt to perform a Householder post-multiplication");
            else
            {
                // This is the column version: A H = A + w v^T with w = -2 A v/(v^T v).
                Vector w = (-2.0 / v.Dot(v)) * this * v;
                for (int i = 0; i < w.Dim; i++)
                    for (int j = 0; j < v.Dim; j++)
                        this[i, j] = w[i] * v[j] + this[i, j];
            }
        }

        /// <summary>
        ///  Method that determines whether the parent matrix operand is orthogonal. This method
        ///  first forms the product of the parent matrix with its transpose, then
        ///  subtracts the identity from the result, and tests whether the result is zero,
        ///  i.e. within zero tolerance
        /// </summary>
        /// <returns>
        /// bool - true if the matrix is orthogonal, else false
        /// </returns>
		public bool IsOrthogonal()
		{
			// Only A A^T is tested against the identity, with the tolerance applied to each entry.
			if((this*(this.Transpose()) - Matrix.Identity(Nrows)).IsZero())
				return true;
			return false;
        }

        private void BidiagonalizationLight(Matrix matrixU, Matrix matrixB, Matrix matrixV)
        {
            if (this.Nrows >= this.Ncols)
            {
                // Check whether the parent dimensions are compatible with the output members' dimensions
                if (this.Nrows != matrixU.Nrows || this.Ncols != matrixU.Ncols ||
                    this.Ncols != matrixV.Nrows || this.Ncols != matrixV.Ncols ||
                    this.Ncols != matrixB.Nrows || this.Ncols != matrixB.Ncols)
                    throw new System.InvalidOperationException("There is an incompatibility between input matrix and parent matrix dimensions");
                Matrix p_matrixU = new Matrix(this.Nrows, this.Ncols);
                Matrix p_matrixV = new Matrix(this.Ncols, this.Ncols);
                Matrix p_matrixB = new Matrix(this.Ncols, this.Ncols);
                BidiagonalizationLight_helper2(p_matrixU, p_matrixB, p_matrixV);
                matrixU.Assign(p_matrixU);
                matrixV.Assign(p_matrixV);
                matrixB.Assign(p_matrixB);
            }
            else
            {
                if (this.Nrows != matrixU.Nrows || this.Nrows != matrixU.Ncols ||
                    this.Ncols != matrixV.Nrows || this.Nrows != matrixV.Ncols ||
                    this.Nrows != matrixB.Nrows || this.Nrows != matrixB.Ncols)
                    throw new System.InvalidOperationException("There is an incompatibility between input matrix and parent matrix dimensions");
                Matrix p_transpose = new Matrix(this.Transpose());
                Matrix p_matrixU = new Matrix(this.Nrows, this.Nrows);
                Matrix p_matrixV = new Matrix(this.Ncols, this.Nrows);
                Matrix p_matrixB = new Matrix(this.Nrows, this.Nrows);
                p_transpose.BidiagonalizationLight_helper2(p_matrixV, p_matrixB, p_matrixU);
                matrixU.Assign(p_matrixU);
                matrixV.Assign(p_matrixV);
                matrixB.Assign(p_matrixB.Transpose());
            }
        }

        private void BidiagonalizationLight2(Matrix matrixU, Matrix matrixV)
        {
            // Check whether the parent dimensions are compatible with the output members' dimensions
            if (this.Nrows != matrixU.Nrows || this.Ncols != matrixU.Ncols ||
                this.Ncols != matrixV.Nrows || this.Ncols != matrixV.Ncols)
                throw new System.InvalidOperationException("There is an incompatibility between input matrix and parent matrix dimensions");
            this.BidiagonalizationLight_helper5(matrixU, matrixV);
        }

        /// <summary>
        /// This method performs a light form of Rhessenberg reduction. Only the bidiagonal form is
        /// computed here, without the Rhessenberg matrices computed. This is cheaper if one does 
        /// not need the Rhessenberg matrices
        /// </summary>
        /// <param name="matrixU">
        /// Output matrix U in bidiagonal decomposition
        /// </param>
        /// <param name="matrixV">
        /// Output matrix V in bidiagonal decomposition
        /// </param>
        public void BidiagonalizationLight(Matrix matrixU, Matrix matrixV)
        {
            if (this.Nrows >= this.Ncols)
            {
                // Check whether the parent dimensions are compatible with the output members' dimensions
                if (
                    this.Nrows != matrixU.Nrows || this.Ncols != matrixU.Ncols ||
                    this.Ncols != matrixV.Nrows || this.Ncols != matrixV.Ncols
                    )
                    throw new System.InvalidOperationException("There is an incompatibility between input matrix and parent matrix dimensions");
                this.BidiagonalizationLight_helper5(matrixU, matrixV);
            }
            else
            {
                if (this.Nrows != matrixU.Nrows || this.Nrows != matrixU.Ncols ||
                    this.Ncols != matrixV.Nrows || this.Nrows != matrixV.Ncols
                    )
                    throw new System.InvalidOperationException("There is an incompatibility between input matrix and parent matrix dimensions");
                Matrix p_tranpose = new Matrix(this.Transpose());
                p_tranpose.BidiagonalizationLight_helper5(matrixV, matrixU);
                this.Assign(p_tranpose.Transpose());
            }
        }

        /// <summary>
        /// This method performs a light bidiagonal calculation where one only keeps the bidiagonal matrix
        /// as a result of the decomposition, along with the two orthogonal transformation matrices from either
        /// side
        /// </summary>
        /// <param name="matrixU">
        /// An output matrix U given from the decomposition
        /// </param>
        /// <param name="matrixB">
        /// The bidiagonal matrix output from the decomposition
        /// </param>
        /// <param name="matrixV">
        /// An output matrix V from the decomposition
        /// </param>
        private void BidiagonalizationLight_helper2(Matrix matrixU, Matrix matrixB, Matrix matrixV)
        {
            // Column Givens rotations zero each column below the diagonal, bottom up. Row
            // rotations then zero row k beyond the superdiagonal. Together they reduce the matrix
            // to upper bidiagonal form.
            double cosAngle = 1.0;
            double sinAngle = 0.0;
            int imax;
            int qmat = Ncols - 2;
            // A square matrix needs no rotation in its last column because nothing lies below the
            // diagonal there. A tall matrix does need one.
            if (this.Nrows == this.Ncols)
                imax = this.Ncols - 1;
            else
                imax = this.Ncols;

            Matrix mQmatrix = Matrix.Eye(m_nrows, m_nrows);
            Matrix mRmatrix = Matrix.Identity(m_ncols);
            Matrix mWorkingMatrixA = new Matrix(this);
            for (int k = 0; k < imax; k++)
            {
                for (int i = m_nrows - 1; i >= k + 1; i--)
                {
                    CalculateGivensParameters(mWorkingMatrixA[i - 1, k], mWorkingMatrixA[i, k], ref cosAngle, ref sinAngle);
                    // Givens premultiplication
                    mWorkingMatrixA.GivensPreMultiplication(i - 1, i, cosAngle, sinAngle, k, mWorkingMatrixA.Ncols - 1);
                    // Given postmultiplying R-Matrix to find transpose of Q matrix basically
                    mQmatrix.GivensPostMultiplication(i - 1, i, cosAngle, sinAngle);
                }
                // Row k only has entries beyond the superdiagonal while k < Ncols-2.
                if (k < qmat)
                {
                    for (int j = m_ncols - 1; j >= k + 2; j--)
                    {
                        CalculateGivensParameters(mWorkingMatrixA[k, j - 1], mWorkingMatrixA[k, j], ref cosAngle, ref sinAngle);
                        // Givens postmultiplication on mWorkingMatrixA
                        mWorkingMatrixA.GivensPostMultiplication(j - 1, j, cosAngle, sinAngle, k, mWorkingMatrixA.Nrows - 1);
                        mRmatrix.GivensPostMultiplication(j - 1, j, cosAngle, sinAngle);
                    }
                }
            }
            matrixU.Assign(mQmatrix.SubMatrix(0, m_nrows - 1, 0, m_ncols - 1));
            matrixV.Assign(mRmatrix);
            // B is recomputed from the accumulated U and V as U^T A V rather than read from the
            // working matrix.
            matrixB.Assign(matrixU.Transpose() * this * matrixV);
        }

        /// <summary>
        /// This method performs a light bidiagonal calculation where one only keeps the bidiagonal matrix
        /// as a result of the decomposition, along with the two orthogonal transformation matrices from either
        /// side
        /// </summary>
        /// <param name="matrixU">
        /// An output matrix U given from the decomposition
        /// </param>
        /// <param name="matrixV">
        /// An output matrix V from the decomposition
        /// </param>
        private void BidiagonalizationLight_helper3(Matrix matrixU, Matrix matrixV)
        {
            double cosAngle = 1.0;
            double sinAngle = 0.0;
            int imax;
            int qmat = Ncols - 2;
            if (this.Nrows == this.Ncols)
                imax = this.Ncols - 1;
            else
                imax = this.Ncols;

            Matrix mQmatrix = Matrix.Identity(m_nrows);
            Matrix mRmatrix = Matrix.Identity(m_ncols);
            for (int k = 0; k < imax; k++)
            {
                for (int i = m_nrows - 1; i >= k + 1; i--)
                {
                    CalculateGivensParameters(this[i - 1, k], this[i, k], ref cosAngle, ref sinAngle);
                    // Givens premultiplication
                    this.GivensPreMultiplication(i - 1, i, cosAngle, sinAngle, k, this.Ncols - 1);
                    // Given postmultiplying R-Matrix to find transpose of Q matrix basically
                    mQmatrix.GivensPreMultiplication(i - 1, i, cosAngle, sinAngle);
                }
                if (k < qmat)
                {
                    for (int j = m_ncols - 1; j >= k + 2; j--)
                    {
                        CalculateGivensParameters(this[k, j - 1], this[k, j], ref cosAngle, ref sinAngle);
                        // Givens postmultiplication on the parent
                        this.GivensPostMultiplication(j - 1, j, cosAngle, sinAngle, k, this.Nrows - 1);
                        mRmatrix.GivensPostMultiplication(j - 1, j, cosAngle, sinAngle, j - (k+1), mRmatrix.Ncols - 1);
                    }
                }
            }
            matrixU.Assign(mQmatrix.Transpose().SubMatrix(0, this.Nrows - 1, 0, this.Ncols - 1));
            matrixV.Assign(mRmatrix);
        }


        /// <summary>
        /// Method to perform a Rhessenberg reduction on the parent matrix replacing the parent with the resultant
        /// bidiagonal form of the reduction
        /// </summary>
        /// <param name="matrixU">
        /// Output matrix U from Rhessenberg reduction
        /// </param>
        /// <param name="matrixV">
        /// Output matrix V from Rhessenberg reduction
        /// </param>
        private void BidiagonalizationLight_helper4(Matrix matrixU, Matrix matrixV)
        {
            int iStep;
            int imax;
            int qmat = Ncols - 2;
            if (this.Nrows == this.Ncols)
                imax = this.Ncols - 1;
            else
                imax = this.Ncols;

            Matrix WorkingMatrixA = new Matrix(Nrows, Ncols);
            Matrix WorkingMatrixH = new Matrix(Nrows, Ncols);
            for (iStep = 0; iStep < imax; iStep++)
            {
                Vector Htemp = (this.GetColumnVector(iStep).SubVector(iStep, Nrows - 1)).HouseholderVector();
                WorkingMatrixA.SetSubMatrix(iStep, Nrows - 1, iStep, iStep, Htemp.ViewAsMatrix());
                Matrix UAtemp = this.SubMatrix(iStep, Nrows - 1, iStep, Ncols - 1);
                UAtemp.RowHouseholder(Htemp);
                this.SetSubMatrix(iStep, Nrows - 1, iStep, Ncols - 1, UAtemp);
                if (iStep < qmat)
                {
                    Vector Htemp2 = (this.GetRowVector(iStep).SubVector(iStep + 1, Ncols - 1)).HouseholderVector();
                    WorkingMatrixH.SetSubMatrix(iStep, iStep, iStep + 1, Ncols - 1, Htemp2.ViewAsMatrix().Transpose());
                    Matrix UAtemp2 = this.SubMatrix(iStep, Nrows - 1, iStep + 1, Ncols - 1);
                    UAtemp2.ColumnHouseholder(Htemp2);
                    this.SetSubMatrix(iStep, Nrows - 1, iStep + 1, Ncols - 1, UAtemp2);
                }
            }

            Matrix WorkingMatrixB = Matrix.Eye(Nrows, Ncols);
            for (iStep = imax - 1; iStep >= 0; iStep--)
            {
                Matrix VBtemp = WorkingMatrixB.SubMatrix(iStep, Nrows - 1, iStep, Ncols - 1);
                Vector Htemp = WorkingMatrixA.GetColumnVector(iStep).SubVector(iStep, Nrows - 1);
                VBtemp.RowHouseholder(Htemp);
                WorkingMatrixB.SetSubMatrix(iStep, Nrows - 1, iStep, Ncols - 1, VBtemp);
            }
            matrixU.Assign(WorkingMatrixB);

            Matrix WorkingMatrixC = Matrix.Identity(Ncols);
            for (iStep = qmat - 1; iStep >= 0; iStep--)
            {
                Matrix WVtemp = WorkingMatrixC.SubMatrix(iStep + 1, Ncols - 1, iStep + 1, Ncols - 1);
                Vector Htemp = WorkingMatrixH.GetRowVector(iStep).SubVector(iStep + 1, Ncols - 1);
                WVtemp.ColumnHouseholder(Htemp);
                WorkingMatrixC.SetSubMatrix(iStep + 1, Ncols - 1, iStep + 1, Ncols - 1, WVtemp);
            }
            matrixV.Assign(WorkingMatrixC.Transpose());
        }


        /// <summary>
        /// This alternative Rhessenberg reduction tries to find cheaper and simpler 
        /// method for determining this Hessenberg form without increasing the complexity
        /// of the code
        /// </summary>
        /// <param name="matrixU"></param>
        /// <param name="matrixV"></param>
        private void BidiagonalizationLight_helper5(Matrix matrixU, Matrix matrixV)
        {
            double cosAngle = 1.0;
            double sinAngle = 0.0;
            int imax;
            int qmat = Ncols - 2;
            if (this.Nrows == this.Ncols)
                imax = this.Ncols - 1;
            else
                imax = this.Ncols;

            matrixU.Assign(Matrix.Eye(m_nrows, m_ncols));
            matrixV.Assign(Matrix.Identity(m_ncols));
 
            Matrix cosAngleMatrix = new Matrix(m_nrows, m_ncols);
            Matrix sinAngleMatrix = new Matrix(m_nrows, m_ncols);

            for (int k = 0; k < imax; k++)
            {
                for (int i = m_nrows - 1; i >= k + 1; i--)
                {
                    // The angle for column k, row i is stored at [i, k]. No other rotation uses
                    // that slot, so the replay below can read it back.
                    CalculateGivensParameters(this[i - 1, k], this[i, k], ref cosAngle, ref sinAngle);
                    cosAngleMatrix[i, k] = cosAngle;
                    sinAngleMatrix[i, k] = sinAngle;
                    // Givens premultiplication - store cos and sin angles as matrix and then revert back
                    this.GivensPreMultiplication(i - 1, i, cosAngle, sinAngle, k, this.Ncols - 1);
                }
                if (k < qmat)
                {
                    for (int j = m_ncols - 1; j >= k + 2; j--)
                    {
                        CalculateGivensParameters(this[k, j - 1], this[k, j], ref cosAngle, ref sinAngle);
                        // Givens postmultiplication on the parent
                        this.GivensPostMultiplication(j - 1, j, cosAngle, sinAngle, k, this.Nrows - 1);
                        matrixV.GivensPostMultiplication(j - 1, j, cosAngle, sinAngle, j - (k + 1), m_ncols-1);
                    }
                }
            }
            // The stored angles are replayed in reverse order with negated sine. This rebuilds the
            // leading Nrows x Ncols block of U without accumulating a full square Q.
            for (int k = imax-1; k >= 0; k--)
            {
                for (int i = k + 1; i <= m_nrows - 1; i++)
                {
                    matrixU.GivensPreMultiplication(i - 1, i, cosAngleMatrix[i,k], -1.0*sinAngleMatrix[i,k], 
                        k, this.Ncols - 1);
                }
            }
        }

        private void BidiagonalizationLight_helper(Matrix matrixU, Matrix matrixB, Matrix matrixV)
        {
            int iStep;
            int imax;
            int qmat = Ncols - 2;
            if (this.Nrows == this.Ncols)
                imax = this.Ncols - 1;
            else
                imax = this.Ncols;

            Matrix WorkingMatrixA = new Matrix(this);
            Matrix WorkingMatrixH = new Matrix(Nrows, Ncols);
            for (iStep = 0; iStep < imax; iStep++)
            {
                Vector Htemp = (WorkingMatrixA.GetColumnVector(iStep).SubVector(iStep, Nrows - 1)).HouseholderVector();
                WorkingMatrixA.SetSubMatrix(iStep, Nrows - 1, iStep, iStep, Htemp.ViewAsMatrix());
                Matrix UAtemp = WorkingMatrixA.SubMatrix(iStep, Nrows - 1, iStep, Ncols - 1);
                UAtemp.RowHouseholder(Htemp);
                WorkingMatrixA.SetSubMatrix(iStep, Nrows - 1, iStep, Ncols - 1, UAtemp);
                if (iStep < qmat)
                {
                    Vector Htemp2 = (WorkingMatrixA.GetRowVector(iStep).SubVector(iStep + 1, Ncols - 1)).HouseholderVector();
                    WorkingMatrixH.SetSubMatrix(iStep, iStep, iStep + 1, Ncols - 1, Htemp2.ViewAsMatrix().Transpose());
                    Matrix UAtemp2 = WorkingMatrixA.SubMatrix(iStep, Nrows - 1, iStep + 1, Ncols - 1);
                    UAtemp2.ColumnHouseholder(Htemp2);
                    WorkingMatrixA.SetSubMatrix(iStep, Nrows - 1, iStep + 1, Ncols - 1, UAtemp2);
                }
            }

            Matrix WorkingMatrixB = Matrix.Eye(Nrows, Ncols);
            for (iStep = imax - 1; iStep >= 0; iStep--)
            {
                Matrix VBtemp = WorkingMatrixB.SubMatrix(iStep, Nrows - 1, iStep, Ncols - 1);
                Vector Htemp = WorkingMatrixA.GetColumnVector(iStep).SubVector(iStep, Nrows - 1);
                VBtemp.RowHouseholder(Htemp);
                WorkingMatrixB.SetSubMatrix(iStep, Nrows - 1, iStep, Ncols - 1, VBtemp);
            }
            matrixU.Assign(WorkingMatrixB);

            Matrix WorkingMatrixC = Matrix.Identity(Ncols);
            for (iStep = qmat - 1; iStep >= 0; iStep--)
            {
                Matrix WVtemp = WorkingMatrixC.SubMatrix(iStep + 1, Ncols - 1, iStep + 1, Ncols - 1);
                Vector Htemp = WorkingMatrixH.GetRowVector(iStep).SubVector(iStep + 1, Ncols - 1);
                WVtemp.ColumnHouseholder(Htemp);
                WorkingMatrixC.SetSubMatrix(iStep + 1, Ncols - 1, iStep + 1, Ncols - 1, WVtemp);
            }
            matrixV.Assign(WorkingMatrixC.Transpose());
            matrixB.Assign(matrixU.Transpose() * this * matrixV);
        }

        /// <summary>
        /// This method performs Householder Bidiagonalization on an arbitrary matrix.
        /// Returns Matrices matrixU, matrixS and matrixV where
        ///         matrixU^T.this.matrixV = matrixS
        ///         
        /// Original Matrix parent along with matrixU and matrixV remain unchanged
        /// </summary>
        /// <param name="matrixU">
        /// First orthogonal matrix member in SVD decomposition
        /// </param>
        /// <param name="matrixV">
        /// Second orthogonal matrix member in SVD decomposition
        /// </param>
        public void HouseholderBidiagonalization(Matrix matrixU, Matrix matrixV)
        {
            int iStep, qmat, imax;

            // Same bounds as in Bidiagonalization: qmat limits the row reflections and imax limits
            // the column reflections.
            if (this.Nrows >= this.Ncols)
            {
                qmat = Ncols - 2;
                if (this.Nrows == this.Ncols)
                    imax = this.Ncols - 1;
                else
                    imax = this.Ncols;
            }
            else
            {
                imax = this.Nrows - 1;
                qmat = Nrows;
            }

            Matrix WorkingMatrixA = new Matrix(Nrows, Ncols);
            Matrix WorkingMatrixH = new Matrix(Nrows, Ncols);
            for (iStep = 0; iStep < imax; iStep++)
            {
                Vector Htemp = (this.GetColumnVector(iStep).SubVector(iStep, Nrows - 1)).HouseholderVector();
                // The Householder vector for step iStep is stored in column iStep of
                // WorkingMatrixA, so that U can be rebuilt afterwards by applying the reflections
                // in reverse order.
                WorkingMatrixA.SetSubMatrix(iStep, Nrows - 1, iStep, iStep, Htemp.ViewAsMatrix());
                Matrix WorkingMatrixUA = this.SubMatrix(iStep, Nrows - 1, iStep, Ncols - 1);
                WorkingMatrixUA.RowHouseholder(Htemp);
                this.SetSubMatrix(iStep, Nrows - 1, iStep, Ncols - 1, WorkingMatrixUA);
                if (iStep < qmat)
                {
                    Vector Htemp2 = (this.GetRowVector(iStep).SubVector(iStep + 1, Ncols - 1)).HouseholderVector();
                    // The row reflection vectors are stored in row iStep of WorkingMatrixH for the
                    // same reason, to rebuild V.
                    WorkingMatrixH.SetSubMatrix(iStep, iStep, iStep + 1, Ncols - 1, Htemp2.ViewAsMatrix().Transpose());
                    Matrix WorkingMatrixUA2 = this.SubMatrix(iStep, Nrows - 1, iStep + 1, Ncols - 1);
                    WorkingMatrixUA2.ColumnHouseholder(Htemp2);
                    this.SetSubMatrix(iStep, Nrows - 1, iStep + 1, Ncols - 1, WorkingMatrixUA2);
                }
            }
            // Special case when there are more columns than rows
            if (Ncols > Nrows)
            {
                Vector Htemp_extra = (this.GetRowVector(Nrows - 1).SubVector(Nrows, Ncols - 1)).HouseholderVector();
                WorkingMatrixH.SetSubMatrix(Nrows - 1, Nrows - 1, Nrows, Ncols - 1, Htemp_extra.ViewAsMatrix().Transpose());
                Matrix WorkingMatrixUA_extra = new Matrix(1, Ncols - Nrows);
                WorkingMatrixUA_extra = this.SubMatrix(Nrows - 1, Nrows - 1, Nrows, Ncols - 1);
                WorkingMatrixUA_extra.ColumnHouseholder(Htemp_extra);
                this.SetSubMatrix(Nrows - 1, Nrows - 1, Nrows, Ncols - 1, WorkingMatrixUA_extra);
            }

            Matrix WorkingMatrixB = Matrix.Identity(Nrows);
            // Applying the stored reflections from the last one to the first, starting from the
            // identity, gives the product H0 H1 ... without forming each reflection as a full
            // matrix.
            for (iStep = imax - 1; iStep >= 0; iStep--)
            {
                Matrix VBtemp = WorkingMatrixB.SubMatrix(iStep, Nrows - 1, iStep, Nrows - 1);
                Vector Htemp = WorkingMatrixA.GetColumnVector(iStep).SubVector(iStep, Nrows - 1);
                VBtemp.RowHouseholder(Htemp);
                WorkingMatrixB.SetSubMatrix(iStep, Nrows - 1, iStep, Nrows - 1, VBtemp);
            }
            matrixU.Assign(WorkingMatrixB);

            Matrix WorkingMatrixC = Matrix.Identity(Ncols);
            for (iStep = qmat - 1; iStep >= 0; iStep--)
            {
                if (iStep == Nrows - 1 && Nrows < Ncols)
                {
                    Matrix WVtemp = WorkingMatrixC.SubMatrix(Nrows - 1, Ncols - 1, Nrows, Ncols - 1);
                    Vector Htemp = new Vector(Ncols - Nrows);
                    Htemp = WorkingMatrixH.GetRowVector(Nrows - 1).SubVector(Nrows, Ncols - 1);
                    WVtemp.ColumnHouseholder(Htemp);
                    WorkingMatrixC.SetSubMatrix(Nrows - 1, Ncols - 1, Nrows, Ncols - 1, WVtemp);
                }
                else
                {
                    Matrix WVtemp = WorkingMatrixC.SubMatrix(iStep + 1, Ncols - 1, iStep + 1, Ncols - 1);
                    Vector Htemp = WorkingMatrixH.GetRowVector(iStep).SubVector(iStep + 1, Ncols - 1);
                    WVtemp.ColumnHouseholder(Htemp);
                    WorkingMatrixC.SetSubMatrix(iStep + 1, Ncols - 1, iStep + 1, Ncols - 1, WVtemp);
                }
            }
            matrixV.Assign(WorkingMatrixC.Transpose());
        }

        private void GolubBidiagonalization()
        {
            int imax;
            int qmat = m_ncols - 2;
            if (m_nrows == m_ncols)
                imax = m_ncols - 1;
            else
                imax = m_ncols;

            double cosAngle = 1.0;
            double sinAngle = 0.0;

            for (int k = 0; k < imax; k++)
            {
                for (int i = m_nrows - 1; i >= k + 1; i--)
                {
                    Matrix.CalculateGivensParameters(this[i - 1, k], this[i, k], ref cosAngle, ref sinAngle);
                    this.GivensPreMultiplication(i - 1, i, cosAngle, sinAngle, k, m_ncols - 1);
                }
                if (k < qmat)
                {
                    for (int j = m_ncols - 1; j >= k + 2; j--)
                    {
                        Matrix.CalculateGivensParameters(this[k, j - 1], this[k, j], ref cosAngle, ref sinAngle);
                        this.GivensPostMultiplication(j - 1, j, cosAngle, sinAngle, k, m_nrows - 1);
                    }
                }
            }
        }

        // Obtain Bidiagonal reduction of a matrix, with the matrix orthogonal transformation matrices being returned
        // in the parameters matrixU and matrixV
        public void Bidiagonalization(Matrix matrixU, Matrix matrixV)
        {
            int imax;
            int qmat;

            // For a wide matrix, only Nrows-1 column passes are possible, and the row passes run
            // up to the last row.
            if (m_nrows >= m_ncols)
            {
                qmat = m_ncols - 2;
                if (m_nrows == m_ncols)
                    imax = m_ncols - 1;
                else
                    imax = m_ncols;
            }
            else
            {
                imax = m_nrows - 1;
                qmat = m_nrows;
            }

            double cosAngle = 1.0;
            double sinAngle = 0.0;
            matrixU.Assign(Identity(m_nrows));
            matrixV.Assign(Identity(m_ncols));
            for (int k = 0; k < imax; k++)
            {
                for (int i = m_nrows - 1; i >= k + 1; i--)
                {
                    Matrix.CalculateGivensParameters(this[i - 1, k], this[i, k], ref cosAngle, ref sinAngle);
                    this.GivensPreMultiplication(i - 1, i, cosAngle, sinAngle, k, m_ncols-1);
                    // The update is limited to rows i-(k+1) through the end. Earlier rows of U are
                    // still identity in these columns.
                    matrixU.GivensPostMultiplication(i - 1, i, cosAngle, sinAngle, i-(k+1), m_nrows - 1);
                }
                if (k < qmat)
                {
                    for (int j = m_ncols - 1; j >= k+2; j--)
                    {
                        Matrix.CalculateGivensParameters(this[k, j - 1], this[k, j], ref cosAngle, ref sinAngle);
                        this.GivensPostMultiplication(j - 1, j, cosAngle, sinAngle, k, m_nrows - 1);
                        matrixV.GivensPostMultiplication(j - 1, j, cosAngle, sinAngle, j-(k+1), m_ncols - 1);
                    }
                }
            }

            // SPECIAL CASE
            if (m_ncols > m_nrows)
            {
                Vector hVect = new Vector(m_ncols - m_nrows + 1);
                hVect.Assign(GetRowVector(m_nrows - 1).SubVector(m_nrows - 1, m_ncols - 1).HouseholderVector());

                Matrix newZeroBlock = new Matrix(1, m_ncols - m_nrows + 1);
                newZeroBlock.Assign(this.SubMatrix(m_nrows - 1, m_nrows - 1, m_nrows - 1, m_ncols - 1));

                // Post-multiply newZeroBlock by householder vector to obtain a zero block
                newZeroBlock.ColumnHouseholder(hVect);
                this.SetSubMatrix(m_nrows - 1, m_nrows - 1, m_nrows - 1, m_ncols - 1, newZeroBlock);

                Matrix newVBlock = new Matrix(m_ncols - m_nrows + 1, m_ncols - m_nrows + 1);
                newVBlock.Assign(matrixV.SubMatrix(m_nrows - 1, m_ncols - 1, m_nrows - 1, m_ncols - 1));
                newVBlock.ColumnHouseholder(hVect);
                matrixV.SetSubMatrix(m_nrows - 1, m_ncols - 1, m_nrows - 1, m_ncols - 1, newVBlock);
            }
            //END OF SPECIAL CASE
        }

        private void Bidiagonalization()
        {
            int qmat;
            int imax;

            if (this.Nrows >= this.Ncols)
            {
                qmat = Ncols - 2;
                if (this.Nrows == this.Ncols)
                    imax = this.Ncols - 1;
                else
                    imax = this.Ncols;
            }
            else
            {
                imax = this.Nrows - 1;
                qmat = Nrows;
            }

            for (int k = 0; k < imax; k++)
            {
                Vector Htemp = (this.GetColumnVector(k).SubVector(k, Nrows - 1)).HouseholderVector();
                Matrix WorkingMatrixA = this.SubMatrix(k, Nrows - 1, k, Ncols - 1);
                WorkingMatrixA.RowHouseholder(Htemp);
                this.SetSubMatrix(k, Nrows - 1, k, Ncols - 1, WorkingMatrixA);
                if (k < qmat)
                {
                    Vector Htemp2 = (this.GetRowVector(k).SubVector(k + 1, Ncols - 1)).HouseholderVector();
                    Matrix WorkingMatrixA2 = this.SubMatrix(k, Nrows - 1, k + 1, Ncols - 1);
                    WorkingMatrixA2.ColumnHouseholder(Htemp2);
                    this.SetSubMatrix(k, Nrows - 1, k + 1, Ncols - 1, WorkingMatrixA2);
                }
            }
            // Special case when there are more columns than rows
            if (Ncols > Nrows)
            {
                Vector Htemp_extra = (this.GetRowVector(Nrows - 1).SubVector(Nrows, Ncols - 1)).HouseholderVector();
                Matrix WorkingMatrixA_extra = new Matrix(1, Ncols - Nrows);
                WorkingMatrixA_extra = this.SubMatrix(Nrows-1, Nrows-1, Nrows, Ncols - 1);
                WorkingMatrixA_extra.ColumnHouseholder(Htemp_extra);
                this.SetSubMatrix(Nrows - 1, Nrows - 1, Nrows, Ncols - 1, WorkingMatrixA_extra);
            }
        }

        /// <summary>
        /// Method to take a Golub-Kahan SVD step which is a version of
        /// the QR-algorithm on the input matrix in bidiagonal form
        /// </summary>
        /// <param name="U">
        /// Matrix in which output matrix U in svd decomposition is returned
        /// Special case: identity matrix
        /// </param>
        /// <param name="V">
        /// Matrix in which output matrix V in svd decomposition is returned
        /// </param>
        private void Golub_Kahan_SVD_step(Matrix U, Matrix V)
        {
            double aa, bb;
            double cosAngle = 1.0;
            double sinAngle = 0.0;
            aa = this[0, 0];
            bb = this[0, 1];
            Matrix WorkingMatrixU = Matrix.Identity(this.Nrows);
            Matrix WorkingMatrixV = Matrix.Identity(this.Ncols);

            for (int i = 0; i < Ncols - 1; i++)
            {
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                this.GivensPostMultiplication(i, i + 1, cosAngle, sinAngle);
                WorkingMatrixV.GivensPostMultiplication(i, i + 1, cosAngle, sinAngle);
                aa = this[i, i];
                bb = this[i + 1, i];
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                this.GivensPreMultiplication(i, i + 1, cosAngle, sinAngle);
                WorkingMatrixU.GivensPreMultiplication(i, i + 1, cosAngle, sinAngle);
                if (i < Ncols - 2)
                {
                    aa = this[i, i + 1];
                    bb = this[i, i + 2];
                }
            }
            V.Assign(WorkingMatrixV);
            U.Assign(WorkingMatrixU.Transpose());
        }

        private void Implicit_symmetric_QR_step(Matrix U)
        {
            double aa, bb;
            double cosAngle = 1.0;
            double sinAngle = 0.0;
            aa = this[0, 0];
            bb = this[1, 0];

            U.Assign(Matrix.Identity(this.Nrows));
            for (int i = 0; i < Ncols - 1; i++)
            {
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                // Givens rotations applied on each side of matrix
                this.GivensPostMultiplication(i, i + 1, cosAngle, sinAngle);
                U.GivensPostMultiplication(i, i + 1, cosAngle, sinAngle);
                this.GivensPreMultiplication(i, i + 1, cosAngle, sinAngle);
                U.GivensPreMultiplication(i, i + 1, cosAngle, sinAngle);
                if (i < Ncols - 2)
                {
                    aa = this[i, i+1];
                    bb = this[i, i+2];
                }
            }
        }
        /// <summary>
        /// This method does the same as Golub-Kahan SVD step but performs the tasks on a top-level submatrix
        /// where we know that we have split off singular submatrices
        /// </summary>
        /// <param name="U">
        /// Matrix in which output matrix U in svd decomposition is returned
        /// Special case: identity matrix
        /// </param>
        /// <param name="V">
        /// Matrix in which output matrix V in svd decomposition is returned
        /// </param>
        private void Golub_Kahan_partial_SVD_step(Matrix U, Matrix V, int p1, int p2, int j)
        {
            double aa, bb, cosAngle, sinAngle;
            cosAngle = 1.0;
            sinAngle = 0.0;
            aa = (this[p1, p1] * this[p1, p1] - (this[p2, p2] * this[p2, p2] + this[p2 - 1, p2] * this[p2 - 1, p2]));
            bb = (this[p1, p1] * this[p1, p1 + 1]);
            int k = p1;
            CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
            this.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
            V.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
            for (int j1 = 1; j1 <= j-1-p1; j1++)
            {
                k = p1 + j1-1;
                aa = this[k, k];
                bb = this[k + 1, k];
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                this.GivensPreMultiplication(k, k + 1, cosAngle, sinAngle);
                U.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);

                if (k + 2 < this.m_ncols)
                {
                    aa = this[k, (k + 1)];
                    bb = this[k, k + 2];
                    CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                    this.GivensPostMultiplication(k + 1, k + 2, cosAngle, sinAngle);
                    V.GivensPostMultiplication(k + 1, k + 2, cosAngle, sinAngle);
                }
            }
        }

        /// <summary>
        /// This method does the same as Golub-Kahan SVD step but performs the tasks on a top-level submatrix
        /// where we know that we have split off singular submatrices
        /// </summary>
        /// <param name="U">
        /// Matrix in which output matrix U in svd decomposition is returned
        /// Special case: identity matrix
        /// </param>
        /// <param name="V">
        /// Matrix in which output matrix V in svd decomposition is returned
        /// </param>
        private void Golub_Kahan_SVD_step3(Matrix U, Matrix V, int p1, int p2)
        {
            double aa, bb, cosAngle, sinAngle;
            cosAngle = 1.0;
            sinAngle = 0.0;
            // aa and bb give the first column of B^T B shifted by the trailing 2x2 value. This
            // starts the implicit Wilkinson-style chase.
            aa = (this[p1, p1] * this[p1, p1] - (this[p2, p2] * this[p2, p2] + this[p2 - 1, p2] * this[p2 - 1, p2]));
            bb = (this[p1, p1] * this[p1, p1 + 1]);
            for (int k = p1; k < p2; k++)
            {
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                // For k > p1, the bulge being removed sits one column to the left, so the column
                // range starts at k-1.
                int col1 = (k == p1) ? k : k - 1;
                int col2 = k + 1;
                this.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle, col1, col2);
                V.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);

                aa = this[k, k];
                bb = this[k + 1, k];
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                int row1 = k;
                // The row rotation may create fill at (k, k+2) except on the last step, so row2
                // extends one further while k < p2-1.
                int row2 = (k < p2 - 1) ? k + 2 : k + 1;
                this.GivensPreMultiplication(k, k + 1, cosAngle, sinAngle, row1, row2);
                U.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);

                // The next right rotation chases the new bulge at (k, k+2) against the
                // superdiagonal entry.
                if (k < p2 - 1)
                {
                    aa = this[k, k + 1];
                    bb = this[k, k + 2];
                }
            }
        }

        /// <summary>
        ///  Method that performs SVD iterations in the svd routine
        /// </summary>
        /// <param name="U">
        ///  Matrix U that is modified in the SVD decomposition. Returns as a 
        ///  pre-initialized identity matrix
        /// </param>
        /// <param name="V">
        ///  Matrix V that is modified in the SVD decomposition. Returns as a 
        ///  pre-initialized identity matrix
        /// </param>
        /// <param name="p1">
        /// Integer in the submatrix on which we perform the SVD iteration
        /// </param>
        /// <param name="p2">
        /// Integer in the submatrix on which we perform the SVD iteration
        /// </param>
        private void Golub_Kahan_SVD_step6(Matrix U, Matrix V, int p1, int p2)
        {
            double aa, bb;
            double cosAngle = 1.0;
            double sinAngle = 0.0;

            for (int k = p1; k < p2; k++)
            {
                aa = this[k, k];
                bb = this[k, k + 1];

                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                this.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle, k, k + 1);
                V.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
            }
            for (int k = p1; k < p2; k++)
            {
                aa = this[k, k];
                bb = this[k + 1, k];
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                this.GivensPreMultiplication(k, k + 1, cosAngle, sinAngle, k, k + 1);
                U.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
            }
        }

        /// <summary>
        ///  Method that performs SVD iterations in the svd routine
        /// </summary>
        /// <param name="U">
        ///  Matrix U that is modified in the SVD decomposition. Returns as a 
        ///  pre-initialized identity matrix
        /// </param>
        /// <param name="V">
        ///  Matrix V that is modified in the SVD decomposition. Returns as a 
        ///  pre-initialized identity matrix
        /// </param>
        private void Golub_Kahan_SVD_step5(Matrix U, Matrix V, int p1, int p2, Matrix Aitkens_matrix, ref int GKcount)
        {
            double aa, bb, cos_new;
            double cosAngle = 1.0;
            double sinAngle = 0.0;
            aa = (this[p1, p1] * this[p1, p1] - (this[p2, p2] * this[p2, p2] + this[p2 - 1, p2] * this[p2 - 1, p2]));
            bb = (this[p1, p1] * this[p1, p1 + 1]);
            GKcount++;
            for (int k = p1; k < p2; k++)
            {
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                int col1 = (k == p1) ? k : k - 1;
                int col2 = k + 1;
                this.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle, col1, col2);
                V.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                // lower Givens rotation
                aa = this[k, k];
                bb = this[k + 1, k];
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                // The rotation angle is taken as an arctangent, with ±pi/2 when the cosine is
                // exactly zero. This lets Aitken extrapolation act on angles across successive
                // calls.
                if (cosAngle == 0)
                    cos_new = (Math.PI / 2) * Math.Sign(sinAngle);
                else
                    cos_new = Math.Atan(sinAngle / cosAngle);
                // The first two calls only record angles, because Aitken's delta-squared formula
                // needs three successive values.
                if (GKcount == 1)
                    Aitkens_matrix[k, 0] = cos_new;
                else if (GKcount == 2)
                    Aitkens_matrix[k, 1] = cos_new;
                else
                {
                    // Apply Aitkens' delta squared process
                    double cosPrevprev = cos_new;
                    double diffVal1 = Aitkens_matrix[k, 1] - Aitkens_matrix[k, 0];
                    double diffVal2 = Aitkens_matrix[k, 0] - 2.0 * Aitkens_matrix[k, 1] + (cos_new);
                    // Extrapolation is skipped when either difference is negligible, so that the
                    // quotient does not divide by a near-zero value.
                    if (!(Math.Abs(diffVal1) < ZeroTolerance) && !(Math.Abs(diffVal2) < ZeroTolerance))
                    {
                        cos_new = Aitkens_matrix[k, 0] - (diffVal1 * diffVal1) / diffVal2;
                        cosAngle = Math.Cos(cos_new);
                        sinAngle = Math.Sin(cos_new);
                    }
                    // The history shifts by one: the oldest angle is dropped and the angle before
                    // extrapolation is kept.
                    Aitkens_matrix[k, 0] = Aitkens_matrix[k, 1];
                    Aitkens_matrix[k, 1] = cosPrevprev;
                }
                int row1 = k;
                int row2 = (k < p2 - 1) ? k + 2 : k + 1;
                this.GivensPreMultiplication(k, k + 1, cosAngle, sinAngle, row1, row2);
                U.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                if (k < p2 - 1)
                {
                    aa = this[k, k + 1];
                    bb = this[k, k + 2];
                }
            }
        }



        /// <summary>
        ///  Method that performs SVD iterations in the svd routine on the parent only
        /// </summary>
        /// <param name="p1">
        /// Integer in the submatrix on which we perform the SVD iteration
        /// </param>
        /// <param name="p2">
        /// Integer in the submatrix on which we perform the SVD iteration
        /// </param>
        private void Golub_Kahan_SVD_step3(int p1, int p2)
        {
            double aa, bb;
            double cosAngle = 1.0;
            double sinAngle = 0.0;
            aa = (this[p1, p1] * this[p1, p1] - (this[p2, p2] * this[p2, p2] + this[p2 - 1, p2] * this[p2 - 1, p2]));
            bb = (this[p1, p1] * this[p1, p1 + 1]);
            for (int k = p1; k < p2; k++)
            {
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                int col1 = (k == p1) ? k : k - 1;
                int col2 = k + 1;
                this.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle, col1, col2);
                aa = this[k, k];
                bb = this[k + 1, k];
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                int row1 = k;
                int row2 = (k < p2 - 1) ? k + 2 : k + 1;
                this.GivensPreMultiplication(k, k + 1, cosAngle, sinAngle, row1, row2);
                if (k < p2 - 1)
                {
                    aa = this[k, k + 1];
                    bb = this[k, k + 2];
                }
            }
        }

        /// <summary>
        /// This method does the same as Golub-Kahan SVD step but performs the tasks on a top-level submatrix
        /// where we know that we have split off singular submatrices
        /// </summary>
        /// <param name="U">
        /// Matrix in which output matrix U in svd decomposition is returned
        /// Special case: identity matrix
        /// </param>
        /// <param name="V">
        /// Matrix in which output matrix V in svd decomposition is returned
        /// </param>
        private void Golub_Kahan_SVD_step2(Matrix U, Matrix V)
        {
            double aa, bb;
            double cosAngle = 1.0;
            double sinAngle = 0.0;
            aa = (this[0, 0] * this[0, 0] - (this[Ncols - 1, Ncols - 1] * this[Ncols - 1, Ncols - 1] +
                this[Ncols - 2, Ncols - 1] * this[Ncols - 2, Ncols - 1]));
            bb = (this[0, 0] * this[0, 1]);

            for (int k = 0; k < Ncols - 1; k++)
            {
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                this.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                V.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                aa = this[k, k];
                bb = this[k + 1, k];
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                this.GivensPreMultiplication(k, k + 1, cosAngle, sinAngle);
                U.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                if (k < Ncols - 2)
                {
                    aa = this[k, (k + 1)];
                    bb = this[k, k + 2];
                }
            }
        }

        private void Golub_Kahan_SVD_step2()
        {
            double aa, bb;
            double cosAngle = 1.0;
            double sinAngle = 0.0;
            aa = (this[0, 0] * this[0, 0] - (this[Ncols - 1, Ncols - 1] * this[Ncols - 1, Ncols - 1] +
                this[Ncols - 2, Ncols - 1] * this[Ncols - 2, Ncols - 1]));
            bb = (this[0, 0] * this[0, 1]);

            for (int k = 0; k < Ncols - 1; k++)
            {
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                this.GivensPostMultiplication(k, k + 1, cosAngle, sinAngle);
                aa = this[k, k];
                bb = this[k + 1, k];
                CalculateGivensParameters(aa, bb, ref cosAngle, ref sinAngle);
                this.GivensPreMultiplication(k, k + 1, cosAngle, sinAngle);
                if (k < Ncols - 2)
                {
                    aa = this[k, (k + 1)];
                    bb = this[k, k + 2];
                }
            }
        }



        /// <summary>
        ///  An iterative solver for matrix equations of the form Ax =b
        /// </summary>
        /// <param name="b">
        ///  An input vector that is the right hand side of the equation
        /// </param>
        /// <param name="xo">
        ///  An input vector that is the first iterate
        /// </param>
        /// <param name="x">
        ///  The solution vector that is returned by the method
        /// </param>
        /// <returns>
        ///  Convergence status: int
        ///  1 -- converged
        ///  0 -- has not converged in the user specified number of iterations
        /// </returns>
        public int Jacobi(Vector b, Vector xo, Vector x)
		{
			if(m_ncols != b.Dim || m_nrows != x.Dim || m_ncols != xo.Dim)
				throw new System.InvalidOperationException("There is an incompatibility between input matrix and vector dimensions");

			if(m_nrows != m_ncols)
				throw new System.InvalidOperationException("The matrix is not square");

			// Variables
			int convergence, loop;
			int dim;
			Vector xiterate;

			// Technical variable initalisation
			loop = 1;
			dim = b.Dim;
			xiterate = new Vector(xo);
			
			//Iterate
			while(loop <= MaxNumberOfLoops)
			{
				// Jacobi iteration: every component uses only the previous iterate. The
				// zero-diagonal check comes after the off-diagonal sum has been built, and it
				// throws.
				for(int  i= 0; i<dim; i++)
				{
					double sum = 0.0;
					for(int j=0; j<dim; j++)
					{
						if(j !=i)
						{
							sum -= this[i, j]*xiterate[j];
						}
					}
					sum += b[i];
					if(Math.Abs(this[i, i]) < ZeroTolerance)
						throw new System.InvalidOperationException("A diagonal entry is zero");

					x[i] = sum/this[i, i];
				}
				
				// Convergence is tested on the absolute change between sweeps, not on the
				// residual.
				if(((x - xiterate).Modulus) < m_zero_tolerance) break;
				loop++;
				xiterate.Assign(x);
			}
			// loop exceeds the cap only when the break was never taken.
			if(loop > MaxNumberOfLoops)
				convergence = 0;
			else
				convergence = 1;
			return convergence;
        }

        /// <summary>
        ///  An iterative solver for matrix equations of the form Ax =b
        /// </summary>
        /// <param name="b">
        ///  An input vector that is the right hand side of the equation
        /// </param>
        /// <param name="xo">
        ///  An input vector that is the first iterate
        /// </param>
        /// <param name="x">
        ///  The solution vector that is returned by the method
        /// </param>
        /// <returns>
        ///  Convergence status: int
        ///  1 -- converged
        ///  0 -- has not converged in the user specified number of iterations
        /// </returns>
        public int GaussSeidel(Vector b, Vector xo, Vector x)

		{
			if(m_ncols != b.Dim || m_nrows != x.Dim || m_ncols != xo.Dim)
				throw new System.InvalidOperationException("There is an incompatibility between input matrix and vector dimensions");

			if(m_nrows != m_ncols)
				throw new System.InvalidOperationException("The matrix is not square");

			// Variables
			int convergence, loop;
			int dim;
			Vector xiterate;

			// Technical variable initalisation
			loop = 1;
			dim = b.Dim;
			xiterate = new Vector(xo);
				
			//Iterate
			while(loop <= MaxNumberOfLoops)
			{
				for(int  i=0; i<dim; i++)
				{
					double sum = 0.0;
					double sum1 = 0.0;
					double sum2 = 0.0;
					// Gauss-Seidel uses components already updated in this sweep (x[j] for j < i)
					// and previous components for the rest.
					for(int j=0; j<i; j++)
					{
						sum1 -=  this[i, j]*x[j];
					}
					for(int j=i+1; j<dim; j++)
					{
						sum2 -=  this[i, j]*xiterate[j];
					}		
					sum = sum1 + sum2 + b[i];
					if(Math.Abs(this[i, i]) < ZeroTolerance)
						throw new System.InvalidOperationException("A diagonal entry is zero");
				
					x[i] = sum/this[i, i];
				}
				
				if(((x - xiterate).Modulus) < m_zero_tolerance) break;
				loop++;
				xiterate.Assign(x);
			}
			if(loop > MaxNumberOfLoops)
				convergence = 0;
			else
				convergence = 1;
			return convergence;
        
        }

        /// <summary>
        ///  An iterative solver for matrix equations of the form Ax =b
        /// </summary>
        /// <param name="b">
        ///  An input vector that is the right hand side of the equation
        /// </param>
        /// <param name="xo">
        ///  An input vector that is the first iterate
        /// </param>
        /// <param name="x">
        ///  The solution vector that is returned by the method
        /// </param>
        /// <returns>
        ///  Convergence status: int
        ///  1 -- converged
        ///  0 -- has not converged in the user specified number of iterations
        /// </returns>
        public int SymmetricOverRelaxation(Vector b, Vector xo, double  w, Vector x)

		{
			if(m_ncols != b.Dim || m_nrows != x.Dim || m_ncols != xo.Dim)
				throw new System.InvalidOperationException("There is an incompatibility between input matrix and vector dimensions");

			if(m_nrows != m_ncols)
				throw new System.InvalidOperationException("The matrix is not square");

			// Variables
			int convergence, loop;
			int dim;
			Vector xiterate;
			
			// Technical variable initalisation
			loop = 1;
			dim = b.Dim;
			xiterate = new Vector(xo);
		
			//Iterate
			while(loop <= MaxNumberOfLoops)
			{
				// Conduct Jacobi over relaxation of framework
				for(int  i= 0; i<dim; i++)
				{
					double sum = 0.0;
					double sum1 = 0.0;
					double sum2 = 0.0;
					for(int j=0; j<i;j++)
					{
						sum1 -=  this[i, j]*x[j];
					}
					for(int j=i+1; j<dim; j++)
					{
						sum2 -=  this[i, j]*xiterate[j];
					}
					sum = sum1 + sum2 + b[i];
					if(Math.Abs(this[i, i]) < ZeroTolerance)
						throw new System.InvalidOperationException("A diagonal entry is zero");
				
					// With w = 1 this reduces to Gauss-Seidel. Values of w above 1 over-relax and
					// values below 1 under-relax.
					x[i] = (1-w)*xiterate[i] + w*sum/this[i, i];
				}
				
				if(((x - xiterate).Modulus) < m_zero_tolerance) break;
				loop++;
				xiterate.Assign(x);
			}
			if(loop > MaxNumberOfLoops)
				convergence = 0;
			else
				convergence = 1;

			return convergence;
        }

        /// <summary>
        ///  An iterative solver for the dominant eigenvalue-vector pair
        /// </summary>
        /// <param name="v">
        ///  Input vector that is the initial guess for the eigenvector of the pair: component is unit modulus vector
        /// </param>
        /// <param name="lambda">
        ///  Output estimate of the dominant eigenvalue of the parent matrix operand
        /// </param>
        /// <returns>
        ///  Convergence status: int
        ///  1 -- converged
        ///  0 -- has not converged in the user specified number of iterations
        /// </returns>
        public int FundamentalEigenPair(Vector v, ref double lambda)
		{
			int conv = 0;
			int i = 0;
			// Stage 1. Compute A-D
			Vector D = this.Diagonal;
			Matrix DD = Matrix.Identity(this.Nrows);
			DD.SetDiagonal(D);
			Matrix iDD = Matrix.Identity(this.Nrows);
			// This divides by each diagonal entry, so a zero diagonal gives infinity.
			for(int ii = 0; ii < this.Nrows; ii++) iDD[ii, ii] = 1.0/DD[ii, ii];
			Matrix AD = new Matrix(this.Nrows, this.Nrows);
			AD.Assign(DD - this);
            // Stage 2. Compute iDD.AD
            Matrix MatrixA =  iDD*AD;
			
			//Stage 3. Iterate the eigenvector estimate
			//	notes 
			//	1. l(k) = vT.A.v
			//	2. convergence flag conv either yes(1) or no(0)
            v.Assign(v.UnitVector);
            while (i <= MaxNumberOfLoops)
			{
				i++;
                lambda = v.Dot(this * v);
                Vector MatrixVtemp = (MatrixA + iDD * lambda)*v;
                Vector vNext = MatrixVtemp.UnitVector;
                if ((v-vNext).Modulus < ZeroTolerance) 
				{
					conv = 1;
					break;
				} 
                v.Assign(MatrixVtemp.UnitVector);
            }
			// Stage 4. Return convergence flag and eigenvector solution
			return conv;
        }

        /// <summary>
        /// Evaluates the Bezier curve at the parameter using de Casteljau's scheme, with one
        /// control point per row. Each row of points blends adjacent points of the row above.
        /// </summary>
        public Vector BezierCurve(double parameter)
        {
            if (this.Nrows < 2)
                throw new System.InvalidOperationException("There must be at least 2 points to compute a Bezier curve");
            if(this.Ncols < 3)
                throw new System.InvalidOperationException("The number of colums in the matrix must be at least 3");

            Vector[,] points = new Vector[this.Nrows, this.Nrows];
            double lambda;
            // Parameters outside [0, 1] are clamped, so the curve is never extrapolated.
            if (parameter < 0)
                lambda = 0.0;
            else if (parameter > 1)
                lambda = 1.0;
            else
                lambda = parameter;
            // Initialize first row of points matrix
            for (int j = 0; j < this.Nrows; j++)
                points[0, j] = this.GetRowVector(j);
            for (int i = 1; i <= this.Nrows-1; i++)
            {
                for (int j = 0; j <= this.Nrows-1 - i; j++)
                {
                    points[i, j] = (1 - lambda) * points[i - 1, j] + lambda * points[i - 1, j + 1];
                }
            }
            // The single point left after Nrows-1 blending rounds is the curve point.
            return points[this.Nrows - 1, 0];
        }

        public Vector BezierCurve(Vector weights, double parameter)
        {
            if (this.Nrows < 2)
                throw new System.InvalidOperationException("There must be at least 2 points to compute a Bezier curve");
            if (this.Ncols < 3)
                throw new System.InvalidOperationException("The number of colums in the matrix must be at least 3");
            if(this.Nrows != weights.Dim)
                throw new System.InvalidOperationException("The number of weights must equal the number of control points");

            Vector[,] points = new Vector[this.Nrows, this.Nrows];
            Matrix weightsMat = new Matrix(this.Nrows, this.Nrows);
            double lambda;
            if (parameter < 0)
                lambda = 0.0;
            else if (parameter > 1)
                lambda = 1.0;
            else
                lambda = parameter;
            // Initialize first row of points matrix
            for (int j = 0; j < this.Nrows; j++)
            {
                points[0, j] = this.GetRowVector(j);
                // Weights are taken as absolute values, so negative weights act like positive
                // ones. An all-zero weight vector is rejected because it would cause a division by
                // zero.
                weightsMat[0, j] = Math.Abs(weights[j]);
            }
            if (weightsMat.GetRowVector(0).Modulus < ZeroTolerance)
                throw new System.InvalidOperationException("All weights are zero");
            for (int i = 1; i <= this.Nrows - 1; i++)
            {
                for (int j = 0; j <= this.Nrows - 1 - i; j++)
                {
                    // The rational form blends the weights first and then divides each point's
                    // share by the new weight. For example, weights 1 and 3 at lambda 0.5 give
                    // weight 2, with shares 0.25 and 0.75.
                    weightsMat[i, j] = (1 - lambda) * weightsMat[i - 1, j] + lambda * weightsMat[i - 1, j + 1];
                    points[i, j] = (1 - lambda) * (weightsMat[i - 1, j] / weightsMat[i, j])* points[i - 1, j] 
                        + lambda * (weightsMat[i - 1, j + 1] / weightsMat[i, j]) * points[i - 1, j + 1];
                }
            }
            return points[this.Nrows - 1, 0];
        }


        public Vector BezierCurve(double parameter, Matrix left, Matrix right)
        {
            if (this.Nrows < 2)
                throw new System.InvalidOperationException("There must be at least 2 points to compute a Bezier curve");
            if (this.Ncols < 3)
                throw new System.InvalidOperationException("The number of colums in the matrix must be at least 3");
            if (this.Nrows != left.Nrows || this.Nrows != right.Nrows || this.Ncols != left.Ncols || this.Ncols != right.Ncols)
                throw new System.InvalidOperationException("Dimensions of left or right matrix do not agree with those of the parent");

            Vector[,] points = new Vector[this.Nrows, this.Nrows];
            double lambda;
            if (parameter < 0)
                lambda = 0.0;
            else if (parameter > 1)
                lambda = 1.0;
            else
                lambda = parameter;
            // Initialize first row of points matrix
            for (int j = 0; j < this.Nrows; j++)
                points[0, j] = this.GetRowVector(j);
            for (int i = 1; i <= this.Nrows - 1; i++)
            {
                for (int j = 0; j <= this.Nrows - 1 - i; j++)
                {
                    points[i, j] = (1 - lambda) * points[i - 1, j] + lambda * points[i - 1, j + 1];
                }
            }
            // The left edge of the triangle gives the control points of the sub-curve on [0,
            // lambda], and the right edge gives those on [lambda, 1].
            for (int j = 0; j <= this.Nrows-1; j++)
                left.SetRowVector(j, points[j, 0]);
            for (int j = 0; j <= this.Nrows-1; j++)
                right.SetRowVector(j, points[this.Nrows - 1 - j, j]);
            return points[this.Nrows - 1, 0];
        }

        public Vector BezierCurve(double parameter, Vector weights, Vector weightsLeft, Matrix left, 
            Vector weightsRight, Matrix right)
        {
            if (this.Nrows < 2)
                throw new System.InvalidOperationException("There must be at least 2 points to compute a Bezier curve");
            if (this.Ncols < 3)
                throw new System.InvalidOperationException("The number of colums in the matrix must be at least 3");
            if (this.Nrows != left.Nrows || this.Nrows != right.Nrows || 
                this.Ncols != left.Ncols || this.Ncols != right.Ncols ||
                this.Nrows != weightsLeft.Dim || this.Nrows != weightsRight.Dim )
                throw new System.InvalidOperationException("Dimensions of left or right matrix or vector do not agree with those of the parent");
            if (this.Nrows != weights.Dim)
                throw new System.InvalidOperationException("The number of weights must equal the number of control points");

            Vector[,] points = new Vector[this.Nrows, this.Nrows];
            Matrix weightsMat = new Matrix(this.Nrows, this.Nrows);
            double lambda;
            if (parameter < 0)
                lambda = 0.0;
            else if (parameter > 1)
                lambda = 1.0;
            else
                lambda = parameter;
            // Initialize first row of points matrix
            for (int j = 0; j < this.Nrows; j++)
            {
                points[0, j] = this.GetRowVector(j);
                weightsMat[0, j] = Math.Abs(weights[j]);
            }
            if (weightsMat.GetRowVector(0).Modulus < ZeroTolerance)
                throw new System.InvalidOperationException("All weights are zero");
            
            for (int i = 1; i <= this.Nrows - 1; i++)
            {
                for (int j = 0; j <= this.Nrows - 1 - i; j++)
                {
                    weightsMat[i, j] = (1 - lambda) * weightsMat[i - 1, j] + lambda * weightsMat[i - 1, j + 1];
                    points[i, j] = (1 - lambda) * (weightsMat[i - 1, j] / weightsMat[i, j])*points[i - 1, j]
                        + lambda * (weightsMat[i - 1, j + 1] / weightsMat[i, j]) * points[i - 1, j + 1];
                }
            }
            for (int j = 0; j <= this.Nrows-1; j++)
            {
                left.SetRowVector(j, points[j, 0]);
                weightsLeft[j] = weightsMat[j, 0];
            }
            for (int j = 0; j <= this.Nrows-1; j++)
            {
                right.SetRowVector(j, points[this.Nrows - 1 - j, j]);
                weightsRight[j] = weightsMat[this.Nrows - 1 - j, j];
            }
            return points[this.Nrows - 1, 0];
        }

        /// <summary>
        ///  This method performs Golub-Kahan SVD with Jacobi iterations. Note that
        ///  this method does not operate on the parent Matrix.
        /// </summary>
        /// <param name="matrixU">
        ///  Calculated U Matrix returned as a reference parameter
        /// </param>
        /// <param name="matrixS">
        ///  Calcualted S matrix (having only diagonal entries that are non-zero)
        ///  returned as a reference parameter
        /// </param>
        /// <param name="matrixV">
        ///  Calcualte V matrix returned as a reference parameter
        /// </param>
        /// <returns>
        ///  Convergence status: int
        ///  1 -- converged
        ///  0 -- has not converged in the user specified number of iterations
        /// </returns>
        public int JacobiSVD(Matrix matrixU, Matrix matrixS, Matrix matrixV)
        {
            // Variables
            int k;
            Matrix matrA, matrU, matrV;

            if (this.Nrows < this.Ncols)
            {
                k = this.Nrows;
                matrA = new Matrix(this.Transpose());
                matrU = Matrix.Identity(this.Ncols);
                matrV = Matrix.Identity(this.Nrows);
            }
            else
            {
                k = this.Ncols;
                matrA = new Matrix(this);
                matrU = Matrix.Identity(this.Nrows);
                matrV = Matrix.Identity(this.Ncols);
            }
   
            // SVD calculation - step 1
            if (!matrA.IsBidiagonal())
            {
                matrA.HouseholderBidiagonalization(matrU, matrV);
            }
            // SVD calculation - step 2
            int converged = 0;
            int loopCount = 0;
            while (converged == 0 && loopCount < MaxNumberOfLoops)
            {
                // Each iteration rotates the 2x2 subproblem with the largest off-diagonal entry.
                // The loop stops once that entry falls below ZeroTolerance, or at the loop cap.
                converged = Matrix.JacobiSVDIteration(matrU, matrA, matrV);
                loopCount++;
            }
            // SVD calculation - step 3
            for (int i = 0; i < k; i++)
            {
                if (matrA[i, i] < 0.0)
                {
                    matrA[i, i] = -1.0 * matrA[i, i];
                    for (int j = 0; j < k; j++)
                    {
                        matrV[j, i] = -1.0 * matrV[j, i];
                    }
                }
            }
            Vector sValues = new Vector(matrA.Diagonal);
            int[] indexes = new int[k];
            Vector orderedValues = new Vector(k);
            // Store orderedValues
            orderedValues = sValues.Sort(indexes);
            matrA.SetDiagonal(orderedValues);
            Matrix stParamU = new Matrix(matrU);
            Matrix stParamV = new Matrix(matrV);
            // Store new ordering of U, and V columns according to indexes of diagonal ordering in S
            for (int i = 0; i < k; i++)
            {
                matrU.SetColumnVector(indexes[i], stParamU.GetColumnVector(i));
                matrV.SetColumnVector(indexes[i], stParamV.GetColumnVector(i));
            }
            // Final diagonal matrix S output
            if (this.Nrows < this.Ncols)
            {
                matrixS.Assign((matrA).Transpose());
                matrixU.Assign(matrV);
                matrixV.Assign(matrU);
            }
            else
            {
                matrixS.Assign(matrA);
                matrixU.Assign(matrU);
                matrixV.Assign(matrV);
            }
            if (loopCount >= MaxNumberOfLoops)
                return 0;
            else
                return 1;
        }
        private int JacobiSVD2(Matrix matrixU, Matrix matrixS, Matrix matrixV)
        {
            // Variables
            int k;
            Matrix matrA, matrU, matrV;
            int returnVal = 1;

            if (this.Nrows < this.Ncols)
            {
                k = this.Nrows;
                matrA = new Matrix(this.Transpose());
                matrU = Matrix.Identity(this.Ncols);
                matrV = Matrix.Identity(this.Nrows);
            }
            else
            {
                k = this.Ncols;
                matrA = new Matrix(this);
                matrU = Matrix.Identity(this.Nrows);
                matrV = Matrix.Identity(this.Ncols);
            }
            // SVD calculation - step 1
            if (!matrA.IsBidiagonal())
            {
                matrA.Bidiagonalization(matrU, matrV);
            }
            for (int i = 0; i < matrA.Ncols; i++)
            {
                for (int j = i + 1; j < matrA.Ncols; j++)
                {
                    if (Math.Abs(matrA[i, j]) > ZeroTolerance)
                    {
                        double a = matrA[i, i];
                        double b = matrA[i, j];
                        double s = matrA[j, i];
                        double c = matrA[j, j];
                        Matrix testMatrix = new Matrix(2, 2);
                        testMatrix[0, 0] = a;
                        testMatrix[0, 1] = b;
                        testMatrix[1, 0] = s;
                        testMatrix[1, 1] = c;
                        
                        double testVal = ZeroTolerance;
                        double cosAngle1 = 1.0, sinAngle1 = 0.0;

                        // First rotation (only for unsymmetric 2x2 submatrices)
                        if (!(Math.Abs(b - s) < testVal))
                        {
                            double modVal = Math.Sqrt((a + c) * (a + c) + (b - s) * (b - s));
                            sinAngle1 = (b - s) / modVal;
                            cosAngle1 = (a + c) / modVal;
                        }
                        testMatrix.GivensPreMultiplication(0, 1, cosAngle1, sinAngle1);
                        int iStat1, jStat1;
                        iStat1 = i;
                        if (j == matrA.Ncols - 1)
                            jStat1 = j;
                        else
                            jStat1 = j + 1;
                        matrA.GivensPreMultiplication(i, j, cosAngle1, sinAngle1, iStat1, jStat1);
                        matrU.GivensPostMultiplication(i, j, cosAngle1, sinAngle1);

                        // Second rotations (arbitrary case)
                        double cosAngle2 = 0.0, sinAngle2 = 0.0;
                        if (Math.Abs(testMatrix[0, 1]) < testVal)
                        {
                            cosAngle2 = 1.0;
                            sinAngle2 = 0.0;
                        }
                        else
                        {
                            double tVal = (testMatrix[1, 1] - testMatrix[0, 0]) / (2.0 * testMatrix[0, 1]);
                            double sgnVal = Math.Sign(tVal); 
                            tVal = sgnVal / (Math.Abs(tVal) + Math.Sqrt(1.0 + tVal * tVal));
                            cosAngle2 = 1.0 / Math.Sqrt(tVal * tVal + 1.0);
                            sinAngle2 = tVal * cosAngle2;
                        }
                        matrA.GivensPreMultiplication(i, j, cosAngle2, sinAngle2, iStat1, jStat1);
                        matrU.GivensPostMultiplication(i, j, cosAngle2, sinAngle2);
                        matrA.GivensPostMultiplication(i, j, cosAngle2, sinAngle2, i, j);
                        matrV.GivensPostMultiplication(i, j, cosAngle2, sinAngle2);
                    }
                }
            }
            for (int i = 0; i < k; i++)
            {
                if (matrA[i, i] < 0.0)
                {
                    matrA[i, i] = -1.0 * matrA[i, i];
                    for (int j = 0; j < k; j++)
                    {
                        matrV[j, i] = -1.0 * matrV[j, i];
                    }
                }
            }
            Vector sValues = new Vector(matrA.Diagonal);
            int[] indexes = new int[k];
            Vector orderedValues = new Vector(k);
            // Store orderedValues
            orderedValues = sValues.Sort(indexes);
            matrA.SetDiagonal(orderedValues);
            Matrix stParamU = new Matrix(matrU);
            Matrix stParamV = new Matrix(matrV);
            // Store new ordering of U, and V columns according to indexes of diagonal ordering in S
            for (int i = 0; i < k; i++)
            {
                matrU.SetColumnVector(indexes[i], stParamU.GetColumnVector(i));
                matrV.SetColumnVector(indexes[i], stParamV.GetColumnVector(i));
            }
            // Final diagonal matrix S output
            if (this.Nrows < this.Ncols)
            {
                matrixS.Assign((matrA).Transpose());
                matrixU.Assign(matrV);
                matrixV.Assign(matrU);
            }
            else
            {
                matrixS.Assign(matrA);
                matrixU.Assign(matrU);
                matrixV.Assign(matrV);
            }
            return returnVal;
        }
        private void GolubPartitioning(ref int p, ref int b, ref int q)
        {
            int cnt1;
            for (int i = 0; i < m_ncols - 1; i++)
            {
                // Superdiagonal entries that are negligible relative to their diagonal neighbours
                // are set to zero, which splits the bidiagonal matrix.
                if (Math.Abs(this[i, i + 1]) <= m_zero_tolerance * (Math.Abs(this[i, i]) + Math.Abs(this[i + 1, i + 1])))
                {
                    this[i, i + 1] = 0.0;
                }
            }
            // q counts trailing columns whose superdiagonal is zero, so those singular values have
            // already converged. When the scan reaches column 0, both of the first two columns
            // count, which is why 2 is added.
            if (m_ncols == 1)
                q = 1;
            else
                q = 0;
            for (cnt1 = m_ncols - 2; cnt1 >= 0; cnt1--)
            {
                if (Math.Abs(this[cnt1, cnt1 + 1]) > m_zero_tolerance)
                {
                    break;
                }
                else
                {
                    if (cnt1 == 0)
                        q = q + 2;
                    else
                        q = q + 1;
                }
            }
            // b is the length of the unreduced block that ends just above the converged tail, and
            // p is the number of leading columns before that block. The active block is therefore
            // rows and columns p..p+b-1.
            b = 0;
            for (int i = m_ncols - q - 1; i > 0; i--)
            {
                if (Math.Abs(this[i - 1, i]) < m_zero_tolerance)
                {
                    b = b + 1;
                    break;
                }
                else
                {
                    if (i == 1)
                        b = b + 2;
                    else
                        b = b + 1;
                }
            }
            p = m_ncols - b - q;
        }

        private void GolubPartitioningNew(ref int p, ref int b, ref int q)
        {
            int k1;
            for (int i = m_ncols - q - 2; i >= 0; i--)
            {
                if (Math.Abs(this[i, i + 1]) <= m_zero_tolerance * (Math.Abs(this[i, i]) + Math.Abs(this[i + 1, i + 1])))
                {
                    this[i, i + 1] = 0.0;
                }
            }
            for (k1 = m_ncols - q - 2; k1 >= 0; k1--)
            {
                if (Math.Abs(this[k1, k1 + 1]) > m_zero_tolerance)
                    break;
                else
                {
                    if (k1 == 0)
                        q = q + 2;
                    else
                        q = q + 1;
                }
            }
            b = 0;
            for (int i = m_ncols - q - 1; i > 0; i--)
            {
                if (Math.Abs(this[i - 1, i]) < m_zero_tolerance)
                {
                    b = b + 1;
                    break;
                }
                else
                {
                    if (i == 1)
                        b = b + 2;
                    else
                        b = b + 1;
                }
            }
            p = m_ncols - b - q;
        }

        // One iteration of the Jacobi SVD - 2d symmetric problem SVD performed on submatrix
        // with largest off-diagonal entry.
        private static int JacobiSVDIteration(Matrix U, Matrix S, Matrix V)
        {
            int converged = 0;
            int m = S.Nrows;
            int p = S.Ncols;

            if (S.Ncols > 1)
            {
                Matrix tempU = Matrix.Identity(m);
                Matrix tempV = Matrix.Identity(p);
                // Find max
                double maxOffDiagVal = -1.0e+12;
                int col1Val = 0;
                int col2Val = 0;
                for (int i = 0; i < p; i++)
                {
                    for (int j = 0; j < p; j++)
                    {
                        if (Math.Abs(S[i, j]) > maxOffDiagVal && i != j)
                        {
                            maxOffDiagVal = Math.Abs(S[i, j]);
                            col1Val = i;
                            col2Val = j;
                        }
                    }
                }
                if (Math.Abs(S[col1Val, col2Val]) < ZeroTolerance)
                    converged = 1;
                else
                {
                    double a = S[col1Val, col1Val];
                    double b = S[col1Val, col2Val];
                    double c = S[col2Val, col1Val];
                    double d = S[col2Val, col2Val];

                    Matrix testMatrix = new Matrix(2, 2);
                    testMatrix[0, 0] = a;
                    testMatrix[0, 1] = b;
                    testMatrix[1, 0] = c;
                    testMatrix[1, 1] = d;

                    double testVal = ZeroTolerance;
                    double cosAngle1 = 1.0, sinAngle1 = 0.0;

                    // First rotation (only for unsymmetric 2x2 submatrices)
                    if (!(Math.Abs(b - c) < testVal))
                    {
                        double modVal = Math.Sqrt((a + d) * (a + d) + (b - c) * (b - c));
                        sinAngle1 = (b-c) / modVal;
                        cosAngle1 = (a + d) / modVal;
                    }
                    testMatrix.GivensPreMultiplication(0, 1, cosAngle1, sinAngle1);
                    S.GivensPreMultiplication(col1Val, col2Val, cosAngle1, sinAngle1);
                    tempU.GivensPreMultiplication(col1Val, col2Val, cosAngle1, sinAngle1);

                    // Second rotations (arbitrary case)
                    double cosAngle2 = 0.0, sinAngle2 = 0.0;
                    if (Math.Abs(testMatrix[0, 1]) < testVal)
                    {
                        cosAngle2 = 1.0;
                        sinAngle2 = 0.0;
                    }
                    else
                    {
                        // This is the classic symmetric Jacobi angle. The smaller-magnitude
                        // tangent root is used, so the rotation stays within ±45 degrees.
                        double tVal = (testMatrix[1, 1] - testMatrix[0, 0]) / (2.0 * testMatrix[0, 1]);
                        double sgnVal;
                        if (tVal >= 0.0)
                            sgnVal = 1.0;
                        else
                            sgnVal = -1.0;
                        double tanVal = sgnVal / (Math.Abs(tVal) + Math.Sqrt(1.0 + tVal * tVal));
                        cosAngle2 = 1.0 / Math.Sqrt(1.0 + tanVal * tanVal);
                        sinAngle2 = tanVal * cosAngle2;
                    }

                    S.GivensPreMultiplication(col1Val, col2Val, cosAngle2, sinAngle2);
                    tempU.GivensPreMultiplication(col1Val, col2Val, cosAngle2, sinAngle2);
                    S.GivensPostMultiplication(col1Val, col2Val, cosAngle2, sinAngle2);
                    tempV.GivensPostMultiplication(col1Val, col2Val, cosAngle2, sinAngle2);

                    // The rotations are accumulated into the caller's U and V by full matrix
                    // products, so each iteration costs O(n^3).
                    V.Assign(V*tempV);
                    U.Assign(U*(tempU.Transpose()));
                }
            }
            else
            {
                converged = 1;
            }
            return converged;
        }

        public static int SVDIteration(Matrix U, Matrix S, Matrix V)
        {
            int iteration = 0;
            int p = S.Ncols;
            int qStat;
            int bStat, bStat2, qStat2;
            qStat2 = 0;
            bStat = 0;
            bStat2 = 0;
            // Function that applies column/row Givens rotations to upper bidiagonal matrix A
            S.GolubPartitioning(ref bStat, ref bStat2, ref qStat2);
            qStat = qStat2;

            // When q equals the column count, every superdiagonal entry is zero and the SVD
            // iteration has finished.
            if (qStat < p)
            {
                bool flag_breakLoop = false;
                for (int i = (bStat + bStat2 - 2); i >= (bStat); i--)
                {
                    // A zero diagonal entry inside the active block blocks the implicit step. That
                    // row's superdiagonal is instead rotated away against the later diagonals, and
                    // this pass skips the Golub-Kahan step.
                    if (Math.Abs(S[i, i]) < m_zero_tolerance)
                    {
                        flag_breakLoop = true;
                        for (int j = i + 1; j <= (bStat + bStat2 - 1); j++)
                        {
                            double cos1Angle1 = 1.0, sin1Angle1 = 0.0;
                            Matrix.CalculateGivensParameters(S[j, j], S[i, j], ref cos1Angle1, ref sin1Angle1);
                            // Premultiply updated U matrix members
                            S.GivensPreMultiplication(j, i, cos1Angle1, sin1Angle1, j, (bStat + bStat2 - 1));

                            U.GivensPostMultiplication(j, i, cos1Angle1, sin1Angle1);
                        }
                        break;
                    }
                }

                if (!flag_breakLoop)
                {
                    S.Golub_Kahan_SVD_step3(U, V, bStat, bStat + bStat2 - 1);
                }
            }
            else
            {
                iteration = 1;
            }
            return iteration;
        }

        private static int SVD2Iteration(Matrix U, Matrix S, Matrix V, Matrix Aitkens_matrix, ref int GKcount)
        {
            int iteration = 0;
            int p = S.Ncols;
            int qStat;
            int bStat, bStat2, qStat2;
            qStat2 = 0;
            bStat = 0;
            bStat2 = 0;
            // Function that applies column/row Givens rotations to upper bidiagonal matrix A
            S.GolubPartitioning(ref bStat, ref bStat2, ref qStat2);
            qStat = qStat2;

            if (qStat < p)
            {
                bool flag_breakLoop = false;
                for (int i = (bStat + bStat2 - 2); i >= (bStat); i--)
                {
                    if (Math.Abs(S[i, i]) < m_zero_tolerance)
                    {
                        flag_breakLoop = true;
                        for (int j = i + 1; j <= (bStat + bStat2 - 1); j++)
                        {
                            double cos1Angle1 = 1.0, sin1Angle1 = 0.0;
                            Matrix.CalculateGivensParameters(S[j, j], S[i, j], ref cos1Angle1, ref sin1Angle1);
                            // Premultiply updated U matrix members
                            S.GivensPreMultiplication(j, i, cos1Angle1, sin1Angle1, j, (bStat + bStat2 - 1));

                            U.GivensPostMultiplication(j, i, cos1Angle1, sin1Angle1);
                        }
                        break;
                    }
                }

                if (!flag_breakLoop)
                {
                    S.Golub_Kahan_SVD_step5(U, V, bStat, bStat + bStat2 - 1, Aitkens_matrix, ref GKcount);
                }
            }
            else
            {
                iteration = 1;
            }
            return iteration;
        }


        private static int SVDIterationNewGolub(Matrix U, Matrix S, Matrix V, ref int q)
        {
            int iteration = 0;
            int p = S.Ncols;
            int bStat, bStat2;
            bStat = 0;
            bStat2 = 0;
            // Function that applies column/row Givens rotations to upper bidiagonal matrix A
            S.GolubPartitioningNew(ref bStat, ref bStat2, ref q);
            // Look for splits in the bidiagonal form of the matrix
            if (q < p)
            {
                bool flag_breakLoop = false;
                for (int i = (bStat + bStat2 - 2); i >= (bStat); i--)
                {
                    if (Math.Abs(S[i, i]) < m_zero_tolerance)
                    {
                        flag_breakLoop = true;
                        for (int j = i + 1; j <= (bStat + bStat2 - 1); j++)
                        {
                            double cos1Angle1 = 1.0, sin1Angle1 = 0.0;
                            Matrix.CalculateGivensParameters(S[j, j], S[i, j], ref cos1Angle1, ref sin1Angle1);
                            // Premultiply updated U matrix members
                            S.GivensPreMultiplication(j, i, cos1Angle1, sin1Angle1, j, (bStat + bStat2 - 1));

                            U.GivensPostMultiplication(j, i, cos1Angle1, sin1Angle1);
                        }
                        break;
                    }
                }

                if (!flag_breakLoop)
                {
                    S.Golub_Kahan_SVD_step3(U, V, bStat, bStat + bStat2 - 1);
                }
            }
            else
            {
                iteration = 1;
            }
            return iteration;
        }

        private int SVDIteration()
        {
            int iteration = 0;
            int p = this.Ncols;
            int qStat;
            int bStat, bStat2, qStat2;
            qStat2 = 0;
            bStat = 0;
            bStat2 = 0;
            // Function that applies column/row Givens rotations to upper bidiagonal matrix A
            this.GolubPartitioning(ref bStat, ref bStat2, ref qStat2);
            qStat = qStat2;

            if (qStat < p)
            {
                bool flag_breakLoop = false;
                for (int i = (bStat + bStat2 - 2); i >= (bStat); i--)
                {
                    if (Math.Abs(this[i, i]) < m_zero_tolerance)
                    {
                        flag_breakLoop = true;
                        for (int j = i + 1; j <= (bStat + bStat2 - 1); j++)
                        {
                            double cos1Angle1 = 1.0, sin1Angle1 = 0.0;
                            Matrix.CalculateGivensParameters(this[j, j], this[i, j], ref cos1Angle1, ref sin1Angle1);
                            // Premultiply updated U matrix members
                            this.GivensPreMultiplication(j, i, cos1Angle1, sin1Angle1, j, 
                                (bStat + bStat2 - 1));
                        }
                        break;
                    }
                }

                if (!flag_breakLoop)
                {
                    this.Golub_Kahan_SVD_step3(bStat, bStat + bStat2 - 1);
                }
            }
            else
            {
                iteration = 1;
            }
            return iteration;
        }


        /// <summary>
        /// Method that determines an SVD decomposition of the 
        /// parent matrix operand using QR decomposition
        /// (Jacoby transformations) - no optimisations present
        /// </summary>
        /// <param name="matrixU">
        /// An output matrix U from the decomposition
        /// </param>
        /// <param name="matrixS">
        /// A diagonal matrix from the decomposition
        /// </param>
        /// <param name="matrixV">
        /// An output matrix V from the decomposition
        /// </param>
        /// <returns>
        /// int SVD method convergnece flag - value "1" indicates convergence, and value
        /// "0" indicates convergence failure
        /// </returns>
        public int SVD(Matrix matrixU, Matrix matrixS, Matrix matrixV)
        {
            // Every licensed entry point checks the static unlocked flag once and caches the
            // result for later calls.
            if (!unlocked)
                unlocked = Determine_if_registered();
            if (!unlocked)
                throw new System.InvalidOperationException("You do not have the license to perform this operation");

            int imax;
            Matrix matrA, matrU, matrV;

            // A wide matrix is processed through its transpose so that the iteration always works
            // on a tall or square bidiagonal matrix.
            if (this.Nrows < this.Ncols)
            {
                imax = this.Nrows;
                matrA = new Matrix(this.Transpose());
                matrU = Matrix.Identity(this.Ncols);
                matrV = Matrix.Identity(this.Nrows);
            }
            else
            {
                imax = this.Ncols;
                matrA = new Matrix(this);
                matrU = Matrix.Identity(this.Nrows);
                matrV = Matrix.Identity(this.Ncols);
            }

            // SVD calculation - step 1
            if (!matrA.IsBidiagonal())
            {
                matrA.Bidiagonalization(matrU, matrV);
            }
            // SVD calculation - step 2
            int converged = 0;
            int loopCount = 0;
            while (converged == 0 && loopCount < MaxNumberOfLoops)
            {
                converged = SVDIteration(matrU, matrA, matrV);
                loopCount++;
            }
            // SVD calculation - step 3

            for (int i = 0; i < imax; i++)
            {
                if (matrA[i, i] < 0.0)
                {
                    matrA[i, i] = -1.0 * matrA[i, i];
                    for (int j = 0; j < imax; j++)
                    {
                        matrV[j, i] = -1.0 * matrV[j, i];
                    }
                }
            }
            Vector sValues = new Vector(matrA.Diagonal);
            int[] indexes = new int[imax];
            Vector orderedValues = new Vector(imax);
            // Store orderedValues
            orderedValues = sValues.Sort(indexes);
            matrA.SetDiagonal(orderedValues);
            Matrix stParamU = new Matrix(matrU);
            Matrix stParamV = new Matrix(matrV);
            // Store new ordering of U, and V columns according to indexes of diagonal ordering in S
            for (int i = 0; i < imax; i++)
            {
                matrU.SetColumnVector(indexes[i], stParamU.GetColumnVector(i));
                matrV.SetColumnVector(indexes[i], stParamV.GetColumnVector(i));
            }
            // Final diagonal matrix S output
            if (this.Nrows < this.Ncols)
            {
                matrixS.Assign((matrA).Transpose());
                matrixU.Assign(matrV);
                matrixV.Assign(matrU);
            }
            else
            {
                matrixS.Assign(matrA);
                matrixU.Assign(matrU);
                matrixV.Assign(matrV);
            }
            // A result of 0 means the loop cap was reached before every superdiagonal entry was
            // removed.
            if (loopCount >= m_max_no_iterations)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// Method that determines an SVD decomposition of the 
        /// parent matrix operand using QR decomposition
        /// (Jacoby transformations) - light form of the SVD
        /// method
        /// </summary>
        /// <param name="matrixU">
        /// An output matrix U from the decomposition
        /// </param>
        /// <param name="matrixS">
        /// A diagonal matrix from the decomposition
        /// </param>
        /// <param name="matrixV">
        /// An output matrix V from the decomposition
        /// </param>
        /// <returns>
        /// int SVD method convergnece flag - value "1" indicates convergence, and value
        /// "0" indicates convergence failure
        /// </returns>
        public int SVDLight(Matrix matrixU, Matrix matrixS, Matrix matrixV)
        {
            if (!unlocked)
                unlocked = Determine_if_registered();
            if (!unlocked)
                throw new System.InvalidOperationException("You do not have the license to perform this operation");

            int imax;
            Matrix matrA;

            if (this.Nrows >= this.Ncols)
            {
                imax = this.Ncols;
                matrixU.Assign(Matrix.Eye(this.Nrows, this.Ncols));
                matrixV.Assign(Matrix.Identity(this.Ncols));
                matrA = new Matrix(this);
            }
            else
            {
                imax = this.Nrows;
                matrixU.Assign(Matrix.Identity(this.Nrows));
                matrixV.Assign(Matrix.Eye(this.Ncols, this.Nrows));
                matrA = new Matrix(this.Transpose());
            }
            // SVD calculation - step 1
            if (this.Nrows >= this.Ncols)
            {
                if (!matrA.IsBidiagonal())
                {
                    matrA.BidiagonalizationLight2(matrixU, matrixV);                    
                }
            }
            else
            {
                if (!matrA.IsBidiagonal())
                {
                    matrA.BidiagonalizationLight2(matrixV, matrixU);
                }
            }
            // SVD calculation - step 2
            int converged = 0;
            int loopCount = 0;
            while (converged == 0 && loopCount < MaxNumberOfLoops)
            {
                if (this.Nrows >= this.Ncols)
                {
                    converged = SVDIteration(matrixU, matrA, matrixV);
                }
                else
                {
                    converged = SVDIteration(matrixV, matrA, matrixU);
                }
                loopCount++;
            }
            // SVD calculation - step 3
            if (this.Nrows >= this.Ncols)
            {
                for (int i = 0; i < imax; i++)
                {
                    if (matrA[i, i] < 0.0)
                    {
                        matrA[i, i] = -1.0 * matrA[i, i];
                        for (int j = 0; j < imax; j++)
                        {
                            matrixV[j, i] = -1.0 * matrixV[j, i];
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < imax; i++)
                {
                    if (matrA[i, i] < 0.0)
                    {
                        matrA[i, i] = -1.0 * matrA[i, i];
                        for (int j = 0; j < imax; j++)
                        {
                            matrixU[j, i] = -1.0 * matrixU[j, i];
                        }
                    }
                }
            }
            Vector sValues = new Vector(matrA.Diagonal);
            int[] indexes = new int[imax];
            Vector orderedValues = new Vector(imax);
            // Store orderedValues
            orderedValues = sValues.Sort(indexes);
            matrA.SetDiagonal(orderedValues);
            Matrix stParamU = new Matrix(matrixU);
            Matrix stParamV = new Matrix(matrixV);
            // Store new ordering of U, and V columns according to indexes of diagonal ordering in S
            for (int i = 0; i < imax; i++)
            {
                matrixU.SetColumnVector(indexes[i], stParamU.GetColumnVector(i));
                matrixV.SetColumnVector(indexes[i], stParamV.GetColumnVector(i));
            }
            // Final diagonal matrix S output
            if (this.Nrows >= this.Ncols)
            {
                matrixS.Assign((matrA).SubMatrix(0, this.Ncols - 1, 0, this.Ncols - 1));
            }
            else
            {
                matrixS.Assign((matrA).SubMatrix(0, this.Nrows - 1, 0, this.Nrows - 1));
            }
            if (loopCount >= m_max_no_iterations)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// A method that returns a vector solution of a linear
        /// system Ax=b using the SVD Light method
        /// </summary>
        /// <param name="b">
        /// Vector in linear system of equations
        /// </param>
        /// <param name="converged">
        /// convergence flag
        /// </param>
        /// <returns>
        /// Vector solution of system of linear equations
        /// </returns>
        public Vector SVDSolve(Vector b, ref int converged)
        {
            if (b.Dim != Nrows)
                throw new System.InvalidOperationException 
                    (" The dimensions of the linear system are incompatible ");

            int qq;
            Matrix U, V, Sigma;
            Vector solutionVector = new Vector(Ncols);
            // When one dimension is more than 5 times the other, the thin SVD is used, so U or V
            // is rectangular. For example, 100x10 qualifies (100 > 50), while 40x10 does not.
            if (Math.Max(Nrows, Ncols) > 5*Math.Min(Nrows, Ncols))
            {
                if (Nrows >= Ncols)
                {
                    Sigma = Matrix.Identity(Ncols);
                    U = Matrix.Eye(Nrows, Ncols);
                    V = Matrix.Identity(Ncols);
                }
                else
                {
                    U = Matrix.Identity(Nrows);
                    V = Matrix.Eye(Ncols, Nrows);
                    Sigma = Matrix.Identity(Nrows);
                }
                converged = this.SVDLight(U, Sigma, V);
            }
            else
            {
                U = Matrix.Identity(Nrows);
                V = Matrix.Identity(Ncols);
                Sigma = Matrix.Eye(Nrows, Ncols);
                converged = this.SVD(U, Sigma, V);
            }
            if (Ncols < Nrows)
                qq = Ncols;
            else
                qq = Nrows;
            // Solve linear system of equations
            for (int i = 0; i < qq; i++)
            {
                Vector tempOut = new Vector(Ncols);
                // Singular values at or below the tolerance are left out, which gives the
                // minimum-norm least-squares (pseudo-inverse) solution.
                if (Math.Abs(Sigma[i, i]) > m_zero_tolerance)
                {
                    // Each kept term adds (u_i . b / s_i) v_i to the solution.
                    tempOut.Assign((1.0 / Sigma[i, i]) * (U.GetColumnVector(i).Dot(b)) * V.GetColumnVector(i));
                    for (int j = 0; j < Ncols; j++)
                        solutionVector[j] = tempOut[j] + solutionVector[j];
                }
            }
            return solutionVector;
        }
        /// <summary>
        ///  Method that provides access to the singular values of a matrix
        /// </summary>
        /// <param name="singularValues"></param>
        /// <returns></returns>
        public int SingularValues(Vector singularValues)
        {
            if (!unlocked)
                unlocked = Determine_if_registered();
            if (!unlocked)
                throw new System.InvalidOperationException("You do not have the license to perform this operation");
            // Variables
            int imax;
            Matrix matrA;

            if (this.Nrows < this.Ncols)
            {
                imax = this.Nrows;
                matrA = new Matrix(this.Transpose());
            }
            else
            {
                imax = this.Ncols;
                matrA = new Matrix(this);
            }
            // SVD calculation - step 1
            matrA.GolubBidiagonalization();
            // SVD calculation - step 2
            int converged = 0;
            int loopCount = 0;
            while (converged == 0 && loopCount < MaxNumberOfLoops)
            {
                converged = matrA.SVDIteration();
                loopCount++;
            }
            // SVD calculation - step 3
            for (int i = 0; i < imax; i++)
            {
                if (matrA[i, i] < 0.0)
                {
                    matrA[i, i] = -1.0 * matrA[i, i];
                }
            }
            Vector sValues = new Vector(matrA.Diagonal);
            int[] indexes = new int[imax];
            Vector orderedValues = new Vector(imax);
            // Store orderedValues
            orderedValues = sValues.Sort(indexes);
            singularValues.Assign(orderedValues);
            if (loopCount >= m_max_no_iterations)
                return 0;
            else
                return 1;
        }
        private Vector SingularValues2(ref int converged)
        {
            if (!unlocked)
                unlocked = true;
            if (!unlocked)
                throw new System.InvalidOperationException("You do not have the license to perform this operation");
            // Variables
            int imax;
            Matrix identity_k;
            Matrix matrU, matrS, matrV;
            Matrix EyeZero;
            if (this.Nrows < this.Ncols)
            {
                imax = this.Nrows;

                identity_k = Matrix.Eye(Nrows, Nrows);
                matrU = Matrix.Identity(this.Nrows);
                matrS = Matrix.Identity(this.Nrows);
                matrV = Matrix.Eye(this.Nrows, this.Nrows);
                EyeZero = Matrix.Eye(Ncols, Nrows);
            }
            else
            {
                imax = this.Ncols;
                identity_k = new Matrix(Ncols, Ncols);
                identity_k.Assign(Matrix.Eye(Ncols, Ncols));
                matrU = Matrix.Identity(this.Ncols);
                matrS = Matrix.Identity(this.Ncols);
                matrV = new Matrix(this.Nrows, this.Ncols);
                matrV.Assign(Matrix.Eye(Nrows, Ncols));
                EyeZero = Matrix.Identity(this.Ncols);
            }
            Matrix matrA = new Matrix(this);
            matrA.BidiagonalizationLight(matrV, matrS, EyeZero);
            Matrix matrAA;

            if (this.Nrows >= this.Ncols)
                matrAA = new Matrix(matrS);
            else
                matrAA = new Matrix(matrS.Transpose());
            // SVD calculation - step 2
            int convergeFlag = 0;
            int loopCount = 0;
            while (convergeFlag == 0 && loopCount < MaxNumberOfLoops)
            {
                convergeFlag = SVDIteration(identity_k, matrAA, matrU);
                loopCount++;
            }

            matrS.Assign(matrAA);
            int[] indexes;
            Vector orderedValues;
            // SVD calculation - step 3
            for (int i = 0; i < imax; i++)
            {
                if (matrS[i, i] < 0.0)
                {
                    matrS[i, i] = -1.0 * matrS[i, i];
                }
            }
            Vector sValues = new Vector(matrS.Diagonal);
            indexes = new int[imax];
            orderedValues = new Vector(imax);
            // Store orderedValues
            orderedValues = sValues.Sort(indexes);
            matrS.SetDiagonal(orderedValues);
            Vector singularValues = new Vector(imax);
            singularValues.Assign(orderedValues);
            if (loopCount >= m_max_no_iterations)
            {
                converged = 0;
                return singularValues;
            }
            else
            {
                converged = 1;
                return singularValues;
            }
        }
        /// <summary>
        /// Method that inverts a matrix. The inverse is to be stored in the input matrix operand.
        /// The parent remains unchanged
        /// </summary>
        /// <param name="inv">
        ///  Input matrix operand: the result of the inverse is to be stored into the matrix operand
        ///  namend <code>inv</code>
        /// </param>
        /// <returns>
        ///  integer convergence flag: 
        ///     0 = converged (success)
        ///     2 = SVD has not converged
        ///     3 = ill-conditioned matrix
        /// </returns>
        public int Inverse(Matrix inv)
		{
			int convergence = 0;
			if(Nrows != Ncols)
			{
				convergence = 1;
				throw new System.InvalidOperationException("It is not possible to compute the inverse of a non-square matrix");
			}
			Matrix temp1, temp2, temp3;
			temp1 = new Matrix(Nrows, Nrows);
			temp2 = new Matrix(Nrows, Nrows);
			temp3 = new Matrix(Nrows, Nrows);
			if(SVD(temp1, temp3, temp2) == 1)
			{
				// Singular values are sorted in decreasing order, so testing the last one checks
				// the smallest. A value below the tolerance returns 3 and leaves inv untouched.
				if(temp3[Nrows-1, Nrows-1] < ZeroTolerance) // quality test: ill-conditioning
				{
					convergence = 3;
				}
				else
				{
					Matrix e = new Matrix(Nrows, Nrows);
					// The inverse is built as the sum over k of v_k u_k^T / s_k. It is accumulated
					// into inv, which is cleared first.
					for(int i = 0; i<Nrows; i++) e[i, i] = 1.0/temp3[i, i];
					Matrix prod = new Matrix(Nrows, Nrows);
					inv.Assign(new Matrix(Nrows, Nrows));
					for(int k = 0; k<Nrows; k++)
					{
						prod.Assign(e[k,k]*((temp2.GetColumnVector(k)).ViewAsMatrix())*((temp1.GetColumnVector(k)).ViewAsMatrix()).Transpose());
						inv.Assign(inv + prod);
					}
				}
			}
			else
			{
				convergence = 2;
			}
			return convergence;
        }

        /// <summary>
        /// Computes the rank of the matrix
        /// </summary>
        /// <returns>
        /// int rank : dimension of column space or row space of a matrix
        /// </returns>
        public int Rank()
		{
			int imax = System.Math.Min(Nrows, Ncols);
			Vector singularValues = new Vector(imax);
			SingularValues(singularValues);
			int r=0;
			// The singular values arrive sorted in decreasing order, so the first one below the
			// tolerance ends the count of the rank.
			for(r=0; r < imax; r++)
			{
				if(singularValues[r] < ZeroTolerance)
					break;
			}
			return r;
        }

        /// <summary>
        /// Method that computes the determinant of a square matrix parent by 
        /// first bidiagonalizing and iterating the matrix and then taking the product
        /// of the diagonal values
        /// </summary>
        /// <param name="converged">
        /// The convergnece flag return by this method:
        ///  1 -- converged
        ///  0 -- has not converged in the user specified number of iterations
        /// </param>
        /// <returns>
        /// double determinent : value of determinant
        /// </returns>
        public double Determinant(ref int converged)
        {
            if (Nrows != Ncols)
                throw new System.InvalidOperationException("You can only calculate the determinant of a square matrix");
            double det = 1.0;
            int imax = Ncols;
            if (!unlocked)
                unlocked = true;
            if (!unlocked)
                throw new System.InvalidOperationException("You do not have the license to perform this operation");
            // Variables

            Matrix matrA = new Matrix(this);
            // SVD calculation - step 1
            matrA.GolubBidiagonalization();
            // SVD calculation - step 2
            int convergeFlag = 0;
            int loopCount = 0;
            while (convergeFlag == 0 && loopCount < MaxNumberOfLoops)
            {
                convergeFlag = matrA.SVDIteration();
                loopCount++;
            }

            // Value for the determinent
            for (int i = 0; i < imax; i++)
                det = det * matrA[i, i];
            if (loopCount >= m_max_no_iterations)
            {
                converged = 0;
                return det;
            }
            else
            {
                converged = 1;
                return det;
            }
        }
        public bool IsBidiagonal()
        {
            bool bidiagonal_flag = true;
            for (int i = 0; i < Nrows; i++)
            {
                for (int j = 0; j < Ncols; j++)
                {
                    // Entries on the diagonal and the superdiagonal are allowed; everything else
                    // must be within the tolerance.
                    if (Math.Abs(this[i, j]) > m_zero_tolerance && i != j && (i + 1) != j)
                    {
                        bidiagonal_flag = false;
                        break;
                    }
                }
            }
            return bidiagonal_flag;
        }

        public bool IsDiagonal()
        {
            for (int i = 0; i < Nrows; i++)
            {
                for (int j = 0; j < Ncols; j++)
                {
                    if (Math.Abs(this[i, j]) > m_zero_tolerance && i != j)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        ///  Method that computes the minor of a square matrix operand. This method
        ///  is used in the determinant calculation
        /// </summary>
        /// <param name="i">
        ///  Row index to compute the minor of the matrix
        /// </param>
        /// <param name="j">
        ///  Column index to compute the minor of the matrix
        /// </param>
        /// <returns>
        ///  Matrix: the minor located at row and column indices i and j, respectively
        /// </returns>
        public Matrix Minor(int i, int j)
        {
            if (Nrows != Ncols)
                throw new System.InvalidOperationException("We do not define the minor of a non-square matrix");
            if (i < 0 || i >= Nrows || j < 0 || j >= Ncols)
                throw new System.InvalidOperationException("The index is out of range when computing the minor of a matrix");
            if (Nrows == 1 || Ncols == 1)
                throw new System.InvalidOperationException("Cannot compute the minor when one of the dimensions is one");
            Matrix minor = new Matrix(Nrows - 1, Ncols - 1);
            int outRow = 0;
            int outCol;
            // Rows and columns i and j are skipped, so the output indices advance only on entries
            // that are copied.
            for (int inRow = 0; inRow < Nrows; inRow++)
            {
                outCol = 0;
                if (inRow != i)
                {
                    for (int inCol = 0; inCol < Ncols; inCol++)
                    {
                        if (inCol != j)
                        {
                            minor[outRow, outCol] = this[inRow, inCol];
                            outCol++;
                        }
                    }
                    outRow++;
                }
            }
            return minor;
        }
        /// <summary>
        ///  Method that computes the determinant of a square matrix using 
        ///  the Laplacian expansion expression. This method uses recursion. This method
        ///  is unstable for large matrices, but is accurate
        /// </summary>
        /// <returns>
        ///  double: determinant of the square matrix
        /// </returns>
        private double Determinant()
        {
            if (Nrows != Ncols)
                throw new System.InvalidOperationException("We do not define the determinant of a non-square matrix");
            double det;
            if (Nrows == 1)
                det = this[0, 0];
            else
            {
                int k;
                double det1 = 0.0;
                for (k = 0; k < Nrows; k++)
                {
                    // Cofactor expansion along the first row has factorial cost, so it is only
                    // practical for small matrices.
                    det1 = det1 + System.Math.Pow(-1.0, (double)k) * this[0, k] * this.Minor(0, k).Determinant();
                }
                det = det1;
            }
            return det;
        }

        /// <summary>
        /// Method to perform a Householder QR decomposition on the 
        /// parent's matrix operand, with the values of the decomposed
        /// matrices being updated by the method following a successful
        /// decomposition
        /// </summary>
        /// <param name="matrixQ">
        ///  Matrix operand that is the first member in the QR decomposition
        /// </param>
        /// <param name="matrixR">
        /// Matrix operand that is the second member in the QR decomposition
        /// </param>
        public void HouseholderQRDecomposition(Matrix matrixQ, Matrix matrixR)
        {
            matrixR.Assign(this);
            int imax;
            // For a wide matrix, the last row needs no reflection, so one step fewer is taken.
            if (this.Nrows < this.Ncols)
                imax = this.Nrows - 1;
            else
                imax = this.Ncols;
            Matrix TempMatrixA = new Matrix(Nrows, Ncols);
            for (int j = 0; j < imax; j++)
            {
                Vector Htemp = (matrixR.GetColumnVector(j).SubVector(j, Nrows - 1)).HouseholderVector();
                TempMatrixA.SetSubMatrix(j, Nrows - 1, j, j, Htemp.ViewAsMatrix());
                Matrix UAtemp = matrixR.SubMatrix(j, Nrows - 1, j, Ncols - 1);
                UAtemp.RowHouseholder(Htemp);
                matrixR.SetSubMatrix(j, Nrows - 1, j, Ncols - 1, UAtemp);
            }
            Matrix FinalMatrixQ = Matrix.Identity(Nrows);
            for (int j = imax - 1; j >= 0; j--)
            {
                Matrix WVtemp = FinalMatrixQ.SubMatrix(j, Nrows - 1, j, Nrows - 1);
                Vector Htemp = new Vector(Nrows - j);
                Htemp = TempMatrixA.GetColumnVector(j).SubVector(j, Nrows - 1);
                WVtemp.RowHouseholder(Htemp);
                FinalMatrixQ.SetSubMatrix(j, Nrows - 1, j, Nrows - 1, WVtemp);
            }
            matrixQ.Assign(FinalMatrixQ);
        }

        /// <summary>
        /// Method to perform a Given's QR decomposition on the 
        /// parent's matrix operand, with the values of the decomposed
        /// matrices being updated by the method following a successful
        /// decomposition
        /// </summary>
        /// <param name="matrixQ">
        ///  Matrix operand that is the first member in the QR decomposition
        /// </param>
        /// <param name="matrixR">
        /// Matrix operand that is the second member in the QR decomposition
        /// </param>
        public void QRDecomposition(Matrix matrixQ, Matrix matrixR)
        {
            matrixR.Assign(this);
            int imax;
            // A matrix with Nrows <= Ncols needs no rotation in its last row. A tall matrix needs
            // one for every column.
            if (m_nrows <= m_ncols)
                imax = m_nrows - 1;
            else
                imax = m_ncols;
            double cosAngle = 1.0;
            double sinAngle = 0.0;
            matrixQ.Assign(Matrix.Identity(m_nrows));
            for (int k = 0; k < imax; k++)
            {
                for (int i = m_nrows - 1; i >= k + 1; i--)
                {
                    CalculateGivensParameters(matrixR[i - 1, k], matrixR[i, k], ref cosAngle, ref sinAngle);
                    matrixR.GivensPreMultiplication(i - 1, i, cosAngle, sinAngle);
                    matrixQ.GivensPreMultiplication(i - 1, i, cosAngle, sinAngle);
                }
            }
            // Q was built from transposed rotations, so it is transposed once at the end so that A
            // = Q R.
            matrixQ.Assign(matrixQ.Transpose());
        }

        /// <summary>
        /// Method to perform LU decomposition on the parent matrix with auxiliary
        /// parameters being operated on
        /// </summary>
        /// <param name="matrixL">
        ///  An output matrix that is the L in the LU decomposition
        /// </param>
        /// <param name="matrixU">
        ///  A updated output matrix that is the U in the LU decomposition
        /// </param>
        /// <param name="matrixP">
        /// Output matrix that is the permutation matrix needed for the decomposition
        /// </param>
        public void LUDecomposition(Matrix matrixL, Matrix matrixU, Matrix matrixP)
        {
            matrixU.Assign(this);
            matrixL.Assign(Matrix.Identity(Nrows));
            matrixP.Assign(Matrix.Identity(Nrows));
            int imax;
            if (Nrows <= Ncols)
                imax = Nrows - 1;
            else
                imax = Ncols;
            Vector[] tempArray = new Vector[imax];
            int[] tempGaussVectorArray = new int[imax];
            for (int jcol = 0; jcol < imax; jcol++)
            {
                // Starting maxVal at the tolerance means a column whose entries are all negligible
                // picks no pivot and leaves no Gauss vector.
                double maxVal = ZeroTolerance;
                int ijmax = jcol;
                for (int irow = jcol; irow < Nrows; irow++)
                {
                    if (System.Math.Abs(matrixU[irow, jcol]) > maxVal)
                    {
                        maxVal = System.Math.Abs(matrixU[irow, jcol]);
                        ijmax = irow;
                    }
                }
                // The pivot row for each step is recorded so that later row swaps can be replayed
                // on the earlier Gauss vectors when L is built.
                tempGaussVectorArray[jcol] = ijmax;
                if (maxVal > ZeroTolerance)
                {
                    matrixU.ElementaryRowOperation(jcol, ijmax);
                    matrixP.ElementaryRowOperation(jcol, ijmax);
                    // Compute and carry out Gauss Vector operation, and store all non-trivial Gauss vectors
                    Vector gauss = matrixU.GetColumnVector(jcol).SubVector(jcol, Nrows - 1).GaussVector();
                    matrixU.GaussPreMultiplication(jcol, gauss);
                    tempArray[jcol] = gauss;
                }
                else
                {
                    tempArray[jcol] = new Vector(Nrows - jcol);
                }
            }
            for (int k = 0; k < imax; k++)
            {
                Vector gaussTemp = tempArray[k];
                // The multipliers from step k must follow the row swaps made at later steps, or L
                // will not match P A = L U.
                for (int p = k + 1; p < imax; p++)
                {
                    gaussTemp.Swap(p - k, tempGaussVectorArray[p] - k);
                }
                for (int i = k + 1; i < Nrows; i++)
                {
                    // The Gauss vectors hold the negated multipliers, so they are negated again to
                    // give the entries of L.
                    matrixL[i, k] = (-1.0) * gaussTemp[i - k];
                }
            }
        }

        /// <summary>
        /// Method to perform Given's Rotation premultiplication on the parent matrix
        /// operand
        /// </summary>
        /// <param name="iStation">
        /// beginning index for the two Givens rotation serial members
        /// </param>
        /// <param name="kStation">
        /// ending index for the Givens rotation pair of operands
        /// </param>
        /// <param name="cosAngle">
        /// cosine of angle in the Givens rotation member present in the term f irow4 + g irow5 in notes
        /// </param>
        /// <param name="sinAngle">
        /// sin of angle in the Givens rotation member present in the term f irow4 + g irow5 in notes
        /// </param>
        public void GivensPreMultiplication(int iStation, int kStation, double cosAngle, double sinAngle)
        {
            double aTemp1, aTemp2;
            for (int p = 0; p < this.Ncols; p++)
            {
                // Both old values are read before either is written, because each new row depends
                // on both old rows.
                aTemp1 = this[iStation, p];
                aTemp2 = this[kStation, p];
                this[iStation, p] = cosAngle * aTemp1 - sinAngle * aTemp2;
                this[kStation, p] = sinAngle * aTemp1 + cosAngle * aTemp2;
            }
        }

        /// <summary>
        /// Method that performs column-wise basic Gaussian matrices premultiplication
        /// </summary>
        /// <param name="kcol">
        ///  The column number index specified for the Gaussian premultiplication
        /// </param>
        /// <param name="gauss">
        /// The Gauss matrix in the multiplication
        /// </param>
        public void GaussPreMultiplication(int kcol, Vector gauss)
        {
            // Adds gauss[p-kcol] times row kcol to every row below it. This is the elimination
            // step for column kcol.
            for (int p = kcol + 1; p < Nrows; p++)
                for (int q = 0; q < Ncols; q++)
                    this[p, q] = gauss[p - kcol] * this[kcol, q] + this[p, q];
        }

        /// <summary>
        /// A method without public visibility that carries out the same operations
        /// as Givens premultiplication but only performs the operations over a 
        /// restricted column range of columns in the parent matrix
        /// </summary>
        /// <param name="iStation">
        /// beginning index for the two Givens rotation serial members
        /// </param>
        /// <param name="kStation">
        /// ending index for the Givens rotation pair of operands
        /// </param>
        /// <param name="cosAngle">
        /// cosine of angle in the Givens rotation member present in the term f irow4 + g irow5 in notes
        /// </param>
        /// <param name="sinAngle">
        /// sin of angle in the Givens rotation member present in the term f irow4 + g irow5 in notes
        /// </param>
        /// <param name="col1">
        /// Column index of the first column on which the Givens rotation is performed
        /// </param>
        /// <param name="col2">
        /// Column index of the last column on which the Givens rotation is performed
        /// </param>
        private void GivensPreMultiplication(int iStation, int kStation, double cosAngle, double sinAngle,
            int col1, int col2)
        {
            double aTemp1, aTemp2;
            // Only columns col1..col2 are rotated. Callers pass the band that can be nonzero,
            // which saves work on bidiagonal and Hessenberg matrices.
            for (int p = col1; p <= col2; p++)
            {
                aTemp1 = this[iStation, p];
                aTemp2 = this[kStation, p];
                this[iStation, p] = cosAngle * aTemp1 - sinAngle * aTemp2;
                this[kStation, p] = sinAngle * aTemp1 + cosAngle * aTemp2;
            }
        }

        /// <summary>
        /// A method that switches row vector entries in the parent matrix operand
        /// according to the input row indeces (beginning and ending row index)
        /// </summary>
        /// <param name="iRow">
        ///  Beginning row index over which the row vector switch operation is to 
        ///  occur
        /// </param>
        /// <param name="jRow">
        ///  Ending row index over which the row vector switch operation is to occur
        /// </param>
        public void ElementaryRowOperation(int iRow, int jRow)
        {
            if (iRow < 0 || iRow >= Nrows || jRow < 0 || jRow >= Nrows)
                throw new System.InvalidOperationException("Invalid row index for Matrix row swap operation");
            else
                if (iRow != jRow)
            {
                Vector tempVector = this.GetRowVector(iRow);
                this.SetRowVector(iRow, this.GetRowVector(jRow));
                this.SetRowVector(jRow, tempVector);
            }
        }

        /// <summary>
        /// Method to perform post-multiplication of GIven's rotations on the 
        /// parent matrix operand
        /// </summary>
        /// <param name="iStation">
        /// Beginning row index of the two rows over which the Givens rotation transform is 
        /// to be operated over
        /// </param>
        /// <param name="kStation">
        /// Ending row index of the two rows over which the Givens rotation transform is 
        /// to be operated over
        /// </param>
        /// <param name="cosAngle">
        /// cosine of angle in the Givens rotation member
        /// </param>
        /// <param name="sinAngle">
        /// sin of angle in the Givens rotation member
        /// </param>
		public void GivensPostMultiplication(int iStation, int kStation, double cosAngle, double sinAngle)
		{
			double aTemp1, aTemp2;
			//This traverses the off-diagonal matrix elements of Givens' transform matrix
			for(int p = 0; p < this.Nrows; p++)
			{
				aTemp1 = this[p, iStation];
				aTemp2 = this[p, kStation];
				this[p, iStation] = cosAngle * aTemp1 - sinAngle * aTemp2;
				this[p, kStation] = sinAngle * aTemp1 + cosAngle * aTemp2;
			}
        }

        /// <summary>
        ///  This method is like the Givens post-multiply method except
        ///  that it is more focused and only replaces matrix members in
        ///  restricted rows
        /// </summary>
        /// <param name="iStation"></param>
        /// <param name="kStation"></param>
        /// <param name="cosAngle"></param>
        /// <param name="sinAngle"></param>
        /// <param name="row1"></param>
        /// <param name="row2"></param>
		private void GivensPostMultiplication(int iStation, int kStation, double cosAngle,double sinAngle,
			int row1, int row2)
		{
			double aTemp1, aTemp2;
			//This traverses the off-diagonal matrix elements of Givens' transform matrix
			for(int p = row1; p <= row2; p++)
			{
				aTemp1 = this[p, iStation];
				aTemp2 = this[p, kStation];
				this[p, iStation] = cosAngle * aTemp1 - sinAngle * aTemp2;
				this[p, kStation] = sinAngle * aTemp1 + cosAngle * aTemp2;
			}
        }

        /// <summary>
        /// A method that calculates the Givens(cosine and sine) parameters in the 
        /// Givens orthonormal matrices given two scalar values
        /// </summary>
        /// <param name="scalarA">
        /// LHS argument of function to compute the cosine and sine parameters
        /// </param>
        /// <param name="scalarB">
        /// RHS argument of function to compute the cosine and sine parameters
        /// </param>
        /// <param name="cosAngle">
        /// Output cosine angle
        /// </param>
        /// <param name="sinAngle">
        /// Output sine angle
        /// </param>
		public static void CalculateGivensParameters(double scalarA, double scalarB, 
            ref double cosAngle, ref double sinAngle)
		{
			// A zero B needs no rotation, so the identity rotation is returned. This also avoids
			// dividing by zero in the cotangent branch.
			if(scalarB == 0.0)
			{
				cosAngle = 1.0;
				sinAngle = 0.0;
				return;
			}
			// Dividing by the larger of the two magnitudes keeps the tangent or cotangent within
			// [-1, 1], so its square cannot overflow.
			if(System.Math.Abs(scalarB) > System.Math.Abs(scalarA))
			{
				double cotTheta = -scalarA/scalarB;
				sinAngle =  1.0/System.Math.Sqrt(1.0 + cotTheta*cotTheta);
				cosAngle = sinAngle*cotTheta;
			}
			else
			{
				double tanTheta = -scalarB/scalarA;
				cosAngle = 1.0/System.Math.Sqrt(1.0 + tanTheta*tanTheta);
				sinAngle = cosAngle*tanTheta;
			}
		}

        /// <summary>
        /// A method that determines whether the parent matrix operand is Rhessenberg or not
        /// </summary>
        /// <returns>
        /// bool - true if the matrix is Rhessenberg, and false otherwise
        /// </returns>
        public bool IsHessenberg()
		{
			if(m_nrows != m_ncols)
				return false;
			// Only entries more than one below the diagonal are checked, because the first
			// subdiagonal is allowed in Hessenberg form.
			for (int jcol = 0; jcol < m_nrows - 2; jcol ++)
				for (int irow = m_nrows - 1; irow > jcol + 1; irow --)
					if (System.Math.Abs(this[irow, jcol]) > ZeroTolerance) return false;
			return true;
        }

        /// <summary>
        /// This method carries out the upper Hessenberg reduction over the
        /// parent matrix operand
        /// </summary>
		public void HessenbergReduction()
		{
			if(m_nrows != m_ncols)
				throw new System.InvalidOperationException("Hessenberg reduction is only allowed on a square matrix");
			double cosAngle = 1.0;
			double sinAngle = 0.0;
			for(int jcol = 0; jcol < m_nrows - 2; jcol++)
			{
				for(int irow = m_nrows - 1; irow > jcol + 1; irow--)
				{
					Matrix.CalculateGivensParameters(this[irow-1, jcol], this[irow, jcol],ref cosAngle, ref sinAngle);
					// Applying the same rotation on the right keeps the similarity transform, so
					// the eigenvalues are preserved. The column being reduced is left of irow-1,
					// so the zeros already made stay zero.
					this.GivensPreMultiplication(irow - 1, irow, cosAngle, sinAngle);
					//The Givens rotations are applied on each side of the parent matrix
					//so as to not destroy the newly formed structure breaks
					this.GivensPostMultiplication(irow - 1, irow, cosAngle, sinAngle);
				}
			}
        }

        /// <summary>
        /// Method to perform a Hessenberg reduction on an input matrix and also output
        /// the orthogonal matrix Q of the reduction
        /// </summary>
        /// <param name="matrixQ">
        /// A square matrix input operand
        /// </param>
		public void HessenbergReduction(Matrix matrixQ)
		{
			if(m_nrows != m_ncols)
				throw new System.InvalidOperationException("Hessenberg reduction is only allowed on a square matrix");
			double cosAngle = 1.0;
			double sinAngle = 0.0;
			matrixQ.Assign(Matrix.Identity(m_nrows));
			for(int jcol = 0; jcol < m_nrows - 2; jcol++)
			{
				for(int irow = m_nrows - 1; irow > jcol + 1; irow--)
				{
					Matrix.CalculateGivensParameters(this[irow-1, jcol], this[irow, jcol],ref cosAngle, ref sinAngle);
					this.GivensPreMultiplication(irow - 1, irow, cosAngle, sinAngle);
					//The Givens rotations are applied on each side of the parent matrix
					//so as to not destroy the newly formed structure breaks
					this.GivensPostMultiplication(irow - 1, irow, cosAngle, sinAngle);
                    matrixQ.GivensPostMultiplication(irow - 1, irow, cosAngle, sinAngle);
				}
            }
        }

        /// <summary>
        /// Method that align a specified region of rows and columns in the parent
        /// into an upper Hessenberg form
        /// </summary>
        /// <param name="matrixQ"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
		private void HessenbergReduction(Matrix matrixQ, int p1, int p2)
		{
			if(m_nrows != m_ncols)
				throw new System.InvalidOperationException("Hessenberg reduction is only allowed on a square matrix");
			double cosAngle = 1.0;
			double sinAngle = 0.0;
			for(int jcol = p1; jcol < p2 - 1; jcol++)
			{
				for(int irow = p2; irow > jcol + 1; irow--)
				{
					Matrix.CalculateGivensParameters(this[irow-1, jcol], this[irow, jcol],ref cosAngle, ref sinAngle);
					this.GivensPreMultiplication(irow - 1, irow, cosAngle, sinAngle);
					//The Givens rotations are applied on each side of the parent matrix
					//so as to not destroy the newly formed structure breaks
					this.GivensPostMultiplication(irow - 1, irow, cosAngle, sinAngle);
					matrixQ.GivensPostMultiplication(irow - 1, irow, cosAngle, sinAngle);
				}
			}
        }

        /// <summary>
        /// Method that performs eigen-analysis of the parent.
        /// In particular, the method calculates complex eigenvalues
        /// and eigenvectors of the input matrix operand
        /// </summary>
        /// <param name="Eval">
        ///  Output vector of complex eigenvalues
        /// </param>
        /// <param name="Evec">
        ///  Output complex matrix of eigenvectors, column ordering
        ///  is the same as the eigenvalue ordering
        /// </param>
        /// <returns></returns>
		public int Eigenvectors(ComplexVector Eval, ComplexMatrix Evec)
        {
            if (!unlocked)
                unlocked = Determine_if_registered();
            if (!unlocked)
                throw new System.InvalidOperationException("You do not have the license to perform this operation");
            if (m_nrows != m_ncols)
                throw new System.InvalidOperationException("Eigenvectors routine is only allowed on a square matrix");
            int flag = 1;

            Matrix identity = Matrix.Identity(m_nrows);
            if (m_nrows == 1)
            {
                Complex val = new Complex(this[0, 0], 0.0);
                Eval[0].Assign(val);
                Evec[0, 0] = new Complex(1.0, 0.0);
            }
            else
            {
                Matrix tempParent = new Matrix(m_nrows, m_nrows);
                flag = this.RealSchurDecomposition(identity, tempParent);
                ComplexMatrix MatrixA = tempParent.ViewAsComplex;
                ComplexMatrix MatrixU = identity.ViewAsComplex;
                ComplexVector temp = new ComplexVector(2);
                ComplexMatrix M = new ComplexMatrix(2, 2);
                Complex sinAngle = new Complex(1.0, 0.0);
                Complex cosAngle = new Complex(0.0, 0.0);
                for (int irow = 1; irow < m_nrows; irow++)
                {
                    // A nonzero subdiagonal marks a 2x2 block that is rotated into triangular form
                    // over the complex numbers, so that every eigenvalue appears on the diagonal.
                    if (MatrixA[irow, irow - 1].Magnitude > ZeroTolerance)
                    {
                        M[0, 0] = MatrixA[irow - 1, irow - 1];
                        M[0, 1] = MatrixA[irow - 1, irow];
                        M[1, 0] = MatrixA[irow, irow - 1];
                        M[1, 1] = MatrixA[irow, irow];
                        temp.Assign(M.TwoDEigenvector());
                        sinAngle.Assign(temp[0]);
                        cosAngle.Assign(temp[1]);
                        MatrixA.OrthogonalPreUpdate(irow - 1, irow, sinAngle, cosAngle);
                        MatrixA.OrthogonalPostUpdate(irow - 1, irow, sinAngle, cosAngle);
                        MatrixU.OrthogonalPostUpdate(irow - 1, irow, sinAngle, cosAngle);
                    }
                }
                for (int i = 0; i < this.Nrows; i++)
                    Eval[i].Assign(MatrixA[i, i]);

                ComplexMatrix Xo = this.ViewAsComplex;
                Evec.Assign(Xo.Eigenvectors2(MatrixU, MatrixA));
            }
            // Eigenvalues and eigenvector columns are permuted together so that their pairing
            // survives the sort.
            Vector cEval = new Vector(Eval.Abs);
            ComplexVector oldEval = new ComplexVector(Eval);
            int[] ordering = new int[m_nrows];
            cEval.Sort(ordering);
            for (int i = 0; i < this.Nrows; i++) Eval[ordering[i]].Assign(oldEval[i]);
            ComplexMatrix oldEvec = new ComplexMatrix(Evec);
            // Note: ordering is in decreasing order
            for (int j = 0; j < this.Nrows; j++)
                Evec.SetColumnVector(ordering[j], oldEvec.GetColumnVector(j));
            // End of Eigen-stuff
            return flag;
        }

        /// <summary>
        /// Method to determine an Eigenvalue-vector pair for a real matrix operand using 
        /// the power method
        /// </summary>
        /// <param name="Eval">
        /// Returns the eigenvector output by the method of calculation
        /// </param>
        /// <param name="initial">
        /// An input vector that provides a guess for the eigenvector
        /// </param>
        /// <param name="conv">
        /// Convergence flag ot indications whether the eigenvalue calcualted 
        /// has converged or not
        /// </param>
        /// <returns></returns>
        public double Eigenvector(Vector Eval, Vector initial, ref int conv)
        {
            if (m_nrows != m_ncols)
                throw new System.InvalidOperationException("Eigenvector routine is only allowed on a square matrix");
            double sigmaStore = 0.0;
            int it = 0;

            Vector travel = new Vector(initial);
            Vector calcNum = new Vector(Nrows);
            Vector convStat = new Vector(Nrows);

            // Power iteration: it stops when A v - sigma v, the residual for the Rayleigh quotient
            // sigma, falls below the tolerance.
            while (it < MaxNumberOfLoops)
            {
                calcNum.Assign(this * travel);
                travel = calcNum.UnitVector;
                sigmaStore = travel.Dot(this * travel);
                convStat.Assign(this * travel - sigmaStore * travel);
                if (convStat.Modulus < ZeroTolerance) break;
                it++;
            }

            // it equals the cap only if the residual test never passed.
            if (it == MaxNumberOfLoops)
                conv = 0;
            else
                conv = 1;
            Eval.Assign(travel);
            return sigmaStore;
        }

        /// <summary>
        ///  An alternative method to calculate eigenvalues and reduce the matrices A - lambda I
        /// </summary>
        /// <param name="Eval">
        ///  Output vector of complex eigenvalues
        /// </param>
        /// <param name="Evec">
        ///  Output complex matrix of eigenvectors, column ordering
        ///  is the same as the eigenvalue ordering
        /// </param>
        /// <returns></returns>
		public int EigenvectorsNew(ComplexVector Eval, ComplexMatrix Evec)
        {
            int flag = 1;
            // This routine works with a ZeroTolerance of 1e-7, and gives the shared value back
            // before it returns.
            double zeroTolerance = ZeroTolerance;
            ZeroTolerance = 1.0e-07;
            flag = this.Eigenvalues(Eval);
            int i,j;
            // Now generate the matrix delta_ij
            Matrix delta = new Matrix(this.Nrows, this.Nrows);
            for (i = 0; i < this.Nrows; i++)
            {
                for (j = 0; j < this.Nrows; j++)
                {
                    if ((Eval[i] - Eval[j]).IsZero())
                        delta[i, j] = 1.0;
                    else
                        delta[i, j] = 0.0;
                }
            }
            System.Collections.Generic.List<System.Collections.Generic.List<int>> list = new System.Collections.Generic.List<System.Collections.Generic.List<int>>();
            for (i = 0; i < this.Nrows; i++)
            {
                System.Collections.Generic.List<int> jList = new System.Collections.Generic.List<int>();
                if (i > 0)
                {
                    if (delta.GetColumnVector(i).SubVector(0, i - 1).IsZero())
                        jList.Add(i);
                }
                else
                    jList.Add(0);
                for (j = i + 1; j < this.Nrows; j++)
                {
                    if (delta[i, j] == 1.0 && delta.GetColumnVector(j).SubVector(0, i-1).IsZero())
                        jList.Add(j);
                }
                if (jList.Count > 0)
                    list.Add(jList);
            }
            // Now reduce A - lambda_k I for lambda_k equal to each eigenvalue
            int[] iArray = new int[this.Nrows];
            for (int k = 0; k < list.Count; k++)
            {
                ComplexMatrix matrixD = new ComplexMatrix (this.ViewAsComplex);
                for (i = 0; i < this.Nrows; i++)
                    matrixD[i, i] = this[i, i] - Eval[list[k][0]];
                for (i = 0; i < this.Nrows; i++) iArray[i] = 0;
                int irow, jcol;
                for (irow = 0, jcol = 0; irow < this.Nrows; )
                {
                    while (irow < this.Nrows && matrixD.GetColumnVector(irow).SubVector(jcol, this.Nrows - 1).IsZero() == true)
                    {
                        iArray[irow] = 1;
                        irow++;
                    }
                    if (irow < this.Nrows)
                    {
                        // Now perform Gaussian elimination over submatrix
                        double maxVal = -1.0e+14;
                        int irow_maxVal =jcol;
                        for (i = jcol; i < this.Nrows; i++)
                        {
                            if (matrixD[i, irow].Magnitude > maxVal)
                            {
                                maxVal = matrixD[i, irow].Magnitude;
                                irow_maxVal = i;
                            }
                        }
                        matrixD.ElementaryRowOperation(irow_maxVal, jcol);
                        Complex pivotVal = new Complex(matrixD[jcol, irow]);
                        for (j = irow; j < this.Nrows; j++)
                            matrixD[jcol, j] = matrixD[jcol, j] / pivotVal;
                        for (i = irow; i < this.Nrows; i++)
                        {
                            if (i != jcol)
                            {
                                pivotVal.Assign(-1.0 * matrixD[i, irow]);
                                for (j = irow; j < this.Nrows; j++)
                                    matrixD[i, j] = matrixD[i, j] + pivotVal * matrixD[jcol, j];
                            }
                        }
                        jcol++;
                        irow++;
                    }
                }
                matrixD.Edit();
            }

            ZeroTolerance = zeroTolerance;
            return flag;
        }

        /// <summary>
        /// Determine eigenvalues and eigenvectors of matrix, with all eigenvectors check for orthogonality of 
        /// distinct eigenvectors
        /// </summary>
        /// <param name="Eval"></param>
        /// <param name="Evec"></param>
        /// <returns>
        ///  1 -- converged
        ///  0 -- has not converged in the user specified number of iterations
        /// </returns>
        public int OrthogonalEigenvectors(ComplexVector Eval, ComplexMatrix Evec)
        {
            if (!unlocked)
                unlocked = Determine_if_registered();
            if (!unlocked)
                throw new System.InvalidOperationException("You do not have the license to perform this operation");
            int flag = 1;
            Matrix identity = Matrix.Identity(this.m_nrows);
            
            if (m_nrows == 1)
            {
                Complex val = new Complex(this[0, 0], 0.0);
                Eval[0].Assign(val);
                Evec[0, 0] = new Complex(1.0, 0.0);
                return 1;
            }
            else if (m_nrows == 2)  // Two dimensional case
            {
                TwoDEigensystem(Eval, Evec);
                return 1;
            }
            else
            {
                Matrix tempParent = new Matrix(m_nrows, m_nrows);
                ComplexVector exO = new ComplexVector(2*m_nrows);
                // The Schur decomposition is applied to A + A^T. Each diagonal value t is then
                // split into the two roots of x^2 - t x + 1. For example, t=2.5 gives val = 6.25 -
                // 4 = 2.25 and roots 2 and 0.5.
                flag = (this + this.Transpose()).RealSchurDecomposition(identity, tempParent);
                for (int i = 0; i < this.m_nrows; i++)
                {
                    double val = tempParent[i, i] * tempParent[i, i] - 4.0;
                    if (val >= 0.0)
                    {
                        exO[2 * i] = new Complex((tempParent[i, i] + Math.Sqrt(val)) / 2.0, 0.0);
                        exO[2 * i + 1] = new Complex((tempParent[i, i] - Math.Sqrt(val)) / 2.0, 0.0);
                    }
                    else
                    {
                        exO[2 * i] = new Complex(tempParent[i, i] / 2.0, Math.Sqrt(-1.0*val)/2.0);
                        exO[2 * i + 1] = new Complex(tempParent[i, i] / 2.0, -1.0 * Math.Sqrt(-1.0 * val)/2.0);
                    }
                }
                // Group the values in exO that are equal to one another
                int count = 0;
                int[] maxStore = new int[2 * m_nrows];
                for (int i = 0; i < 2 * m_nrows; i++) maxStore[i] = 0;
                for (int k = 0; k < 2 * m_nrows; k++)
                {
                    int[] tempStore = new int[2 * m_nrows];
                    for (int i = 0; i < 2 * m_nrows; i++) tempStore[i] = 0;
                    int size = 0;
                    for (int i = 0; i < 2 * m_nrows; i++)
                    {
                        bool flagVal = false;
                        // Roots closer than the square root of the tolerance are grouped as one
                        // value, and each root is assigned to a group only once.
                        if ((exO[k] - exO[i]).Magnitude < Math.Sqrt(ZeroTolerance) && maxStore[i] != 1)
                            flagVal = true;
                        if(flagVal)
                        {
                                tempStore[i] = 1;
                                maxStore[i] = 1;
                                size ++;
                         }
                    }
                    int irow = 0;
                    for (int i = 0; i < (2 * m_nrows); i++)
                    {
                        if (tempStore[i] == 1)
                        {
                            Eval[count].Assign(exO[i]);
                            irow++;
                            count++;
                            if (2*irow == size)
                                break;
                        }
                    }
                }
                int quality_flag = 0;
                Evec.Assign(this.Eigenvectors3(Eval, ref quality_flag));
                if (quality_flag == 0)
                    flag = 0;
                return flag;
            }
        }

        private ComplexMatrix Eigenvectors3(ComplexVector Eval, ref int quality)
        {
            if (m_nrows != m_ncols)
                throw new System.InvalidOperationException("Eigenvectors routine is only allowed on a square matrix");

            quality = 1;
            ComplexMatrix Evectors = new ComplexMatrix(Nrows, Nrows);
            int i, j, k;
            if (this.Nrows == 1)
            {
                Evectors[0, 0] = new Complex(1.0, 0.0);
                return Evectors;
            }
            else
            {
                int[] solvedArray = new int[Nrows];
                int[] storeArray = new int[Nrows];
                int[] ordering = new int[Nrows];
                double absZero = 0;
                for (k = 0; k < Nrows; k++)
                {
                    solvedArray[k] = 0;
                    if (Eval[k].Magnitude > absZero)
                        absZero = Eval[k].Magnitude;
                }
                if (absZero < 1.0)
                    absZero = 1.0;
                for (k = 0; k < Nrows; k++)
                {
                    if (solvedArray[k] != 1)
                    {
                        int dim_i = 0;
                        for (i = 0; i < Nrows; i++) storeArray[i] = 0;
                        for (i = 0; i < Nrows; i++)
                        {
                            // Eigenvalues count as equal when they are within 10 tolerances of the
                            // largest modulus, with a floor of 1. For example, with moduli up to
                            // 5, the cut-off is 5 * 10 * 1e-14 = 5e-13.
                            if ((Eval[k] - Eval[i]).Magnitude < absZero * 10 * ZeroTolerance)
                            {
                                storeArray[i] = 1;
                                dim_i++;
                            }
                            else
                                storeArray[i] = 0;
                        }
                        int[] order = new int[dim_i];
                        int kk = 0;
                        for (i = 0; i < Nrows; i++)
                        {
                            if (storeArray[i] == 1)
                            {
                                order[kk] = i;
                                kk = kk + 1;
                            }
                        }
                        // This is the matrix we are interested in our informational analysis 
                        // to determine distinct eigenvector directions for a distinct eigenvalue
                        // each time
                        ComplexMatrix iOmega_B = new ComplexMatrix(this.ViewAsComplex);
                        for (i = 0; i < this.Nrows; i++)
                        {
                            iOmega_B[i, i] = this[i, i] - Eval[k];
                            ordering[i] = 0;
                        }
                        #region SVD - I
                        ComplexMatrix ieU = ComplexMatrix.Identity(this.Nrows);
                        ComplexMatrix ieV = ComplexMatrix.Identity(this.Nrows);
                        ComplexMatrix ieSigma = new ComplexMatrix(iOmega_B);
                        // One SVD that fails to converge makes the whole result unconverged.
                        if (iOmega_B.SVD(ieU, ieSigma, ieV) == 0)
                            quality = 0;
                        int rank_Eval = 0;
                        for (i = 0; i < Nrows; i++)
                        {
                            // A fixed cut-off of 1e-8 separates nonzero singular values from the
                            // null space of A - lambda I.
                            if (ieSigma[i, i].Magnitude < 1.0e-8)
                                break;
                            rank_Eval = rank_Eval + 1;
                        }
                        if (Nrows == rank_Eval)
                        {
                            for (j = 0; j < dim_i; j++)
                            {
                                for (int kk1 = 0; kk1 < Nrows; kk1++)
                                    Evectors[kk1, order[j]] = new Complex(0.0, 0.0);
                                solvedArray[order[j]] = 1;
                            }
                        }
                        else
                        {
                            for (j = 0; j < Math.Min(Nrows - rank_Eval, dim_i); j++)
                            {
                                // The trailing columns of V span the null space, so they are
                                // handed out to the equal eigenvalues in turn.
                                Evectors.SetColumnVector(order[j], ieV.GetColumnVector(rank_Eval + j));
                                solvedArray[order[j]] = 1;
                            }
                            if ((Nrows - rank_Eval) < dim_i)
                            {
                                // When an eigenvalue repeats more often than its null space has
                                // dimension, the remaining slots reuse the first vector found.
                                for (j = Nrows - rank_Eval; j < dim_i; j++)
                                {
                                    Evectors.SetColumnVector(order[j], Evectors.GetColumnVector(order[0]));
                                    solvedArray[order[j]] = 1;
                                }
                            }
                        }
                        #endregion SVD - I
                    }
                }
            }
            return Evectors;
        }

		private ComplexMatrix Eigenvectors2(ComplexVector Eval, ref int quality)
		{
			if (m_nrows != m_ncols)
				throw new System.InvalidOperationException ("Eigenvectors routine is only allowed on a square matrix");

            quality = 1;
            ComplexMatrix Evectors = new ComplexMatrix(Nrows, Nrows);
			int i,j,k;
			Complex iconst = new Complex(0.0, 0.0);
			if(this.Nrows == 1)
			{
				Evectors[0, 0] = new Complex(1.0, 0.0);
				return Evectors;
			}
			else
			{
				int[] solvedArray = new int[Nrows];
				int[] storeArray = new int[Nrows];
				int[] ordering = new int[Nrows];
				double absZero = 0;
				for(k = 0; k < Nrows; k++)
				{
					solvedArray[k] = 0;
					if(Eval[k].Magnitude > absZero)
						absZero = Eval[k].Magnitude;
				}
				if(absZero < 1.0) absZero = 1.0;
				for(k = 0; k < Nrows; k++)
				{
					if(solvedArray[k] != 1)
					{
						ComplexMatrix ieB1 = ComplexMatrix.Identity(this.Nrows);
						int dim_i = 0;
                        for (i = 0; i < Nrows; i++) storeArray[i] = 0;
						for(i = k; i < Nrows; i++)
						{
                            if ((Eval[k] - Eval[i]).Magnitude < absZero * 10 * ZeroTolerance)
                            {
                                storeArray[i] = 1;
                                dim_i++;
                            }
                            else
                                storeArray[i] = 0;
                        }
						int[] order = new int[dim_i];
						int kk = 0;
						for(i = 0; i < Nrows; i++)
						{
							if(storeArray[i] == 1)
							{
								order[kk] = i;
 								kk = kk + 1;
							}
						}
						ComplexMatrix iOmega_B = new ComplexMatrix(this.ViewAsComplex);	
						for(i = 0; i < this.Nrows; i++)
						{
							iOmega_B[i, i] = this[i, i] - Eval[k];
							ordering[i] = 0;	
						}
						ComplexMatrix ieB = iOmega_B.Transpose().Transpose();
						ComplexMatrix out_ieB = new ComplexMatrix(ieB);
						int irow = 0;
						int jcol = 0;
						while(irow < this.Nrows)
						{
							// Columns that are already zero below the current pivot row are marked
							// as free variables and skipped.
							while(irow < this.Nrows && ieB.GetColumnVector(irow).SubVector(jcol, Nrows-1).Modulus < ZeroTolerance) 
							{
                                // Record if a column vector is zero
                                ordering[irow] = 1;
                                irow++;
                            }
							if(irow < this.Nrows)
							{
                                // Find max value in this subcolumn and switch it with row jcol
                                double max_val = -1.0e+12;
                                int max_irow = jcol;
                                for (i = jcol; i < Nrows; i++)
                                {
                                    if (ieB[i, irow].Magnitude > max_val)
                                    {
                                        max_val = ieB[i, irow].Magnitude;
                                        max_irow = i;
                                    }
                                }
                                // Partial pivoting
                                ieB.ElementaryRowOperation(max_irow, jcol);
                                iconst.Assign(ieB[jcol, irow]);
                                for (j = irow; j < Nrows; j++)
                                    ieB[jcol, j] = ieB[jcol, j] / iconst;
                                // Set all other entries in that column to zero
                                for (i = jcol; i < Nrows; i++)
                                {
                                    if (i != jcol)
                                    {
                                        iconst.Assign(-1.0 * ieB[i, irow]);
                                        for (j = irow; j < Nrows; j++)
                                            ieB[i, j] = ieB[i, j] + iconst * ieB[jcol, j];
                                    }
                                }
                                irow++;
                                jcol++;
                            }
                        }
                        for (i = 0, j = 0; j < jcol; j++, i++)
                        {
                            while (i < this.Nrows && ordering[i] != 0)
                                i++;
                            for (int ii = i + 1; ii < this.Nrows; ii++)
                            {
                                iconst.Assign(-1.0 * ieB[j, ii]);
                                ieB1.ElementaryColumnOperation(i, ii, iconst);
                                ieB.ElementaryColumnOperation(i, ii, iconst);
                            }
                        }
                        // Note that ieB is in reduced echelon form and hence can determine rank and nullspace vectors 
                        // from it easily
                        irow = 0;
						// Full rank after elimination means no nonzero null vector was found by
						// elimination, so an SVD of the unreduced matrix is used to check it
						// instead.
						if(Nrows == jcol)
						{
                            ComplexMatrix ieU = ComplexMatrix.Identity(Nrows);
                            ComplexMatrix ieV = ComplexMatrix.Identity(Nrows);
                            ComplexMatrix ieSigma2 = new ComplexMatrix(out_ieB);
                            quality = out_ieB.SVD(ieU, ieSigma2, ieV);
                            double out_val = 1.0e-12;
                            for (j = 0; j < Nrows; j++)
                            {
                                if (ieSigma2[j, j].Magnitude > out_val)
                                    out_val = ieSigma2[j, j].Magnitude;
                            }
                            int irow_cnt = 0;
                            for (i = 0; i < Nrows; i++)
                            {
                                if (ieSigma2[i, i].Magnitude < out_val * ZeroTolerance)
                                    break;
                                else
                                    irow_cnt++;
                            }
                            if (Nrows == irow_cnt )
                            {
                                // solution
                                for (j = 0; j < dim_i; j++)
                                {
                                    for (int kk1 = 0; kk1 < Nrows; kk1++)
                                        Evectors[kk1, order[j]] = new Complex(0.0, 0.0);
                                    solvedArray[order[j]] = 1;
                                }
                            }
                            else
                            {
                                // solution
                                for (j = 0; j < Nrows - irow_cnt; j++)
                                {
                                    Evectors.SetColumnVector(order[j], ieV.GetColumnVector(irow_cnt + j));
                                    solvedArray[order[j]] = 1;
                                }
                            }
						}
						else
						{
							int count2 = 0;
							int firstjk = 0;
							for(j = 0; j < Nrows; j++)
							{
								ComplexVector x_temp = new ComplexVector(Nrows);
								if(ordering[j] == 1)
								{
									x_temp[j] = new Complex(1.0, 0.0);
									if(count2 == 0)
									{
										count2 = 1;
										firstjk = order[irow];
									}
                                    if(irow < dim_i)
                                    {
                                        Evectors.SetColumnVector(order[irow], ieB1 * x_temp);
                                        solvedArray[order[irow]] = 1;
                                    }
                                    irow = irow + 1;
								}
							}
                            if (Nrows - jcol < dim_i)
                            {
                                for (j = 0; j < Nrows; j++)
                                {
                                    if (storeArray[j] == 1 && solvedArray[j] == 0)
                                    {
                                        solvedArray[order[irow]] = 1;
                                        Evectors.SetColumnVector(order[irow], Evectors.GetColumnVector(firstjk));
                                        irow++;
                                    }
                                }
                            }
						}
					}
				}
				#region Test that all eigenvectors have been solved
                // quality is set to 0 if any eigenvalue is left without a column.
                for (i = 0; i < Nrows; i++)
                {
                    if (solvedArray[i] == 0)
                    {
                        quality = 0;
                        break;
                    }
                }
				#endregion
			}
			return Evectors;
        }

        public int Eigenvalues(ComplexVector Eval)
        {
            if (!unlocked)
                unlocked = Determine_if_registered();
            if (!unlocked)
                throw new System.InvalidOperationException("You do not have the license to perform this operation");
            if (Nrows != Ncols)
                throw new System.InvalidOperationException("Can't compute the Eigenvalues of a non-square matrix/");
            int conv;
            /* This method calculates the eigenvalues by computing a Schur Decomposition
             * of the parent matrix operand - using a shifted QR algorithm 
             */
            // Known direct result for 1x1 and 2x2 cases
            if (m_nrows == 1)
            {
                Complex val = new Complex(this[0, 0], 0.0);
                Eval[0] = val;
                conv = 1;
                 return 1;
            }
            // The 2x2 case uses the closed-form characteristic roots directly and needs no
            // iteration.
            if (m_nrows == 2)
            {
                double a = this[0, 0];
                double b = this[0, 1];
                double c = this[1, 0];
                double d = this[1, 1];
                double val = (a + d) * (a + d) - 4.0 * (a * d - b * c);
                if (val < 0.0)
                {
                    Eval[0] = new Complex((a + d) / 2.0, Math.Sqrt(-1.0 * val) / 2.0);
                    Eval[1] = new Complex((a + d) / 2.0, -1.0 * Math.Sqrt(-1.0 * val) / 2.0);
                }
                else
                {
                    Eval[0] = new Complex((a + d + Math.Sqrt(val)) / 2.0, 0.0);
                    Eval[1] = new Complex((a + d - Math.Sqrt(val)) / 2.0, 0.0);
                }
                conv = 1;
                return 1;
            }
			// Variables 
			Matrix parent = new Matrix(this);
			int Step = 0;
			int count = 0;
			int p1, p2;
            /* First phase: This phase of the calculation is restricted only to
             * calculating the Hessenberg form of the parent matrix
             */
			if(parent.IsHessenberg() == false)
				parent.HessenbergReduction();
			/* Second phase: Once the Hessenberg nature of the problem is determined
             * with all entries below the subdiagonal being zero, QR steps are 
             * then applied to the parent matrix
             */
			while( Step < m_nrows && count  < MaxNumberOfLoops)
			{
				count++;
				for(int i=0; i < m_nrows-1; i++)
				{
					// A subdiagonal entry is treated as zero when it is small relative to its two
					// diagonal neighbours, which lets the matrix split into independent blocks.
					if(Math.Abs(parent[i+1, i]) <= m_zero_tolerance*(Math.Abs(parent[i, i]) + Math.Abs(parent[i+1, i+1]))) 
						parent[i+1, i] = 0;
				}
				// Step counts the trailing rows that have already deflated into 1x1 or 2x2 blocks.
				// When i reaches 2, the remaining top rows are counted as one 3-row unit.
				Step = 0;
				for(int i = m_nrows - 1; i >= 2; i--)
				{
					if(Math.Abs(parent[i, i-1]) >= m_zero_tolerance && Math.Abs(parent[i-1, i-2]) >= m_zero_tolerance)
						break;
					//Bottom portion of Hessenverg matrix
					if(i == 2) Step = Step + 3;
					else Step = Step + 1;
				}
				// Top portion of Hessenberg matrix
				if(Step < m_nrows)
				{
					int k = 0;
					// This walks upward from just above the deflated part until the first zero
					// subdiagonal, to find the unreduced block p1..p2 that the next Francis step
					// works on.
					for(int i = m_nrows - Step - 1; i >= 1; i--)
					{
						if(Math.Abs(parent[i, i - 1]) >= m_zero_tolerance)
						{
							if(i == 1) k = k + 2;
							else k = k + 1;
						}
						else
						{
							k = k + 1;
							break;
						}
                    }
                    p1 = m_nrows - k - Step;
                    p2 = p1 + k - 1;
                    parent.Francis_QR_step(p1, p2);
                }
			}
            /* Final phase of the calculation - compute the eigenvalues from the 
             * Hessenberg matrix that is the outcome of the second phase - returning a
             * quality flag at the end to show that the calculation is sufficiens
             */
            if (count >= m_max_no_iterations)
                conv = 0;
            else
                conv = 1;
            int[] pattern = new int[m_nrows];
            int irow = 0, j = 0;
            for (int h1 = 0; h1 < m_nrows; h1++ )
                pattern[h1] = 0;
            irow = 1;
            // Each nonzero subdiagonal marks a 2x2 block. Its eigenvalues come from the quadratic
            // formula. For example, a=2, b=1, c=1, d=2 gives val = 16 - 4*3 = 4, so the
            // eigenvalues are 3 and 1.
            while(irow < m_nrows)
            {
                if(Math.Abs(parent[irow, irow-1]) > m_zero_tolerance)
                {
                    double a = parent[irow-1, irow-1];
                    double b = parent[irow-1, irow];
                    double c = parent[irow, irow-1];
                    double d = parent[irow, irow];
                    double val = (a+d)*(a+d) - 4.0*(a*d-b*c);
                    // A negative discriminant gives a complex conjugate pair with real part
                    // (a+d)/2.
                    if(val < 0.0)
                    {
                        Eval[j] = new Complex((a+d)/2.0, Math.Sqrt(-1.0*val)/2.0); 
                        Eval[j+1] = new Complex((a+d)/2.0, -1.0*Math.Sqrt(-1.0*val)/2.0);
                    }
                    else
                    {
                        Eval[j] = new Complex((a + d + Math.Sqrt(val))/2.0, 0.0);
                        Eval[j+1] = new Complex((a + d - Math.Sqrt(val))/2.0, 0.0);
                    }
                    // These rows are marked as used, so that the 1x1 pass below skips them, and the
                    // next block starts below them.
                    pattern[irow-1] = 1;
                    pattern[irow] = 1;
                    j=j+2;
                    irow++;
                }
                irow++;
            }
            for(irow=0; irow < m_nrows; irow++)
            {
                if(pattern[irow] == 0)
                {
                    Complex val = new Complex (parent[irow,irow], 0.0);
                    Eval[j] = val;
                    j++;
                }
            }
            // OUPUT EVALUES IN ORDERED FORM EIGENVALUES WITH DECREASING MODULUS
            Vector cEval = new Vector(Eval.Abs);
            ComplexVector oldEval = new ComplexVector(Eval);
            int[] ordering = new int[m_nrows];
            cEval.Sort(ordering);
            for (irow = 0; irow < this.Nrows; irow++) Eval[ordering[irow]].Assign(oldEval[irow]);
            return conv;
        }

        private void TwoDEigensystem(ComplexVector Eval, ComplexMatrix Evec)
        {
            if (Nrows != 2 || Ncols != 2)
                throw new System.InvalidOperationException("This routine only applies to a 2 by 2 matrix");
            // Method only works for 2x2 matrix
            double a = this[0, 0];
            double b = this[0, 1];
            double c = this[1, 0];
            double d = this[1, 1];
            double val = (a+d)*(a+d) - 4.0*(a*d-b*c);
            if(val < 0.0)
            {
                Eval[0] = new Complex((a+d)/2.0, Math.Sqrt(-1.0*val)/2.0); 
                Eval[1] = new Complex((a+d)/2.0, -1.0*Math.Sqrt(-1.0*val)/2.0);
            }
            else
            {
                Eval[0] = new Complex((a + d + Math.Sqrt(val))/2.0, 0.0);
                Eval[1] = new Complex((a + d - Math.Sqrt(val))/2.0, 0.0);
            }
            ComplexVector x1 = new ComplexVector(2);
            ComplexVector x2 = new ComplexVector(2);
            // When c is nonzero, (lambda - d, c) satisfies the second row of (A - lambda I) x = 0
            // for each eigenvalue.
            if (Math.Abs(c) > ZeroTolerance)
            {
                x1[0] = (Eval[0] - d);
                x1[1] = new Complex(c, 0.0);
                x2[0] = (Eval[1] - d);
                x2[1] = new Complex(c, 0.0);
                Evec.SetColumnVector(0, x1.UnitVector);
                Evec.SetColumnVector(1, x2.UnitVector);
            }
            else
            {
                // With c zero the eigenvalues are a and d, in the order of their vectors.
                Eval[0] = new Complex(a, 0.0);
                Eval[1] = new Complex(d, 0.0);
                x1[0] = new Complex(1.0, 0.0);
                x1[1] = new Complex(0.0, 0.0);
                Evec.SetColumnVector(0, x1);
                if (Math.Abs(a - d) > ZeroTolerance)
                {
                    if (Math.Abs(b) > ZeroTolerance)
                    {
                        x2[0] = new Complex(b, 0.0);
                        x2[1] = new Complex(d - a, 0.0);
                    }
                    else
                    {
                        x2[0] = new Complex(0.0, 0.0);
                        x2[1] = new Complex(1.0, 0.0);
                    }
                    Evec.SetColumnVector(1, x2.UnitVector);
                }
                else
                {
                    x2[0] = new Complex(1.0, 0.0);
                    x2[1] = new Complex(0.0, 0.0);
                    Evec.SetColumnVector(1, x2);
                }
            }
        }

        /// <summary>
        ///  This method performs a Francis-QR decomposition on the parent matrix
        ///  operand.
        /// </summary>
        /// <param name="p1">
        ///  Beginning row-column index in the parent matrix where the Francis-QR decomposition
        ///  is to occur
        /// </param>
        /// <param name="p2">
        ///  Ending row-column index in the parent matrix where the Francis-QR decomposition
        ///  is to occur
        /// </param>
        private void Francis_QR_step(int p1, int p2)
		{
			// Sequence 1: Determine double shift
			if(p2 - p1 < 2) return;
            // The shift sum and shift product come from the trailing 2x2 block of the active
            // window p1..p2.
            double sum_val = (this[p2 - 1, p2 - 1] + this[p2, p2]);
            double det_val = this[p2 - 1, p2 - 1] * this[p2, p2] - this[p2 - 1, p2] * this[p2, p2 - 1];
            // tu, tv and tw are the first column of the doubly shifted matrix, restricted to its
            // three nonzero entries. The rest of the step chases the bulge they create down the
            // subdiagonal.
            double tu = this[p1, p1] * this[p1, p1] + this[p1, p1 + 1] * 
                this[p1 + 1, p1] - sum_val * this[p1, p1] + det_val;
            double tv = this[p1 + 1, p1] * (this[p1, p1] + this[p1 + 1, p1 + 1] - sum_val);
            double tw = this[p1 + 1, p1] * this[p1 + 2, p1 + 1];
            double cosAngle1 = 1.0;
            double sinAngle1 = 0.0;
            double cosAngle2 = 1.0;
            double sinAngle2 = 0.0;
            for (int k = p1; k <= p2 - 2; k++)
            {
                // The first rotation zeroes tw against tv. The second rotation then zeroes the
                // combined value against tu.
                CalculateGivensParameters(tv, tw, ref cosAngle1, ref sinAngle1);
                int col1;
                if (k == 0)
                    col1 = 0;
                else
                    col1 = k - 1;
                // The Hessenberg form keeps at most one extra row below the bulge nonzero, so the
                // post-multiplication stops at k+3.
                int row2 = Math.Min(k + 3, Nrows - 1);
                GivensPreMultiplication(k + 1, k + 2, cosAngle1, sinAngle1, col1, Ncols - 1);
                GivensPostMultiplication(k + 1, k + 2, cosAngle1, sinAngle1, 0, row2);
                CalculateGivensParameters(tu, cosAngle1 * tv - sinAngle1 * tw, ref cosAngle2, ref sinAngle2);
                GivensPreMultiplication(k, k + 1, cosAngle2, sinAngle2, col1, Ncols - 1);
                GivensPostMultiplication(k, k + 1, cosAngle2, sinAngle2, 0, row2);
                // The next bulge column is read back from the matrix after both rotations have
                // been applied.
                tu = this[k + 1, k];
                tv = this[k + 2, k];
                // On the last pass there is no row k+3 inside the window, so the old tw is left
                // unused.
                if (k < p2 - 2)
                    tw = this[k + 3, k];
            }
            // A final 2x2 rotation removes the last bulge entry at (p2, p2-2).
            CalculateGivensParameters(tu, tv, ref cosAngle1, ref sinAngle1);
            GivensPreMultiplication(p2 - 1, p2, cosAngle1, sinAngle1, p2 - 2, Nrows - 1);
            GivensPostMultiplication(p2 - 1, p2, cosAngle1, sinAngle1, 0, p2);
        }

        private void Francis_QR_step(Matrix Q, int p1, int p2)
        {
            // Sequence 1: Determine double shift
            if (p2 - p1 < 2) return;
            double sum_val = (this[p2 - 1, p2 - 1] + this[p2, p2]);
            double det_val = this[p2 - 1, p2 - 1] * this[p2, p2] - this[p2 - 1, p2] * this[p2, p2 - 1];
            double tu = this[p1, p1] * this[p1, p1] + this[p1, p1 + 1] *
                this[p1 + 1, p1] - sum_val * this[p1, p1] + det_val;
            double tv = this[p1 + 1, p1] * (this[p1, p1] + this[p1 + 1, p1 + 1] - sum_val);
            double tw = this[p1 + 1, p1] * this[p1 + 2, p1 + 1];
            double cosAngle1 = 1.0;
            double sinAngle1 = 0.0;
            double cosAngle2 = 1.0;
            double sinAngle2 = 0.0;
            for (int k = p1; k <= p2 - 2; k++)
            {
                CalculateGivensParameters(tv, tw, ref cosAngle1, ref sinAngle1);
                int col1;
                if (k == 0)
                    col1 = 0;
                else
                    col1 = k - 1;
                int row2 = Math.Min(k + 3, Nrows - 1);
                GivensPreMultiplication(k + 1, k + 2, cosAngle1, sinAngle1, col1, Ncols - 1);
                GivensPostMultiplication(k + 1, k + 2, cosAngle1, sinAngle1, 0, row2);
                // The same rotations are accumulated into Q, so that the original matrix equals Q
                // * this * Q^T.
                Q.GivensPostMultiplication(k + 1, k + 2, cosAngle1, sinAngle1);
                CalculateGivensParameters(tu, cosAngle1 * tv - sinAngle1 * tw, ref cosAngle2, ref sinAngle2);
                GivensPreMultiplication(k, k + 1, cosAngle2, sinAngle2, col1, Ncols - 1);
                GivensPostMultiplication(k, k + 1, cosAngle2, sinAngle2, 0, row2);
                Q.GivensPostMultiplication(k, k + 1, cosAngle2, sinAngle2);
                tu = this[k + 1, k];
                tv = this[k + 2, k];
                if (k < p2 - 2)
                    tw = this[k + 3, k];
            }
            CalculateGivensParameters(tu, tv, ref cosAngle1, ref sinAngle1);
            GivensPreMultiplication(p2 - 1, p2, cosAngle1, sinAngle1, p2 - 2, Nrows - 1);
            GivensPostMultiplication(p2 - 1, p2, cosAngle1, sinAngle1, 0, p2);
            Q.GivensPostMultiplication(p2 - 1, p2, cosAngle1, sinAngle1);
        }

        /// <summary>
        /// This method performs real Schur decomposition on the parent matrix operand
        /// returning two matrix operands as output from the calculation
        /// </summary>
        /// <param name="matrixQ">
        /// Output matrix orthonromal member in Schur decomposition
        /// </param>
        /// <param name="matrixT">
        /// Output matrix member: Upper Hessenberg in Schur decomposition
        /// </param>
        /// <returns>
        ///  1 - converged
        ///  0 - has not converged in the user specified number of iterations
        /// </returns>
        public int RealSchurDecomposition(Matrix matrixQ, Matrix matrixT)
        {
            if (m_nrows != m_ncols)
                throw new System.InvalidOperationException("Real Schur decomposition is only allowed on a square matrix");
            int convergenceFlag = 1;
            Matrix matrixA = new Matrix(this);
            Matrix matrixU = Matrix.Identity(this.Nrows);
            if (m_nrows == 1)
            {
                matrixU[0, 0] = 1.0;
                convergenceFlag = 1;
            }
            else if (m_nrows == 2)
            {
                convergenceFlag = 1;
                double a = matrixA[0, 0];
                double b = matrixA[0, 1];
                double c = matrixA[1, 0];
                double d = matrixA[1, 1];
                // A negative discriminant means a complex pair, so the 2x2 block is kept as it is
                // and U stays the identity.
                if ((a + d) * (a + d) - 4.0 * (a * d - b * c) < 0.0)
                {
                    matrixU[0, 0] = 1.0;
                    matrixU[0, 1] = 0.0;
                    matrixU[1, 0] = 0.0;
                    matrixU[1, 1] = 1.0;
                }
                else
                {
                    ComplexVector temp = new ComplexVector(2);
                    ComplexMatrix MatrixA = matrixA.ViewAsComplex;
                    temp.Assign(MatrixA.TwoDEigenvector());
                    matrixU[0, 0] = temp[0].Real;
                    matrixU[1, 0] = temp[1].Real;
                    // U is built as a rotation whose first column is the real eigenvector, so that
                    // U^T A U becomes upper triangular.
                    matrixU[0, 1] = -1.0 * matrixU[1, 0];
                    matrixU[1, 1] = matrixU[0, 0];
                    matrixA.Assign(matrixU.Transpose() * matrixA * matrixU);
                }
            }
            else
            {
                convergenceFlag = matrixA.QuasiTriangularReduction(matrixU);
                int m1 = 0;
                ComplexVector X = new ComplexVector(2);
                ComplexMatrix Y = new ComplexMatrix(2, 2);
                double cosAngle = 1.0;
                double sinAngle = 0.0;

                // After quasi-triangularization, any 2x2 block with real eigenvalues is rotated
                // into upper-triangular form. Only blocks with complex pairs are left as 2x2.
                for (m1 = 1; m1 < m_nrows; m1++)
                {
                    if (Math.Abs(matrixA[m1, m1 - 1]) > m_zero_tolerance)
                    {
                        Y[0, 0] = new Complex(matrixA[m1 - 1, m1 - 1], 0.0);
                        Y[0, 1] = new Complex(matrixA[m1 - 1, m1], 0.0);
                        Y[1, 0] = new Complex(matrixA[m1, m1 - 1], 0.0);
                        Y[1, 1] = new Complex(matrixA[m1, m1], 0.0);
                        if ((Y[0, 0].Real + Y[1, 1].Real) * (Y[0, 0].Real + Y[1, 1].Real) -
                            4.0 * (Y[0, 0].Real * Y[1, 1].Real - Y[0, 1].Real * Y[1, 0].Real) >= 0.0)
                        {
                            X.Assign(Y.TwoDEigenvector());
                            cosAngle = X[0].Real;
                            sinAngle = -1.0 * X[1].Real;
                            matrixA.GivensPreMultiplication(m1 - 1, m1, cosAngle, sinAngle);
                            matrixA.GivensPostMultiplication(m1 - 1, m1, cosAngle, sinAngle);
                            matrixU.GivensPostMultiplication(m1 - 1, m1, cosAngle, sinAngle);
                        }
                    }
                }
            }
            matrixT.Assign(matrixA);
            matrixQ.Assign(matrixU);
            return convergenceFlag;
        }
    
        /// <summary>
        /// A method that performs quasi-triangularization on a parent matrix and generates
        /// the orthogonal transformation matrix that carries out the reduction
        /// </summary>
        /// <param name="Q">
        /// Orthogonal matrix that is returned as a parameter of the reduction operation
        /// </param>
        /// <returns>
        ///  int - convergence flag for the Francis-QR decompositions required to implement the quasu-Triangularization:
        ///  1 - converged
        ///  0 - has not converged in the user specified number of iterations
        /// </returns>
		private int QuasiTriangularReduction(Matrix Q)
		{
			if(IsHessenberg()== false)  
				HessenbergReduction(Q);
			int convergence;
			int Step = 0;
			int count = 0;
			int p1, p2;

			// Same deflation scheme as in Eigenvalues, but the rotations are also accumulated into
			// Q.
			while( Step < m_nrows && count < MaxNumberOfLoops)
			{
				count++;
				for(int i=0; i < m_nrows-1; i++)
                {
                    // Set tolerance level = m_zero_tolerance for setting element wise calculations to zero
                    if(Math.Abs(this[i+1, i]) <= m_zero_tolerance*(Math.Abs(this[i, i]) + Math.Abs(this[i+1, i+1])))
						this[i+1, i] = 0;
				}
                Step = 0;
				for(int i=m_nrows-1; i >= 2; i--)
				{
					if(Math.Abs(this[i, i-1]) >= m_zero_tolerance && Math.Abs(this[i-1, i-2]) >= m_zero_tolerance)
						break;
					// Bottom portion of Hessenberg matrix
					if(i == 2) Step = Step + 3;
					else Step = Step + 1;
				}
				// Top portion of Hessenberg matrix
				if(Step < m_nrows)
				{
					p2 = 0;
					for(int i =  m_nrows - Step - 1; i >= 1; i--)
					{
						// The test here is one tenth of the zero tolerance, which is stricter than
						// the deflation test above. Block boundaries are therefore only detected
						// once the subdiagonal is very small.
						if(Math.Abs(this[i, i-1]) >= 0.1*m_zero_tolerance)
						{
							if(i == 1) p2 = p2 + 2;
							else p2 = p2 + 1;
						}
						else
						{
							p2 = p2 + 1;
							break;
						}
                    }
                    // p2 holds the block length here, so the active window runs from p1 to
                    // p1+p2-1.
                    p1 = m_nrows - p2 - Step;
                    Francis_QR_step(Q, p1, p1 + p2 - 1);
                }
			}
			if(count >= MaxNumberOfLoops)
				convergence = 0;
			else
				convergence = 1;
			return convergence;
        }

        /// <summary>
        /// Static method that reads in a csv file and returns a matrix
        /// that has the same dimensions as the csv file
        /// </summary>
        /// <param name="fileName">
        /// String implying name of CSV file
        /// </param>
		public static Matrix CsvRead(string fileName, int offset)
		{
            Matrix matrix; // These are present by design
			// The first pass counts rows and checks that every line has the same number of
			// comma-separated fields, so the matrix can be sized before any values are parsed.
			StreamReader sr = new StreamReader(fileName);
            // offset lines are skipped at the start of both passes, so a header is never parsed.
            for (int i = 0; i < offset; i++)
                sr.ReadLine();
            int nrows; // These are present by design
            int ncolumns; // These are present by design
			nrows = 0;
			ncolumns = 0;
            string[] s = null;

            do
            {
                if (!sr.EndOfStream)
                {
                    nrows++;
                    s = sr.ReadLine().Split(new char[] { ',' });
                    if (nrows == 1)
                        ncolumns = s.Length;
                    if (s.Length != ncolumns)
                    {
                        sr.Close();
                        throw new System.InvalidOperationException
                            ("There are not the same number of columns in each record");
                    }
                }
            } while (!sr.EndOfStream);
            if (nrows == 0)
            {
                sr.Close();
                throw new System.InvalidOperationException("There is no data in the file");
            }
            // Removing spaces does not change the number of commas, so the width found in the
            // first pass matches the split in the second pass.
            matrix = new Matrix(nrows, s.Length);
			sr.Close();
			sr = new StreamReader(fileName);
            for (int i = 0; i < offset; i++)
                sr.ReadLine();
            nrows = 0;
            double inputVal; // This is present by design - not obsolete
			do
			{
				if(!sr.EndOfStream)
				{
					nrows++;
					// All spaces are removed before splitting, so "1 2" parses as 12.
					s = Remove_multi_spaces(sr.ReadLine()).Split(new char[] {','});
					for(int i = 0; i < s.Length; i++)
					{
						if((string.IsNullOrEmpty(s[i].Trim())))
						{
							sr.Close();	
							throw new System.InvalidOperationException("A field has no data");
						}																								  
					    // Double.TryParse uses the current culture, so the decimal separator
					    // depends on the machine settings.
					    if(Double.TryParse(s[i], out inputVal))
						    matrix[nrows - 1, i] = inputVal;
					    else
					    {
						    sr.Close();
						    throw new System.InvalidOperationException("A field is non numeric");
						}
					}
				}
			}while(!sr.EndOfStream);
			sr.Close();
			return matrix;
        }

        public static Matrix CsvRead2(string fileName, int offset, char options)
        {
            Matrix matrix; // These are present by design
            StreamReader sr = new StreamReader(fileName);
            for (int i = 0; i < offset; i++)
                sr.ReadLine();

            int nrows; // These are present by design
            int ncolumns; // These are present by design
            nrows = 0;
            ncolumns = 0;
            string[] s = null;

            do
            {
                if (!sr.EndOfStream)
                {
                    nrows++;
                    s = sr.ReadLine().Split(new char[] { ',' });
                    if (nrows == 1)
                        ncolumns = s.Length;
                    if (s.Length != ncolumns)
                    {
                        sr.Close();
                        throw new System.InvalidOperationException
                            ("There are not the same number of columns in each record");
                    }
                }
            } while (!sr.EndOfStream);
            if (nrows == 0)
            {
                sr.Close();
                throw new System.InvalidOperationException("There is no data in the file");
            }
            matrix = new Matrix(nrows, s.Length);
            sr.Close();
            sr = new StreamReader(fileName);
            for (int i = 0; i < offset; i++)
                sr.ReadLine();

            nrows = 0;
            double inputVal; // This is present by design - not obsolete
            do
            {
                if (!sr.EndOfStream)
                {
                    nrows++;
                    s = Remove_multi_spaces(sr.ReadLine()).Split(new char[] { ',' });
                    for (int i = 0; i < s.Length; i++)
                    {
                        if ((string.IsNullOrEmpty(s[i].Trim())))
                        {
                            // Bit 1 of options turns empty fields into zero, and bit 2 does the
                            // same for non-numeric fields. Without the matching bit, the field
                            // throws.
                            if ((options & 1) == 1)
                                // The field is to be treated as a zero field
                                matrix[nrows - 1, i] = 0.0;
                            else
                            {
                                // The field is to be treated as an error
                                sr.Close();
                                throw new System.InvalidOperationException("A field has no data");
                            }
                        }
                        else if (Double.TryParse(s[i], out inputVal))
                            matrix[nrows - 1, i] = inputVal;
                        else
                        {
                            if ((options & 2) == 2)
                                // The field is to be treated as a zero field
                                matrix[nrows - 1, i] = 0.0;
                            else
                            {
                                sr.Close();
                                throw new System.InvalidOperationException("A field is non numeric");
                            }
                        }
                    }
                }
            } while (!sr.EndOfStream);
            sr.Close();
            return matrix;
        }

        /// <summary>
        /// Method to write out a matrix to a file with each row entry on a separate line
        /// of the file and a comma separating each column member entry
        /// </summary>
        /// <param name="filename">
        /// The file name where the output is to be stored
        /// </param>
        public void Store(string filename)
		{
			try
			{
				StreamWriter sw = new StreamWriter(filename);
				for (int i = 0; i < this.Nrows; i++)
				{
					string s = "";
					for (int j = 0; j < this.Ncols; j++)
					{
						// Values are written with ToString in the current culture. In cultures
						// that use a comma decimal separator, the comma-separated line cannot be
						// read back column for column.
						s = s + this[i, j].ToString();
						if(j < this.Ncols-1) s = s + ",";
					}
					sw.WriteLine(s);
				}			
				sw.Close();
			}
            catch (System.Exception exn)
			{
				// Any I/O failure is rethrown as InvalidOperationException with the original
				// message only.
				throw new System.InvalidOperationException(exn.Message);
			}
		}

        /// <summary>
        /// Method to enable easier matrix attribute updates in an automated way
        /// </summary>
		public void Edit()
		{
			m_matrixEditor?.Dispose();
			m_matrixEditor = new MatrixEditor(this);
			m_matrixEditor.ShowDialog();
			// The editor's values are copied back after the modal dialog closes, replacing every
			// entry.
			for(int irow = 0; irow < Nrows ; irow++)
				for(int icol = 0; icol < Ncols; icol++)
					m_data[irow, icol] = m_matrixEditor.Database_value(irow, icol);
        }

        /// <summary>
        /// This method produces a form that displays the greyscale depiction of a matrix
        /// </summary>
		public void Image()
		{
			m_Image = new Image(this);
			m_Image.Show();
        }
        /// <summary>
        /// Utility method to remove spaces from a field when reading a csv input file
        /// </summary>
        /// <param name="input_string">
        /// Input string from which the blank spaces are to be removed
        /// </param>
        /// <returns>
        /// String without blank characters
        /// </returns>
        private static string Remove_multi_spaces(string input_string)
		{
			int ifinal, iinitial;
			string str1 = input_string;
			str1 = str1.Trim();
			// Replace already removes every space in a single call, so the loop ends after the
			// second pass finds nothing left to change.
			do
			{
				iinitial = str1.Length;
				str1 = str1.Replace(" ", "" );
				ifinal = str1.Length;
			}while (ifinal != iinitial );
			return(str1);
		}

        private static bool Determine_if_registered()
        {
            bool result = true;
            return result;
        }

        private static string DecodeKey(string key)
        {
            string outputParameter = "";
            for (int i = 0; i < key.Length; i++)
            {

                if (char.IsDigit(key , i))
                {
                    if ((2*(i/2)) == i)
                    {
                        outputParameter = outputParameter + perm(Convert.ToInt32(key[i]) - 48).ToString();
                    }
                    else
                    {
                        outputParameter = outputParameter + perm2(Convert.ToInt32(key[i]) - 48).ToString();
                    }
                }
                else
                {
                    outputParameter = outputParameter + key[i].ToString();
                }
            }
            return outputParameter;
        }

        private static string EncodeKey(string key)
        {
            string outputParameter = "";
            for (int i = 0; i < key.Length; i++)
            {

                if (char.IsDigit(key, i))
                {
                    outputParameter = outputParameter + permInv(Convert.ToInt32(key[i]) - 48).ToString();
                }
                else
                {
                    outputParameter = outputParameter + key[i].ToString();
                }
            }
            return outputParameter;
        }
        private static int perm2(int n)
        {
            switch (n)
            {
                case 0:
                    return 1;

                case 1:
                    return 9;

                case 2:
                    return 8;

                case 3:
                    return 4;

                case 4:
                    return 2;

                case 5:
                    return 7;

                case 6:
                    return 3;

                case 7:
                    return 0;

                case 8:
                    return 6;

                case 9:
                    return 5;

            }
            return -1;
        }

        private static int perm(int n)
        {
            switch (n)
            {
                case 0:
                    return 4;

                case 1:
                    return 2;

                case 2:
                    return 9;

                case 3:
                    return 0;

                case 4:
                    return 1;

                case 5:
                    return 6;

                case 6:
                    return 7;

                case 7:
                    return 3;

                case 8:
                    return 5;

                case 9:
                    return 8;

            }
            return -1;
        }

        private static int permInv(int n)
        {
            switch (n)
            {
                case 0:
                    return 3;

                case 1:
                    return 4;

                case 2:
                    return 1;

                case 3:
                    return 7;

                case 4:
                    return 0;

                case 5:
                    return 8;

                case 6:
                    return 5;

                case 7:
                    return 6;

                case 8:
                    return 9;

                case 9:
                    return 2;

            }
            return -1;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the editor and image forms own disposable resources. The numeric data needs no
            // cleanup.
            if (disposing)
            {
        	   // close some objects            
                if (m_matrixEditor != null)
        	         m_matrixEditor.Dispose();      
            	if (m_Image != null)
                	m_Image.Dispose();
            }  	
        }

        public void Dispose()
        {
            Dispose(true);
        	GC.SuppressFinalize(this);
        }

        #region Private member data
        // Cannot be accessed from outside the drabeno class
        private int m_nrows;
        private int m_ncols;
        private double[,] m_data;  // length l then width w meaning [l, w] array
        private static string m_unlockCode;  // Unlock code of the library
        private MatrixEditor m_matrixEditor;
        private Image m_Image;
        private static bool unlocked = false;
        #endregion
	}
}

using System;
using System.Linq;

namespace DrabeNo
{
    /// <summary>
    /// Fitting function for ComplexVector.NonlinearSolve: the model values at every x for the
    /// given parameters.
    /// </summary>
    public delegate ComplexVector ComplexNonlinearFit(ComplexVector x, ComplexVector parameters);

    /// <summary>
    /// Fitting function for ComplexVector.NonlinearSolve2: the model value at one x (a vector) for
    /// the given parameters.
    /// </summary>
    public delegate Complex ComplexNonlinearFit2(ComplexVector x, ComplexVector parameters);

    /// <summary>
    /// A class to model complex vectors.
    /// </summary>
    public class ComplexVector : IDisposable
    {
        #region fields
        private int m_dim;      // Vector dimension
        private Complex[] m_data;        // Data array
        private VectorEditor m_vectorEditor = null;
        #endregion

        #region constructors, indexer and properties
        /// <summary>
        /// Default (parameterless) constructor;
        /// produces a three-dimensional vector with all entries equal to zero
        /// </summary>
        public ComplexVector()
        {
            m_dim = 3;
            m_data = new Complex[3];
            for (int i = 0; i < m_dim; i++)
            {
                m_data[i] = new Complex(0, 0);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary> 
        public ComplexVector(int dimension)
        {
            // The dimension is not validated. Zero gives an empty vector, and a negative value
            // throws when the array is allocated.
            m_dim = dimension;
            m_data = new Complex[m_dim];
            for (int i = 0; i < m_dim; i++)
            {
                m_data[i] = new Complex(0, 0);
            }
        }

        /// <summary>
        /// Copy constructor
        /// </summary> 
        public ComplexVector(ComplexVector vIn)
        {
            m_dim = vIn.m_dim;
            m_data = new Complex[m_dim];
            for (int i = 0; i < m_dim; i++)
            {
                // Each entry is copied through Complex's copy constructor.
                m_data[i] = new Complex(vIn.m_data[i]);
            }
        }

        public int Dim
        {
            get
            {
                return m_dim;
            }
        }

        /// <summary>
        /// Indexer
        /// </summary>
        public Complex this[int index]
        {
            get
            {
                // Range checking is done here instead of relying on the array, so a bad index
                // raises InvalidOperationException rather than IndexOutOfRangeException.
                if (index < 0 || index >= m_dim)
                {
                    throw new InvalidOperationException("Index was out of range when accessing an array element");
                }
                return m_data[index];
            }
            set
            {
                if (index < 0 || index >= m_dim)
                {
                    throw new InvalidOperationException("Index was out of range when setting an array element");
                }
                m_data[index] = value;
            }
        }

        public double Modulus
        {
            get
            {
                double mod = 0;
                for (int i = 0; i < m_dim; i++)
                {
                    // This sums squared magnitudes, the Euclidean norm over real and imaginary
                    // parts. For (3, 4i) the result is 5.
                    mod += m_data[i].Magnitude * m_data[i].Magnitude;
                }
                mod = Math.Sqrt(mod);
                return mod;
            }
        }

        /// <summary>
        /// Exp
        /// </summary>
        public ComplexVector Exp
        {
            get
            {
                ComplexVector result = new ComplexVector(m_dim);
                for (int i = 0; i < m_dim; i++)
                {
                    result[i] = this[i].Exp;
                }
                return result;
            }
        }

        /// <summary>
        /// Cos
        /// </summary>
        public ComplexVector Cos
        {
            get
            {
                ComplexVector result = new ComplexVector(m_dim);
                for (int i = 0; i < m_dim; i++)
                {
                    result[i] = this[i].Cos;
                }
                return result;
            }
        }

        /// <summary>
        /// Sin
        /// </summary>
        public ComplexVector Sin
        {
            get
            {
                ComplexVector result = new ComplexVector(m_dim);
                for (int i = 0; i < m_dim; i++)
                {
                    result[i] = this[i].Sin;
                }
                return result;
            }
        }

        /// <summary>
        /// Sqrt
        /// </summary>
        public ComplexVector Sqrt
        {
            get
            {
                ComplexVector result = new ComplexVector(m_dim);
                for (int i = 0; i < m_dim; i++)
                {
                    result[i] = this[i].Sqrt;
                }
                return result;
            }
        }

        /// <summary>
        /// UnitVector
        /// </summary>
        public ComplexVector UnitVector
        {
            get
            {
                ComplexVector result = new ComplexVector(this);
                // Checked after the copy is made. The zero test is exact, so a vector with a tiny
                // nonzero norm still gets normalised.
                if (this.Modulus == 0)
                {
                    throw new InvalidOperationException("Cannot calculate the unit vector of the zero vector");
                }
                for (int i = 0; i < m_dim; i++)
                {
                    // Modulus is recomputed on each pass, which is one full norm computation per
                    // element. It reads this, not result, so the divisor stays constant.
                    result.m_data[i] /= this.Modulus;
                }
                return result;
            }
        }

        #endregion constructors, indexer and properties

        /// <summary>
        /// Is the vector zero (within ZeroTolerance)
        /// </summary>
        public bool IsZero()
        {
            var result = true;
            for (int i = 0; i < this.Dim; i++)
            {
                // Each entry's own tolerance test decides. One nonzero entry is enough to return
                // false, and an empty vector counts as zero.
                if (!m_data[i].IsZero())
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Assignment
        /// </summary>
        public void Assign(ComplexVector vector)
        {
            // Assign copies element by element into the existing array and never resizes, so both
            // dimensions must already match.
            if (m_dim != vector.Dim)
            {
                throw new InvalidOperationException("Incompatible dimensions for Complex Vector assignment");
            }
            for (var i = 0; i < m_dim; i++)
            {
                m_data[i] = vector[i];
            }
        }


        /// <summary>
        /// Overload binary operator + to perform vector addition, also as a function.
        /// </summary>
        public static ComplexVector operator +(ComplexVector vector1, ComplexVector vector2)
        {
            if (vector1.m_dim != vector2.m_dim)
            {
                throw new InvalidOperationException("Attempting to add two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(vector1.m_dim);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] + vector2[i];
            }

            return result;

        }
        public ComplexVector Add(ComplexVector vector2)
        {
            if (m_dim != vector2.m_dim)
            {
                throw new InvalidOperationException("Attempting to add two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(m_dim);

            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i] + vector2[i];
            }

            return result;
        }


        /// <summary>
        /// Overload binary operator + to perform vector addition
        /// </summary>
        public static ComplexVector operator +(Vector vector1, ComplexVector vector2)
        {
            if (vector1.Dim != vector2.m_dim)
            {
                throw new InvalidOperationException("Attempting to add two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(vector1.Dim);

            for (int i = 0; i < vector1.Dim; i++)
            {
                result[i] = vector1[i] + vector2[i];
            }

            return result;

        }
        public static ComplexVector operator +(ComplexVector vector1, Vector vector2)
        {
            if (vector1.m_dim != vector2.Dim)
            {
                throw new InvalidOperationException("Attempting to add two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(vector1.m_dim);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] + vector2[i];
            }

            return result;

        }
        public ComplexVector Add(Vector vector2)
        {
            if (m_dim != vector2.Dim)
            {
                throw new InvalidOperationException("Attempting to add two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(m_dim);

            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i] + vector2[i];
            }

            return result;
        }


        /// <summary>
        /// Overload binary operator - to perform vector subtraction, also as a function.
        /// </summary>
        public static ComplexVector operator -(ComplexVector vector1, ComplexVector vector2)
        {
            if (vector1.m_dim != vector2.m_dim)
            {
                throw new InvalidOperationException("Attempting to subtract two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(vector1.m_dim);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] - vector2[i];
            }

            return result;

        }
        public ComplexVector Subtract(ComplexVector vector2)
        {
            if (m_dim != vector2.m_dim)
            {
                throw new InvalidOperationException("Attempting to subtract two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(m_dim);

            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i] - vector2[i];
            }

            return result;
        }


        /// <summary>
        /// Overload binary operator - to perform vector subtraction
        /// </summary>
        public static ComplexVector operator -(Vector vector1, ComplexVector vector2)
        {
            if (vector1.Dim != vector2.m_dim)
            {
                throw new InvalidOperationException("Attempting to subtract two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(vector1.Dim);

            for (int i = 0; i < vector1.Dim; i++)
            {
                result[i] = vector1[i] - vector2[i];
            }

            return result;

        }
        public static ComplexVector operator -(ComplexVector vector1, Vector vector2)
        {
            if (vector1.m_dim != vector2.Dim)
            {
                throw new InvalidOperationException("Attempting to subtract two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(vector1.m_dim);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] - vector2[i];
            }

            return result;

        }
        public ComplexVector Subtract(Vector vector2)
        {
            if (m_dim != vector2.Dim)
            {
                throw new InvalidOperationException("Attempting to subtract two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(m_dim);

            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i] - vector2[i];
            }

            return result;
        }


        /// <summary>
        /// Overload binary operator * to perform vector multiplication by a scalar, also as a function.
        /// </summary>
        public static ComplexVector operator *(ComplexVector vector1, double multiplier)
        {
            ComplexVector result = new ComplexVector(vector1);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] * multiplier;
            }

            return result;

        }
        public ComplexVector Multiply(double multiplier)
        {
            ComplexVector result = new ComplexVector(this);

            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i] * multiplier;
            }

            return result;
        }
        public static ComplexVector operator *(double multiplier, ComplexVector vector1)
        {
            ComplexVector result = new ComplexVector(vector1);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] * multiplier;
            }

            return result;

        }


        /// <summary>
        /// Overload binary operator * to perform vector multiplication by a scalar
        /// </summary>
        public static ComplexVector operator *(ComplexVector vector1, Complex multiplier)
        {
            ComplexVector result = new ComplexVector(vector1);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] * multiplier;
            }

            return result;

        }
        public ComplexVector Multiply(Complex multiplier)
        {
            ComplexVector result = new ComplexVector(this);

            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i] * multiplier;
            }

            return result;
        }
        public static ComplexVector operator *(Complex multiplier, ComplexVector vector1)
        {
            ComplexVector result = new ComplexVector(vector1);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] * multiplier;
            }

            return result;

        }





        /// <summary>
        /// Overload binary operator * to perform vector multiplication by a scalar
        /// </summary>
        public static ComplexVector operator *(ComplexVector vector1, int multiplier)
        {
            ComplexVector result = new ComplexVector(vector1);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] * multiplier;
            }

            return result;

        }
        public ComplexVector Multiply(int multiplier)
        {
            ComplexVector result = new ComplexVector(this);

            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i] * multiplier;
            }

            return result;
        }

        public static ComplexVector operator *(int multiplier, ComplexVector vector1)
        {
            ComplexVector result = new ComplexVector(vector1);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] * multiplier;
            }

            return result;

        }
        /// <summary>
        /// Overload binary operator * to perform componentwise vector multiplication,
        /// and add "Multiply" as a named function to perform the same operation.
        /// </summary>
        public static ComplexVector operator *(ComplexVector vector1, ComplexVector vector2)
        {
            if (vector1.m_dim != vector2.m_dim)
            {
                throw new InvalidOperationException("Attempting to componentwise multiply two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(vector1.m_dim);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] * vector2[i];
            }

            return result;

        }
        public ComplexVector Multiply(ComplexVector vector2)
        {
            if (m_dim != vector2.m_dim)
            {
                throw new InvalidOperationException("Attempting to componentwise multiply two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(m_dim);

            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i] * vector2[i];
            }

            return result;
        }
        /// <summary>
        /// Overload binary operator * to perform componentwise vector multiplication,
        /// </summary>
        public static ComplexVector operator *(Vector vector1, ComplexVector vector2)
        {
            if (vector1.Dim != vector2.m_dim)
            {
                throw new InvalidOperationException("Attempting to componentwise multiply two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(vector1.Dim);

            for (int i = 0; i < vector1.Dim; i++)
            {
                result[i] = vector1[i] * vector2[i];
            }

            return result;

        }
        public static ComplexVector operator *(ComplexVector vector1, Vector vector2)
        {
            if (vector1.m_dim != vector2.Dim)
            {
                throw new InvalidOperationException("Attempting to componentwise multiply two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(vector1.m_dim);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] * vector2[i];
            }

            return result;

        }
        public ComplexVector Multiply(Vector vector2)
        {
            if (m_dim != vector2.Dim)
            {
                throw new InvalidOperationException("Attempting to componentwise multiply two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(m_dim);

            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i] * vector2[i];
            }

            return result;
        }


        /// <summary>
        /// Overload binary operator / to perform vector division by a scalar, also as a function.
        /// </summary>
        public static ComplexVector operator /(ComplexVector vector1, double divisor)
        {
            ComplexVector result = new ComplexVector(vector1);

            // The copy is made before the zero check, so an exception here leaves the operand
            // untouched.
            if (divisor == 0)
            {
                throw new InvalidOperationException("Attempting to divide by zero");
            }

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] / divisor;
            }

            return result;

        }
        public ComplexVector Divide(double divisor)
        {
            ComplexVector result = new ComplexVector(this);

            if (divisor == 0)
            {
                throw new InvalidOperationException("Attempting to divide by zero");
            }

            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i] / divisor;
            }

            return result;
        }



        /// <summary>
        /// Operator to overload division by an integer.
        /// </summary>
        public static ComplexVector operator /(ComplexVector vector1, int divisor)
        {
            ComplexVector result = new ComplexVector(vector1);

            if (divisor == 0)
            {
                throw new InvalidOperationException("Attempting to divide by zero");
            }

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] / divisor;

            }

            return result;

        }
        public ComplexVector Divide(int divisor)
        {
            ComplexVector result = new ComplexVector(this);

            if (divisor == 0)
            {
                throw new InvalidOperationException("Attempting to divide by zero");
            }

            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i] / divisor;

            }

            return result;

        }



        /// <summary>
        /// Operator to overload division by a complex number.
        /// </summary>
        public static ComplexVector operator /(ComplexVector vector1, Complex divisor)
        {
            ComplexVector result = new ComplexVector(vector1);

            // Only an exact zero magnitude is rejected. Very small divisors still divide and can
            // overflow.
            if (divisor.Magnitude == 0)
            {
                throw new InvalidOperationException("Attempting to divide by zero");
            }

            for (int i = 0; i < vector1.m_dim; i++)
            {
                result[i] = vector1[i] / divisor;

            }

            return result;

        }
        public ComplexVector Divide(Complex divisor)
        {
            ComplexVector result = new ComplexVector(this);

            if (divisor.Magnitude == 0)
            {
                throw new InvalidOperationException("Attempting to divide by zero");
            }

            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i] / divisor;

            }

            return result;

        }


        /// <summary>
        /// Overload binary operator / to perform componentwise vector division,
        /// and add "Divide" as named function to perform the same operation.
        /// </summary>
        public static ComplexVector operator /(ComplexVector vector1, ComplexVector vector2)
        {
            if (vector1.m_dim != vector2.m_dim)
            {
                throw new InvalidOperationException("Attempting to componentwise divide two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(vector1.m_dim);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                // The zero test runs per element as the loop goes, so an exception can be thrown
                // part-way with no partial result returned.
                if (vector2[i].Magnitude == 0)
                {
                    throw new InvalidOperationException("Attempting to divide by zero");
                }
                result[i] = vector1[i] / vector2[i];

            }

            return result;

        }
        public ComplexVector Divide(ComplexVector vector2)
        {
            if (m_dim != vector2.m_dim)
            {
                throw new InvalidOperationException("Attempting to componentwise divide two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(m_dim);

            for (int i = 0; i < m_dim; i++)
            {
                if (vector2[i].Magnitude == 0)
                {
                    throw new InvalidOperationException("Attempting to divide by zero");
                }
                result[i] = this[i] / vector2[i];

            }

            return result;

        }
        /// <summary>
        /// Overload binary operator / to perform componentwise vector division
        /// </summary>
        public static ComplexVector operator /(Vector vector1, ComplexVector vector2)
        {
            if (vector1.Dim != vector2.m_dim)
            {
                throw new InvalidOperationException("Attempting to componentwise divide two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(vector1.Dim);

            for (int i = 0; i < vector1.Dim; i++)
            {
                if (vector2[i].Magnitude == 0)
                {
                    throw new InvalidOperationException("Attempting to divide by zero");
                }
                result[i] = vector1[i] / vector2[i];

            }

            return result;

        }
        public static ComplexVector operator /(ComplexVector vector1, Vector vector2)
        {
            if (vector1.m_dim != vector2.Dim)
            {
                throw new InvalidOperationException("Attempting to componentwise divide two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(vector1.m_dim);

            for (int i = 0; i < vector1.m_dim; i++)
            {
                // Compares the real entry with exactly zero, the real-valued form of the Magnitude
                // check used in the complex overloads.
                if (vector2[i] == 0)
                {
                    throw new InvalidOperationException("Attempting to divide by zero");
                }
                result[i] = vector1[i] / vector2[i];

            }

            return result;

        }
        public ComplexVector Divide(Vector vector2)
        {
            if (m_dim != vector2.Dim)
            {
                throw new InvalidOperationException("Attempting to componentwise divide two vectors of different dimensions");
            }

            ComplexVector result = new ComplexVector(m_dim);

            for (int i = 0; i < m_dim; i++)
            {
                if (vector2[i] == 0)
                {
                    throw new InvalidOperationException("Attempting to divide by zero");
                }
                result[i] = this[i] / vector2[i];

            }

            return result;

        }


        /// <summary>
        /// Overload "==" operator
        /// </summary>
        public static bool operator ==(ComplexVector vector1, ComplexVector vector2)
        {
            // The identical-reference check also makes two null operands compare equal before the
            // null checks run.
            if (object.ReferenceEquals(vector1, vector2))
            {
                return true;
            }

            if ((object)vector1 == null || (object)vector2 == null)
            {
                return false;
            }

            if (vector1.Dim != vector2.Dim)
            {
                return false;
            }

            var result = true;

            for (int i = 0; i < vector1.Dim; i++)
            {
                // Entries are compared with Complex's != operator, so equality is only as strict
                // as that operator. The loop keeps scanning after a mismatch, but the result stays
                // false once set.
                if (vector1[i] != vector2[i])
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Overload "!=" operator
        /// </summary>
        public static bool operator !=(ComplexVector vector1, ComplexVector vector2)
        {
            return !(vector1 == vector2);
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // A non-ComplexVector argument, including a real Vector, is never equal.
            ComplexVector vector = obj as ComplexVector;

            if ((object)vector == null)
            {
                return false;
            }

            if (m_dim != vector.Dim)
            {
                return false;
            }

            var result = true;

            for (int i = 0; i < vector.Dim; i++)
            {
                if (this[i] != vector[i])
                {
                    result = false;
                }
            }

            return result;
        }

        public override int GetHashCode()
        {
            // Equal vectors always have equal dimensions, so hashing on the dimension alone stays
            // consistent with Equals. All vectors of the same length fall into one bucket.
            return m_dim;
        }


        /// <summary>
        /// Function to calculate the dot (scalar) product of two vectors
        /// </summary>
        public Complex Dot(ComplexVector vector)
        {
            if (vector.Dim != this.Dim)
            {
                throw new InvalidOperationException("Incompatible dimensions for a dot product");
            }

            Complex result = new Complex(0, 0);

            for (int i = 0; i < vector.Dim; i++)
            {
                // Neither operand is conjugated, so this is the bilinear product Σ aᵢbᵢ, not the
                // Hermitian inner product. For v = (i), v·v = -1.
                result += (this[i] * vector[i]);
            }

            return result;

        }



        /// <summary>
        /// Returns a subvector
        /// </summary>
        public ComplexVector SubVector(int i1, int i2)
        {
            // Both bounds are inclusive. SubVector(1, 3) on a length-5 vector returns three
            // entries, and i1 == i2 gives a length-1 vector.
            if (i1 < 0 || i1 > i2 || i2 > this.Dim - 1)
            {
                throw new InvalidOperationException("Attempt to get an invalid subvector");
            }
            ComplexVector result = new ComplexVector(1 + i2 - i1);
            for (int i = i1; i <= i2; i++)
            {
                result[i - i1] = this[i];
            }
            return result;
        }


        /// <summary>
        /// Sets a subvector
        /// </summary>
        public void SetSubVector(int i1, int i2, ComplexVector vector)
        {
            // The supplied vector must exactly fill the inclusive range i1..i2, so its length must
            // be i2 - i1 + 1.
            if (i1 < 0 || i1 > i2 || i2 > this.Dim - 1 || vector.Dim != i2 - i1 + 1)
            {
                throw new InvalidOperationException("Invalid attempt to set a subvector");
            }
            for (int i = i1; i <= i2; i++)
            {
                m_data[i] = vector[i - i1];
            }
        }

        public Vector Real
        {
            get
            {
                Vector result = new Vector(m_dim);
                for (int i = 0; i < m_dim; i++)
                {
                    result[i] = this[i].Real;
                }
                return result;
            }
        }

        public Vector Imaginary
        {
            get
            {
                Vector result = new Vector(m_dim);
                for (int i = 0; i < m_dim; i++)
                {
                    result[i] = this[i].Imaginary;
                }
                return result;
            }
        }

        public Vector Abs
        {
            get
            {
                Vector result = new Vector(m_dim);
                for (int i = 0; i < m_dim; i++)
                {
                    result[i] = this[i].Magnitude;
                }
                return result;
            }
        }

        public Vector Phase
        {
            get
            {
                Vector result = new Vector(m_dim);
                for (int i = 0; i < m_dim; i++)
                {
                    result[i] = this[i].Phase;
                }
                return result;
            }
        }


        /// <summary>
        /// Send a ComplexVector to a ComplexMatrix
        /// </summary>
        public ComplexMatrix ViewAsMatrix()
        {
            // The result is an m_dim-by-1 column holding the same entry values.
            ComplexMatrix result = new ComplexMatrix(m_dim, 1);
            for (int i = 0; i < m_dim; i++)
            {
                result[i, 0] = m_data[i];
            }
            return result;
        }

        /// <summary>
        /// Returns the Householder vector of a vector.
        /// </summary>
        public ComplexVector HouseholderVector()
        {
            ComplexVector result = new ComplexVector(this);
            double mod = this.Modulus;
            // theta is the phase of the first entry. Adding mod·e^{iθ} to it avoids cancellation,
            // since both terms share the same phase.
            double theta = Math.Atan2(result[0].Imaginary, result[0].Real);
            Complex alpha = new Complex(Math.Cos(theta), Math.Sin(theta));
            // For the zero vector alpha would be zero, so division is skipped and the result is
            // just the unit first entry followed by zeros.
            if (mod != 0)
            {
                alpha = this[0] + mod * alpha;
                for (int i = 1; i < m_dim; i++)
                {
                    result[i] = result[i] / alpha;
                }
            }
            // The first component is normalised to 1 after the others are divided by alpha. This
            // overwrite must come after the loop, which starts at index 1.
            result[0] = new Complex(1, 0);
            return result;
        }


        /// <summary>
        /// Returns a 1 by N matrix, which is the transpose of a row vector
        /// If this is a column vector, the result is a row vector.
        /// </summary>
        public ComplexMatrix Transpose()
        {
            ComplexMatrix result = new ComplexMatrix(1, m_dim);
            for (int i = 0; i < m_dim; i++)
            {
                result[0, i] = m_data[i];
            }
            return result;
        }

        public ComplexVector Conjugate()
        {
            ComplexVector result = new ComplexVector(m_dim);
            for (int i = 0; i < m_dim; i++)
            {
                result[i] = this[i].Conjugate();
            }
            return result;
        }

        public ComplexMatrix ConjugateTranspose()
        {
            // Conjugates and transposes into a 1-by-m_dim row, the form used for Hermitian
            // products such as J^H b.
            ComplexMatrix result = new ComplexMatrix(1, m_dim);
            for (int i = 0; i < m_dim; i++)
            {
                result[0, i] = m_data[i].Conjugate();
            }
            return result;
        }

        /// <summary>
        /// Opens an editor window, allowing the user to edit the vector contents,
        /// leaving the dimension unchanged.
        /// </summary>
        public void Edit()
        {
            // A new editor is created on every call, and the one created by an earlier call is
            // disposed first.
            m_vectorEditor?.Dispose();
            m_vectorEditor = new VectorEditor(this);
            m_vectorEditor.ShowDialog();
            // Values are copied back after the modal dialog closes, one per index up to Dim. The
            // dimension is never changed by editing.
            for (int i = 0; i < this.Dim; i++)
            {
                m_data[i] = m_vectorEditor.Complex_database_value(i);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the editor is released. The numeric data needs no disposal.
            if (disposing && m_vectorEditor != null)
            {
                m_vectorEditor.Dispose();
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Calculate the FFT of a vector.
        /// The dimension of the vector is ideally an integer power of 2, for highest efficiency.
        /// It is not strictly necessary for the dimension to be a power of 2 however, because 
        /// the algorithm will call itself until all vector sizes are prime, if possible. If a
        /// prime number size is reached, then a nested DFT calculation is performed, which is
        /// inefficient. The user must therefore be aware of the efficiency issue when employing
        /// data vectors whose size is not a power of 2.
        /// </summary>
        public ComplexVector Fft() // Fast Fourier transform routine
        {
            int dim = this.m_dim;
            ComplexVector vout = new ComplexVector(dim);
            if (dim == 1)
            {
                vout[0] = this[0];
            }
            else
            {
                int nskip = dim; // will skip in data by this number
                for (int j = 2; j <= dim; j++) // avoid factors of dim where possible
                {
                    // Finds the smallest factor j ≥ 2 of dim; comparing the real quotient with the
                    // integer quotient is a divisibility test. For dim = 12 this gives nskip = 2,
                    // and for a prime dim such as 7 the loop runs to j = dim, so nskip = 7 and N =
                    // 1.
                    if (Convert.ToDouble(dim) / j == dim / j) // if divisible
                    {
                        nskip = j;
                        break;
                    }
                }
                #region Call fft() on nskip subarrays of dimension dim/nskip
                // N is the length of each decimated subsequence. Because nskip divides dim
                // exactly, nskip * N == dim, so every input element goes to exactly one
                // subsequence.
                int N = dim / nskip; // Dimension of lower level arrays
                ComplexVector[] ylower1 = new ComplexVector[nskip];  // Stores the separate arrays whose dims != 1
                ComplexVector[] ylower2 = new ComplexVector[nskip];  // Stores the FFTs of ylower1 arrays whose dims != 1
                for (int j = 0; j < nskip; j++)
                {
                    ylower1[j] = new ComplexVector(N);
                    ylower2[j] = new ComplexVector(N);
                    for (int k = 0; k < N; k++)
                    {
                        // Subsequence j takes every nskip-th element starting at offset j. For dim
                        // = 6 and nskip = 2, ylower1[0] holds elements 0, 2, 4 and ylower1[1]
                        // holds elements 1, 3, 5.
                        ylower1[j][k] = this[nskip * k + j];
                    }
                    // Recursion ends because N < dim whenever nskip ≥ 2. When dim is prime, N = 1,
                    // the child returns its single element, and the recombination below becomes a
                    // direct DFT costing dim^2 operations.
                    ylower2[j] = ylower1[j].Fft();
                }
                #endregion
                // recombine the FT vectors on the lower levels to obtain the current dim-point FT
                for (int q = 0; q < N; q++) // loop over subarray index
                {
                    for (int p = 0; p < nskip; p++) // loop over clock factor
                    {
                        Complex sum = new Complex();
                        for (int j = 0; j < nskip; j++) // loop over lower levels
                        {
                            // The twiddle exponent is -2πi·j·k/dim with k = q + p*N. The
                            // sub-transforms are periodic in N, so bin q of each one also serves
                            // for k = q + p*N.
                            Complex arg = new Complex(0.0, -2 * Math.PI * j * (q + p * N) / dim);
                            Complex expfactor = arg.Exp;
                            sum = sum + expfactor * ylower2[j][q];
                        }
                        vout[q + p * N] = sum;
                    }
                }
            }
            return vout;

        }


        /// <summary>
        /// Calculates the inverse FFT of a vector. The dimension of the vector is ideally an 
        /// integer power of 2, for highest efficiency.
        /// It is not strictly necessary for the dimension to be a power of 2 however, because 
        /// the algorithm will call itself until all vector sizes are prime, if possible. If a
        /// prime number size is reached, then a nested DFT calculation is performed, which is
        /// inefficient. The user must therefore be aware of the efficiency issue when employing
        /// data vectors whose size is not a power of 2.
        /// </summary>
        public ComplexVector Ifft()
        {
            int dim = this.m_dim;
            ComplexVector vout = new ComplexVector(dim);
            // ifft_ applies the same decomposition with a positive exponent and no scaling.
            // Dividing by dim here makes Ifft(Fft(v)) return v; for dim = 4 every entry of the raw
            // result is divided by 4.
            vout.Assign(this.ifft_());
            // Division by an int goes through operator /(ComplexVector, int), which throws only
            // when dim is zero.
            return vout / dim;
        }

        public ComplexVector NonlinearSolve(ComplexNonlinearFit fn, ComplexVector x, ComplexVector y, ref int converged)
        {
            // starting value of parameters is this vector, to be altered within method
            ComplexVector vk = new ComplexVector(this);
            ComplexVector vk1 = new ComplexVector(vk);
            int Nparams = this.Dim;
            int NLoops = 0;
            // This forward-difference step is added to the real part of one parameter only, so
            // every derivative is taken along the real axis of that parameter.
            double delta = 0.00000001; // used to calculate gradients numerically
            converged = 1;
            // The data length comes from one evaluation of the model at the starting parameters.
            // fn must return the same length for every parameter vector, or J, b and newres will
            // be indexed out of range.
            int Ndatapoints = fn(x, vk).Dim;
            ComplexMatrix J = new ComplexMatrix(Ndatapoints, Nparams);
            double lambda = 0.01;
            while (true)
            {
                NLoops++;
                // calculate the Jacobian numerically
                for (int j = 0; j < Ndatapoints; j++)
                {
                    for (int k = 0; k < Nparams; k++)
                    {
                        ComplexVector vE = new ComplexVector(vk);
                        double derivativereal = 0;
                        double derivativeimg = 0;
                        vE[k] = vE[k] + delta;
                        // fn is evaluated twice per (j, k) pair for each of the real and imaginary
                        // parts, so one Jacobian build costs about 4·Ndatapoints·Nparams model
                        // calls.
                        derivativereal = (((fn(x, vE))[j]).Real - ((fn(x, vk))[j]).Real) / delta;
                        derivativeimg = (((fn(x, vE))[j]).Imaginary - ((fn(x, vk))[j]).Imaginary) / delta;
                        J[j, k] = new Complex(derivativereal, derivativeimg);
                    }
                }
                int istat = 0;
                ComplexVector b = new ComplexVector(Ndatapoints);
                for (int i = 0; i < Ndatapoints; i++)
                {
                    // b is the residual at the current parameters. Its modulus is the baseline a
                    // trial step must not exceed.
                    b[i] = y[i] - (fn(x, vk))[i];
                }
                // Perform the iterative fit...
                bool loop_again = false;
                // This is the damping loop. A trial step that raises the residual norm is
                // discarded and lambda grows tenfold; an accepted step cuts lambda tenfold for the
                // next outer iteration. The loop has no cap of its own, so it exits only once some
                // lambda gives a residual no larger than b.
                do // this loop adjusts lambda if necessary
                {

                   // solve the simultaneous equation
                   // (J^T J + lambda I) v = J^T b
                   ComplexMatrix A = J.ConjugateTranspose() * J + lambda * ComplexMatrix.Identity(Nparams);
                   ComplexVector rhs = J.ConjugateTranspose() * b;
                   vk1 = A.SVDSolve(rhs, ref istat);
                   // The solve yields a parameter increment, so the trial point is the current
                   // parameters plus that increment.
                   vk1 = vk1 + vk;
                   // Calculate new sum of residuals
                   ComplexVector newres = new ComplexVector(Ndatapoints);
                   for (int i = 0; i < Ndatapoints; i++)
                   {
                       newres[i] = y[i] - (fn(x, vk1))[i];
                   }
                   // An equal residual counts as acceptance, so a step that leaves the residual
                   // unchanged still ends the damping loop.
                   if (newres.Modulus > b.Modulus) // increase lambda by factor of 10
                   {
                       lambda = lambda * 10;
                   }
                   else // continue iteration
                   {
                       loop_again = true;
                       lambda = 0.1 * lambda;
                   }
                } while (!loop_again);
                // Convergence is judged by the size of the parameter step, not by the residual. A
                // step below Matrix.ZeroTolerance returns with converged = 1.
                if ((vk1 - vk).Modulus < Matrix.ZeroTolerance)
                {
                    converged = 1;
                    break;
                }
                // NLoops is incremented before this check, so up to MaxNumberOfLoops + 1 Jacobian
                // builds run before converged is set to 0. The last accepted vk, not vk1, is then
                // returned.
                if (NLoops > Matrix.MaxNumberOfLoops)
                {
                    converged = 0;
                    break;
                }
                vk = vk1;
            }
            return vk;
        }

        public ComplexVector NonlinearSolve2(ComplexNonlinearFit2 fn, ComplexVector[] x, ComplexVector y, ref int converged)
        {
            // starting value of parameters is this vector, to be altered within method
            if (y.Dim != x.Count())
            {
                throw new InvalidOperationException("Dimension of reference y must equal number of elements in collection data x");
            }
            ComplexVector vk = new ComplexVector(this);
            ComplexVector vk1 = new ComplexVector(vk);
            int Nparams = this.Dim;
            int NLoops = 0;
            double delta = 0.00000001; // used to calculate gradients numerically
            converged = 1;
            // Here the data length is taken from y rather than from a model evaluation, because fn
            // returns one Complex per sample.
            int Ndatapoints = y.Dim;
            ComplexMatrix J = new ComplexMatrix(Ndatapoints, Nparams);
            double lambda = 0.01;
            while (true)
            {
                NLoops++;
                // calculate the Jacobian numerically
                for (int j = 0; j < Ndatapoints; j++)
                {
                    for (int k = 0; k < Nparams; k++)
                    {
                        ComplexVector vE = new ComplexVector(vk);
                        double derivativereal = 0;
                        double derivativeimg = 0;
                        vE[k] = vE[k] + delta;
                        // This is the same forward difference as in NonlinearSolve, applied per
                        // sample: row j of J depends only on x[j].
                        derivativereal = ((fn(x[j], vE)).Real - (fn(x[j], vk)).Real) / delta;
                        derivativeimg = ((fn(x[j], vE)).Imaginary - (fn(x[j], vk)).Imaginary) / delta;
                        J[j, k] = new Complex(derivativereal, derivativeimg);
                    }
                }
                int istat = 0;
                ComplexVector b = new ComplexVector(Ndatapoints);
                for (int i = 0; i < Ndatapoints; i++)
                {
                    b[i] = y[i] - fn(x[i], vk);
                }
                // Perform the iterative fit...
                bool loop_again = false;
                do // this loop adjusts lambda if necessary
                {

                    // solve the simultaneous equation
                    // (J^T J + lambda I) v = J^T b
                    ComplexMatrix A = J.ConjugateTranspose() * J + lambda * ComplexMatrix.Identity(Nparams);
                    ComplexVector rhs = J.ConjugateTranspose() * b;
                    vk1 = A.SVDSolve(rhs, ref istat);
                    vk1 = vk1 + vk;
                    // Calculate new sum of residuals
                    ComplexVector newres = new ComplexVector(Ndatapoints);
                    for (int i = 0; i < Ndatapoints; i++)
                    {
                        newres[i] = y[i] - fn(x[i], vk1);
                    }
                    if (newres.Modulus > b.Modulus) // increase lambda by factor of 10
                    {
                        lambda = lambda * 10;
                    }
                    else // continue iteration
                    {
                        loop_again = true;
                        lambda = 0.1 * lambda;
                    }
                } while (!loop_again);
                if ((vk1 - vk).Modulus < Matrix.ZeroTolerance)
                {
                    converged = 1;
                    break;
                }
                if (NLoops > Matrix.MaxNumberOfLoops)
                {
                    converged = 0;
                    break;
                }
                vk = vk1;
            }
            return vk;
        }

        /// <summary>
        /// Calculates the convolution of this vector with another vector argument
        /// </summary>
        public ComplexVector Convolution(ComplexVector v)
        {
            int resultdim = this.Dim + v.Dim - 1;
            ComplexVector result = new ComplexVector(resultdim);
            // The result length is Dim + v.Dim - 1. If either vector is empty this length is 0 or
            // negative, and a negative length makes the array allocation in the constructor throw.
            for (int i = 0; i < resultdim; i++)
            {
                // j is limited so that both this[j] and v[i - j] stay in range. For lengths 3 and
                // 2 the result has length 4, and result[3] = this[2]*v[1].
                for (int j = Math.Max(0, i + 1 - v.Dim); j <= Math.Min(i, this.Dim - 1); j++)
                {
                    result[i] = result[i] + (this[j] * v[i - j]);
                }
            }
            return result;
        }


        // Calculates the raw unscaled ifft:
        private ComplexVector ifft_()
        {
            int dim = this.m_dim;
            ComplexVector vout = new ComplexVector(dim);
            if (dim == 1)
            {
                vout[0] = this[0];
            }
            else
            {
                int nskip = dim; // will skip in data by this number
                for (int j = 2; j <= dim; j++) // avoid factors of dim where possible
                {
                    if (Convert.ToDouble(dim) / j == dim / j) // if divisible
                    {
                        nskip = j;
                        break;
                    }
                }
                #region Call fft() on nskip subarrays of dimension dim/nskip
                int N = dim / nskip; // Dimension of lower level arrays
                ComplexVector[] ylower1 = new ComplexVector[nskip];  // Stores the separate arrays whose dims != 1
                ComplexVector[] ylower2 = new ComplexVector[nskip];  // Stores the FFTs of ylower1 arrays whose dims != 1
                for (int j = 0; j < nskip; j++)
                {
                    ylower1[j] = new ComplexVector(N);
                    ylower2[j] = new ComplexVector(N);
                    for (int k = 0; k < N; k++)
                    {
                        ylower1[j][k] = this[nskip * k + j];
                    }
                    ylower2[j] = ylower1[j].ifft_();
                }
                #endregion
                // recombine the FT vectors on the lower levels to obtain the current dim-point FT
                for (int q = 0; q < N; q++) // loop over subarray index
                {
                    for (int p = 0; p < nskip; p++) // loop over clock factor
                    {
                        // Only element q of this temporary vector is used, so it behaves as a
                        // single accumulator that starts at zero for each (q, p).
                        ComplexVector sum = new ComplexVector(N);
                        for (int j = 0; j < nskip; j++) // loop over lower levels
                        {
                            // The sign is positive here, the conjugate of Fft's twiddle. The 1/dim
                            // factor is applied only once, in Ifft, not at each recursion level.
                            Complex arg = new Complex(0.0, 2 * Math.PI * j * (q + p * N) / dim);
                            Complex expfactor = arg.Exp;
                            sum[q] = sum[q] + expfactor * ylower2[j][q];
                        }
                        vout[q + p * N] = sum[q];
                    }
                }
            }
            return vout;
        }

        /// <summary>
        /// Calculates the FFT of a vector using the naive version of the algorithm. This algorithm
        /// only works properly when the dimension of the vector is a power of 2.
        /// Note that this algorithm is retained for progammatic illustrative purposes only; it does
        /// not execute as quickly as the generic FFT algorithm in this class. There is therefore
        /// no need to pay any attention to it, unless one is studying how the FFT algorithm works.
        /// </summary>
        private ComplexVector fft_2() // Fast Fourier transform routine
        {
            int dim = this.m_dim;
            ComplexVector vout = new ComplexVector(dim);
            if (dim == 1)
            {
                vout[0] = this[0];
            }
            else
            {
                // fft_2 splits into even and odd halves with integer division. For an odd dim ≥ 3,
                // the last element is left out of both halves.
                int half = dim / 2;
                ComplexVector vEvens = new ComplexVector(half);
                ComplexVector vEvensFT = new ComplexVector(half);
                ComplexVector vOdds = new ComplexVector(half);
                ComplexVector vOddsFT = new ComplexVector(half);
                for (int i = 0; i < half; i++)
                {
                    vEvens[i] = this[2 * i];
                    vOdds[i] = this[2 * i + 1];
                }
                vEvensFT = vEvens.fft_2();
                vOddsFT = vOdds.fft_2();
                for (int k = 0; k < half; k++)
                {
                    Complex arg = new Complex(0.0, -2 * Math.PI * k / dim);
                    Complex expfactor = arg.Exp;
                    vout[k] = vEvensFT[k] + expfactor * vOddsFT[k];
                    // The butterfly uses e^{-2πi(k+half)/dim} = -e^{-2πik/dim}, so one twiddle
                    // serves both output halves.
                    vout[k + half] = vEvensFT[k] - expfactor * vOddsFT[k];
                }
            }
            return vout;
        }

    }




}

using System;

namespace DrabeNo
{
    /// <summary>
    /// Class definition of class Complex
    /// The class will provide the implementation of the complex number functions
    /// and the different operators  
    /// </summary>
    public class Complex
    {
        #region  PARAMETERS
        /// <summary>
        /// The type is a mutable reference type. Every operator and every Add, Subtract, Multiply
        /// and Divide method returns a new instance and leaves its operands unchanged.
        /// </summary>
        double m_real;					// Real part of the complex number.
        double m_imag;					// Imaginary part of the complex number.
        #endregion
        #region  DECLARATION
        /// <summary>
        /// Default constructor for the class complex.
        /// </summary>
        public Complex()
        {
        }
        /// <summary>
        /// Principal constructor for complex numbers
        /// </summary>
        /// <param name="real"></param>
        /// <param name="imaginary"></param>
        public Complex(double real, double imaginary)
        {
            m_real = real;
            m_imag = imaginary;
        }
        /// <summary>
        /// Copy constructor for complex numbers
        /// </summary>
        /// <param name="complex"></param>
        public Complex(Complex complex)
        {
            // The source is copied by value, and a null source throws.
            m_real = complex.m_real;
            m_imag = complex.m_imag;
        }
        /// <summary>
        /// Property that determines the real part of the complex number.
        /// </summary>
        public double Real
        {
            get { return m_real; }
            set { m_real = value; }
        }
        /// <summary>
        /// Property that determines the imaginary part of the complex number.
        /// </summary>
        public double Imaginary
        {
            get { return m_imag; }
            set { m_imag = value; }
        }
        /// <summary>
        /// Magnitude of the complex number, i.e. the distance of the representative point from the origin.
        /// </summary>
        public double Magnitude
        {
            // The sum of squares is taken directly, so a part larger than about 1e154 makes the
            // magnitude infinite.
            get { return Math.Sqrt(m_real * m_real + m_imag * m_imag); }
        }
        /// <summary>
        /// Phase of the complex number, i.e. the angle between the representative vector (position vector) and the x-axis, measured with positive sign in counter-clockwise direction.
        /// </summary>
        public double Phase
        {
            // Atan2 returns an angle in (-π, π]. A zero value has phase 0, and a negative real has
            // phase π.
            get { return Math.Atan2(m_imag, m_real); }
        }
        /// <summary>
        /// Adjusts the values in the current object to those of the complex object that is handed over at invocation.
        /// </summary>
        /// <param name="right"></param>
        public void Assign(Complex right)
        {
            // This overwrites this instance in place, so any other reference to the same object
            // sees the new values.
            m_real = right.m_real;
            m_imag = right.m_imag;
        }
        #endregion
        #region OPERATORS

        /// <summary>
        /// Operator that adds another complex number, i.e. complex1 + complex2.
        /// </summary>
        /// <param name="complex1"></param>
        /// <param name="complex2"></param>
        public static Complex operator +(Complex complex1, Complex complex2)
        {
            return new Complex() { Real = complex1.Real + complex2.Real, Imaginary = complex1.Imaginary + complex2.Imaginary };
        }
        /// <summary>
        /// Adds complex number: complex = this + complex2.
        /// </summary>
        /// <param name="complex2"></param>
        public Complex Add(Complex complex2)
        {
            return new Complex() { Real = this.Real + complex2.Real, Imaginary = this.Imaginary + complex2.Imaginary }; ;
        }
        /// <summary>
        /// Operator that adds a real number: complex = value1 + complex2.
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="complex2"></param>
        public static Complex operator +(double value1, Complex complex2)
        {
            return new Complex() { Real = value1 + complex2.Real, Imaginary = complex2.Imaginary };
        }
        /// <summary>
        /// Adds a real number: complex = this + value2.
        /// </summary>
        /// <param name="value2"></param>
        public Complex Add(double value2)
        {
            return new Complex() { Real = value2 + this.Real, Imaginary = this.Imaginary }; ;
        }
        /// <summary>
        /// Operator that adds a real number: complex1 + value2.
        /// </summary>
        /// <param name="complex1"></param>
        /// <param name="value2"></param>
        public static Complex operator +(Complex complex1, double value2)
        {
            return new Complex() { Real = complex1.Real + value2, Imaginary = complex1.Imaginary };
        }
        /// <summary>
        /// Subtraction of a complex number: complex1 - complex2.
        /// </summary>
        /// <param name="complex1"></param>
        /// <param name="complex2"></param>
        public static Complex operator -(Complex complex1, Complex complex2)
        {
            return new Complex() { Real = complex1.Real - complex2.Real, Imaginary = complex1.Imaginary - complex2.Imaginary };
        }
        /// <summary>
        /// Subtraction of a complex number: complex = this - complex2.
        /// </summary>
        /// <param name="complex2"></param>
        public Complex Subtract(Complex complex2)
        {
            return new Complex() { Real = this.Real - complex2.Real, Imaginary = this.Imaginary - complex2.Imaginary }; ;
        }        
        /// <summary>
        /// Subtraction of a real number: complex = value1 - complex2.
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="complex2"></param>
        public static Complex operator -(double value1, Complex complex2)
        {
            return new Complex() { Real = value1 - complex2.Real, Imaginary = -complex2.Imaginary };
        }
        /// <summary>
        /// Subtraction of a real number: complex = complex1 - value2.
        /// </summary>
        /// <param name="complex1"></param>
        /// <param name="value2"></param>
        public static Complex operator -(Complex complex1, double value2)
        {
            return new Complex() { Real = complex1.Real - value2, Imaginary = complex1.Imaginary };
        }
        /// <summary>
        /// Subtraction of a real number: complex = this - value2.
        /// </summary>
        /// <param name="value2"></param>
        public Complex Subtract(double value2)
        {
            return new Complex() { Real = this.Real - value2, Imaginary = this.Imaginary }; ;
        }
        /// <summary>
        /// Subtraction of a real number: complex = value1 - complex2.
        /// </summary> 
        /// <param name="value1"></param>
        /// <param name="complex2"></param>
        public static Complex Subtract(double value1, Complex complex2)
        {
            // This gives the same result as operator -(double, Complex), as a named static method.
            return new Complex() { Real = value1 - complex2.Real, Imaginary = -complex2.Imaginary };
        }
        /// <summary>
        /// Multiplication: complex1 * value2.
        /// </summary>
        /// <param name="complex1"></param>
        /// <param name="value2"></param>
        public static Complex operator *(Complex complex1, double value2)
        {
            return new Complex() { Real = complex1.Real * value2, Imaginary = complex1.Imaginary * value2 };
        }
        /// <summary>
        /// Multiplication: complex = this * value2.
        /// </summary>
        /// <param name="value2"></param>
        public Complex Multiply(double value2)
        {
            return new Complex() { Real = this.Real * value2, Imaginary = this.Imaginary * value2 }; ;
        }
        /// <summary>
        /// Multiplication: complex1 * i.
        /// </summary>
        /// <param name="complex1"></param>
        /// <param name="i"></param>
        public static Complex operator *(Complex complex1, int i)
        {
            // The int factor is promoted to double, so the result matches multiplying by the same
            // value as a double.
            return new Complex() { Real = complex1.Real * i, Imaginary = complex1.Imaginary * i }; ;
        }
        /// <summary>
        /// Multiplication: complex = this * i.
        /// </summary>
        /// <param name="i"></param>
        public Complex Multiply(int i)
        {
            return new Complex() { Real = this.Real * i, Imaginary = this.Imaginary * i }; ;
        }
        /// <summary>
        /// Multiplication: value1 * complex2.
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="complex2"></param>
        public static Complex operator *(double value1, Complex complex2)
        {
            return new Complex() { Real = complex2.Real * value1, Imaginary = complex2.Imaginary * value1 }; ;
        }
        /// <summary>
        /// Multiplication: i * complex2 
        /// </summary>
        /// <param name="i"></param>
        /// <param name="complex2"></param>
        public static Complex operator *(int i, Complex complex2)
        {
            return new Complex() { Real = complex2.Real * i, Imaginary = complex2.Imaginary * i };
        }
        /// <summary>
        /// Multiplication of two complex numbers: complex1 * complex2.
        /// </summary>
        /// <param name="complex1"></param>
        public static Complex operator *(Complex complex1, Complex complex2)
        {
            // (a+bi)(c+di) = (ac - bd) + (ad + bc)i. For example, (1+2i)(3+4i) = -5+10i.
            return new Complex()
                       {
                           Real = complex1.Real * complex2.Real - complex1.Imaginary * complex2.Imaginary,
                           Imaginary = complex1.Real * complex2.Imaginary + complex2.Real * complex1.Imaginary
                       };
        }
        /// <summary>
        /// Multiplication of two complex numbers: complex = this * complex2.
        /// </summary>
        /// <param name="complex2"></param>
        public Complex Multiply(Complex complex2)
        {
            return new Complex() { Real = this.Real * complex2.Real - this.Imaginary * complex2.Imaginary, Imaginary = (this.Real * complex2.Imaginary) + (complex2.Real * this.Imaginary) };
        }
        /// <summary>
        /// Division: complex/divisor.
        /// </summary>
        /// <param name="complex"></param>
        /// <param name="divisor"></param>
        public static Complex operator /(Complex complex, double divisor)
        {
            Complex complex1 = new Complex();
            // Only an exact zero is rejected. A NaN divisor passes through, and a very small
            // divisor gives infinite parts.
            if (divisor == 0)
            {
                throw new System.InvalidOperationException("Attempting to divide by zero");
            }
            complex1.Real = complex.Real / divisor;
            complex1.Imaginary = complex.Imaginary / divisor;
            return (complex1);
        }
        /// <summary>
        /// Division: complex = this/divisor
        /// </summary>
        /// <param name="divisor"></param>
        public Complex Divide(double divisor)
        {
            Complex complex1 = new Complex();
            if (divisor == 0)
            {
                throw new System.InvalidOperationException("Attempting to divide by zero");
            }
            complex1.Real = this.Real / divisor;
            complex1.Imaginary = this.Imaginary / divisor;
            return (complex1);
        }
        /// <summary>
        /// Division: complex/i
        /// </summary>
        /// <param name="complex"></param>
        /// <param name="divisor"></param>
        public static Complex operator /(Complex complex, int divisor)
        {
            Complex complex1 = new Complex();
            if (divisor == 0)
            {
                throw new System.InvalidOperationException("Attempting to divide by zero");
            }
            // The int divisor is promoted to double, so there is no integer truncation. For
            // example, (1+1i)/2 = 0.5+0.5i.
            complex1.Real = complex.Real / divisor;
            complex1.Imaginary = complex.Imaginary / divisor;
            return (complex1);
        }      
        /// <summary>
        /// Division: complex = this / i
        /// </summary>
        /// <param name="divisor"></param>
        public Complex Divide(int divisor)
        {
            Complex complex1 = new Complex();
            if (divisor == 0)
            {
                throw new System.InvalidOperationException("Attempting to divide by zero");
            }
            complex1.Real = this.Real / divisor;
            complex1.Imaginary = this.Imaginary / divisor;
            return (complex1);
        }      
        /// <summary>
        /// Operator that compares to complex numbers: complex1 == complex2.
        /// </summary>
        /// <param name="complex1"></param>
        /// <param name="complex2"></param>
        public static bool operator ==(Complex complex1, Complex complex2)
        {
            // A reference check comes first, so two nulls compare equal. The casts to object below
            // keep the null tests from calling this operator again.
            if (ReferenceEquals(complex1, complex2))
                return (true);
            if (((object)complex1 == null) || ((object)complex2 == null))
                return (false);
            // Each part is compared separately against the shared tolerance, so two values can
            // each be equal to a third without being equal to each other.
            if ((Math.Abs(complex1.Real - complex2.Real) > Matrix.ZeroTolerance) || (Math.Abs(complex1.Imaginary - complex2.Imaginary) > Matrix.ZeroTolerance))
                return (false);
            return (true);
        }
        /// <summary>
        /// Operator that validates the inequality statement: complex1 != complex2.
        /// </summary>
        /// <param name="complex1"></param>
        /// <param name="complex2"></param>
        public static bool operator !=(Complex complex1, Complex complex2)
        {
            return !(complex1 == complex2);
        }
        /// <summary>
        /// Operator that tests equality of the complex variable and another complex variable.
        /// </summary>
        /// <param name="obj"></param>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return (false);
            Complex complex2 = obj as Complex;
            if ((object)complex2 == null)
                return (false);
            // This uses the same per-part tolerance rule as operator ==, so Equals and == agree
            // for non-null operands.
            if ((Math.Abs(this.Real - complex2.Real) > Matrix.ZeroTolerance) || (Math.Abs(this.Imaginary - complex2.Imaginary) > Matrix.ZeroTolerance))
                return (false);
            return (true);
        }
        /// <summary>
        /// Validates if the hash codes are the same.
        /// </summary>
        public override int GetHashCode()
        {
            // Equal values may differ by up to the tolerance in each part, so no rounding of the
            // parts can give them the same hash; every value shares one, as Equals requires.
            return (0);
        }
        #endregion
        #region FUNTIONS
        /// <summary>
        /// Returns the conjugate value of complex number.
        /// </summary>
        public Complex Conjugate()
        {
            // Only the sign of the imaginary part is flipped. Division relies on z * conj(z) being
            // the real value |z|^2.
            return new Complex { Real = this.m_real, Imaginary = -1.0 * this.m_imag };
        }
        /// <summary>
        /// Division: complex = complex1 / complex2 = complex1 * complex2.Conjugate / (complex2.Magnitude ^ 2).
        /// </summary>
        /// <param name="complex1"></param>
        /// <param name="complex2"></param>
        public static Complex operator /(Complex complex1, Complex complex2)
        {
            Complex b = new Complex();

            // Only an exact zero magnitude is rejected, so a divisor smaller than the tolerance
            // still divides and can give very large parts.
            if (complex2.Magnitude == 0)
            {
                throw new System.InvalidOperationException("Attempting to divide by zero");
            }
            // This multiplies by the conjugate and divides by |z|^2. For example, (1+2i)/(3+4i) =
            // (1+2i)(3-4i)/25 = (11+2i)/25 = 0.44+0.08i. If the squared magnitude underflows to
            // zero, the division by a double below throws.
            b = complex1 * complex2.Conjugate() / (complex2.Magnitude * complex2.Magnitude);
            return (b);
        }
        /// <summary>
        /// Division: complex = this / complex2 = this * complex2.Conjugate / (complex2.Magnitude ^ 2).
        /// </summary>
        /// <param name="complex2"></param>
        public Complex Divide(Complex complex2)
        {
            Complex b = new Complex();

            if (complex2.Magnitude == 0)
            {
                throw new System.InvalidOperationException("Attempting to divide by zero");
            }
            b = this * complex2.Conjugate() / (complex2.Magnitude * complex2.Magnitude);
            return (b);
        }
        /// <summary>
        /// Division: complex = value1 / complex2 = value1 * complex2.Conjugate / (complex2.Magnitude ^ 2).
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="complex2"></param>
        public static Complex operator /(double value1, Complex complex2)
        {
            Complex b = new Complex();

            if (complex2.Magnitude == 0)
            {
                throw new System.InvalidOperationException("Attempting to divide by zero");
            }
            // This computes value1/z = value1 * conj(z) / |z|^2. For example, 1/(0+2i) = (0-2i)/4
            // = 0-0.5i.
            b = value1 * complex2.Conjugate() / (complex2.Magnitude * complex2.Magnitude);
            return (b);
        }
        /// <summary>
        /// Exponential operator.
        /// </summary>
        public Complex Exp
        {
            get
            {
                Complex a = new Complex();
                Complex b = new Complex(Math.Cos(this.m_imag), Math.Sin(this.m_imag));
                // e^(a+bi) = e^a (cos b + i sin b). For example, Exp of 0+πi gives about -1+0i.
                return Math.Exp(this.m_real) * (b);
            }
        }
        /// <summary>
        /// Operator of the cosine of the complex value.
        /// </summary>
        public Complex Cos
        {
            get
            {
                Complex b = new Complex();
                Complex a = new Complex(0, 1) * this;
                // cos z = (e^(iz) + e^(-iz)) / 2.
                return 0.5 * (a.Exp + (-1.0 * a).Exp);
            }
        }
        /// <summary>
        /// Operator of the sine of the complex value.
        /// </summary>
        public Complex Sin
        {
            get
            {
                Complex b = new Complex();
                Complex i = new Complex(0, 1);
                Complex a = i * this;
                // sin z = (e^(iz) - e^(-iz)) / (2i). Multiplying by -0.5i is the same as dividing
                // by 2i.
                return -0.5 * (i) * (a.Exp - (-1.0 * a).Exp);
            }
        }
        /// <summary>
        /// Operator of the square root of the complex value.
        /// </summary>
        public Complex Sqrt 
        {
            get
            {
                Complex b = new Complex();
                // The principal root: the real part is never negative and the imaginary part takes
                // the sign of the input's imaginary part. For example, sqrt(3+4i) gives |z| = 5,
                // real = sqrt((3+5)/2) = 2 and imag = sqrt((-3+5)/2) = 1, so the result is 2+i.
                if (this.m_imag != 0)
                {                    
                    b.Real = Math.Sqrt((this.m_real + Math.Sqrt(this.m_real * this.m_real + this.m_imag * this.m_imag)) / 2);
                    b.Imaginary = Math.Sign(this.m_imag) * Math.Sqrt((-this.m_real + Math.Sqrt(this.m_real * this.m_real + this.m_imag * this.m_imag)) / 2);
                }
                else if (this.m_real >= 0)
                {
                    b.Real = Math.Sqrt(m_real);
                    b.Imaginary = 0;
                }
                else
                {
                    b.Real = 0;
                    b.Imaginary = Math.Sqrt(-1 * m_real);
                }
                return (b);
            }
        }      
        #endregion
        #region AUXILIARY
        /// <summary>
        /// Tests if the complex number is cero.
        /// </summary>
        public bool IsZero()
        {
            // Zero means strictly below the shared tolerance on the magnitude, not on each part
            // separately.
            if (this.Magnitude < Matrix.ZeroTolerance)
                return true;
            return false;
        }
        /// <summary>
        /// Tests if the complex number is Real.
        /// </summary>
        public bool IsReal()
        {
            // This is true when the imaginary part is strictly below the shared tolerance in
            // absolute value.
            if (Math.Abs(this.m_imag) < Matrix.ZeroTolerance)
                return true;
            return false;
        }
        /// <summary>
        /// Tests if the complex number is Imaginary.
        /// </summary>
        public bool IsImaginary()
        {
            // This is true when the real part is strictly below the shared tolerance in absolute
            // value.
            if (Math.Abs(this.m_real) < Matrix.ZeroTolerance)
                return true;
            return false;
        }
        #endregion
    }
}

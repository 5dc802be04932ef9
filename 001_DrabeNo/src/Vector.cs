using System;
using System.Linq;

namespace DrabeNo
{
    /// <summary>
    /// Fitting function for NonlinearSolve: the model values at every x for the given parameters.
    /// </summary>
    public delegate Vector NonlinearFit(Vector x, Vector parameters);

    /// <summary>
    /// Fitting function for NonlinearSolve2: the model value at one x (a vector) for the given
    /// parameters.
    /// </summary>
    public delegate double NonlinearFit2(Vector x, Vector parameters);

    /// <summary>
    /// Fitting function for NelderMeadSolve, with the same form as NonlinearFit.
    /// </summary>
    public delegate Vector NelderMeadFit(Vector x, Vector parameters);

    /// <summary>
    /// Fitting function for MonteCarloSolve, with the same form as NonlinearFit.
    /// </summary>
    public delegate Vector MonteCarloFit(Vector x, Vector parameters);

	/// <summary>
	/// This class implements a vector.  All methods are public and can be
	/// accessed from another class once an instance of the object has been
	/// declared.
	/// </summary>
	public class Vector : IDisposable
	{
		private int m_dim; // dimension of vector
		private double[] m_data; // actual vector data
		private VectorEditor m_vectorEditor;

		#region Constructors

		/// <summary>
		/// Class constructor.  Initialises a 3-dimensional vector
		/// </summary>
		public Vector()
		{
			m_dim=3; // set default dimension
			m_data= new double[m_dim];
            
			// set the vector to zeroes (for safety)
			for(int i=0; i<m_dim;i++)
			{
				m_data[i]=0.0;
			}
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="inDimension">
		/// Dimension of the vector
		/// </param>
		public Vector(int inDimension)
		{
			m_dim=inDimension;
			m_data=new double[m_dim];

			// set the vector to zeroes to start with
			for (int i=0; i<m_dim;i++)
			{
				m_data[i]=0.0;
			}
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="inVector">
		/// Another vector with which the new instance should initially be the same
		/// </param>
		public Vector(Vector inVector)
		{
			m_dim=inVector.Dim;
			
			// initialise and copy data
			m_data=new double[m_dim];
			for(int i=0; i<m_dim;i++)
			{
				m_data[i]=inVector.m_data[i];
			}
		}

		/// <summary>
		/// This constructor takes a string such as "[3;4;2.5;-3.2;5.6]"
		/// and converts it to a vector.
		/// </summary>
		/// <param name="inString">
		/// The string to convert from
		/// </param>
		public Vector(string inString)
		{
			char[] delimiter=new char[]{'[',']',';'};
			string[] splitOutput;

			splitOutput=inString.Split(delimiter);
			
			// dimension of vector is the length of output from Split-2,
			// since the output contains an empty entry before the first
			// bracket and another after the last bracket
			m_dim=splitOutput.Length-2;

			// initialise and copy data
			m_data=new double[m_dim];
			for (int i=1;i<splitOutput.Length-1;i++)
			{
				m_data[i-1]=Convert.ToDouble(splitOutput[i]);
			}
		}


		#endregion

		#region Properties

		/// <summary>
		/// Returns the dimensionality of the vector
		/// </summary>
		public int Dim
		{
			// returns the dimensionality of the vector
			get {return m_dim;}
		}

		/// <summary>
		/// Get or Set value for a particular index of the array
		/// </summary>
		public double this[int index]
		{
			get
			{
				if (index<0 || index>=m_dim)
				{	// Throw error
					throw new System.InvalidOperationException("Index was out of range when accessing an array element");
				}

				// Otherwise return a item of data
				return m_data[index];
			}

			set
			{
				if (index<0 || index>=m_dim)
				{	// Throw error
					throw new System.InvalidOperationException("Index was out of range when setting an array element");
				}

				// Otherwise set the item of data
				m_data[index]=value;
			}
		}

		/// <summary>
		/// Returns the maximum component (value) of the vector.
		/// </summary>
		public double Max
		{

			get
			{
				// The search starts from -1.0e+16, so if every element is at or below that value,
				// or the vector has no elements, that start value is returned.
				double maxval=-1.0e+16;
				
				// find the maximum value
				for (int i=0;i<m_dim;i++)
				{
					if (this[i]>maxval)
					{
						maxval=this[i];
					}
				}

				// set property to the maximum value
				return maxval;
			}
		}

		/// <summary>
		/// Returns the location of the maximum component (value) of the vector.
		/// </summary>
		/// <param name="loc">The location of the maximum component (value) of the vector</param>
		/// <returns>The maximum component (value) of the vector</returns>
		public double MaxL(ref int loc)
		{
			// loc is left as the caller passed it when no element beats the start value, which
			// includes a vector with no elements.
			double maxval=-1.0e+16;

			// find the maximum value
			for (int i=0;i<m_dim;i++)
			{
				if (this[i]>maxval)
				{
					// The comparison is strict, so with ties loc gives the first occurrence. For
					// [2;5;5], loc becomes 1.
					loc=i;
					maxval=this[i];
				}
			}
			return maxval;
		}

		/// <summary>
		/// returns the minimum component (value) of the vector
		/// </summary>
		public double Min
		{
			get		
			{
				// This is the mirror of Max: elements at or above 1.0e+16, or an empty vector,
				// return 1.0e+16.
				double minval=1.0e+16;

				// find the minimum value
				for (int i=0;i<m_dim;i++)
				{
					if (this[i]<minval)
					{
						minval=this[i];
					}
				}
			
				// set property to the minimum value

				return minval;
			}
		}

		/// <summary>
		/// returns the minimum component (value) of the vector
		/// </summary>
		/// <param name="loc">The location of the minimum component (value) of the vector</param>
		/// <returns>The minimum component (value) of the vector</returns>
		public double MinL(ref int loc)
		{
			// loc is only written when an element is below the start value, and with ties it gives
			// the first occurrence.
			double minval=1.0e+16;

			// find the minimum value
			for (int i=0; i<m_dim; i++)
			{
				if (this[i]<minval)
				{	
					loc=i;
					minval=this[i];
				}
			}
			
			return minval;
		}

		/// <summary>
		/// This property returns the mean of the values within the vector
		/// </summary>
		public double Mean
		{
			get
			{
				double size; // returned regardless
				size=0;
			
				// loop through the values of the vector adding each one    
				for (int i=0; i<m_dim; i++)
				{
					size+=m_data[i];
				}
				  
				// return the mean (sum of values/dimensionality)
				return size/m_dim;
			}
		}

		/// <summary>
		/// This property returns the standard deviation of the values within the vector
		/// </summary>
		public double Sd
		{
			get
			{
				double size; // returned regardless
				size =0;
				double size2;
				size2=0;
				double size3; 
				size3 =0.0;

			
				// loop through the values of the vector adding each one    
				for (int i=0; i<m_dim; i++) 
				{
					size+=m_data[i];
					size2+=m_data[i]*m_data[i];
				}
				  
				// divide by the number of samples
				size3=size/m_dim;

				// return the standard deviation
				return Math.Sqrt(size2/m_dim-size3*size3);
			}
		}

		/// <summary>
		/// This property returns the sum of the values within the vector
		/// </summary>
		public double Sum
		{
			get
			{
				double sum; // returned regardless
				sum=0;
			
				// loop through the values of the vector adding each one    
				for (int i=0;i<m_dim;i++)
				{
					sum+=this[i];
				}
				  
				// return the sum
				return sum;
			}
		}

		/// <summary>
		/// This property returns the element by element modulus of the vector
		/// </summary>
		public Vector Abs
		{
			get
			{				  
				// return the modulus
				Vector vector1=new Vector(m_dim);
				for (int i=0;i<m_dim;i++)
				{
					vector1[i]=Math.Abs(this[i]);
				}
				return vector1;
			}
		}

		/// <summary>
		/// This property returns the element by element exponential of the vector
		/// </summary>
		public Vector Exp
		{
			get
			{			
				// return the exponential
				Vector vector1=new Vector(m_dim);
				for (int i=0;i<m_dim;i++)
				{
					vector1[i]=Math.Exp(this[i]);
				}
				return vector1;
			}
		}

		/// <summary>
		/// This property returns the element by element cosine of the vector
		/// </summary>
		public Vector Cos
		{
			get
			{				
				// return the cosine
				Vector vector1=new Vector(m_dim);
				for (int i=0;i<m_dim;i++)
				{
					vector1[i]=Math.Cos(this[i]);
				}
				return vector1;
			}
		}

		/// <summary>
		/// This property returns the element by element sine of the vector
		/// </summary>
		public Vector Sin
		{
			get
			{				  
				// return the sine
				Vector vector1=new Vector(m_dim);
				for (int i=0;i<m_dim;i++)
				{
					vector1[i]=Math.Sin(this[i]);
				}
				return vector1;
			}
		}

		/// <summary>
		/// This property returns the element by element base 10 logarithm of the vector
		/// </summary>
		public Vector Log10
		{
			get
			{				  
				// return the log10
				Vector vector1=new Vector(m_dim);
				for (int i=0;i<m_dim;i++)
				{   // throw an exception if zero
					// The check runs inside the loop, so the first non-positive element throws and
					// no partial result is returned.
					if(this[i]<=0)
					{
						throw new System.InvalidOperationException("Cannot calculate the log10 of zero or a negative number");
					}

					// else calculate the log
					else
					{
						vector1[i]=Math.Log10(this[i]);
					}
				}

				return vector1;
			}
		}

		/// <summary>
		/// This property returns the element by element natural logarithm of the vector
		/// </summary>
		public  Vector Log
		{
			get
			{				  
				// return the log
				Vector vector1=new Vector(m_dim);
				for (int i=0;i<m_dim;i++)
				{   // throw an exception if zero
					// The same rule as Log10: any element that is zero or negative throws before a
					// result is returned.
					if(this[i]<=0)
					{
						throw new System.InvalidOperationException("Cannot calculate the log of zero or a negative number");
					}

					// else calculate the log
					else
					{
						vector1[i]=Math.Log(this[i]);
					}
				}

				return vector1;
			}
		}

		/// <summary>
		/// This property returns the modulus of the vector
		/// </summary>
		public double Modulus
		{
			get 
			{
				double modulus=0;
				
				// loop through adding the square of each component
				for (int i=0;i<m_dim;i++)
				{
					modulus += m_data[i]*m_data[i];
				}
			
				// return the sqrt of the sum (modulus)				
				return Math.Sqrt(modulus);
			}
		}

		#endregion

		#region Methods


		/// <summary>
		/// This method tests for equality with the zero vector
		/// </summary>
		public bool IsZero()
		{
			for (int i=0;i<m_dim;i++)
			{
				// A vector counts as zero when every component lies within Matrix.ZeroTolerance of
				// zero, not only when it is exactly zero.
				if (Math.Abs(m_data[i])>Matrix.ZeroTolerance)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// This method tests whether the entries are monotonic (non-decreasing)
		/// </summary>
		/// <returns>true or false</returns>
		public bool IsMonotonic()
		{
			// loop through the elements checking that none is greater than the next
			for (int i=0;i<m_dim-1;i++)
			{
				// Equal neighbours are allowed. A vector of dimension 0 or 1 is always reported as
				// monotonic.
				if(m_data[i]>m_data[i+1])
				{
					return false;
				}
			}

			// otherwise, return true
			return true;
		}

		/// <summary>
		/// This method assigns one vector to another
		/// </summary>
		/// <param name="vector">A vector object</param>
		public void Assign(Vector vector)
		{
			// The dimensions must match exactly; the vector is never resized.
			if (m_dim != vector.Dim)
				throw new System.InvalidOperationException("Incompatible dimensions for Vector assignment");
			else
			{
				for (int i=0;i<m_dim;i++)
				{
					m_data[i] = vector[i];
				}
			}
		}

		/// <summary>
		/// This method sorts the entries of the vector
		/// starting from the most positive through
		/// to the most negative.
		/// Use the array location[] to keep track of the
		/// original locations of the vector elements
		/// </summary>
		/// <param name="location">Array to track the location of the sorted elements</param>
		public Vector Sort(int[] location)
		{
			int i;
			Vector outputVector=new Vector(this);
			int[] locationVector=new int[Dim];
			// Create a location vector to keep track of things
			for (i=0;i<Dim;i++) locationVector[i]=i;

			bool swapped;
			// Each pass bubbles the smallest remaining value to position k-1, so that tail is
			// final and the next pass stops one place earlier.
			int k=Dim;

			do
			{
				double temp;
				int itemp;
				swapped=false;
				for (i=1;i<k;i++)
				{
					// The strict comparison never swaps equal values, so ties keep their original
					// relative order.
					if (outputVector[i]>outputVector[i-1])
					{
						temp=outputVector[i-1];
						outputVector[i-1]=outputVector[i];
						outputVector[i]=temp;
						itemp=locationVector[i-1];
						locationVector[i-1]=locationVector[i];
						locationVector[i]=itemp;
						swapped=true;
					}
				}
				k--;
			}
			while(swapped==true);

			// At this point we have to do the inverse mapping i.e.
			// we need to know the location of the orignal entries
			// 0 -> Dim-1 in outputVector

			int[] invLocationVector=new int[Dim];
	
			// locationVector maps sorted position to original index; this loop inverts it.
			// Example: [1;3;2] sorts to [3;2;1] with locationVector [1;2;0], giving location
			// [2;0;1]. The search is O(n^2).
			for (i=0;i<Dim;i++)
			{
				for (int j=0;j<Dim;j++)
				{
					if (i==locationVector[j])
					{
						invLocationVector[i]=j;
						break;
					}
				}
			}
			
			// send the actual locations in the original vector to the output
			
			for (i=0;i<Dim;i++)
			{
				location[i]=invLocationVector[i];
			}

			return outputVector;
		}

		/// <summary>
		/// This method swaps two components of a vector
		/// </summary>
		/// <param name="iRow">The index of the component to be swapped with component jRow</param>
		/// <param name="jRow">The index of the component to be swapped with component iRow</param>
		public void Swap(int iRow, int jRow)
		{
			if (iRow<0 || iRow>=Dim || jRow<0 || jRow>=Dim)
				throw new System.InvalidOperationException("Invalid index for vector swap operation");

			double temp=this[iRow];
			this[iRow]=this[jRow];
			this[jRow]=temp;
		}

		/// <summary>
		/// This property returns the unit vector of the vector
		/// </summary>
		public Vector UnitVector
		{
			get
			{
				Vector unitVec=new Vector(this);
				
				// Modulus is recomputed here and again for every element in the loop below. Each
				// time it gives the same value, because unitVec is a copy and this instance does
				// not change.
				if (Modulus==0) throw new System.InvalidOperationException("Cannot calculate the unit vector of the zero vector");
				
				// divide each element by the modulus
				for (int i=0;i<m_dim;i++)
				{
					unitVec.m_data[i]/=Modulus;
				}
				
				// return it
				return unitVec;
			}
		}
		#endregion
    
		#region Operators
		/// <summary>
		/// This method implements vector addition
		/// </summary>
		/// <param name="vector1">An instance of the vector class</param>
		/// <param name="vector2">An instance of the vector class</param>
		/// <returns></returns>
		public static Vector operator + (Vector vector1, Vector vector2)
		{
			Vector output;

			// see that the vectors are of the same dimension, else
			// addition is not generally defined
			if (vector1.m_dim!=vector2.m_dim)
				throw new System.InvalidOperationException("Attempting to add two vectors of different dimensions");
      
			output=new Vector(vector1.m_dim);

			for (int i=0; i<vector1.m_dim; i++)
			{
				// output[0]= (vector1[0]+vector2[0]...
				output[i]=vector1[i]+vector2[i];
			}
			return output;
		}

		/// <summary>
		/// Vector addition
		/// </summary>
		/// <param name="vector2">An instance of the vector class to be added to this instance</param>
		/// <returns></returns>
		public Vector Add(Vector vector2)
		{
			Vector output;

			// see that the vectors are of the same dimension, else
			// addition is not generally defined
			if (this.m_dim!=vector2.m_dim)
				throw new System.InvalidOperationException("Attempting to add two vectors of different dimensions");
      
			output=new Vector(this.m_dim);

			for (int i=0;i<this.m_dim;i++)
			{
				// output[0]= (vector1[0]+vector2[0]...
				output[i]=this[i]+vector2[i];
			}
			return output;
		}


		/// <summary>
		/// This method implements component-wise vector multiplication
		/// </summary>
		/// <param name="vector1">An instance of the vector class</param>
		/// <param name="vector2">An instance of the vector class</param>
		/// <returns></returns>
		public static Vector operator * (Vector vector1, Vector vector2)
		{
			Vector output;

			// see that the vectors are of the same dimension, else
			// multiplication is not generally defined
			if (vector1.m_dim!=vector2.m_dim)	
				throw new System.InvalidOperationException("Attempting to componentwise multiply two vectors of different dimensions");
      
			output=new Vector(vector1.m_dim);

			for(int i=0;i<vector1.m_dim;i++)
			{
				// output[0]= (vector1[0]*vector2[0]...
				output[i]=vector1[i]*vector2[i];
			}
			return output;
		}


		/// <summary>
		/// This method implements component-wise vector multiplication
		/// </summary>
		/// <param name="vector2">An instance of the vector class to be componentwise multiplied with this instance</param>
		/// <returns></returns>
		public Vector Multiply (Vector vector2)
		{
			Vector output;

			// see that the vectors are of the same dimension, else
			// multiplication is not generally defined
			if (this.m_dim!=vector2.m_dim)					
				throw new System.InvalidOperationException("Attempting to componentwise multiply two vectors of different dimensions");

			output=new Vector(this.m_dim);
			for (int i=0;i<this.m_dim;i++)
			{
				output[i]=this[i]*vector2[i];
			}
			return output;
		}

		/// <summary>
		/// This method implements component-wise vector division
		/// </summary>
		/// <param name="vector1">An instance of the vector class</param>
		/// <param name="vector2">An instance of the vector class</param>
		/// <returns></returns>
		public static Vector operator / (Vector vector1,Vector vector2)
		{
			Vector outputvector;

			// see that the vectors are of the same dimension, else
			// division is not generally defined
			if (vector1.m_dim!=vector2.m_dim)
				throw new System.InvalidOperationException("Attempting to componentwise divide two vectors of different dimensions");
      
			outputvector=new Vector(vector1.m_dim);

			for (int i=0;i<vector1.m_dim;i++)
			{
				// output[0]= (vector1[0]/vector2[0]...
				if(vector2[i]==0)
					throw new System.InvalidOperationException("Attempting to divide by zero");

				outputvector[i]=vector1[i]/vector2[i];
			}
			return outputvector;
		}

		/// <summary>
		/// This method implements component-wise vector division
		/// </summary>
		/// <param name="vector2">An instance of the vector class</param>
		/// <returns></returns>
		public Vector Divide (Vector vector2)
		{
			Vector outputvector;

			// see that the vectors are of the same dimension, else
			// division is not generally defined
			if (this.m_dim!=vector2.m_dim)
				throw new System.InvalidOperationException("Attempting to componentwise divide two vectors of different dimensions");
      
			outputvector=new Vector(this.m_dim);

			for (int i=0;i<this.m_dim;i++)
			{
				// output[0]= (vector1[0]/vector2[0]...
				if(vector2[i]==0)
					throw new System.InvalidOperationException("Attempting to divide by zero");

				outputvector[i]=this[i]/vector2[i];
			}
			return outputvector;
		}

			/// <summary>
			/// This method implements vector subtraction
			/// </summary>
			/// <param name="vector1">An instance of the vector class</param>
			/// <param name="vector2">An instance of the vector class</param>
			/// <returns>The vector difference vector1-vector2</returns>
			public static Vector operator - (Vector vector1, Vector vector2)
			{
				Vector output;

				// see that the vectors are of the same dimension, else
				// subtraction is not generally defined
				if (vector1.m_dim!=vector2.m_dim)				
					throw new System.InvalidOperationException("Attempting to subtract two vectors of different dimensions");
      
				output=new Vector(vector1.m_dim);

				for (int i=0;i<vector1.m_dim;i++)
				{
					// output[0]= (vector1[0]-vector2[0]...
					output[i]=vector1[i]-vector2[i];
				}
				return output;
			}


			/// <summary>
			/// Vector subtraction
			/// </summary>
			/// <param name="vector2">The vector to be subtracted from this instance</param>
			/// <returns>The vector difference this-vector2</returns>
			public Vector Subtract (Vector vector2)
			{
				Vector output;

				// see that the vectors are of the same dimension, else
				// subtraction is not generally defined
				if (this.m_dim!=vector2.m_dim)
					throw new System.InvalidOperationException("Attempting to subtract two vectors of different dimensions");
      
				output=new Vector(this.m_dim);

				for (int i=0;i<this.m_dim;i++)
				{
					// output[0]= (this[0]-vector2[0]...
					output[i]=m_data[i]-vector2[i];
				}
				return output;
			}

			/// <summary>
			/// Vector subtraction
			/// </summary>
			/// <param name="vector2">The complex vector to be subtracted from this instance</param>
			/// <returns>The vector difference this-vector2</returns>
			public ComplexVector Subtract (ComplexVector vector2)
			{
				ComplexVector output;

				// see that the vectors are of the same dimension, else
				// subtraction is not generally defined
				if (this.m_dim!=vector2.Dim)
					throw new System.InvalidOperationException("Attempting to subtract two vectors of different dimensions");
      
				output=new ComplexVector(this.m_dim);

				for (int i=0;i<this.m_dim;i++)
				{
					// output[0]= (this[0]-vector2[0]...
					output[i]=m_data[i]-vector2[i];
				}
				return output;
			}
			/// <summary>
			/// Implements scalar multiplication
			/// </summary>
			/// <param name="vector1">An instance of the vector class</param>
			/// <param name="multiplier">An instance of a double</param>
		/// <returns></returns>
		public static Vector operator * (Vector vector1,double multiplier)
		{
			// create a copy of the vector
			Vector output=new Vector(vector1);

			// do scalar multiplication on the copy
			for (int i=0;i<vector1.m_dim;i++)
			{
				// output already holds a copy of vector1, and every element is overwritten with
				// the scaled value.
				output[i]=vector1[i]*multiplier;
			}

			// return the output
			return output;
		}
		
		/// <summary>
		/// Implements scalar multiplication
		/// </summary>
		/// <param name="multiplier">An instance of a double by which this instance should be multipled</param>
		/// <returns></returns>
		public Vector Multiply (double multiplier)
		{
			// create a copy of the vector
			Vector output=new Vector(this);

			// do scalar multiplication on the copy
			for (int i=0;i<m_dim;i++)
			{
				output[i]=m_data[i]*multiplier;
			}

			// return the output
			return output;
		}

		/// <summary>
		/// Implements scalar multiplication
		/// </summary>
		/// <param name="multiplier">An instance of a double</param>
		/// <param name="vector1">An instance of the vector class</param>
		/// <returns></returns>
		public static Vector operator * (double multiplier, Vector vector1)
		{
			// create a copy of the vector
			Vector output=new Vector(vector1);

			// do scalar multiplication on the copy
			for(int i=0;i<vector1.m_dim;i++)
			{
				output[i]=vector1[i]*multiplier;
			}

			// return the output
			return output;
		}

		/// <summary>
		/// Implements scalar multiplication
		/// </summary>
		/// <param name="vector1">An instance of the vector class</param>
		/// <param name="multiplier">An instance of an integer</param>
		/// <returns></returns>
		public static Vector operator * (Vector vector1,int multiplier)
		{
			// create a copy of the vector
			Vector output=new Vector(vector1);

			// do scalar multiplication on the copy
			for (int i=0;i<vector1.m_dim;i++)
			{
				output[i]=vector1[i]*multiplier;
			}

			// return the output
			return output;
		}

		/// <summary>
		/// Implements scalar multiplication
		/// </summary>
		/// <param name="multiplier">An instance of an integer to multiply this instance by</param>
		/// <returns></returns>
		public Vector Multiply (int multiplier)
		{
			// create a copy of the vector
			Vector output=new Vector(this);

			// do scalar multiplication on the copy
			for (int i=0;i<m_dim;i++)
			{
				output[i]=m_data[i]*multiplier;
			}

			// return the output
			return output;
		}

			/// <summary>
			/// Implements scalar multiplication
			/// </summary>
			/// <param name="vector1">An instance of the vector class</param>
			/// <param name="multiplier">An instance of a complex number</param>
			/// <returns></returns>
			public static ComplexVector operator * (Vector vector1,Complex multiplier)
			{
				// create a copy of the vector
				ComplexVector output=new ComplexVector(vector1.ViewAsComplex);

				// do scalar multiplication on the copy
				for (int i=0;i<vector1.m_dim;i++)
				{
					// vector1[i] is a double here, so the product relies on a double*Complex
					// operator on Complex.
					output[i]=vector1[i]*multiplier;
				}

				// return the output
				return output;
			}

			/// <summary>
			/// Implements scalar multiplication
			/// </summary>
			/// <param name="multiplier">An instance of a complex number</param>
			/// <param name="vector1">An instance of the vector class</param>
			/// <returns></returns>
			public static ComplexVector operator * (Complex multiplier,Vector vector1)
			{
				// create a copy of the vector
				ComplexVector output=new ComplexVector(vector1.ViewAsComplex);

				// do scalar multiplication on the copy
				for (int i=0;i<vector1.m_dim;i++)
				{
					output[i]=vector1[i]*multiplier;
				}

				// return the output
				return output;
			}

			/// <summary>
			/// Implements scalar multiplication
			/// </summary>
			/// <param name="multiplier">An instance of a complex number to multiply this instance by</param>
			/// <returns></returns>
			public ComplexVector Multiply(Complex multiplier)
			{
				// create a copy of the vector
				ComplexVector output=new ComplexVector(ViewAsComplex);

				// do scalar multiplication on the copy
				for (int i=0;i<m_dim;i++)
				{
					output[i]=m_data[i]*multiplier;
				}

				// return the output
				return output;
			}

		/// <summary>
		/// Implements scalar multiplication
		/// </summary>
		/// <param name="multiplier">An instance of an integer</param>
		/// <param name="vector1">An instance of the vector class</param>
		/// <returns></returns>
		public static Vector operator * (int multiplier, Vector vector1)
		{
			// create a copy of the vector
			Vector output=new Vector(vector1);

			// do scalar multiplication on the copy
			for (int i=0;i<vector1.m_dim;i++)
			{
				output[i]=vector1[i]*multiplier;
			}

			// return the output
			return output;
		}
		
		/// <summary>
		/// Implements scalar division
		/// </summary>
		/// <param name="vector1">An instance of the vector class</param>
		/// <param name="divisor">An instance of a double</param>
		/// <returns></returns>
		public static Vector operator / (Vector vector1, double divisor)
		{
			// create a copy of the vector
			Vector output=new Vector(vector1);
        
			// don't divide by zero...
			if (divisor==0)
				throw new System.InvalidOperationException("Attempting to divide by zero");

			// scalar division: loop through and divide each element of one by double
			for (int i=0;i<vector1.m_dim;i++)
			{
				output[i]=vector1[i]/divisor;
			}

			// return the output
			return output;
		}
		
		/// <summary>
		/// Implements scalar division
		/// </summary>
		/// <param name="divisor">An instance of a double to be divided into this instance</param>
		/// <returns></returns>
		public Vector Divide (double divisor)
		{
			// create a copy of the vector
			Vector output=new Vector(this);
        
			// don't divide by zero...
			if (divisor==0)
				throw new System.InvalidOperationException("Attempting to divide by zero");

			// scalar division: loop through and divide each element of one by double
			for (int i=0;i<m_dim;i++)
			{
				output[i]=m_data[i]/divisor;
			}

			// return the output
			return output;
		}

		/// <summary>
		/// Implements scalar division
		/// </summary>
		/// <param name="vector1">An instance of the vector class</param>
		/// <param name="divisor">An instance of an integer</param>
		/// <returns></returns>
		public static Vector operator / (Vector vector1, int divisor)
		{	
			// create a copy of the vector
			Vector output=new Vector(vector1);
        
			// don't divide by zero...
			if (divisor==0)
				throw new System.InvalidOperationException("Attempting to divide by zero");

			// scalar division: loop through and divide each element of one by integer
			for (int i=0;i<vector1.m_dim;i++)
			{
				output[i]=vector1[i]/divisor;
			}

			// return the output
			return output;
		}

		/// <summary>
		/// Implements scalar division
		/// </summary>
		/// <param name="divisor">An instance of an integer by which this instance should be divided</param>
		/// <returns></returns>
		public Vector Divide(int divisor)
		{	
			// create a copy of the vector
			Vector output=new Vector(this);
        
			// don't divide by zero...
			if (divisor==0)
				throw new System.InvalidOperationException("Attempting to divide by zero");

			// scalar division: loop through and divide each element of one by integer
			for (int i=0;i<m_dim;i++)
			{
				output[i]=m_data[i]/divisor;
			}

			// return the output
			return output;
		}

		/// <summary>
		/// This operator tests for equality between vectors
		/// </summary>
		/// <param name="vector1">An instance of the vector class</param>
		/// <param name="vector2">An instance of the vector class</param>
		/// <returns>true or false</returns>
		public static bool operator == (Vector vector1, Vector vector2)
		{
			// deal with null inputs first
			if(System.Object.ReferenceEquals(vector1,vector2))
				return true;

			// Casting to object avoids calling this operator recursively when comparing with null.
			if(((object)vector1==null)||((object)vector2==null))
				return false;

			// check that the dimensions agree
			if(vector1.Dim!=vector2.Dim)
				return false;
      
			bool status=true;
			for (int i=0;i<vector1.Dim;i++)
			{
				// Equality is tested within Matrix.ZeroTolerance per element, so == is not
				// transitive: a~b and b~c do not imply a~c.
				if (Math.Abs(vector1[i]-vector2[i])>Matrix.ZeroTolerance)
				{
					status=false;
					break;
				}
			}
			return status;
		}

		/// <summary>
		/// This operator tests for inequality between vectors
		/// </summary>
		/// <param name="vector1">An instance of the vector class</param>
		/// <param name="vector2">An instance of the vector class</param>
		/// <returns>true or false</returns>
		public static bool operator != (Vector vector1, Vector vector2)
		{
			return !(vector1==vector2);
		}


		#endregion

		#region Overrides

		/// <summary>
		/// This uses the same tolerance rule as ==, so two vectors that are Equals can still differ
		/// slightly in their elements.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj==null)
				return false;

			Vector objAsVector=obj as Vector;
			if ((object)objAsVector == null)
				return false;

			// check that the dimensions agree
			if(m_dim!=objAsVector.Dim)
				return false;
      
			bool status=true;
			for (int i=0;i<objAsVector.Dim;i++)
			{
				if (Math.Abs(objAsVector[i]-this[i])>Matrix.ZeroTolerance)
				{
					status=false;
					break;
				}
			}
			return status;
		}

		public override int GetHashCode()
		{
			// The hash uses only the dimension. Vectors that are equal within tolerance must hash
			// the same, and hashing element values would break that.
			return m_dim;
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// This method creates the Householder vector from a given vector - care!!!
		/// </summary>
		/// <returns>A vector dealing with the Household reflection matrix</returns>
		public Vector HouseholderVector()
		{
			Vector outputVector=new Vector(this);

			double modulus=this.Modulus;

			if (modulus!=0.0)
			{
				double maxS;
				if (m_data[0]>=0)
				{
					maxS=m_data[0]+modulus;
				}	
				else
				{
					maxS=m_data[0]-modulus;
				}

				for(int i=1;i<m_dim;i++)
				{
					outputVector[i]/=maxS; // divide the remaining components by the shifted first value
				}
			}
			// reset the first element to one
			outputVector[0]=1.0;

			return outputVector;
		}

		/// <summary>
		/// This method generates a vector with the first element equal to 1
		/// and subsequent elements determined by the negated corresponding element of
		/// the input vector divided by the first element. This is used in Gauss
		/// LU decomposition
		/// </summary>
		/// <returns>A vector permitting Gauss LU decompositing</returns>
		public Vector GaussVector()
		{
			Vector outputVector=new Vector(m_dim);

			outputVector[0]=1.0;
			
			// The pivot is checked against the tolerance, not against exact zero, so very small
			// pivots are also rejected.
			if (Math.Abs(this[0])<Matrix.ZeroTolerance)
			{	
				throw new System.InvalidOperationException("Unable to form Gauss vector");
			}

			for (int i=1;i<m_dim;i++)
			{
				// For x=[2;4;-6] this gives [1;-2;3].
				outputVector[i]=-this[i]/this[0];
			}

			return outputVector;
		}

		/// <summary>
		/// Converts the vector to a one-column matrix
		/// </summary>
		/// <returns>A one-column matrix</returns>
		public Matrix ViewAsMatrix()
		{
			Matrix output=new Matrix(m_dim,1); // Matrix() calls constructor with zeroes

			for (int i=0;i<m_dim;i++)
			{
				output[i,0]=m_data[i];
			}

			return output;
		}

		/// <summary>
		/// Gets the transpose of the vector
		/// </summary>
		/// <returns>The transpose of the vector as a one-row matrix</returns>
		public Matrix Transpose()
		{
			Matrix output=new Matrix(1,m_dim); // Matrix() calls constructor with zeroes

			for (int i=0;i<m_dim;i++)
			{
				// transferring columns to rows
				output[0,i]=m_data[i];
			}
			return output;
		}

		/// <summary>
		/// Find the dot product with another vector
		/// </summary>
		/// <param name="vector">Another vector object</param>
		/// <returns>The dot product of two vectors</returns>
		public double Dot(Vector vector)
		{
			if (vector.Dim!=Dim)
				throw new InvalidOperationException("Incompatible dimensions for a dot product");
			
			double output=0.0;
			for (int i=0;i<vector.Dim;i++)
			{
				output+=this[i]*vector[i];
			}
			return output;
		}

		/// <summary>
		/// This method obtains a subvector, from and to the entries location1
		/// and location2 of the vector
		/// </summary>
		/// <param name="index1">The start of the subvector</param>
		/// <param name="index2">The end of the subvector</param>
		/// <returns>The elements of the vector from index1 to index2</returns>
		public Vector SubVector(int index1, int index2)
		{
			// index1 and index2 are both inclusive, so SubVector(1,3) returns three elements.
			if ((index1<0)||(index1>index2)||(index2>Dim-1))
			{
				throw new System.InvalidOperationException("Attempt to get an invalid subvector");
			}

			Vector output = new Vector(1+(index2-index1));
			for (int i=index1;i<=index2;i++)
			{
				output[i-index1]=this[i];
			}
			return output;
		}

		/// <summary>
		/// This method sets a subvector, from and to the entries location1
		/// and location2 of the vector
		/// </summary>
		/// <param name="index1">The start of the subvector</param>
		/// <param name="index2">The end of the subvector</param>
		/// <param name="vector">A vector object</param>
		public void SetSubVector(int index1, int index2, Vector vector)
		{
			// vector must hold exactly index2-index1+1 elements, which is the inclusive range
			// length.
			if((index1<0)||(index1>index2)||(index2>Dim-1)||(vector.Dim!=index2-index1+1))
			{
				throw new System.InvalidOperationException("Invalid attempt to set a subvector");
			}

			for (int i=index1;i<=index2;i++)
			{
				m_data[i]=vector[i-index1];
			}
		}

		/// <summary>
		/// This method casts a real vector into a complex one
		/// </summary>
		/// <returns>A complex vector object</returns>
		public ComplexVector ViewAsComplex
		{
			get
			{
				ComplexVector output=new ComplexVector(Dim);
				for (int i=0; i<Dim; i++)
				{
					output[i] = new Complex(this[i],0.0);
				}
				return output;
			}
		}
		/// <summary>
		/// Conversion of a vector from the 'local' coordinate system to
		/// global ones via multiplication of the coordinate transform
		/// matrix
		/// </summary>
		/// <param name="matrix">Coordinate transformation matrix from local to global coordinate system (square, orthogonal)</param>
		/// <returns>The vector in the global basis </returns>
		public Vector ConvertVectorFromLocalSystem(Matrix matrix)
		{
			// check both square
			if((matrix.Ncols!=matrix.Nrows)||(matrix.Ncols!=m_dim))
			{
				throw new System.InvalidOperationException("Invalid coordinate transformation matrix");
			}

			// check orthogonal
			if(!matrix.IsOrthogonal())
			{
				throw new System.InvalidOperationException("Invalid coordinate transformation matrix");
			}

			// The result of matrix*this is copied through the copy constructor into a new Vector.
			return new Vector(matrix*this);
		}

		/// <summary>
		/// Conversion of a vector from the 'global' coordinate system to
		/// 'local' ones via multiplication of the transpose of coordinate
		/// transform matrix
		/// </summary>
		/// <param name="matrix">Coordinate transformation matrix from local to global coordinate system (square, orthogonal)</param>
		/// <returns>The vector in the local basis </returns>
		public Vector ConvertVectorToLocalSystem(Matrix matrix)
		{
			// check both square
			if((matrix.Ncols!=matrix.Nrows)||(matrix.Ncols!=m_dim))
			{
				throw new System.InvalidOperationException("Invalid coordinate transformation matrix");
			}

			// check orthogonal
			if(!matrix.IsOrthogonal())
			{
				throw new System.InvalidOperationException("Invalid coordinate transformation matrix");
			}

			// This relies on the matrix being orthogonal, so that its transpose is its inverse;
			// that is why IsOrthogonal is checked above.
			return new Vector(matrix.Transpose()*this);
		}

		/// <summary>
		/// Does the full convolution of two vectors and returns an output vector of length
		/// number_of_inputs_1 + number_of_inputs_2 - 1
		/// </summary>
		/// <param name="convolveWith">A vector to convolve with</param>
		/// <returns>The convolution of the two vectors</returns>
		public Vector Convolution(Vector convolveWith)
		{
			// new dimension
			int newDim = this.Dim+convolveWith.Dim-1;
			Vector output = new Vector(newDim);

			for (int i=0;i<newDim;i++)
			{
				// k is bounded so that both this[k] and convolveWith[i-k] stay in range. For
				// lengths 3 and 2, output[0] uses k=0 only and output[3] uses k=2 only.
				for (int k=Math.Max(0,i+1-convolveWith.Dim);k<=Math.Min(i,Dim-1);k++)
				{
					output[i]+=this[k]*convolveWith[i-k];
				}
			}
			return output;
		}

		/// <summary>
		/// Does the crosscorrelation of two vectors
		/// </summary>
		/// <param name="correlateWith">A vector to correlate with</param>
		/// <param name="normalise">A flag to indicate whether to normalise the cross-correlation output, i.e. remove the correlation in the vectors that is merely due to overlap</param>
		/// <returns>The crosscorrelation of the two vectors</returns>
		public Vector Crosscorrelation(Vector correlateWith, bool normalise)
		{
			// new dimension
			int n = this.Dim;
			// A vector of dimension 0 gives newDim -1, and creating a Vector of that size throws
			// before the dimension check below.
			int newDim = 2*n-1;

			Vector output=new Vector(newDim);

			if (this.Dim!=correlateWith.Dim)
			{
				throw new InvalidOperationException("Vectors must be of the same dimension");
			}

			// Lag d runs from -(n-1) to n-1 and is stored at d+n-1, so lag 0 sits in the middle.
			// For n=3, index 2 holds the zero-lag sum.
			for (int d=-n+1;d<n;d++)
			{
				double sum=0;
				if (d>=0)
				{
					for (int i=0;i<n-d;i++)
					{
						sum+=this[i]*correlateWith[d+i];
					}
				}
				else
				{
					for (int i=0;i<n+d;i++)
					{
						sum+=this[i-d]*correlateWith[i];
					}
				}
				if (normalise) 
				{
					// With normalise set, each sum is divided by the number of overlapping terms.
					// For n=3 and d=±2 that is 1 term.
					sum/=(n-Math.Abs(d));
				}
				output[d+n-1]=sum;
			}
			return output;
		}

		/// <summary>
		/// Evaluate the vector as a polynomial
		/// </summary>
		/// <param name="argument">The argument of the polynomial</param>
		/// <returns>polynomial(argument)</returns>
		public double Polynomial(double argument)
		{
			// evaluate the polynomial
			int n = this.Dim;
			// Element i is the coefficient of argument^i, lowest order first. [1;2;3] at 2 gives
			// 1+4+12=17.
			double po=1;
			double returnval=0;
			for (int i=0;i<n;i++)
			{
				returnval+=this[i]*po;
				po*=argument;
			}

			// return the value
			return returnval;
		}

		/// <summary>
		/// Evaluate the vector as a polynomial
		/// </summary>
		/// <param name="argument">The argument of the polynomial</param>
		/// <returns>polynomial(argument)</returns>
		public Complex Polynomial(Complex argument)
		{
			// evaluate the polynomial
			int n = this.Dim;
			// The coefficients are real and the powers are complex; otherwise this matches the
			// double overload.
			Complex po=new Complex(1,0);
			Complex returnval=new Complex(0,0);
			for (int i=0;i<n;i++)
			{
				returnval+=this[i]*po;
				po*=argument;
			}

			// return the value
			return returnval;
		}

		/// <summary>
		/// Calls the VectorEditor class to enable editing of the vector instance
		/// </summary>
		public void Edit()
		{
			// Each call creates a new editor, and the one kept from an earlier call is disposed
			// first.
			m_vectorEditor?.Dispose();
			m_vectorEditor=new VectorEditor(this);    // set parameters from the calling form
			m_vectorEditor.ShowDialog();   // display the editor form as a dialog
      
			// The values are read back after the dialog closes whatever the dialog result, so the
			// instance takes whatever the editor holds.
			for (int i=0;i<Dim;i++)
			{
				m_data[i]=m_vectorEditor.Database_value(i);
			}
		}

        /// <summary>
        /// To enable disposal of the vector editor, should it be used
        /// </summary>
        /// <param name="disposing">Is it being disposed explicitly rather than during finalization?</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_vectorEditor != null)
                {
                    m_vectorEditor.Dispose();
                }
            }
        }

        /// <summary>
        /// Implementation of the IDisposable interface so that the vector editor can be disposed of if editing is used
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion Internal methods

        /// <summary>
        /// Provides a generalized non-linear solver. The fitting function to which the y-values are to be
        /// made identical has the prototype fn(x,parameters), where a vector of nexp x-components is required
        /// In this method parameters are the the initial guesses to be made e.g. slope, intercept
        /// 
        /// </summary>
        /// <param name="fn">The function to be fitted</param>
        /// <param name="x">Vector of doubles for the x-values of the dataset.</param>
        /// <param name="y">Vector of doubles for the y-values of the dataset. Note, if fn is non-scalar, y is expected to be a packed vector</param>
        /// <param name="converged">Has the algorithm converged?</param>
        /// <returns>A vector containing the initial guesses suitably modified so that fn(x_i) is as close as possible to y_i</returns>
        public Vector NonlinearSolve(NonlinearFit fn,Vector x,Vector y, ref int converged)
        {
            // this instance holds the initial guesses and is not modified; the fit works on a
            // copy.
            Vector parameters=new Vector(this);

            // test input
            Vector meanResult=fn(x,parameters);
            if(y.Dim!=meanResult.Dim)
            {
               throw new System.InvalidOperationException("Dimension of y must equal the dimension of fn(x,b)");
            }

            int nParams=this.Dim;
            int nLoop=0;
      
            // The forward-difference step is absolute, not scaled to each parameter, so very large
            // parameters lose precision in the derivative.
            const double h=0.00000001;
      
            converged=1;

            int fmDim=meanResult.Dim;

            Matrix jacobian=new Matrix(fmDim,nParams);

            do
            {
               nLoop++;

               // Each jacobian entry calls fn twice, so one iteration costs about 2*fmDim*nParams
               // full evaluations of fn.
               for(int i=0;i<fmDim;i++)
               {
                  // Forward difference approximation to the jacobian matrix
                  // evaluated numerically. Note, this is different from the
                  // jacobian matrix derived analytically that is suggested by
                  // Bard. This is cheaper anyway since this doesn't involve
                  // differentiating fMatrix.
                  for(int j=0;j<nParams;j++)
                  {
                     Vector iParams=new Vector(parameters);
                     iParams[j]+=h;
                     jacobian[i,j]=(fn(x,iParams)[i]-fn(x,parameters)[i])/h;
                  }
               }
         
               int singularFlag = 0;
               Vector temp=y-fn(x,parameters);
               // This is a Gauss-Newton step: solve (J^T J) delta = J^T r for the parameter
               // update.
               Matrix rhsMatrix=jacobian.Transpose()*jacobian;
               Vector rhs=jacobian.Transpose()*temp;

               // solve the system to get updates using SVD - more reliable than LU decomposition
               Vector deltaParams=rhsMatrix.SVDSolve(rhs,ref singularFlag);

               // update parameters
               Vector newParameters=deltaParams+parameters;

               // check convergence
               if((newParameters-parameters).Modulus<Matrix.ZeroTolerance)
               {
                  converged=1;
                  break;
               }

               // if not converged, have we exceeded the maximum number of iterations?
               if(nLoop>Matrix.MaxNumberOfLoops)
               {
                  converged=0;
                  break;
               }               
               parameters=newParameters;
            }
            while(true);
            return parameters;
        }

        /// <summary>
        /// Provides a generalized non-linear solver for functions whose x-value is a collection (having the
        /// prototype fn(x[i],parameters)). The fitting function to which the y-values are to be
        /// made identical has the prototype fn(x,parameters), where a collection of nexp x-components is required
        /// In this method parameters are the the initial guesses to be made e.g. slope, intercept
        /// 
        /// </summary>
        /// <param name="fn">The function to be fitted</param>
        /// <param name="x">Collection of vectors of doubles for the x-values of the dataset.</param>
        /// <param name="y">Vector of doubles for the y-values of the dataset.</param>
        /// <param name="converged">Has the algorithm converged?</param>
        /// <returns>A vector containing the initial guesses suitably modified so that fn(x_i) is as close as possible to y_i</returns>
        public Vector NonlinearSolve2(NonlinearFit2 fn,Vector[] x,Vector y, ref int converged)
        {
            // test input
            if(y.Dim!=x.Count())
            {
               throw new System.InvalidOperationException("Dimension of reference y must equal number of elements in collection data x");
            }
      
            Vector parameters=new Vector(this);
            int nParams=this.Dim;

            int nLoop=0;
      
            const double h=0.00000001;
      
            converged=1;

            int fmDim=y.Dim;

            Matrix jacobian=new Matrix(fmDim,nParams);

            do
            {
               nLoop++;

               for(int i=0;i<fmDim;i++)
               {
                  // Forward difference approximation to the jacobian matrix
                  // evaluated numerically. Note, this is different from the
                  // jacobian matrix derived analytically that is suggested by
                  // Bard. This is cheaper anyway since this doesn't involve
                  // differentiating fMatrix.
                  for(int j=0;j<nParams;j++)
                  {
                     Vector iParams=new Vector(parameters);
                     iParams[j]+=h;
                     jacobian[i,j]=(fn(x[i],iParams)-fn(x[i],parameters))/h;
                  }
               }
         
               // no. of solutions from SVD
               int singularFlag = 0;

               // residual
               Vector temp=new Vector(fmDim);
               for(int i=0;i<fmDim;i++)
               {
                  temp[i]=y[i]-fn(x[i],parameters);
               }

               // Jt . J
               Matrix rhsMatrix=jacobian.Transpose()*jacobian;

               // Jt . r
               Vector rhs=jacobian.Transpose()*temp;

               // solve the system to get updates using SVD - more reliable than LU decomposition
               Vector deltaParams=rhsMatrix.SVDSolve(rhs,ref singularFlag);

               // update parameters
               Vector newParameters=deltaParams+parameters;

               // check convergence
               if((newParameters-parameters).Modulus<Matrix.ZeroTolerance)
               {
                  converged=1;
                  break;
               }

               // if not converged, have we exceeded the maximum number of iterations?
               if(nLoop>Matrix.MaxNumberOfLoops)
               {
                  converged=0;
                  break;
               }               
               parameters=newParameters;         
            }
            while(true);
            return parameters;
        }

	    /// <summary>
		/// Provides a Nelder-Mead simplex non-linear solver for functions with prototype fn(x,parameters), where fn
		/// returns a vector of n_experiments elements corresponding to the functions evaluation at the appropriate
		/// x-value
		/// </summary>
		/// <param name="fn">The function to be fitted</param>
		/// <param name="h">Step sizes used to build the initial simplex around the initial guesses</param>
		/// <param name="x">Values of the independent variable (each being a vector of n_experiments elements)</param>
		/// <param name="y">Values of the dependent variable (n_experiments) to be fitted</param>
		/// <param name="conv">Has the algorithm converged?</param>
		/// <returns></returns>
	    public Vector NelderMeadSolve(NelderMeadFit fn, Vector h, Vector x, Vector y, ref int conv)
	    {
            // parameters for the algorithm
		    Vector parameters = new Vector(this);

		    // test input
	        Vector function = fn(x, parameters);

		    // the solution returned
		    Vector result = new Vector(this);

		    if (y.Dim != function.Dim)
		    {
			    throw new System.InvalidOperationException("Dimension of y must equal the dimension of fn(x,b)");
		    }

            // terms influencing convergence
		    conv = 0;

            int maxLoops = Matrix.MaxNumberOfLoops;
		    int nLoops = 0;

            // vector to store the rms error associated with each simplex [perhaps not necessary, but used for
            // sorting benefits and acts as a double check for inappropriately indented simplex updates]
		    int n = this.Dim;
		    // One error value is held for each of the n+1 simplex vertices.
		    Vector fVector = new Vector(n + 1);

            // n+1 x n parameter values built initially from the step sizes
            // at the end, k[0,j] is used to set the parameter vector of solutions
		    Matrix j = new Matrix(n + 1, n);

            // store simplexs for a given iteration, used in the update to simplex
		    Matrix k = new Matrix(n + 1, n);

            // indicate first use of the method
		    bool first = true;

		    bool flop = false;

            // loop until convergence or max no. of loops
		    do
		    {
			    // increase iteration count
			    nLoops += 1;

			    // start new minimization
			    if (first == true)
			    {
				    // maintain coordinates of best simplex
				    for (int i = 0; i < n; i++)
				    {
					    j[0, i] = this[i];
				    }

				    // generate the starting simplex
				    for (int i = 1; i < n + 1; i++)
				    {
					    Vector temp = new Vector(n);
					    // Vertex i is the starting guess shifted by h[i-1] along parameter i-1
					    // only.
					    temp[i - 1] = h[i - 1];

					    j.SetRowVector(i, j.GetRowVector(0) + temp);
				    }
				    // maintain access to previous iteration simplex [not needed first run]
				    k.Assign(j);

				    first = false;
			    }
                // maintain access to previous iteration simplex [needed on subsequent runs]
			    else
			    {
				    j.Assign(k);
			    }

                // evaluate the error associated with members of the simplex
			    for (int i = 0; i < n + 1; i++)
			    {
				    Vector r2 = y - fn(x, j.GetRowVector(i));
				    // The errors are negated because Sort orders them descending. After sorting,
				    // the lowest error comes first, and fSorted undoes the sign.
				    fVector[i] = -1.0 * Calculate_rms_error(r2);
			    }

                // evaluate rms for best current guess
			    Vector r1 = y - fn(x, k.GetRowVector(0));
			    // This return value is never used.
			    Calculate_rms_error(r1);

                // sort the fVector and track the new positions of highest, lowest and next highest the entries
			    int[] locn = new int[(n + 1)];
			    Vector fSorted = -1.0 * fVector.Sort(locn);

                // check whether algorithm has converged
			    Vector sortedRow1 = k.GetRowVector(n);

			    // converged once the last row of the simplex no longer moves
			    // between iterations
			    if ((parameters - sortedRow1).Modulus < Matrix.ZeroTolerance)
			    {
				    conv = 1;
				    flop = true;
				    result = k.GetRowVector(0);
			    }
                else if (nLoops > maxLoops)
			    {
				    result = k.GetRowVector(0);
				    flop = true;
			    }
                else // update the simplex
			    {
				    parameters = sortedRow1;

				    // sort the simplex matrix (same as for fVector, though accessed by row, not column)
				    for (int i = 0; i < n + 1; i++)
				    {
					    // locn[i] is the sorted position of vertex i, so k ends up ordered from
					    // best (row 0) to worst (row n).
					    k.SetRowVector(locn[i], j.GetRowVector(i));
				    }

				    // calculate the mean of the best points (excluding the worst point)
				    Vector xMean = new Vector(n);
				    for (int i = 0; i < n; i++)
				    {
					    Vector toMean = new Vector(n + 1);
					    toMean = k.GetColumnVector(i);

					    // leaving out the worst entry
					    xMean[i] = toMean.SubVector(0, n - 1).Mean;
				    }

                    // reflect the worst point about the mean of the best points
				    Vector xNever = xMean + 1.0*(xMean - k.GetRowVector(n));

				    // evaluate the error associated with proposed guess
				    Vector r0 = y - fn(x, xNever);
				    double ltemp2 = Calculate_rms_error(r0);

				    // The reflected point is accepted when it is no better than the best and
				    // better than the second worst.
				    if ((ltemp2 >= fSorted[0]) && (ltemp2 < fSorted[n - 1])) // softer test
				    {
					    // if true, replace the worst point
					    k.SetRowVector(n,xNever);
				    }
                    else if (ltemp2 < fSorted[0]) // extend the simplex
				    {
					    // the new point extends a good line reflect again
					    Vector xNever2 = xMean + 2.0*(xNever - xMean);

					    // reevaluate
					    r0 = y - fn(x, xNever2);

					    double ltemp3 = Calculate_rms_error(r0);

					    // determine whether to take it
					    if (ltemp3 < ltemp2)
					    {
						    k.SetRowVector(n,xNever2);
					    }
					    else
					    {
						    k.SetRowVector(n,xNever);
					    }
				    }
                    else if (ltemp2 >= fSorted[n - 1]) // contract the simplex
				    {
					    // contract the simplex
					    Vector xNever2 = xMean + 0.5*(k.GetRowVector(n) - xMean);

					    // evaluate
					    r0 = y - fn(x, xNever2);
					    double ltemp3 = Calculate_rms_error(r0);

					    // test
					    if (ltemp3 < fSorted[n])
					    {
						    k.SetRowVector(n,xNever2);
					    }
                        else
					    {
						    // second-generation contraction test
						    for (int i = 1; i < n + 1; i++)
						    {
							    // Every vertex except the best is moved halfway toward the best
							    // one.
							    Vector contractTest = k.GetRowVector(0) + 0.5*(k.GetRowVector(i) - k.GetRowVector(0));
                                k.SetRowVector(i, contractTest);
						    }
					    }
				    }
			    }
            }
		    while (flop != true);
		    return result;
	    }

		public static Vector MonteCarloSolve(MonteCarloFit fn, Matrix limits, Vector x, Vector y, int noIterations)
		{
			// the output
			double minError=1.0e+12;
			int nParameters=limits.Nrows;
			Vector bestGuess=new Vector(nParameters);

			// A new time-seeded Random is created on every call, so calls made in quick succession
			// can repeat the same sequence.
			System.Random generator=new System.Random();

			for(int i=0;i<noIterations;i++)
			{
				// create a random set of parameters
				Vector randomParameters=new Vector(nParameters);
				for(int j=0;j<nParameters;j++)
				{
					// Row j of limits gives the lower bound in column 0 and the upper bound in
					// column 1. Each parameter is drawn uniformly in [lower, upper).
					randomParameters[j]=limits[j,0]+generator.NextDouble()*(limits[j,1]-limits[j,0]);
				}

				// evaluate the deviation
				Vector error=y-fn(x,randomParameters);

				// mean square error
				double rms=error.Dot(error)/error.Dim;

				// note whether better than a previous guess
				if (rms<minError)
				{
					minError=rms;
					// The reference is stored without a copy, which is fine because
					// randomParameters is created fresh each iteration.
					bestGuess=randomParameters;
				}
			}

			return bestGuess;
		}


	    // method to evaluate the rms error of fit used in  Nelder-Mead solver
        // since this is different from the relative or sum of squares errors
        // (generally, those being used elsewhere)
	    private double Calculate_rms_error(Vector error)
	    {
		    // rms error
		    double rms_error = 0;

		    for (int i = 0; i < error.Dim; i++)
		    {
			    rms_error += error[i] * error[i];
		    }

		    // An empty error vector gives 0/0, so the result is NaN.
		    rms_error = Math.Sqrt(rms_error / (error.Dim));

		    return rms_error;
	    }

    }
}

/*
 * Fits weight matrices that map input columns (one column per sample, one row per feature) to
 * target columns, either in one layer or through a tanh-shaped hidden layer feeding a softmax
 * output. Callers set inputs, targets and the tuning properties, then call train or trainHL. Both
 * rescale each feature row into [inputYmin, inputYmax] in place, optionally append a −1 row for a
 * bias, and pick starting weights. They then loop: compute the gradient of the squared output
 * error, build a steepest-descent or restarted conjugate direction, and choose a step by doubling
 * and then bisecting. Gradients, directions and restart points live in fields shared between the
 * loop and its helper methods, so each helper reads whatever the running pass last stored.
 * Weights, biases, the final error and the pass count stay in the properties, and a Video window
 * plots gradient row sizes each pass when showGraphic is set.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DrabeNo
{
	/// <summary>
	/// Class consisting of basic neural network implementations:
	/// single layer and hidden layer networks trained by steepest descent
	/// and conjugate gradient techniques.
	/// </summary>
	public class NeuralNetwork
	{
		/// <summary>
		/// Starting-weight choice read by train, trainHL and trainHL_version4: 0 puts ones on the
		/// main diagonal, 1 fits a least-squares solution by SVD, and any other value leaves the
		/// weight matrices as constructed. The variants that start from random weights never read
		/// it.
		/// </summary>
		private int m_initialGuess = 0;
		/// <summary>
		/// Pass counter shared by every training loop: each loop resets it to zero and increments
		/// it, the conjugate-gradient code treats zero as the first pass and compares it with
		/// m_lastRestart, and after training it holds the number of passes run.
		/// </summary>
		private int m_numberOfExperiments = 1;
		/// <summary>
		/// Read only by Transfer_function and Gradient_function, so it affects train and its
		/// bisection: 1 selects the softmax output and its gradient, any other value the identity
		/// output and the linear gradient. The hidden-layer methods always use softmax.
		/// </summary>
		private int m_activationFunction = 1;
		/// <summary>
		/// When set, train and the single-layer variants append a row of −1 to the inputs, giving
		/// the weights one extra column whose final values are copied into m_bias.
		/// </summary>
		private bool m_addBias;
		/// <summary>
		/// Input-side bias for trainHL: the inputs gain a −1 row, so weights1 gets one more column,
		/// which is copied into m_bias1 at the end.
		/// </summary>
		private bool m_addBias1;
		/// <summary>
		/// Output-side bias: Augment_input appends a −1 row to the hidden-layer outputs whenever
		/// this is set, so weights2 needs sizeOfHiddenLayer + 1 columns, as trainHL allocates.
		/// </summary>
		private bool m_addBias2;
		/// <summary>
		/// When set, train and trainHL use the negative gradient as the direction on every pass and
		/// skip the conjugate and restart bookkeeping.
		/// </summary>
		private bool m_steepestDescentOnly;
		/// <summary>
		/// Pass index of the latest restart. On the pass right after it, the direction uses only
		/// the beta term, and the gradient is stored as the restart-next gradient that the gamma
		/// formulas need.
		/// </summary>
		private int m_lastRestart;
		/// <summary>
		/// Number of hidden units: the rows of weights1 and, before the optional bias column, the
		/// columns of weights2.
		/// </summary>
		private int m_sizeOfHiddenLayer;
		/// <summary>
		/// Read by train_near_original, train_original and trainHL_double. When true, the trial
		/// step at mu is taken as is and mu never changes. When false, those methods search for a
		/// better step and halve mu after a failed trial.
		/// </summary>
		private bool m_fixedStepsize = true;

		private bool m_showGraphic = true;


		/// <summary>
		/// Upper bound on passes for the full-data loops; the reduced-data loops stop after their
		/// sample count instead.
		/// </summary>
		private int m_maxNumberOfExperiments = 1000;

		private int m_numberOfTargets = 1;
		private int m_numberOfFeatures = 1;
		/// <summary>
		/// Current step length. The line searches overwrite it with the step they settle on, so
		/// each pass starts its trial from the last chosen step. A search along the reversed
		/// direction can make it negative, which is why the doubling searches start from its
		/// absolute value.
		/// </summary>
		private double m_mu = 0.005;
		/// <summary>
		/// Separate step lengths for the two layers, read only by trainHL_double.
		/// </summary>
		private double m_mu1 = 0.005;
		private double m_mu2 = 0.005;
		/// <summary>
		/// Selects the formula in Calculate_beta and Calculate_betaHL: 0, 1 and 3 compute the
		/// coefficient from the gradients, while 2 returns the stored beta value.
		/// </summary>
		private int m_betaType;
		/// <summary>
		/// The same choice for Calculate_gamma and Calculate_gammaHL, with 2 returning the stored
		/// gamma.
		/// </summary>
		private int m_gammaType;
		/// <summary>
		/// Training ends when |mu| exceeds this value. In the checks that weigh the step by
		/// direction size, it also ends when |mu| times the direction's Modulos drops below minmu.
		/// </summary>
		private double m_maxmu = 1.0E+10;
		private double m_minmu = 0.00001;
		/// <summary>
		/// Error of the accepted weights, as given by Calculate_performance; every trial is
		/// compared against it, so each loop sets it before its first pass.
		/// </summary>
		private double m_performance;
		/// <summary>
		/// When false, the search direction passes through UnitMatrix before stepping (in trainHL,
		/// after an extrapolation once three directions exist). When true, the raw direction is
		/// used.
		/// </summary>
		private bool m_accelerateConvergence=true;
		/// <summary>
		/// Read only by train and trainHL; the other variants normalise unconditionally.
		/// </summary>
		private bool m_normaliseInputs = true;
		/// <summary>
		/// Checked only on passes whose counter is a multiple of ten, including pass zero.
		/// </summary>
		private double m_gradientTolerance = 0.00001;
        /// <summary>
        /// train, trainHL_version4 and trainHL stop once performance falls below this.
        /// </summary>
        private double m_performanceTolerance = 0.0001;

        /// <summary>
        /// Target range for each normalised feature row: the row minimum maps to inputYmin and the
        /// row maximum to inputYmax.
        /// </summary>
        private double m_inputYmin = -1.0;
		private double m_inputYmax = 1.0;
		/// <summary>
		/// Per-row minimum, subtracted during normalisation.
		/// </summary>
		private Vector m_inputScale;
		/// <summary>
		/// Per-row factor (inputYmax − inputYmin) / (max − min), or zero for a constant row.
		/// </summary>
		private Vector m_inputGain;

		private Matrix m_targets;
		private Matrix m_inputs;
		/// <summary>
		/// Single-layer weights, with one row per target and one column per input row (including
		/// the −1 row when addBias is set).
		/// </summary>
		private Matrix m_weights;
		/// <summary>
		/// Copied from the last weight column at the end of single-layer training. These are the
		/// weights applied to the −1 input, so they enter the output with a minus sign.
		/// </summary>
		private Vector m_bias;
		private Vector m_bias1;
		private Vector m_bias2;
		/// <summary>
		/// Hidden-layer gradients. Calculate_softmax_gradients_function replaces them with new
		/// matrices on each call, so references saved in m_grad1OldF and m_grad2OldF keep the
		/// earlier values.
		/// </summary>
		private Matrix m_grad1F;
        private Matrix m_grad2F;
        /// <summary>
        /// When true, a conjugate direction that fails the restart tests is replaced by steepest
        /// descent. When false, train and trainHL build beta-only conjugate directions on every
        /// pass after the first.
        /// </summary>
        private bool m_conjugateGradientRestart=true;
        /// <summary>
        /// Hidden-layer weights: weights1 maps the inputs to the hidden units, and weights2 maps
        /// the hidden outputs (augmented when addBias2 is set) to the targets. Training replaces
        /// them with new matrices.
        /// </summary>
        public Matrix weights1;
        public Matrix weights2;
		/// <summary>
		/// Single-layer gradient from the latest gradient call. The bisection helpers read it, so
		/// it must belong to the current weights when they run.
		/// </summary>
		private Matrix m_gradF;

		/// <summary>
		/// Fixed coefficients used when betaType or gammaType is 2. Calculate_beta and
		/// Calculate_gamma assign their results through these properties, so they also hold the
		/// last computed coefficient.
		/// </summary>
		private double m_beta = 0.9;
		private double m_gamma = 0.9;

		/// <summary>
		/// Two-entry unit vector of the two layer gradients' Modulos; each layer's step is scaled
		/// by the other layer's entry.
		/// </summary>
		private Vector m_dir;
		/// <summary>
		/// Gradients from the previous pass, kept as references before the gradient is recomputed.
		/// The beta and restart formulas compare the old gradients with the new ones.
		/// </summary>
		private Matrix m_gradOldF;
		private Matrix m_grad1OldF;
		private Matrix m_grad2OldF;

		/// <summary>
		/// Current conjugate direction for the single-layer network; m_p_ is the version actually
		/// stepped along after the optional UnitMatrix.
		/// </summary>
		private Matrix m_p;
		private Matrix m_p_;
		/// <summary>
		/// Gradient and direction at the latest restart, and the first gradient after it. The gamma
		/// formulas measure the change between the two gradients.
		/// </summary>
		private Matrix m_gradRestart;
		private Matrix m_gradRestartNext;
		private Matrix m_pRestart;
		
		private Matrix m_p1;
		/// <summary>
		/// Hidden-layer output after tanh and Augment_input, left here by the gradient methods as a
		/// side effect.
		/// </summary>
		public Matrix W1Ptansig;
		public Matrix W1PDtansig;
		private Matrix m_p2;
		/// <summary>
		/// Directions actually stepped along in the hidden-layer loops, read by
		/// Calculate_step_within_an_interval_hlcg.
		/// </summary>
		private Matrix m_p1_;
		private Matrix m_p2_;
		private Matrix m_p1Restart;
		private Matrix m_p2Restart;
		private Matrix m_grad1Restart;
		private Matrix m_grad1RestartNext;
		private Matrix m_grad2Restart;
		private Matrix m_grad2RestartNext;

		private Matrix m_oldp;
		private Matrix m_oldp1;
		private Matrix m_oldp2;
		/// <summary>
		/// Directions from two passes back, used by trainHL's extrapolation when
		/// accelerateConvergence is false.
		/// </summary>
		private Matrix m_voldp1;
		private Matrix m_voldp2;

		public NeuralNetwork()
		{
		}
		public int sizeOfHiddenLayer
		{
			get
			{
				return m_sizeOfHiddenLayer;
			}
			set
			{
				m_sizeOfHiddenLayer = value;
			}
		}
		public int numberOfExperiments
		{
			get
			{
				return m_numberOfExperiments;
			}
			set
			{
				m_numberOfExperiments = value;
			}
		}
		public int maxNumberOfExperiments
		{
			get
			{
				return m_maxNumberOfExperiments;
			}
			set
			{
				m_maxNumberOfExperiments = value;
			}
		}


		public int numberOfTargets
		{
			get
			{
				return m_numberOfTargets;
			}
			set
			{
				m_numberOfTargets = value;
			}
		}
 		public int numberOfFeatures
		{
			get
			{
				return m_numberOfFeatures;
			}
			set
			{
				m_numberOfFeatures = value;
			}
		}


		public int initialGuess
		{
			get
			{
				return m_initialGuess;
			}
			set
			{
				m_initialGuess = value;
			}
		}

		public int activationFunction
		{
			get
			{
				return m_activationFunction;
			}
			set
			{
				m_activationFunction = value;
			}
		}

		public int betaType
		{
			get
			{
				return m_betaType;
			}
			set
			{
				m_betaType = value;
			}
		}

		public int gammaType
		{
			get
			{
				return m_gammaType;
			}
			set
			{
				m_gammaType = value;
			}
		}

		public double performance
		{
			get
			{
				return m_performance;
			}
			set
			{
				m_performance = value;
			}
		}


		public double maxmu
		{
			get
			{
				return m_maxmu;
			}
			set
			{
				m_maxmu = value;
			}
		}


		public double minmu
		{
			get
			{
				return m_minmu;
			}
			set
			{
				m_minmu = value;
			}
		}

		public double mu
		{
			get
			{
				return m_mu;
			}
			set
			{
				m_mu = value;
			}
		}


		public double beta
		{
			get
			{
				return m_beta;
			}
			set
			{
				m_beta = value;
			}
		}

		public double gamma
		{
			get
			{
				return m_gamma;
			}
			set
			{
				m_gamma = value;
			}
		}


		public double gradientTolerance
		{
			get
			{
				return m_gradientTolerance;
			}
			set
			{
				m_gradientTolerance = value;
			}
		}

		public double performanceTolerance
		{
			get
			{
				return m_performanceTolerance;
			}
			set
			{
				m_performanceTolerance = value;
			}
		}

		public Vector inputScale
		{
			get
			{
				return m_inputScale;
			}
			set
			{
				m_inputScale = value;
			}
		}

		public Vector inputGain
		{
			get
			{
				return m_inputGain;
			}
			set
			{
				m_inputGain = value;
			}
		}

		public double inputYmin
		{
			get
			{
				return m_inputYmin;
			}
			set
			{
				m_inputYmin = value;
			}
		}

		public double inputYmax
		{
			get
			{
				return m_inputYmax;
			}
			set
			{
				m_inputYmax = value;
			}
		}

		public Matrix targets
		{
			get
			{
				return m_targets;
			}
			set
			{
				m_targets = value;
				// Reads the row count through the property just assigned, so numberOfTargets
				// follows every assignment; assigning null throws here.
				m_numberOfTargets = targets.Nrows;
			}
		}

		public Matrix weights
		{
			get
			{
				return m_weights;
			}
			set
			{
				m_weights = value;
			}
		}

		public Matrix gradF
		{
			get
			{
				return m_gradF;
			}
			set
			{
				m_gradF = value;
			}
		}

		public Matrix grad1F
		{
			get
			{
				return m_grad1F;
			}
			set
			{
				m_grad1F = value;
			}
		}

		public Matrix grad2F
		{
			get
			{
				return m_grad2F;
			}
			set
			{
				m_grad2F = value;
			}
		}

		public Matrix p
		{
			get
			{
				return m_p;
			}
			set
			{
				m_p = value;
			}
		}

		public Matrix p1
		{
			get
			{
				return m_p1;
			}
			set
			{
				m_p1 = value;
			}
		}

		public Matrix p2
		{
			get
			{
				return m_p2;
			}
			set
			{
				m_p2 = value;
			}
		}

		public Matrix oldp
		{
			get
			{
				return m_oldp;
			}
			set
			{
				m_oldp = value;
			}
		}

		public Matrix oldp1
		{
			get
			{
				return m_oldp1;
			}
			set
			{
				m_oldp1 = value;
			}
		}

		public Matrix oldp2
		{
			get
			{
				return m_oldp2;
			}
			set
			{
				m_oldp2 = value;
			}
		}

		public Vector bias
		{
			get
			{
				return m_bias;
			}
			set
			{
				m_bias = value;
			}
		}

		public Matrix inputs
		{
			get
			{
				return m_inputs;
			}
			set
			{
				m_inputs = value;
				// Every assignment updates numberOfFeatures, including the augmented matrices the
				// training methods store, so after a bias row is added the count includes that
				// row.
				m_numberOfFeatures = m_inputs.Nrows;
			}
		}

		public bool fixedStepsize
		{
			get
			{
				return m_fixedStepsize;
			}
			set
			{
				m_fixedStepsize = value;
			}
		}

        public bool showGraphic
        {
            get
            {
                return m_showGraphic;
            }
            set
            {
                m_showGraphic = value;
            }
        }

		public bool addBias
		{
			get
			{
				return m_addBias;
			}
			set
			{
				m_addBias = value;
			}
		}

		public bool addBias1
		{
			get
			{
				return m_addBias1;
			}
			set
			{
				m_addBias1 = value;
			}
		}

		public bool addBias2
		{
			get
			{
				return m_addBias2;
			}
			set
			{
				m_addBias2 = value;
			}
		}

		public bool accelerateConvergence
		{
			get
			{
				return m_accelerateConvergence;
			}
			set
			{
				m_accelerateConvergence = value;
			}
		}

		public bool normaliseInputs
		{
			get
			{
				return m_normaliseInputs;
			}
			set
			{
				m_normaliseInputs = value;
			}
		}

		public bool steepestDescentOnly
		{
			get
			{
				return m_steepestDescentOnly;
			}
			set
			{
				m_steepestDescentOnly = value;
			}
		}

        public bool conjugateGradientRestart
        {
            get
            {
                return m_conjugateGradientRestart;
            }
            set
            {
                m_conjugateGradientRestart = value;
            }
        }


        /// <summary>
        /// Scans each row of the given matrix (one feature across all samples) for its maximum and
        /// minimum, and stores the shift and gain that Perform_normalisation applies. Example with
        /// the default range [−1, 1]: a row spanning 2 to 6 gets scale 2 and gain 2 / 4 = 0.5.
        /// </summary>
        public void Calculate_normalisation_coefficients(Matrix inputs)
		{
			Vector v1 = new Vector(inputs.Nrows);
			Vector v2= new Vector(inputs.Nrows);
			m_inputScale = new Vector(inputs.Nrows);
			m_inputGain= new Vector(inputs.Nrows);
			for (int i = 0;i<inputs.Nrows;i++)
			{
				v1[i] = inputs.GetRowVector(i).Max;
				v2[i] = inputs.GetRowVector(i).Min;
				m_inputScale[i] = v2[i];
				// A constant row would divide by zero, so its gain is set to zero and every entry
				// of that row later becomes inputYmin.
				if (v1[i] - v2[i] > 0.0)
				{
					m_inputGain[i] = (m_inputYmax - m_inputYmin) / (v1[i] - v2[i]);
				}
				else
				{
					m_inputGain[i] = 0.0;
				}
			}
		}
		/// <summary>
		/// Rewrites the matrix passed in, in place, as (x − inputScale[i]) · inputGain[i] +
		/// inputYmin, using the coefficients from the last Calculate_normalisation_coefficients
		/// call, so both calls must see the same row count. Continuing the example, 4 becomes (4 −
		/// 2) · 0.5 − 1 = 0 and 6 becomes 1.
		/// </summary>
		public void Perform_normalisation(Matrix inputs)
		{
			Matrix mat = new Matrix(inputs.Nrows, inputs.Ncols);
			for (int i = 0; i < inputs.Nrows; i++)
			{
				for (int j = 0; j < inputs.Ncols; j++)
				{
					inputs[i, j] = ((inputs[i,j]-inputScale[i])*inputGain[i])+inputYmin;
				}
			}
		}
		/// <summary>
		/// Single-layer softmax training from random weights in [0, 1) by plain gradient descent.
		/// Each pass tries weights − mu · gradF and keeps it only if the error drops; with a
		/// variable step it also scans a grid of step lengths around mu.
		/// </summary>
		private void train_near_original()
		{
			Vector TempVec;
			Vector TempVec1;
			Calculate_normalisation_coefficients(inputs);
			Perform_normalisation(inputs);
			// mat1 is a copy of the normalised inputs. With addBias, the inputs property is
			// replaced by that copy plus a final row of −1, so the property no longer refers to
			// the caller's matrix.
			Matrix mat1 = new Matrix(inputs);
			if (m_addBias)
			{
				inputs = new Matrix(mat1.Nrows + 1, mat1.Ncols);
				inputs.SetSubMatrix(0, mat1.Nrows - 1, 0, mat1.Ncols - 1, mat1);
				for (int j = 0; j < mat1.Ncols; j++)
				{
					inputs[mat1.Nrows, j] = -1.0;
				}
				weights = new Matrix(targets.Nrows, inputs.Nrows);
				m_bias = new Vector(targets.Nrows);
			}
			else
			{
				weights = new Matrix(targets.Nrows, inputs.Nrows);
			}
			// Columns are samples, so inputs and targets must have the same column count;
			// otherwise the method throws.
			if (inputs.Ncols == targets.Ncols)
			{
				Video video = null;
				int j1 = targets.Ncols;
                if (m_showGraphic)
                {
                    video = new Video();
                }
                Random rnd = new Random();
				for (int i = 0; i < this.weights.Nrows; i++)
				{
					for (int j = 0; j < this.weights.Ncols; j++)
					{
						weights[i,j] = rnd.NextDouble();
					}
				}
				this.m_gradF = this.Calculate_softmax_gradient_function(weights, inputs, targets);
				TempVec = new Vector(weights.Nrows);
				TempVec1 = new Vector(TempVec.Dim);
                if (m_showGraphic)
                {
                    video.AddTitle("Convergence of the Gradient");
                    video.AddYLabel("Row modulos value");
                    video.AddXLabel("Row index");
                    for (int i = 0; i < weights.Nrows; i++)
                    {
                        TempVec[i] = i;
                        TempVec1[i] = this.gradF.GetRowVector(i).Modulus;
                    }
                    video.AddRealTimeSeries(0, TempVec, TempVec1);
                }

                this.numberOfExperiments = 0;
				// Baseline for the first trial; each later trial must beat the value stored here.
				this.performance = this.Calculate_performance(targets, this.Softmax_transfer_function(weights* inputs));
				while (this.numberOfExperiments < this.maxNumberOfExperiments)
				{
					Matrix temp = new Matrix(weights.Nrows, weights.Ncols);
					m_gradF = Calculate_softmax_gradient_function(weights, inputs, targets);
					temp = this.weights - ((this.m_mu) * this.gradF);
					double tempPerf = Calculate_performance(targets, Softmax_transfer_function(temp * inputs));
					if (tempPerf < performance)
					{
						if (!m_fixedStepsize)
						{
							double stepLenght = m_mu;
							int temp2 = 1;
							int nIt = 20;
							int iter = 0;
							Matrix temp3 = new Matrix(this.weights.Nrows, weights.Ncols);
							double temp1 = tempPerf;
							double temp2del=0.0;
							
							// Scans 19 step lengths −2mu + (t / 20) · 4mu for t = 1..19, which
							// runs from −1.8mu to 1.8mu in steps of 0.2mu; t = 15 gives mu again,
							// the plain trial. iter keeps the t whose error beats tempPerf, so
							// iter > 0 means a strictly better step was found.
							for (; temp2 < nIt; ++temp2)
							{
								stepLenght = -2.0 * m_mu + (Convert.ToDouble(temp2) / nIt) * 4.0 * m_mu;
								temp3 = this.weights - (stepLenght * gradF);
								temp2del = Calculate_performance(targets, Softmax_transfer_function(temp3 * inputs));
								if (temp2del < temp1)
								{
									temp1 = temp2del;
									iter = temp2;
								}
							}
							if (iter > 0)
							{
								// Rebuilds the winning step from iter, so mu itself becomes that
								// step and the next pass starts its trial from it.
								this.m_mu = -2.0 * m_mu + (Convert.ToDouble(iter) / nIt) * 4.0 * m_mu;
								this.weights = this.weights - (m_mu * gradF);
								this.performance = temp1;
							}
							else
							{
								this.performance = tempPerf;
								this.weights = temp;
							}
						}
						else
						{
							this.performance = tempPerf;
							this.weights = temp;
						}

					}
					else
					{
						// With a fixed step, mu is not reduced, so an unimproved pass leaves the
						// weights and gradient unchanged and the next pass repeats the same trial.
						if (!m_fixedStepsize)
						{
							m_mu = this.m_mu / 2.0;
						}
					}
					// The step bounds end training only when the step length varies.
					if ((!m_fixedStepsize) && ((m_mu < m_minmu) || (m_mu > m_maxmu)))
					{
						break;
					}
					// Integer division makes this true on passes 0, 10, 20 and so on. The test
					// takes the square root of the summed squared row moduli of the gradient.
					if (numberOfExperiments == 10 * (numberOfExperiments / 10))
					{
						double MaxGrad = 0.0;
						double ModgRad = 0.0;
						for (int i = 0; i < weights.Nrows; ++i)
						{
							ModgRad = gradF.GetRowVector(i).Modulus;
							MaxGrad = MaxGrad + ModgRad * ModgRad;
						}
						MaxGrad = Math.Sqrt(MaxGrad);
						if (MaxGrad < this.m_gradientTolerance)
						{
							break;
						}
					}
					this.numberOfExperiments = this.numberOfExperiments + 1;

                    if (m_showGraphic)
                    {
                        for (int i = 0; i < weights.Nrows; ++i)
                        {
                            TempVec1[i] = gradF.GetRowVector(i).Modulus;
                        }
                        video.AddLegend("Row modulos");
                        video.AddRealTimeSeries(0, TempVec, TempVec1);
                    }
				}
				// The bias is the last weight column, the one that multiplies the −1 row.
				if (this.m_addBias)
				{
					this.m_bias = this.weights.GetColumnVector(this.weights.Ncols - 1);
					return;
				}
			}
			else
			{
				throw new System.InvalidOperationException("The number of experiments for the targets and the inputs must be the same");
			}
		}
		/// <summary>
		/// Single-layer softmax training that starts from a least-squares solve and picks each step
		/// by doubling along the negative gradient, then bisecting the bracket the doubling found.
		/// If no larger positive multiple beats the trial at mu, it probes negative steps.
		/// </summary>
		private void train_final()
		{
			Vector TempVec;
			Vector TempVec1;
			Calculate_normalisation_coefficients(inputs);
			Perform_normalisation(inputs);
			Matrix mat1 = new Matrix(inputs);
			if (m_addBias)
			{
				inputs = new Matrix(mat1.Nrows + 1, mat1.Ncols);
				inputs.SetSubMatrix(0, mat1.Nrows - 1, 0, mat1.Ncols - 1, mat1);
				for (int j = 0; j < mat1.Ncols; j++)
				{
					inputs[mat1.Nrows, j] = -1.0;
				}
				weights = new Matrix(targets.Nrows, inputs.Nrows);
				m_bias = new Vector(targets.Nrows);
			}
			else
			{
				weights = new Matrix(targets.Nrows, inputs.Nrows);
			}
			if (inputs.Ncols == targets.Ncols)
			{
				Video video = null;
                int j1 = targets.Ncols;
                if (m_showGraphic)
                {
                    video = new Video();
                }
                int iter = 0;
                for (int i = 0; i < weights.Nrows; i++)
                {
                    // For each target row, solves a least-squares system whose matrix is the
                    // transposed softmax of the inputs, and the solution becomes that weight row.
                    // iter is passed by reference and shared across the calls.
                    Vector v1 = this.Softmax_transfer_function(inputs).Transpose().SVDSolve(targets.GetRowVector(i), ref iter);
                    weights.SetRowVector(i, v1);
                }
                this.m_gradF = this.Calculate_softmax_gradient_function(weights, inputs, targets);
                TempVec = new Vector(weights.Nrows);
                TempVec1 = new Vector(TempVec.Dim);
                if (m_showGraphic)
                {
                    video.AddTitle("Convergence of the Gradient");
                    video.AddYLabel("Row modulos value");
                    video.AddXLabel("Row index");
                    for (int i = 0; i < weights.Nrows; i++)
                    {
                        TempVec[i] = i;
                        TempVec1[i] = this.gradF.GetRowVector(i).Modulus;
                    }
                    video.AddRealTimeSeries(0, TempVec, TempVec1);
                }
                this.performance = this.Calculate_performance(targets, this.Softmax_transfer_function(weights* inputs));
				this.numberOfExperiments = 0;
				while (this.numberOfExperiments < this.maxNumberOfExperiments)
				{
					Matrix temp = new Matrix(weights.Nrows, weights.Ncols);
					m_gradF = Calculate_softmax_gradient_function(weights, inputs, targets);
					temp = this.weights - ((this.m_mu) * this.m_gradF);
					double tempPerf = Calculate_performance(targets, Softmax_transfer_function(temp* inputs));
					if (tempPerf < performance)
					{

						// DummyMu is |mu|, so the doubling probes the positive steps 2|mu|, 4|mu|,
						// … even when the previous pass left mu negative. The loop stops at the
						// first k whose step does not beat the best value so far.
						double DummyMu = Math.Abs(m_mu);
						double TempMu = this.m_mu;
						int k = 1;
						int iter1 = 0;
						int iter2 = 0;
						double mu1 = 0.0;
						double mu2 = 0.0;
						Matrix temp2 = new Matrix(weights.Nrows, weights.Ncols);
						double Temperf = tempPerf;
						double Temperf1 = 0.0;
						while (true)
						{
							TempMu = Math.Pow(2.0, k) * DummyMu;
							temp2 = this.weights - (TempMu * gradF);
							Temperf1 = Calculate_performance(targets, Softmax_transfer_function(temp2 * inputs));
							if (!(Temperf1 < Temperf))
							{
								break;
							}
							Temperf = Temperf1;
							k++;
						}
						// k > 1 means at least 2|mu| helped, so the minimum is bracketed by
						// [2^(k−1)|mu|, 2^k|mu|]. Example with |mu| = 0.01: 0.02 and 0.04 improve
						// and 0.08 does not, so k = 3 and the bracket is [0.04, 0.08]. performance
						// takes the best doubling value, Temperf, not a fresh evaluation at the
						// bisected step.
						if (k > 1)
						{
							iter2 = k;
							mu2 = Math.Pow(2.0, iter2) * DummyMu;
							iter1 = k-1;
							mu1 = Math.Pow(2.0, iter1) * DummyMu;
							m_mu = Calculate_step_within_an_interval(mu1, mu2, inputs, targets);
							performance = Temperf;
							weights = weights - m_mu * gradF;
						}
						// k == 1 means 2|mu| did not beat the trial at mu. The second loop then
						// probes −|mu|, −2|mu|, −4|mu|, … (k = 0, −1, −2, …) against the same best
						// value.
						if (k == 1)
						{
							k = 0;
							while (true)
							{
								TempMu = -1.0 * Math.Pow(2.0, Math.Abs(k)) * DummyMu;
								temp2 = this.weights - (TempMu * gradF);
								Temperf1 = Calculate_performance(targets, Softmax_transfer_function(temp2 * inputs));
								if (!(Temperf1 < Temperf))
								{
									break;
								}
								Temperf = Temperf1;
								k--;
							}
							// k still 0 means −|mu| also failed, so the plain trial at mu is
							// accepted.
							if (k == 0)
							{
								iter2 = 1;
								mu2 = DummyMu * Math.Pow(2.0, iter2);
								iter1 = 0;
								mu1 = -1.0 * DummyMu * Math.Pow(2.0, iter1);
								performance = tempPerf;
								weights = temp;
							}
							else
							{
								// Otherwise the last improving step was −2^(−k−1)|mu| and the
								// bracket is [−2^(−k)|mu|, −2^(−k−1)|mu|]. Example with |mu| =
								// 0.01: −0.01 improves and −0.02 does not, so k = −1 and the
								// bracket is [−0.02, −0.01].
								iter2 = k + 1;
								mu2 = -1.0 * DummyMu * Math.Pow(2.0, -1.0 * iter2);
								iter1 = k;
								mu1 = -1.0 * DummyMu * Math.Pow(2.0, -1.0 * iter1);
								this.m_mu = Calculate_step_within_an_interval(mu1, mu2, inputs, targets);
								performance = Temperf;
								weights = weights - m_mu * gradF;
							}
						}
					}
					else
					{
						// A failed trial halves mu without moving the weights, so the next pass
						// retries the same gradient with a shorter step.
						m_mu = m_mu / 2.0;
					}
					// The bounds apply to |mu| here because the searches can leave mu negative.
					if ((Math.Abs(m_mu) < m_minmu) || (Math.Abs(m_mu) > m_maxmu))
					{
						break;
					}

					if (numberOfExperiments == 10 * (numberOfExperiments / 10))
					{
						double MaxGrad = 0.0;
						double ModgRad = 0.0;
						for (int i = 0; i < weights.Nrows; ++i)
						{
							ModgRad = gradF.GetRowVector(i).Modulus;
							MaxGrad = MaxGrad + ModgRad*ModgRad;
						}
						MaxGrad = Math.Sqrt(MaxGrad);
						if(MaxGrad<this.m_gradientTolerance)
						{
							break;
						}
					}
					this.numberOfExperiments = this.numberOfExperiments + 1;
                    if (m_showGraphic)
                    {
                        for (int i = 0; i < weights.Nrows; ++i)
                        {
                            TempVec1[i] = gradF.GetRowVector(i).Modulus;
                        }
                        video.AddLegend("Row modulos");
                        video.AddRealTimeSeries(0, TempVec, TempVec1);
                    }
				}
				if (this.m_addBias)
				{
					this.m_bias = this.weights.GetColumnVector(this.weights.Ncols - 1);
					return;
				}
			}
			else
			{
				throw new System.InvalidOperationException("The number of experiments for the targets and the inputs must be the same");
			}
		}
		/// <summary>
		/// Bisects a step interval along −m_gradF from the current weights, comparing the error
		/// only at the two ends on each round, and moves the end that does worse to the midpoint.
		/// It reads the weights and m_gradF fields, so it must run after the gradient for the
		/// current weights has been stored.
		/// </summary>
		private double Calculate_step_within_an_interval(double left, double right, Matrix linputs, Matrix ltargets)
		{
			double leftendTemp = left;
			double rightendTemp = right;
			Vector tempvec = new Vector(2);
			Matrix tempMat = new Matrix(weights.Nrows, weights.Ncols);
			Matrix tempMat1 = new Matrix(weights.Nrows, weights.Ncols);
			double xtol = right - left;
			int iterIndex = 0;
			// The interval is halved until its width is below one tenth of the current |mu|, and
			// its midpoint is returned. Example: [0.04, 0.08] with mu = 0.01 takes six halvings.
			while (xtol > Math.Abs(m_mu) / 10.0)
			{

				tempMat = this.weights - ((leftendTemp) * this.m_gradF);
				tempMat1 = this.weights - ((rightendTemp) * this.m_gradF);
				tempvec[0] = Calculate_performance(ltargets, Softmax_transfer_function(tempMat * linputs));
				tempvec[1] = Calculate_performance(ltargets, Softmax_transfer_function(tempMat1 * linputs));
				// MinL reports through iterIndex which end gave the lower error.
				tempvec.MinL(ref iterIndex);
				double xc = (leftendTemp + rightendTemp) / 2.0;
				if (iterIndex == 0)
				{
					rightendTemp = xc;
				}
				else
				{
					leftendTemp = xc;
				}
				xtol = Math.Abs(rightendTemp - leftendTemp);
			}
			// The midpoint of the final interval becomes the caller's new mu.
			return (leftendTemp + rightendTemp) / 2.0;
		}

		/// <summary>
		/// The same bisection for train's conjugate-gradient search. Trial weights are weights plus
		/// t times m_p_, and the outputs pass through Transfer_function, so the search follows the
		/// activationFunction choice. The stopping width is one tenth of |mu| at call time.
		/// </summary>
		private double Calculate_minimizer_within_an_interval_cg(double left, double right, Matrix linputs, Matrix ltargets)
		{
			double leftendTemp = left;
			double rightendTemp = right;
			Vector tempvec = new Vector(2);
			Matrix tempMat = new Matrix(weights.Nrows, weights.Ncols);
			Matrix tempMat1 = new Matrix(weights.Nrows, weights.Ncols);
			double xtol = right - left;
			int iterIndex = 0;
			while (xtol > Math.Abs(mu) / 10.0)
			{

				// Subtracting t times −m_p_ moves the weights along +m_p_.
				tempMat = this.weights - ((leftendTemp) * -1.0 * m_p_);
				tempMat1 = this.weights - ((rightendTemp) * -1.0 * m_p_);
				tempvec[0] = Calculate_performance(ltargets, Transfer_function(tempMat * inputs));
				tempvec[1] = Calculate_performance(ltargets, Transfer_function(tempMat1 * inputs));
				tempvec.MinL(ref iterIndex);
				double xc = (leftendTemp + rightendTemp) / 2.0;
				if (iterIndex == 0)
				{
					rightendTemp = xc;
				}
				else
				{
					leftendTemp = xc;
				}
				xtol = Math.Abs(rightendTemp - leftendTemp);
			}
			return (leftendTemp + rightendTemp) / 2.0;
		}
		/// <summary>
		/// Bisection for the hidden-layer searches. Both layers move by the same step t along m_p1_
		/// and m_p2_; the hidden outputs pass through tanh and Augment_input, and the final outputs
		/// through softmax.
		/// </summary>
		private double Calculate_step_within_an_interval_hlcg(double left, double right, Matrix linputs, Matrix ltargets)
		{
			double leftendTemp = left;
			double rightendTemp = right;
			Vector tempvec = new Vector(2);
			Matrix tempMat1 = new Matrix(weights1.Nrows, weights1.Ncols);
			Matrix tempMat2 = new Matrix(weights1.Nrows, weights1.Ncols);
			Matrix tempMat11 = new Matrix(weights2.Nrows, weights2.Ncols);
			Matrix tempMat12 = new Matrix(weights2.Nrows, weights2.Ncols);
			double xtol = right - left;
			int iterIndex = 0;
			while (xtol > Math.Abs(mu) / 10.0)
			{
				tempMat1 = this.weights1 - ((leftendTemp) * -1.0 * m_p1_);
				tempMat2 = this.weights1 - ((rightendTemp) * -1.0 * m_p1_);
				tempMat11 = this.weights2 - ((leftendTemp) * -1.0 * m_p2_);
				tempMat12 = this.weights2 - ((rightendTemp) * -1.0 * m_p2_);
				tempvec[0] = Calculate_performance(ltargets, Softmax_transfer_function(tempMat11 * Augment_input(Tansig_transfer_function(tempMat1 * linputs))));
				tempvec[1] = Calculate_performance(ltargets, Softmax_transfer_function(tempMat12 * Augment_input(Tansig_transfer_function(tempMat2 * linputs))));
				tempvec.MinL(ref iterIndex);
				double xc = (leftendTemp + rightendTemp) / 2.0;
				if (iterIndex == 0)
				{
					rightendTemp = xc;
				}
				else
				{
					leftendTemp = xc;
				}
				xtol = Math.Abs(rightendTemp - leftendTemp);
			}
			return (leftendTemp + rightendTemp) / 2.0;
		}
		/// <summary>
		/// Error of the single-layer softmax network after a step of −alpha · gradF on the full
		/// inputs and targets; the formula matches Calculate_performance.
		/// </summary>
		private double Calculate_perturbed_performance(double alpha)
		{
			Matrix mat1 = this.targets - this.Softmax_transfer_function((this.weights - (alpha * gradF)) * inputs);
			double d = 0.0;
			int j = this.targets.Ncols;
			for (int i = 0; i < j; i++)
			{
				d += mat1.GetColumnVector(i).Dot(mat1.GetColumnVector(i));
			}
			return d / j;
		}
		/// <summary>
		/// Sums the squared differences over all entries and divides by the number of columns,
		/// giving squared error per sample. Example: two columns with errors (0.1, −0.1) and (0.2,
		/// 0) give (0.02 + 0.04) / 2 = 0.03. A matrix with no columns gives 0 / 0, which is NaN.
		/// </summary>
		public double Calculate_performance(Matrix targets, Matrix actualTargets)
		{
			Matrix mat1 = targets - actualTargets;
			double d = 0.0;
			int j = targets.Ncols;
			for (int i = 0; i < j; i++)
			{
				d += mat1.GetColumnVector(i).Dot(mat1.GetColumnVector(i));
			}
			return d / j;
		}

		/// <summary>
		/// Fills fresh gradient matrices for the given hidden-layer weights through
		/// Calculate_gradients and returns the sum of their Modulos; W1Ptansig is overwritten as a
		/// side effect.
		/// </summary>
		private double Calculate_performance_gradients(Matrix lweights1, Matrix lweights2, Matrix linputs, Matrix ltargets)
		{
			Matrix mat1 = new Matrix(lweights1.Nrows, lweights1.Ncols);
			Matrix mat2 = new Matrix(lweights2.Nrows, lweights2.Ncols);
			Calculate_gradients(lweights1, lweights2, linputs, ltargets, mat1, mat2);
			return mat1.Modulos + mat2.Modulos;
		}
		/// <summary>
		/// Counts the columns in which the largest target entry and the largest output entry sit in
		/// the same row, as MaxL reports them. It returns the column count divided by that number,
		/// so 1.0 means every column matched and 10 columns with 8 matches give 1.25.
		/// </summary>
		private double Calculate_performance_binary(Matrix targets, Matrix actualTargets)
		{
			double d = 0.0;
			for (int i = 0; i < targets.Ncols; i++)
			{
				int j = 0;
				int k = 0;
				targets.GetColumnVector(i).MaxL(ref j);
				actualTargets.GetColumnVector(i).MaxL(ref k);
				if (j == k)
				{
					d = d + 1.0;
				}
			}
			if (d > 0.0)
			{
				return ((double)targets.Ncols) / d;
			}
			return 1.0 ;
		}
		/// <summary>
		/// Gradient of the summed squared softmax error with respect to each weight. mat holds the
		/// pre-activations W·X, v1 each column's softmax denominator S, and mat2 the output error.
		/// The quotient rule gives d out[l,k] / dW[j,i] = (δ(l,j) e^z[l,k] x[i,k] S − e^z[j,k]
		/// x[i,k] e^z[l,k]) / S², and each term adds 2 · error · derivative. Samples are summed
		/// without dividing by their count, so the result is Ncols times the gradient of
		/// Calculate_performance.
		/// </summary>
		public Matrix Calculate_softmax_gradient_function(Matrix weights, Matrix inputs, Matrix targets)
		{
			Matrix mat = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat1 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat2 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat3 = new Matrix(targets.Nrows, targets.Ncols);
			Vector v1 = new Vector(targets.Ncols);
			Matrix mat4 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat5 = new Matrix(weights.Nrows, weights.Ncols);
			for (int j = 0; j < targets.Ncols; j++)
			{
				for (int i = 0; i < targets.Nrows; i++)
				{
					mat[i, j] = weights.GetRowVector(i).Dot(inputs.GetColumnVector(j));
				}
			}
			for (int j = 0; j < targets.Ncols; j++)
			{
				for (int i = 0; i < targets.Nrows; i++)
				{
					// Math.Exp of a large pre-activation gives infinity here, after which the
					// quotients become NaN; nothing shifts the values before exponentiating.
					v1[j] = v1[j] + Math.Exp(mat[i, j]);
				}
			}
			mat2 = Softmax_transfer_function(weights * inputs) - targets;
			for (int j = 0; j < weights.Nrows; j++)
			{
				for (int i = 0; i < weights.Ncols; i++)
				{
					mat5[j, i] = 0.0;
					for (int k = 0; k < targets.Ncols; k++)
					{
						for (int l = 0; l < targets.Nrows; l++)
						{
							// Only output row j depends directly on weight row j, so the first
							// quotient-rule term is non-zero only when l equals j. The second term
							// couples every row through the shared denominator.
							if (l == j)
							{
								mat1[l, k] = Math.Exp(mat[l, k]) * inputs[i, k];
							}
							else
							{
								mat1[l, k] = 0.0;
							}
							mat3[l, k] = (mat1[l, k] * v1[k] - Math.Exp(mat[j, k]) * inputs[i, k] * Math.Exp(mat[l, k])) / (v1[k] * v1[k]);
							mat5[j, i] = mat5[j, i] + 2.0 * mat2[l, k] * mat3[l, k];
						}
					}
				}
			}
			return mat5;
		}


		/// <summary>
		/// Gradient for the identity output. Entry (j, i) is 2 · Σ_k (W·X − T)[j, k] · X[i, k],
		/// which equals 2 · (W·X − T) · Xᵀ, built with the same loop shape as the softmax gradient.
		/// </summary>
		public Matrix Calculate_linear_gradient_function(Matrix weights, Matrix inputs, Matrix targets)
		{
			Matrix mat1 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat3 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat32 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat5 = new Matrix(weights.Nrows, weights.Ncols);

			mat3 = weights*inputs - targets; //not using activation function here
			for (int j = 0; j < weights.Nrows; j++)
			{
				for (int i = 0; i < weights.Ncols; i++)
				{
					mat5[j, i] = 0.0;
					for (int k = 0; k < targets.Ncols; k++)
					{
						for (int l = 0; l < targets.Nrows; l++)
						{
							if (l == j)
							{
								mat1[l, k] = inputs[i, k];
							}
							else
							{
								mat1[l, k] = 0.0;
							}
							mat32[l, k] = mat1[l, k];
							mat5[j, i] = mat5[j, i] + 2.0 * mat3[l, k] * mat32[l, k];
						}
					}
				}
			}
			return mat5;
		}


		/// <summary>
		/// Gradient for outputs that are the pre-activations divided by their column's Euclidean
		/// norm, as in Softnorm_transfer_function; v1 holds each column norm and the loops follow
		/// the softmax gradient's pattern.
		/// </summary>
		private Matrix Calculate_softnorm_gradient_funtion(Matrix weights, Matrix inputs, Matrix targets)
		{
			Matrix mat = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat1 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix calculatedOut = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat3 = new Matrix(targets.Nrows, targets.Ncols);
			Vector v1 = new Vector(targets.Ncols);
			Matrix mat4 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat5 = new Matrix(weights.Nrows, weights.Ncols);
			for (int j = 0; j < targets.Ncols; j++)
			{
				for (int i = 0; i < targets.Nrows; i++)
				{
					mat[i, j] = weights.GetRowVector(i).Dot(inputs.GetColumnVector(j));
				}
			}
			for (int j = 0; j < targets.Ncols; j++)
			{
				for (int i = 0; i < targets.Nrows; i++)
				{
					v1[j] = v1[j] + mat[i, j] * mat[i, j];
				}
				v1[j] = Math.Sqrt(v1[j]);
			}
			calculatedOut = Softnorm_transfer_function(weights * inputs);
			mat3 = calculatedOut - targets;
			for (int j = 0; j < weights.Nrows; j++)
			{
				for (int i = 0; i < weights.Ncols; i++)
				{
					mat5[j, i] = 0.0;
					for (int k = 0; k < targets.Ncols; k++)
					{
						for (int l = 0; l < targets.Nrows; l++)
						{
							if (l == j)
							{
								mat1[l, k] = inputs[i, k];
							}
							else
							{
								mat1[l, k] = 0.0;
							}
							mat4[l, k] = (mat1[l, k] * v1[k] - inputs[i, k] * mat1[j, k] / v1[k]) / (v1[k] * v1[k]);
							mat5[j, i] = mat5[j, i] + 2.0 * mat3[l, k] * mat4[l, k];
						}
					}
				}
			}
			return mat5;
		}
		// set up a Hidden layer training techniuq
		private void trainHL_double()
		{
			// Hidden-layer training that steps the two layers with separate step lengths mu1 and
			// mu2 from random weights in [0, 1), scaling each layer's step by the other layer's
			// entry of m_dir.
			Vector TempVec;
			Vector TempVec1;
			this.Calculate_normalisation_coefficients(inputs);
			this.Perform_normalisation(inputs);
			if (inputs.Ncols == targets.Ncols)
			{
				int j = inputs.Ncols;
 				weights = new Matrix(targets.Nrows, inputs.Nrows);
				// weights2 has no bias column here, and the forward passes in this method apply
				// weights2 directly to the tanh outputs.
				weights2 = new Matrix(targets.Nrows, m_sizeOfHiddenLayer);
				weights1 = new Matrix(m_sizeOfHiddenLayer, inputs.Nrows);
				m_grad1F = new Matrix(m_sizeOfHiddenLayer, inputs.Nrows);
				m_grad2F = new Matrix(targets.Nrows, m_sizeOfHiddenLayer);

				Video video = null;
				Video video1 = null;
				if (m_showGraphic)
				{
					video = new Video();
				}
				if (m_showGraphic)
				{
					video1 = new Video();
				}
				System.Random rnd1 = new Random();
				for (int i = 0; i < weights1.Nrows; i++)
				{
					for (int j1 = 0; j1 < weights1.Ncols ; j1++)
					{
						weights1[i, j1] = rnd1.NextDouble();
					}
				}
				Random rnd2 = new Random();
				for (int i = 0; i < weights2.Nrows; i++)
				{
					for (int j1 = 0; j1 < weights2.Ncols ; j1++)
					{
						weights2[i, j1] = rnd2.NextDouble();
					}
				}
				// Stores the first gradients in m_grad1F and m_grad2F for the initial plots.
				Calculate_softmax_gradients_function(weights1, weights2, inputs, targets);
				TempVec = new Vector(weights1.Nrows);
				TempVec1 = new Vector(TempVec.Dim);
				if (m_showGraphic)
				{
					video.AddTitle("Convergence of the Gradient1");
					video.AddYLabel("Row modulos value");
					video.AddXLabel("Row index");
					for (int i1 = 0; i1 < weights1.Nrows; i1++)
					{
						TempVec[i1] = i1;
						TempVec1[i1] = m_grad1F.GetRowVector(i1).Modulus;
					}
					video.AddRealTimeSeries(0, TempVec, TempVec1);
				}
				Vector TempVec2 = new Vector(weights2.Nrows);
				Vector TempVec3 = new Vector(TempVec2.Dim);
				if (m_showGraphic)
				{
					video1.AddTitle("Convergence of the Gradient2");
					video.AddYLabel("Row modulos value");
					video.AddXLabel("Row index");
					for (int i1 = 0; i1 < weights2.Nrows; i1++)
					{
						TempVec2[i1] = i1;
						TempVec3[i1] = m_grad2F.GetRowVector(i1).Modulus;
					}
					video.AddRealTimeSeries(0, TempVec2, TempVec3);
				}
				numberOfExperiments = 0;
				// Baseline error of the random start; every trial below is compared with it.
				performance = Calculate_performance(targets, Softmax_transfer_function(weights2 * Tansig_transfer_function(weights1 * inputs)));
				m_dir = new Vector(2);
				bool DiagnosticBreak = false;
				while (numberOfExperiments < maxNumberOfExperiments)
				{
					Matrix temp1 = new Matrix(weights1.Nrows, weights1.Ncols);
					Matrix temp2 = new Matrix(weights2.Nrows, weights2.Ncols);
					Calculate_softmax_gradients_function(weights1, weights2, inputs, targets);
					m_dir[0] = this.m_grad1F.Modulos;
					m_dir[1] = this.m_grad2F.Modulos;
					// Example: gradient Modulos of 3 and 4 give m_dir = (0.6, 0.8), so weights1
					// steps with factor 0.8 and weights2 with factor 0.6; the layer with the
					// larger gradient takes the smaller share.
					this.m_dir = this.m_dir.UnitVector;
					temp1 = weights1 - m_mu1 * this.m_dir[1] * this.m_grad1F;
					temp2 = weights2 - m_mu2 * this.m_dir[0] * this.m_grad2F;
					double tempperf = Calculate_performance(targets, Softmax_transfer_function(temp2 * Tansig_transfer_function(temp1 * inputs)));
					// Ties are accepted here (<=), unlike the strict test in the other loops.
					if (tempperf <= performance)
					{

						if (!m_fixedStepsize)
						{
							double TempMu1 = m_mu1;
							double TempMu2 = m_mu2;
							int NoOfLabdaValues = 7;
							int NoOfuValues = 7;
							int iter1 = 0;
							int iter2 = 0;
							Matrix temp3 = new Matrix(weights1.Nrows, weights1.Ncols);
							Matrix temp4 = new Matrix(weights2.Nrows, weights2.Ncols);
							double Temp1 = tempperf;
							double Temp2 = 0.0;
							// Scans a 6 × 6 grid of step pairs. Each factor is −2 + 4j/7 for j =
							// 1..6 (about −1.43 to 1.43) times mu1 or mu2, and the loop remembers
							// the pair with the lowest error below tempperf.
							for (int j1 = 1; j1 < NoOfuValues; ++j1)
							{
								for (int t = 1; t < NoOfLabdaValues; t++)
								{
									TempMu1 = -2.0 * m_mu1 + (Convert.ToDouble(j1) / NoOfuValues) * 4.0 * m_mu1;
									TempMu2 = -2.0 * m_mu2 + (Convert.ToDouble(t) / NoOfLabdaValues) * 4.0 * m_mu2;
									temp3 = this.weights1 - (TempMu1 * this.m_dir[1] * this.m_grad1F);
									temp4 = this.weights2 - (TempMu2 * this.m_dir[0] * this.m_grad2F);
									Temp2 = Calculate_performance(targets, Softmax_transfer_function(temp4 * Tansig_transfer_function(temp3 * inputs)));
									if (Temp2 < Temp1)
									{
										Temp1 = Temp2;
										iter1 = t;
										iter2 = j1;
									}
								}
							}
							if (iter2 > 0)
							{
								m_mu1 = -2.0 * m_mu1 + (Convert.ToDouble(iter2) / NoOfuValues) * 4.0 * m_mu1;
								temp3 = this.weights1 - (TempMu1 * m_dir[1] * m_grad1F);
							}
							else
							{
								weights1 = temp1;
							}
							if (iter1 > 0)
							{
								m_mu2 = -2.0 * m_mu2 + (Convert.ToDouble(iter1) / NoOfLabdaValues) * 4.0 * m_mu2;
								temp4 = this.weights2 - (TempMu2 * this.m_dir[0] * this.m_grad2F);
							}
							else
							{
								weights2 = temp2;
							}
							if (iter2 == 0 && iter1 == 0)
							{
								performance = tempperf;
								// Every accepted pass continues straight to the next one, so the
								// pass counter, bound checks, gradient test and plots run only
								// after a rejected trial.
								continue;
							}
							else
							{
								performance = Temp1;
								continue;
							}
						}
						else
						{
							performance = tempperf;
							weights1 = temp1;
							weights2 = temp2;
							continue;
						}
					}

					if (!m_fixedStepsize)
					{
						m_mu1 *= 0.5;
						m_mu2 *= 0.5;
					}
					else
					{
						// With a fixed step, the first rejected trial ends training.
						DiagnosticBreak = true;
						break;
					}
					if ((!m_fixedStepsize) && ((m_mu < m_minmu)))
					{
						break;
					}
					if (!m_fixedStepsize && (m_mu > m_maxmu))
					{
						break;
					}
					// The tolerance test here looks only at the first-layer gradient.
					if (numberOfExperiments == 10 * (numberOfExperiments / 10))
					{
						double MaxGrad = 0.0;
						double temp = 0.0;
						for (int i1 = 0; i1 < weights1.Nrows; ++i1)
						{
							temp = m_grad1F.GetRowVector(i1).Modulus;
							MaxGrad = MaxGrad + temp * temp;
						}
						MaxGrad = Math.Sqrt(MaxGrad);
						if (MaxGrad < m_gradientTolerance)
						{
							break;
						}
					}

					numberOfExperiments = numberOfExperiments + 1;
					if (m_showGraphic)
					{
						for (int i1 = 0; i1 < weights1.Nrows; ++i1)
						{
							TempVec1[i1] = m_grad1F.GetRowVector(i1).Modulus;
						}
						video.AddLegend("Row modulos");
						video.AddRealTimeSeries(0, TempVec, TempVec1);
					}
					if (m_showGraphic)
					{
						for (int i1 = 0; i1 < weights2.Nrows; ++i1)
						{
							TempVec3[i1] = m_grad2F.GetRowVector(i1).Modulus;
						}
						video1.AddLegend("Row modulos");
						video1.AddRealTimeSeries(0, TempVec2, TempVec3);
					}
				}
				return;
			}
			else
			{
				throw new System.InvalidOperationException("The number of experiments for the targets and the inputs must be the same");
			}
		}
		/// <summary>
		/// Hidden-layer training in two stages. trainHL_reduced first fits weights1 and weights2 on
		/// a random sample of at most 100 columns; the full data are then refined by steepest
		/// descent with additive step growth.
		/// </summary>
		private void trainHL_final()
		{
			this.Calculate_normalisation_coefficients(inputs);
			this.Perform_normalisation(inputs);
			// trainHL_reduced changes m_mu, so the starting value is saved here and restored
			// before the full-data loop.
			double TempMuValue = this.m_mu;
			// Runs on the inputs normalised just above, and its weights become the starting point
			// here.
			this.trainHL_reduced();
			if (inputs.Ncols == targets.Ncols)
			{

                int j = inputs.Ncols;
                // Both plot windows are created even when showGraphic is false; they are drawn
                // only when it is set.
                Video Video = new Video();
				Video Video1 = new Video();
				
				Vector TempVec1 = new Vector(weights1.Nrows);
				Vector TempVec2 = new Vector(TempVec1.Dim);
				Vector TempVec3 = new Vector(weights2.Nrows);
				Vector TempVec4 = new Vector(TempVec3.Dim);
				this.numberOfExperiments = 0;
				// Gradients of the reduced fit, now measured on the full data, drive the first
				// pass.
				Calculate_softmax_gradients_function(weights1, weights2, inputs, targets);
				this.performance = this.Calculate_performance(targets, Softmax_transfer_function(weights2* Tansig_transfer_function(weights1* inputs)));
				this.m_dir = new Vector(2);
				this.m_mu = TempMuValue;
				// Each success grows |mu| by a quarter of the starting step, so with mu = 0.005
				// that is 0.00125 per success; each failure halves mu.
				double TempStepLength = TempMuValue / 4.0;
				bool TempGradient=true;
                if (m_showGraphic)
                {
                    Video.AddTitle("Convergence of the Gradient1");
                    Video.AddYLabel("Row modulos value");
                    Video.AddXLabel("Row index");
                    for (int i = 0; i < m_grad1F.Nrows; i++)
                    {
                        TempVec1[i] = i;
                        TempVec2[i] = m_grad1F.GetRowVector(i).Modulus;
                    }
                    Video.AddRealTimeSeries(0, TempVec1, TempVec2);
                    Video1.AddTitle("Convergence of the Gradient2");
                    Video1.AddYLabel("Row modulos value");
                    Video1.AddXLabel("Row index");
                    for (int i = 0; i < m_grad2F.Nrows; i++)
                    {
                        TempVec3[i] = i;
                        TempVec4[i] = m_grad2F.GetRowVector(i).Modulus;
                    }
                    Video1.AddRealTimeSeries(0, TempVec3, TempVec4);
                }
                while (this.numberOfExperiments < this.maxNumberOfExperiments)
				{
					Matrix newvweights1 = new Matrix(weights1.Nrows, weights1.Ncols);
					Matrix newvweights2 = new Matrix(weights2.Nrows, weights2.Ncols);
					// After a rejected step the weights have not moved, so the stored gradient and
					// m_dir are reused and only the shorter step is tried.
					if (TempGradient)
					{
						this.Calculate_softmax_gradients_function(weights1, weights2, inputs, targets);
						m_dir[0] = this.m_grad1F.Modulos;
						m_dir[1] = this.m_grad2F.Modulos;
						m_dir = m_dir.UnitVector;
					}
					newvweights1 = weights1 - m_mu * this.m_dir[1] * this.m_grad1F;
					newvweights2 = weights2 - m_mu * this.m_dir[0] * this.m_grad2F;
					double tempVperf = Calculate_performance(targets, Softmax_transfer_function(newvweights2 * Tansig_transfer_function(newvweights1 * inputs)));
					if (tempVperf < performance)
					{
						// Growth keeps the sign of mu, moving it away from zero.
						if (m_mu >= 0.0)
						{
							m_mu += TempStepLength;
						}
						else
						{
							m_mu -= TempStepLength;
						}
						weights1 = newvweights1;
						weights2 = newvweights2;
						performance = tempVperf;
						TempGradient = true;
					}
					else
					{
						m_mu = m_mu / 2.0;
						TempGradient = false;
					}
					// As in trainHL_double, only the first-layer gradient is tested against the
					// tolerance.
					if (numberOfExperiments == 10 * (numberOfExperiments / 10))
					{
						double MaxGrad = 0.0;
						double temp = 0.0;
						for (int i = 0; i < weights1.Nrows; ++i)
						{
							temp = m_grad1F.GetRowVector(i).Modulus;
							MaxGrad = MaxGrad + temp * temp;
						}
						MaxGrad = Math.Sqrt(MaxGrad);
						if (MaxGrad < m_gradientTolerance)
						{
							break;
						}
					}
					if ((Math.Abs(m_mu) < m_minmu) || (Math.Abs(m_mu) > m_maxmu))
					{
						break;
					}
                    if (m_showGraphic)
                    {
                        for (int i = 0; i < m_grad1F.Nrows; ++i)
                        {
                            TempVec2[i] = m_grad1F.GetRowVector(i).Modulus;
                        }
                        Video.AddLegend("Row modulos");
                        Video.AddRealTimeSeries(0, TempVec1, TempVec2);
                        for (int i = 0; i < m_grad2F.Nrows; ++i)
                        {
                            TempVec4[i] = m_grad2F.GetRowVector(i).Modulus;
                        }
                        Video1.AddLegend("Row modulos");
                        Video1.AddRealTimeSeries(0, TempVec3, TempVec4);
                    }
                    this.numberOfExperiments = this.numberOfExperiments + 1;
				}
				return;
			}
			else
			{
				throw new System.InvalidOperationException("The number of experiments for the targets and the inputs must be the same");
			}
		}

		// Basic train function to be called
		public void train()
		{
			// Normalisation and the bias row change the inputs property itself, so a second train
			// on the same object starts from already scaled data and appends another −1 row.
			if (m_normaliseInputs)
			{
				Calculate_normalisation_coefficients(inputs);
				Perform_normalisation(inputs);
			}
			Matrix mat1 = new Matrix(inputs);
			if (m_addBias)
			{
				inputs = new Matrix(mat1.Nrows + 1, mat1.Ncols);
				inputs.SetSubMatrix(0, mat1.Nrows - 1, 0, mat1.Ncols - 1, mat1);
				for (int j = 0; j < mat1.Ncols; j++)
				{
					inputs[mat1.Nrows, j] = -1.0;
				}
				weights = new Matrix(targets.Nrows, inputs.Nrows);
				m_bias = new Vector(targets.Nrows);
			}
			else
			{
				weights = new Matrix(targets.Nrows, inputs.Nrows);
			}
			if (inputs.Ncols == targets.Ncols)
			{
				Video video = null;
				int i1 = targets.Ncols;
				if (m_showGraphic)
				{
					video = new Video();
				}
				m_gradOldF = new Matrix(weights.Nrows, weights.Ncols);
				m_p = new Matrix(weights.Nrows, weights.Ncols);
				m_oldp = new Matrix(weights.Nrows, weights.Ncols);
				m_p_ = new Matrix(weights.Nrows, weights.Ncols);
				Matrix temp=new Matrix(weights.Nrows,weights.Ncols);
				bool flag1 = true;
				// initialGuess 0 puts ones on the diagonal of the weights. 1 fits each weight row
				// by least squares against the normalised inputs directly, not through softmax.
				// Other values keep the weights as constructed.
				int j = m_initialGuess;

				if (j == 0)
				{
					for (int i = 0; i < System.Math.Min(weights.Nrows, weights.Ncols); i++)
					{
						weights[i, i] = 1.0;
					}
				}
				else if (j == 1)
				{
					int iter = 0;
					for (int i = 0; i < weights.Nrows; i++)
					{
						Vector v1 = inputs.Transpose().SVDSolve(targets.GetRowVector(i), ref iter);
						weights.SetRowVector(i, v1);
					}
				}
				// temp keeps the last accepted weights, and the method leaves it in weights at the
				// end.
				temp = new Matrix(weights);
				m_gradF = Gradient_function(weights, inputs, targets);
				Vector TempVec = new Vector(weights.Nrows);
				Vector TempVec1 = new Vector(TempVec.Dim);
				if (m_showGraphic)
				{
					video.AddTitle("Convergence of the Gradient");
					video.AddYLabel("Row modulos value");
					video.AddXLabel("Row index");
					for (int i = 0; i < weights.Nrows; i++)
					{
						TempVec[i] = i;
						TempVec1[i] = gradF.GetRowVector(i).Modulus;
					}
					video.AddRealTimeSeries(0, TempVec, TempVec1);
				}


				// Baseline for the first trial, using the output chosen by activationFunction.
				performance = Calculate_performance(targets, Transfer_function(weights * inputs));
				this.numberOfExperiments = 0;
				Matrix mat5 = new Matrix(weights.Nrows, weights.Ncols);
				int i2 = weights.Nrows;
				int j2 = weights.Ncols;

				while (this.numberOfExperiments < this.maxNumberOfExperiments)

				{
					double tempPerf = 0.0;
					if (m_steepestDescentOnly)
					{
						m_gradF = Gradient_function(weights, inputs, targets);
						m_p = -1.0 * m_gradF;
					}
					else
					{
						// First step of an iteration is always steepest descent
						if (m_numberOfExperiments == 0)
						{
							// Pass zero uses steepest descent and marks itself as the first
							// restart point.
							m_lastRestart=m_numberOfExperiments;
							m_gradF = Gradient_function(weights, inputs, targets);
							m_p = -1.0 * m_gradF;
							m_gradRestart = m_gradF;
							m_pRestart = m_p;
						}
						else
						{
							// conjugate gradient learning from here on
							m_gradOldF = m_gradF;
							m_oldp = m_p;
							m_gradF = Gradient_function(weights, inputs, targets);
							// The restart test compares the new gradient with the previous one. If
							// their Dot is at least 0.2 times the square of the old gradient's
							// Modulos, the direction is reset to −gradient. After a rejected step
							// the weights have not moved, so the two gradients match and the test
							// passes, and a failed pass is followed by steepest descent with the
							// reduced mu.
							double TempDouble = m_gradOldF.Modulos;
							// check if previous search direction was failure (check for restart requirements)
							if (m_gradF.Dot(m_gradOldF) >= 0.2 * Math.Pow(TempDouble, 2.0) 
								&& m_conjugateGradientRestart)
							{
								m_p = -1.0 * m_gradF;
								m_pRestart = m_p;
								m_gradRestart = m_gradF;
								m_lastRestart = m_numberOfExperiments;
							}
							else
							{
								double beta = 0.0;
								double gamma = 0.0;

								// Right after a restart, or on every pass when restarts are off,
								// the direction uses only the beta term. This branch is also the
								// only place m_gradRestartNext is set, so with restarts off the
								// three-term branch never runs.
								if ((m_numberOfExperiments==m_lastRestart+1)
									||
									(!m_conjugateGradientRestart))
								{
									m_gradRestartNext = m_gradF;
									gamma = 0.0;
									beta = Calculate_beta();
									m_p = -1.0 * m_gradF + beta * m_oldp;
								}
								else
								{
									// Three-term direction: the beta term carries the previous
									// direction, and the gamma term carries the direction from the
									// last restart.
									beta = Calculate_beta();
									gamma = Calculate_gamma();
									m_p = -1.0 * m_gradF + beta * m_oldp + gamma * m_pRestart;
									// condition that restart occurs when direction of search is not sufficiently downhill
									double tempdouble = m_p.Dot(m_gradF);
									// Keeps the three-term direction only if its Dot with the
									// gradient lies between −1.2 and −0.8 times the squared
									// gradient. Example with g·g = 1: a value of −0.5 or −1.5
									// drops the gamma term and makes this pass a new restart
									// point.
									if ((tempdouble > -0.8 * m_gradF.Dot(m_gradF))
										|| tempdouble < -1.2 * m_gradF.Dot(m_gradF)  // [Battiti] an important condition, especially in the presence of noise
										)
									{
										m_p = -1.0 * m_gradF + beta * m_oldp;
										m_pRestart = m_p;
										m_gradRestart = m_gradF;
										m_lastRestart = m_numberOfExperiments;

									}
								}
							}
						}
					}

					// m_p keeps the unscaled direction for the next pass's beta term, while m_p_
					// is what the trial step and the line search use.
					if (!m_accelerateConvergence)
                    {
						m_p_ = m_p.UnitMatrix();
					}
					else
					{
						m_p_ = m_p;
					}
					// Trial step of length mu along the direction; weights − mu · (−p) equals
					// weights + mu · p.
					mat5 = this.weights - (this.m_mu * (-1.0 * m_p_));

					double tempdbl = Calculate_performance(targets, Transfer_function(mat5 * inputs));
					if (tempdbl < performance)
					{
						// The same doubling-then-bisection search as train_final, along m_p_
						// instead of the negative gradient.
						double dummy = Math.Abs(this.m_mu);
						double dummy2 = this.m_mu;
						int k = 1;
						int iter1 = 0;
						int iter2 = 0;
						double temp1 = 0.0;
						double temp2 = 0.0;
						Matrix temp3 = new Matrix(weights.Nrows, weights.Ncols);
						double Tempperf = tempdbl;
						double Tempperf1 = 0.0;
						while (true)
						{
							dummy2 = Math.Pow(2.0, k) * dummy;
							temp3 = this.weights - (dummy2 * (-1.0 * this.m_p_));
							Tempperf1 = Calculate_performance(targets, Transfer_function(temp3 * this.inputs));
							if (!(Tempperf1 < Tempperf))
							{
								break;
							}
							Tempperf = Tempperf1;
							k++;
						}
						if (k > 1) 
						{
							iter2 = k;
							temp2 = Math.Pow(2.0, iter2) * dummy;
							iter1 = k - 1;
							temp1 = Math.Pow(2.0, iter1) * dummy;
							// Unlike train_final, the error is recomputed at the bisected step, so
							// performance describes the weights actually kept.
							this.m_mu = Calculate_minimizer_within_an_interval_cg(temp1, temp2, inputs, targets);
							weights = weights - m_mu * (-1.0 * this.m_p_);
							performance = Calculate_performance(targets, Transfer_function(weights * inputs));
						}
						if (k == 1)
						{
							k = 0;
							while (true)
							{
								// Probes −|mu|, −2|mu|, … along the direction, which steps against
								// it.
								dummy2 = -1.0 * Math.Pow(2.0, Math.Abs(k)) * dummy;
								temp3 = this.weights + dummy2 * this.m_p_;
								Tempperf1 = Calculate_performance(targets, Transfer_function(temp3 * this.inputs));
								if (!(Tempperf1 < Tempperf))
								{
									break;
								}
								Tempperf = Tempperf1;
								k--;
							}
							if (k == 0)
							{
								iter2 = 1;
								temp2 = dummy * Math.Pow(2.0, iter2);
								iter1 = 0;
								temp1 = -1.0 * dummy * Math.Pow(2.0, iter1);
								// No better step was found in either direction, so the plain trial
								// at mu is kept.
								this.performance = tempdbl;
								this.weights = mat5;
							}
							else
							{
								iter2 = k + 1;
								temp2 = -1.0 * dummy * Math.Pow(2.0, -1.0 * iter2);
								iter1 = k;
								temp1 = -1.0 * dummy * Math.Pow(2.0, -1.0 * iter1);
								this.m_mu = Calculate_minimizer_within_an_interval_cg(temp1, temp2, inputs, targets);
								weights = weights - m_mu * (-1.0 * this.m_p_);
								this.performance = Calculate_performance(targets, Transfer_function(weights * inputs));
							}
						}
						// Only accepted passes update temp.
						temp = weights;
					}
					else
					{
						m_mu /= 2.5;        //Battiti
					}
					// Stops when the actual step size |mu| · Modulos of m_p_ falls below minmu,
					// when |mu| grows past maxmu, or when the error is below performanceTolerance.
					// Example: mu = 0.001 with a direction Modulos of 0.005 gives 5e−6, below the
					// default 1e−5.
					if ((Math.Abs(m_mu) * m_p_.Modulos < m_minmu) || (Math.Abs(m_mu) > m_maxmu)
						|| (performance < m_performanceTolerance))
					{
						break;
					}
					// Uses gradF from the start of this pass, that is, at the weights before the
					// step.
					if (numberOfExperiments == 10 * (numberOfExperiments / 10))
					{
						double MaxGrad = 0.0;
						double ModgRad = 0.0;
						for (int i = 0; i < weights.Nrows; ++i)
						{
							ModgRad = gradF.GetRowVector(i).Modulus;
							MaxGrad = MaxGrad + ModgRad * ModgRad;
						}
						MaxGrad = Math.Sqrt(MaxGrad);
						if (MaxGrad < m_gradientTolerance)
						{
							break;
						}
					}
					i1 = this.numberOfExperiments;
					this.numberOfExperiments = i1 + 1;
					if (m_showGraphic)
					{
						for (int i = 0; i < weights.Nrows; ++i)
						{
							TempVec1[i] = gradF.GetRowVector(i).Modulus;
						}
						video.AddLegend("Row modulos");
						video.AddRealTimeSeries(0, TempVec, TempVec1);
					}
				}
				// Leaves the last accepted weights in weights, and the bias is taken from the same
				// matrix.
				weights = temp;
				if (m_addBias)
				{
					m_bias = temp.GetColumnVector(temp.Ncols - 1);
					return;
				}
			}
			else
			{
				throw new System.InvalidOperationException("The number of experiments for the targets and the inputs must be the same");
			}
		}

		/// <summary>
		/// Returns the conjugate-gradient coefficient for the single-layer direction from m_gradF
		/// (g), m_gradOldF (g_old) and m_oldp (p_old). Type 0 divides g·(g − g_old) by p_old·(g −
		/// g_old), the Hestenes–Stiefel form. Type 1 divides g·g by g_old·g_old, the
		/// Fletcher–Reeves form. Type 3 divides g·(g − g_old) by g_old·g_old, the Polak–Ribière
		/// form. Type 2 returns the stored beta.
		/// </summary>
		private double Calculate_beta()
		{
			double TempMatDouble = 1.0;
			switch (m_betaType)
			{
				case 0:
					{
						TempMatDouble = m_oldp.Dot(m_gradF - m_gradOldF);
						break;
					}
				case 1:
					{
                        TempMatDouble = m_gradOldF.Dot(m_gradOldF);
						break;
					}
				case 3:
					{
                        TempMatDouble = m_gradOldF.Dot(m_gradOldF);
                        break;
					}
			}
            // A denominator smaller in size than Matrix.ZeroTolerance is pushed out to
            // ±ZeroTolerance, keeping its sign. Math.Sign(0) is 0, so an exact zero stays zero and
            // the division gives infinity or NaN.
            if (Math.Abs(TempMatDouble) < Matrix.ZeroTolerance)
            {
                TempMatDouble = Math.Sign(TempMatDouble) * Matrix.ZeroTolerance;
            }

            switch (m_betaType)
			{
				case 0:
					{
						// No local named beta exists here, so these assignments go to the beta
						// property and m_beta keeps the result. A betaType outside 0–3 returns
						// m_beta unchanged.
						beta = m_gradF.Dot(m_gradF - m_gradOldF) / TempMatDouble;
						break;
					}
				case 1:
					{
						beta = m_gradF.Dot(m_gradF) / TempMatDouble;
						break;
					}
				case 2:
					{
						beta = m_beta;
						break;
					}
				case 3:
					{

						beta = m_gradF.Dot(m_gradF - m_gradOldF) / TempMatDouble;
						break;
					}
			}
			return beta;
		}
		/// <summary>
		/// The same formulas for the two-layer network. Each Dot is the sum of the weights1 and
		/// weights2 terms, so both layers share one coefficient.
		/// </summary>
		private double Calculate_betaHL()
		{
			double TempMatDouble = 1.0;
			switch (m_betaType)
			{
				case 0:
					{
						TempMatDouble = m_oldp1.Dot(m_grad1F - m_grad1OldF) + m_oldp2.Dot(m_grad2F - m_grad2OldF);
						break;
					}
				case 1:
					{
						TempMatDouble = m_grad1OldF.Dot(m_grad1OldF) + m_grad2OldF.Dot(m_grad2OldF);
						break;
					}
				case 3:
					{
						TempMatDouble = m_grad1OldF.Dot(m_grad1OldF) + m_grad2OldF.Dot(m_grad2OldF);
						break;
					}
			}
			if (Math.Abs(TempMatDouble) < Matrix.ZeroTolerance)
			{
				TempMatDouble = Math.Sign(TempMatDouble) * Matrix.ZeroTolerance;
			}
			switch (m_betaType)
			{
				case 0:
					{
						beta = (m_grad1F.Dot(m_grad1F - m_grad1OldF) + m_grad2F.Dot(m_grad2F - m_grad2OldF)) / TempMatDouble;
						break;
					}
				case 1:
					{
						beta = (m_grad1F.Dot(m_grad1F) + m_grad2F.Dot(m_grad2F)) / TempMatDouble;
						break;
					}
				case 2:
					{
						beta = m_beta;
						break;
					}
				case 3:
					{

						beta = (m_grad1F.Dot(m_grad1F - m_grad1OldF) + m_grad2F.Dot(m_grad2F - m_grad2OldF)) / TempMatDouble;
						break;
					}
			}
			return beta;
		}

		/// <summary>
		/// Coefficient of the restart direction in the three-term update, where g_next is the first
		/// gradient after the restart. Type 0 divides g·(g_next − g_restart) by p_restart·(g_next −
		/// g_restart), type 3 divides the same numerator by p_restart·p_restart, type 1 divides
		/// g_next·g_next by p_restart·p_restart, and type 2 returns the stored gamma.
		/// </summary>
		private double Calculate_gamma()
		{
			double tempDouble = 1.0;
			switch (gammaType)
			{
				case 0:
					{
						tempDouble = m_pRestart.Dot(m_gradRestartNext - m_gradRestart);
						break;
					}
				case 1:
					{
						tempDouble = m_pRestart.Dot(m_pRestart);
						break;
					}
				case 3:
					{
						tempDouble = m_pRestart.Dot(m_pRestart);
						break;
					}
			}
			// Unlike Calculate_beta, the denominator is used as computed; the result is stored
			// through the gamma property.
			switch (gammaType)
			{
				case 0:
					{
						gamma = m_gradF.Dot(m_gradRestartNext - m_gradRestart) / tempDouble;
						break;
					}
				case 1:
					{
						gamma = m_gradRestartNext.Dot(m_gradRestartNext) / tempDouble;
						break;
					}
				case 2:
					{
						gamma = m_gamma;
						break;
					}
				case 3:
					{

						gamma = m_gradF.Dot(m_gradRestartNext - m_gradRestart) / tempDouble;
						break;
					}
			}
			return gamma;
		}
		/// <summary>
		/// Two-layer version of Calculate_gamma, summing the weights1 and weights2 terms in every
		/// Dot.
		/// </summary>
		private double Calculate_gammaHL()
		{
			double tempDouble = 1.0;
			switch (gammaType)
			{
				case 0:
					{
						tempDouble = m_p1Restart.Dot(m_grad1RestartNext - m_grad1Restart) + m_p2Restart.Dot(m_grad2RestartNext -m_grad2Restart);
						break;
					}
				case 1:
					{
						tempDouble = m_p1Restart.Dot(m_p1Restart) + m_p2Restart.Dot(m_p2Restart);
						break;
					}
				case 3:
					{
						tempDouble = m_p1Restart.Dot(m_p1Restart) + m_p2Restart.Dot(m_p2Restart);
						break;
					}
			}
			switch (gammaType)
			{
				case 0:
					{
						gamma = (m_grad1F.Dot(m_grad1RestartNext - m_grad1Restart) + m_grad2F.Dot(m_grad2RestartNext - m_grad2Restart)) / tempDouble;
						break;
					}
				case 1:
					{
						gamma = (m_grad1RestartNext.Dot(m_grad1RestartNext) + m_grad2RestartNext.Dot(m_grad2RestartNext)) / tempDouble;
						break;
					}
				case 2:
					{
						gamma = m_gamma;
						break;
					}
				case 3:
					{

						gamma = (m_grad1F.Dot(m_grad1RestartNext - m_grad1Restart) + m_grad2F.Dot(m_grad2RestartNext - m_grad2Restart)) / tempDouble;
						break;
					}
			}
			return gamma;
		}
		/// <summary>
		/// Hidden-layer conjugate-gradient training that always normalises and never reads
		/// steepestDescentOnly or conjugateGradientRestart. It computes beta and gamma inline
		/// instead of through betaType and gammaType, and the hidden outputs enter the output layer
		/// without Augment_input.
		/// </summary>
		private void trainHL_version4()
		{
			this.Calculate_normalisation_coefficients(inputs);
			this.Perform_normalisation(inputs);
			if (inputs.Ncols == targets.Ncols)
			{
				int j = inputs.Ncols;
				// History and direction matrices are shaped like the bias-free weights, hidden ×
				// input rows and targets × hidden.
				m_grad1OldF = new Matrix(m_sizeOfHiddenLayer, inputs.Nrows);
				m_grad2OldF = new Matrix(targets.Nrows, m_sizeOfHiddenLayer);
				m_p1 = new Matrix(m_sizeOfHiddenLayer, inputs.Nrows);
				m_p2 = new Matrix(targets.Nrows, m_sizeOfHiddenLayer);

				m_oldp1 = new Matrix(m_sizeOfHiddenLayer, inputs.Nrows);
				m_oldp2 = new Matrix(targets.Nrows, m_sizeOfHiddenLayer);
				weights2 = new Matrix(targets.Nrows, m_sizeOfHiddenLayer);
				weights1 = new Matrix(m_sizeOfHiddenLayer, inputs.Nrows);
				m_grad1F = new Matrix(m_sizeOfHiddenLayer, inputs.Nrows);
				m_grad2F = new Matrix(targets.Nrows, m_sizeOfHiddenLayer);

				int i = m_initialGuess;
				if (i != 0)
				{
					// initialGuess 1 first fits a one-layer least-squares map W (targets × input
					// rows) and puts ones on the diagonal of weights2. weights1 then becomes the
					// SVD pseudo-inverse of weights2 times W. Example with 3 targets and 5 hidden
					// units: the first three rows of weights1 equal W and the last two are zero.
					if (i == 1)
					{
						weights = new Matrix(targets.Nrows, inputs.Nrows);
						int iter = 0;
						for (int j2 = 0; j2 < weights.Nrows; j2++)
						{
							Vector v1 = inputs.Transpose().SVDSolve(targets.GetRowVector(j2), ref iter);
							weights.SetRowVector(j2, v1);
						}
						for (int j3 = 0; j3 < System.Math.Min(weights2.Nrows, weights2.Ncols); j3++)
						{
							weights2[j3, j3] = 1.0;
						}
						Matrix orthU = new Matrix(weights2.Nrows, weights2.Nrows);
						Matrix diagS = new Matrix(weights2.Nrows, weights2.Ncols);
						Matrix orthV = new Matrix(weights2.Ncols, weights2.Ncols);
						Matrix mat8 = new Matrix(weights2.Ncols, weights2.Nrows);
						Matrix mat9 = new Matrix(weights2.Ncols, weights2.Nrows);
						iter = weights2.SVD(orthU, diagS, orthV);
						for (int j4 = 0; j4 < System.Math.Min(weights2.Nrows, weights2.Ncols); j4++)
						{
							// Singular values below Matrix.ZeroTolerance are inverted as zero
							// instead of 1/s.
							if (System.Math.Abs(diagS[j4, j4]) < Matrix.ZeroTolerance)
							{
								mat8[j4, j4] = 0.0;
							}
							else
							{
								mat8[j4, j4] = 1.0 / diagS[j4, j4];
							}
						}
						mat9 = orthV * mat8 * orthU.Transpose();
						weights1 = mat9 * weights;
					}
				}
				else
				{
					// initialGuess 0, or any value other than 1 reaching this branch only when it
					// is 0, puts ones on both diagonals.
					for (int j1 = 0; j1 < System.Math.Min(weights1.Nrows, weights1.Ncols); j1++)
					{
						weights1[j1, j1] = 1.0;
					}
					for (int j2 = 0; j2 < System.Math.Min(weights2.Nrows, weights2.Ncols); j2++)
					{
						weights2[j2, j2] = 1.0;
					}
				}
				Matrix temp1 = new Matrix(weights1);
				Matrix temp2 = new Matrix(weights2);
				Video video = null;
				Video video1 = null;
				if (m_showGraphic)
				{
					video = new Video();
					video1 = new Video();
				}
				Calculate_softmax_gradients_function(weights1, weights2, inputs, targets);
				Vector TempVec = new Vector(weights1.Nrows);
				Vector TempVec1 = new Vector(TempVec.Dim);
				Vector TempVec2 = new Vector(weights2.Nrows);
				Vector TempVec3 = new Vector(TempVec2.Dim);
				if (m_showGraphic)
				{
					video.AddTitle("Convergence of the Gradient1");
					video.AddYLabel("Row modulos value");
					video.AddXLabel("Row index");
					for (int i1 = 0; i1 < weights1.Nrows; i1++)
					{
						TempVec[i1] = i1;
						TempVec1[i1] = m_grad1F.GetRowVector(i1).Modulus;
					}
					video.AddRealTimeSeries(0, TempVec, TempVec1);
					video1.AddTitle("Convergence of the Gradient2");
					video1.AddYLabel("Row modulos value");
					video1.AddXLabel("Row index");
					for (int i1 = 0; i1 < weights2.Nrows; i1++)
					{
						TempVec2[i1] = i1;
						TempVec3[i1] = m_grad2F.GetRowVector(i1).Modulus;
					}
					video1.AddRealTimeSeries(0, TempVec2, TempVec3);
				}
				performance = Calculate_performance(targets, Softmax_transfer_function(weights2 * Tansig_transfer_function(weights1 * inputs)));
				numberOfExperiments = 0;
				while (numberOfExperiments < maxNumberOfExperiments)
				{
					Matrix temp3 = new Matrix(weights1.Nrows, weights1.Ncols);
					Matrix temp4 = new Matrix(weights2.Nrows, weights2.Ncols);
					// Pass zero starts both layers with steepest descent and marks the restart
					// point.
					if (m_numberOfExperiments == 0)
					{
						m_lastRestart = m_numberOfExperiments;
						Calculate_softmax_gradients_function(weights1, weights2, inputs, targets);
						m_p1 = -1.0 * m_grad1F;
						m_p2 = -1.0 * m_grad2F;
						m_grad1Restart = m_grad1F;
						m_grad2Restart = m_grad2F;
						m_p1Restart = m_p1;
						m_p2Restart = m_p2;
					}
					else
					{
						// The previous gradients and directions are kept by reference before the
						// gradient call replaces m_grad1F and m_grad2F with new matrices.
						m_grad1OldF = m_grad1F;
						m_oldp1 = m_p1;
						m_grad2OldF = m_grad2F;
						m_oldp2 = m_p2;
						Calculate_softmax_gradients_function(weights1, weights2, inputs, targets);
						// Restarts when the combined Dot of the new and old gradients is at least
						// 0.4 times the old combined squared size, twice train's 0.2 factor.
						if (m_grad1F.Dot(m_grad1OldF) + m_grad2F.Dot(m_grad2OldF) >= 0.4 * (m_grad1OldF.Dot(m_grad1OldF) + m_grad2OldF.Dot(m_grad2OldF)))
						{
							m_p1 = -1.0 * m_grad1F;
							m_p1Restart = m_p1;
							m_grad1Restart = m_grad1F;
							m_p2 = -1.0 * m_grad2F;
							m_p2Restart = m_p2;
							m_grad2Restart = m_grad2F;
							m_lastRestart = m_numberOfExperiments;
						}
						else
						{
							double beta = 0.0;
							double gamma = 0.0;
							double TempDouble2 = 0.0;
							double TempDouble3 = 0.0;
							if (m_numberOfExperiments == m_lastRestart + 1)
							{
								m_grad1RestartNext = m_grad1F;
								m_grad2RestartNext = m_grad2F;
								gamma = 0.0;
								TempDouble3 = m_oldp1.Dot(m_grad1F - m_grad1OldF) + m_oldp2.Dot(m_grad2F - m_grad2OldF);
								// A denominator below ZeroTolerance, which includes any negative
								// value, sets beta to zero and turns the direction into steepest
								// descent.
								if (TempDouble3 < Matrix.ZeroTolerance)
								{
									beta = 0.0;
								}
								else
								{
									beta = (m_grad1F.Dot(m_grad1F - m_grad1OldF) + m_grad2F.Dot(m_grad2F - m_grad2OldF)) / TempDouble3;
								}
								m_p1 = -1.0 * m_grad1F + beta * m_oldp1;
								m_p2 = -1.0 * m_grad2F + beta * m_oldp2;
							}
							else
							{
								TempDouble3 = m_oldp1.Dot(m_grad1F - m_grad1OldF) + m_oldp2.Dot(m_grad2F - m_grad2OldF);
								if (TempDouble3 < Matrix.ZeroTolerance)
								{
									beta = 0.0;
								}
								else
								{
									beta = (m_grad1F.Dot(m_grad1F - m_grad1OldF) + m_grad2F.Dot(m_grad2F - m_grad2OldF)) / TempDouble3;
								}
								TempDouble2 = m_p1Restart.Dot(m_grad1RestartNext - m_grad1Restart) + m_p2Restart.Dot(m_grad2RestartNext - m_grad2Restart);
								// The gamma denominator gets the same guard: below ZeroTolerance,
								// the restart term is dropped.
								if (TempDouble2 < Matrix.ZeroTolerance)
								{
									gamma = 0.0;
								}
								else
								{
									gamma = (m_grad1F.Dot(m_grad1RestartNext - m_grad1Restart) + m_grad2F.Dot(m_grad2RestartNext - m_grad2Restart)) / TempDouble2;
								}
								m_p1 = -1.0 * m_grad1F + beta * m_oldp1 + gamma * m_p1Restart;
								m_p2 = -1.0 * m_grad2F + beta * m_oldp2 + gamma * m_p2Restart;
								double TempDouble = m_p1.Dot(m_grad1F) + m_p2.Dot(m_grad2F);
								// The same downhill window as train: outside −1.2 to −0.8 times
								// the combined squared gradient, the gamma term is dropped and
								// this pass becomes a restart.
								if (TempDouble > -0.8 * (m_grad1F.Dot(m_grad1F) + m_grad2F.Dot(m_grad2F)) || TempDouble < -1.2 * (m_grad1F.Dot(m_grad1F) + m_grad2F.Dot(m_grad2F)))
								{
									m_p1 = -1.0 * m_grad1F + beta * m_oldp1;
									m_p2 = -1.0 * m_grad2F + beta * m_oldp2;
									m_p1Restart = m_p1;
									m_grad1Restart = m_grad1F;
									m_p2Restart = m_p2;
									m_grad2Restart = m_grad2F;
									m_lastRestart = m_numberOfExperiments;
								}
							}
						}
					}
					// Here the stored directions themselves pass through UnitMatrix, so the next
					// pass's m_oldp1 and m_oldp2 are the transformed versions.
					if (!m_accelerateConvergence)
					{
						m_p1 = m_p1.UnitMatrix();
						m_p2 = m_p2.UnitMatrix();
					}
					temp3 = this.weights1 - (this.m_mu * (-1.0 * this.m_p1));
					temp4 = this.weights2 - (this.m_mu * (-1.0 * this.m_p2));
					double tempdbl = Calculate_performance(targets, Softmax_transfer_function(temp4 * Tansig_transfer_function(temp3 * inputs)));
					// Doubling-then-bisection search as in train, with both layers moving by one
					// shared step.
					if (tempdbl < performance)
					{
						double dummy = Math.Abs(this.m_mu);
						double dummy2 = this.m_mu;
						int k = 1;
						int iter1 = 0;
						int iter2 = 0;
						double mu1 = 0.0;
						double mu2 = 0.0;
						Matrix temp5 = new Matrix(weights1.Nrows, weights1.Ncols);
						Matrix temp6 = new Matrix(weights2.Nrows, weights2.Ncols);
						double Tempperf = tempdbl;
						double Tempperf1 = 0.0;
						while (true)
						{
							dummy2 = Math.Pow(2.0, k) * dummy;
							temp5 = this.weights1 - (dummy2 * (-1.0 * this.m_p1));
							temp6 = this.weights2 - (dummy2 * (-1.0 * this.m_p2));
							Tempperf1 = Calculate_performance(targets, Softmax_transfer_function(temp6 * Tansig_transfer_function(temp5 * inputs)));
							if (!(Tempperf1 < Tempperf))
							{
								break;
							}
							Tempperf = Tempperf1;
							k++;
						}
						if (k > 1)
						{
							iter2 = k;
							mu2 = Math.Pow(2.0, iter2) * dummy;
							iter1 = k - 1;
							mu1 = Math.Pow(2.0, iter1) * dummy;
							this.m_mu = Calculate_step_within_an_interval_hlcg(mu1, mu2, inputs, targets);
							performance = Tempperf;
							weights1 = weights1 - m_mu * (-1.0 * m_p1);
							weights2 = weights2 - m_mu * (-1.0 * m_p2);
						}
						if (k == 1)
						{
							k = 0;
							while (true)
							{
								dummy2 = -1.0 * Math.Pow(2.0, Math.Abs(k)) * dummy;
								temp5 = this.weights1 + dummy2 * this.m_p1;
								temp6 = this.weights2 + dummy2 * this.m_p2;
								Tempperf1 = Calculate_performance(targets, Softmax_transfer_function(temp6 * Tansig_transfer_function(temp5 * inputs)));
								if (!(Tempperf1 < Tempperf))
								{
									break;
								}
								Tempperf = Tempperf1;
								k--;
							}
							if (k == 0)
							{
								iter2 = 1;
								mu2 = dummy * Math.Pow(2.0, iter2);
								iter1 = 0;
								mu1 = -1.0 * dummy * Math.Pow(2.0, iter1);
								this.performance = tempdbl;
								this.weights1 = temp3;
								this.weights2 = temp4;
							}
							else
							{
								iter2 = k + 1;
								mu2 = -1.0 * dummy * Math.Pow(2.0, -1.0 * iter2);
								iter1 = k;
								mu1 = -1.0 * dummy * Math.Pow(2.0, -1.0 * iter1);
								this.m_mu = Calculate_step_within_an_interval_hlcg(mu1, mu2, inputs, targets);
								this.performance = Tempperf;
								weights1 = weights1 - m_mu * (-1.0 * m_p1);
								weights2 = weights2 - m_mu * (-1.0 * m_p2);
							}
						}
						// temp1 and temp2 hold the last accepted weights, which are restored after
						// the loop.
						temp1 = weights1;
						temp2 = weights2;
					}
					else
					{
						m_mu /= 2.5;
					}
					// Here the lower bound applies to |mu| alone, not weighted by the direction
					// size.
					if ((Math.Abs(this.m_mu) < this.m_minmu) || (Math.Abs(this.m_mu) > this.m_maxmu) || (this.performance < this.m_performanceTolerance))
					{
						break;
					}
					if (numberOfExperiments == 10 * (numberOfExperiments / 10))
					{

						double MaxGrad = 0.0;
						double ModgRad1 = m_grad1F.Modulos;
						double ModgRad2 = m_grad2F.Modulos;
						// Stops only when both layers' gradient Modulos are below the tolerance.
						if ((ModgRad1 < m_gradientTolerance) && (ModgRad2 < m_gradientTolerance))
						{
							break;
						}
					}
					j = this.numberOfExperiments;
					this.numberOfExperiments = j + 1;
					if (m_showGraphic)
					{

						for (int i1 = 0; i1 < weights2.Nrows; ++i1)
						{
							TempVec3[i1] = m_grad2F.GetRowVector(i1).Modulus;
						}
						video1.AddLegend("Row modulos");
						video1.AddRealTimeSeries(0, TempVec2, TempVec3);
						for (int i1 = 0; i1 < weights1.Nrows; ++i1)
						{
							TempVec1[i1] = m_grad1F.GetRowVector(i1).Modulus;
						}
						video.AddLegend("Row modulos");
						video.AddRealTimeSeries(0, TempVec, TempVec1);
					}
				}
				// The weights that leave the method are the last accepted ones.
				weights1 = temp1;
				weights2 = temp2;
				return;
			}
			else
			{
				throw new System.InvalidOperationException("The number of experiments for the targets and the inputs must be the same");
			}
		}

		// Hidden layer train function to be called
		public void trainHL()
		{
			// Normalisation rewrites the inputs property in place, as in train.
			if (m_normaliseInputs)
			{
				Calculate_normalisation_coefficients(inputs);
				Perform_normalisation(inputs);
			}
			//if training with both hidden layer and input layer then these matricies need extra lines
			weights2 = new Matrix(targets.Nrows, m_sizeOfHiddenLayer);
			// Default shapes are weights1 hidden × input rows and weights2 targets × hidden; the
			// bias branches below reallocate them.
			weights1 = new Matrix(m_sizeOfHiddenLayer, inputs.Nrows);
			if (m_addBias1)
			{
				Matrix mat1 = new Matrix(inputs);
				// The inputs get the row of −1 whatever addBias2 is, so the last column of
				// weights1 is the input bias.
				inputs = Augment_input(mat1, true);
				weights1 = new Matrix(m_sizeOfHiddenLayer , inputs.Nrows);
				m_bias1 = new Vector(targets.Nrows);
				weights2 = new Matrix(targets.Nrows, m_sizeOfHiddenLayer);
			}
			if (m_addBias2)
			{
				weights1 = new Matrix(m_sizeOfHiddenLayer, inputs.Nrows);
				// Augment_input follows addBias2 for the hidden outputs, so weights2 gets the
				// extra column that multiplies the −1 row.
				weights2 = new Matrix(targets.Nrows, m_sizeOfHiddenLayer + 1);
				m_bias2 = new Vector(targets.Nrows);

			}
			if (inputs.Ncols == targets.Ncols)
			{
                int j = inputs.Ncols;

                // The gradient history and directions start as new matrices shaped like the final
                // weights.
                m_grad1OldF = new Matrix(weights1.Nrows, weights1.Ncols);
				m_grad2OldF = new Matrix(weights2.Nrows, weights2.Ncols);
				m_p1 = new Matrix(weights1.Nrows, weights1.Ncols);
				m_p2 = new Matrix(weights2.Nrows, weights2.Ncols);
				m_p1_ = new Matrix(weights1.Nrows, weights1.Ncols);
				m_p2_ = new Matrix(weights2.Nrows, weights2.Ncols);

				m_oldp1 = new Matrix(weights1.Nrows, weights1.Ncols);
				m_oldp2 = new Matrix(weights2.Nrows, weights2.Ncols);
				m_voldp1 = new Matrix(weights1.Nrows, weights1.Ncols);
				m_voldp2 = new Matrix(weights2.Nrows, weights2.Ncols);

 				m_grad1F = new Matrix(weights1.Nrows, weights1.Ncols);
				m_grad2F = new Matrix(weights2.Nrows, weights2.Ncols);

				int i = m_initialGuess;
				if (i != 0)
				{
					if (i == 1)
					{
						// The same least-squares-plus-pseudo-inverse start as trainHL_version4,
						// built on mat2, a bias-free targets × hidden matrix. A bias column of
						// weights2 is left as constructed, while its diagonal gets ones.
						Matrix mat1 = new Matrix(targets.Nrows, inputs.Nrows);
						Matrix mat2 = new Matrix(targets.Nrows, m_sizeOfHiddenLayer);
						 int iter = 0;
						for (int j2 = 0; j2 < mat1.Nrows; j2++)
						{
							Vector v1 = inputs.Transpose().SVDSolve(targets.GetRowVector(j2), ref iter);
							mat1.SetRowVector(j2, v1);
						}
						for (int j3 = 0; j3 < System.Math.Min(mat2.Nrows, mat2.Ncols); j3++)
						{
							mat2[j3, j3] = 1.0;
							weights2[j3, j3] = 1.0;
						}
						Matrix orthU = new Matrix(mat2.Nrows, mat2.Nrows);
						Matrix diagS = new Matrix(mat2.Nrows, mat2.Ncols);
						Matrix orthV = new Matrix(mat2.Ncols, mat2.Ncols);
						Matrix mat9 = new Matrix(mat2.Ncols, mat2.Nrows);
						Matrix mat10 = new Matrix(mat2.Ncols, mat2.Nrows);
						iter = mat2.SVD(orthU, diagS, orthV);
						for (int j4 = 0; j4 < System.Math.Min(mat2.Nrows, mat2.Ncols); j4++)
						{
							if (System.Math.Abs(diagS[j4, j4]) < Matrix.ZeroTolerance)
							{
								mat9[j4, j4] = 0.0;
							}
							else
							{
								mat9[j4, j4] = 1.0 / diagS[j4, j4];
							}
						}
						mat10 = orthV * mat9 * orthU.Transpose();
						weights1 = mat10 * mat1;
					}
				}
				else
				{
					for (int j1 = 0; j1 < System.Math.Min(weights1.Nrows, weights1.Ncols); j1++)
					{
						weights1[j1, j1] = 1.0;
					}
					for (int j2 = 0; j2 < System.Math.Min(weights2.Nrows, weights2.Ncols); j2++)
					{
						weights2[j2, j2] = 1.0;
					}
				}
				// temp1 and temp2 keep the last accepted weights and become the result.
				Matrix temp1 = new Matrix(weights1);
				Matrix temp2 = new Matrix(weights2);
				Video video = null;
				Video video1 = null;
				if (m_showGraphic)
				{
					video = new Video();
					video1 = new Video();
				}
				Calculate_softmax_gradients_function(weights1, weights2, inputs, targets);
				Vector TempVec = new Vector(weights1.Nrows);
				Vector TempVec1 = new Vector(TempVec.Dim);
				Vector TempVec2 = new Vector(weights2.Nrows);
				Vector TempVec3 = new Vector(TempVec2.Dim);
				if (m_showGraphic)
				{
					video.AddTitle("Convergence of the Gradient1");
					video.AddYLabel("Row modulos value");
					video.AddXLabel("Row index");
					for (int i1 = 0; i1 < weights1.Nrows; i1++)
					{
						TempVec[i1] = i1;
						TempVec1[i1] = m_grad1F.GetRowVector(i1).Modulus;
					}
					video.AddRealTimeSeries(0, TempVec, TempVec1);
					video1.AddTitle("Convergence of the Gradient2");
					video1.AddYLabel("Row modulos value");
					video1.AddXLabel("Row index");
					for (int i1 = 0; i1 < weights2.Nrows; i1++)
					{
						TempVec2[i1] = i1;
						TempVec3[i1] = m_grad2F.GetRowVector(i1).Modulus;
					}
					video1.AddRealTimeSeries(0, TempVec2, TempVec3);
				}
				// Baseline error for the first trial, with the hidden outputs augmented as in
				// every later evaluation.
				performance = Calculate_performance(targets, Softmax_transfer_function(weights2 * Augment_input(Tansig_transfer_function(weights1 * inputs))));
				numberOfExperiments = 0;
				while (numberOfExperiments < maxNumberOfExperiments)
				{
					Matrix temp3 = new Matrix(weights1.Nrows, weights1.Ncols);
					Matrix temp4 = new Matrix(weights2.Nrows, weights2.Ncols);
					// Steepest-descent mode skips the history bookkeeping, so the old and restart
					// fields keep the values they had before this loop.
					if (m_steepestDescentOnly)
					{
						Calculate_softmax_gradients_function(weights1, weights2, inputs, targets);
						m_p1 = -1.0 * m_grad1F;
						m_p2 = -1.0 * m_grad2F;
					}
					else
					{
						if (m_numberOfExperiments == 0)
						{
							m_lastRestart = m_numberOfExperiments;
							Calculate_softmax_gradients_function(weights1, weights2, inputs, targets);
							m_p1 = -1.0 * m_grad1F;
							m_p2 = -1.0 * m_grad2F;
							m_grad1Restart = m_grad1F;
							m_grad2Restart = m_grad2F;
							m_p1Restart = m_p1;
							m_p2Restart = m_p2;
						}
						else
						{
							// From the third pass on, the previous old direction moves into
							// m_voldp1 and m_voldp2 before being replaced. This gives the three
							// successive directions that the extrapolation below needs.
							if (m_numberOfExperiments > 1)
							{
								m_voldp1 = m_oldp1;
								m_voldp2 = m_oldp2;
							}
							m_grad1OldF = m_grad1F;
							m_oldp1 = m_p1;
							m_grad2OldF = m_grad2F;
							m_oldp2 = m_p2;
							Calculate_softmax_gradients_function(weights1, weights2, inputs, targets);
							// Same 0.4 restart test as trainHL_version4, applied only when
							// conjugateGradientRestart is set.
							if (m_grad1F.Dot(m_grad1OldF) + m_grad2F.Dot(m_grad2OldF) >= 0.4 * (m_grad1OldF.Dot(m_grad1OldF) + m_grad2OldF.Dot(m_grad2OldF))
								&& m_conjugateGradientRestart)
							{
								m_p1 = -1.0 * m_grad1F;
								m_p1Restart = m_p1;
								m_grad1Restart = m_grad1F;
								m_p2 = -1.0 * m_grad2F;
								m_p2Restart = m_p2;
								m_grad2Restart = m_grad2F;
								m_lastRestart = m_numberOfExperiments;
							}
							else
							{
								double beta = 0.0;
								double gamma = 0.0;
								// Right after a restart, or on every pass when restarts are off,
								// the direction uses only the beta term from Calculate_betaHL, so
								// betaType applies.
								if ((m_numberOfExperiments == m_lastRestart + 1)
									|| (!m_conjugateGradientRestart))
								{
									m_grad1RestartNext = m_grad1F;
									m_grad2RestartNext = m_grad2F;
									beta = Calculate_betaHL();
									m_p1 = -1.0 * m_grad1F + beta * m_oldp1;
									m_p2 = -1.0 * m_grad2F + beta * m_oldp2;
								}
								else
								{
									beta = Calculate_betaHL();
									gamma = Calculate_gammaHL();
									m_p1 = -1.0 * m_grad1F + beta * m_oldp1 + gamma * m_p1Restart;
									m_p2 = -1.0 * m_grad2F + beta * m_oldp2 + gamma * m_p2Restart;
									double TempDouble = m_p1.Dot(m_grad1F) + m_p2.Dot(m_grad2F);
									// Outside −1.2 to −0.8 times the combined squared gradient,
									// the gamma term is dropped and this pass becomes a restart.
									if (TempDouble > -0.8 * (m_grad1F.Dot(m_grad1F) + m_grad2F.Dot(m_grad2F)) || TempDouble < -1.2 * (m_grad1F.Dot(m_grad1F) + m_grad2F.Dot(m_grad2F)))
									{
										m_p1 = -1.0 * m_grad1F + beta * m_oldp1;
										m_p2 = -1.0 * m_grad2F + beta * m_oldp2;
										m_p1Restart = m_p1;
										m_grad1Restart = m_grad1F;
										m_p2Restart = m_p2;
										m_grad2Restart = m_grad2F;
										m_lastRestart = m_numberOfExperiments;
									}
								}
							}
						}
					}
					if (!m_accelerateConvergence)
					{
						// With at least three directions, each layer's direction becomes p − (Δp
						// Pdot Δp) Pdivide (Δp − Δp_prev), where Δp = p − oldp and Δp_prev = oldp
						// − voldp; this has the shape of an Aitken delta-squared extrapolation.
						// The result then passes through UnitMatrix, while m_p1 and m_p2 stay
						// unchanged for the beta terms.
						if (m_numberOfExperiments > 1)
						{
							Matrix mat1 = (m_p1 - m_oldp1).Pdot(m_p1 - m_oldp1);
							Matrix mat2 = m_p1 - m_oldp1 - ((m_oldp1) - (m_voldp1));
							Matrix mat3 = (m_p2 - m_oldp2).Pdot(m_p2 - m_oldp2);
							Matrix mat4 = m_p2 - m_oldp2 - ((m_oldp2) - (m_voldp2));
							m_p1_ = m_p1 - mat1.Pdivide(mat2);
							m_p1_ = m_p1_.UnitMatrix();
							m_p2_ = m_p2 - mat3.Pdivide(mat4);
							m_p2_ = m_p2_.UnitMatrix();
						}
						else
						{
							m_p1_ = m_p1.UnitMatrix();
							m_p2_ = m_p2.UnitMatrix();
						}
					}
					else
					{
						m_p1_ = m_p1;
						m_p2_ = m_p2 ;
					}
					temp3 = this.weights1 - ((this.m_mu) * (-1.0 * m_p1_));
					temp4 = this.weights2 - ((this.m_mu) * (-1.0 * m_p2_));
					// Trial step of length mu along both stepped directions.
					double tempdbl = Calculate_performance(targets, Softmax_transfer_function(temp4 * Augment_input(Tansig_transfer_function(temp3 * inputs))));
					if (tempdbl < performance)
					{
						double dummy = Math.Abs(this.m_mu);
						double dummy2 = this.m_mu;
						int k = 1;
						int iter1 = 0;
						int iter2 = 0;
						double mu1 = 0.0;
						double mu2 = 0.0;
						Matrix temp5 = new Matrix(weights1.Nrows, weights1.Ncols);
						Matrix temp6 = new Matrix(weights2.Nrows, weights2.Ncols);
						double Tempperf = tempdbl;
						double Tempperf1 = 0.0;
						while (true)
						{
							dummy2 = Math.Pow(2.0, k) * dummy;
							temp5 = this.weights1 - (dummy2 * (-1.0 * m_p1_));
							temp6 = this.weights2 - (dummy2 * (-1.0 * m_p2_));
							Tempperf1 = Calculate_performance(targets, Softmax_transfer_function(temp6 * Augment_input(Tansig_transfer_function(temp5 * inputs))));
							if (!(Tempperf1 < Tempperf))
							{
								break;
							}
							Tempperf = Tempperf1;
							k++;
						}
						if (k > 1)
						{
							iter2 = k;
							mu2 = Math.Pow(2.0, iter2) * dummy;
							iter1 = k - 1;
							mu1 = Math.Pow(2.0, iter1) * dummy;
							this.m_mu = Calculate_step_within_an_interval_hlcg(mu1, mu2, inputs, targets);
							weights1 = weights1 - m_mu * (-1.0 * m_p1_);
							weights2 = weights2 - m_mu * (-1.0 * m_p2_);
							// The error is recomputed at the bisected step, so performance
							// describes the weights kept.
							performance = Calculate_performance(targets, Softmax_transfer_function(weights2 * Augment_input(Tansig_transfer_function(weights1 * inputs))));
						}
						if (k == 1)
						{
							k = 0;
							while (true)
							{
								dummy2 = -1.0 * Math.Pow(2.0, Math.Abs(k)) * dummy;
								temp5 = this.weights1 + dummy2 * this.m_p1_;
								temp6 = this.weights2 + dummy2 * this.m_p2_;
								Tempperf1 = Calculate_performance(targets, Softmax_transfer_function(temp6 * Augment_input(Tansig_transfer_function(temp5 * inputs))));
								if (!(Tempperf1 < Tempperf))
								{
									break;
								}
								Tempperf = Tempperf1;
								k--;
							}
							if (k == 0)
							{
								iter2 = 1;
								mu2 = dummy * Math.Pow(2.0, iter2);
								iter1 = 0;
								mu1 = -1.0 * dummy * Math.Pow(2.0, iter1);
								this.performance = tempdbl;
								this.weights1 = temp3;
								this.weights2 = temp4;
							}
							else
							{
								iter2 = k + 1;
								mu2 = -1.0 * dummy * Math.Pow(2.0, -1.0 * iter2);
								iter1 = k;
								mu1 = -1.0 * dummy * Math.Pow(2.0, -1.0 * iter1);
								m_mu = Calculate_step_within_an_interval_hlcg(mu1, mu2, inputs, targets);
								weights1 = weights1 - m_mu * (-1.0 * m_p1_);
								weights2 = weights2 - m_mu * (-1.0 * m_p2_);
								this.performance = Calculate_performance(targets, Softmax_transfer_function(weights2 * Augment_input(Tansig_transfer_function(weights1 * inputs))));
							}
						}
						temp1 = weights1;
						temp2 = weights2;
					}
					else
					{
						m_mu /= 2.5;
					}
					// |mu| times the combined Modulos of both directions must stay above minmu;
					// the upper bound and the error tolerance are checked as in train.
					if ((Math.Abs(this.m_mu)* (m_p1_.Modulos+ m_p2_.Modulos) < m_minmu) 
						|| (Math.Abs(this.m_mu) > this.m_maxmu) || (this.performance < this.m_performanceTolerance))
					{
						break;
					}
					if (numberOfExperiments == 10 * (numberOfExperiments / 10))
					{

						double MaxGrad = 0.0;
						double ModgRad1 = m_grad1F.Modulos;
						double ModgRad2 = m_grad2F.Modulos;
						// Both layers' gradients must be below the tolerance for this stop.
						if ((ModgRad1 < m_gradientTolerance) && (ModgRad2 < m_gradientTolerance))
						{
							break;
						}
					}
					j = this.numberOfExperiments;
					this.numberOfExperiments = j + 1;
					if (m_showGraphic)
					{

						for (int i1 = 0; i1 < weights2.Nrows; ++i1)
						{
							TempVec3[i1] = m_grad2F.GetRowVector(i1).Modulus;
						}
						video1.AddLegend("Row modulos");
						video1.AddRealTimeSeries(0, TempVec2, TempVec3);
						for (int i1 = 0; i1 < weights1.Nrows; ++i1)
						{
							TempVec1[i1] = m_grad1F.GetRowVector(i1).Modulus;
						}
						video.AddLegend("Row modulos");
						video.AddRealTimeSeries(0, TempVec, TempVec1);
					}
				}
				// Leaves the last accepted weights in place before the biases are read from them.
				weights1 = temp1;
				weights2 = temp2;
				// The biases are the last columns: weights1's for the −1 input row and weights2's
				// for the −1 hidden row.
				if (m_addBias1)
				{
					m_bias1 = temp1.GetColumnVector(temp1.Ncols - 1);
				}
				if (m_addBias2)
				{
					m_bias2 = temp2.GetColumnVector(temp2.Ncols - 1);
				}
				return;
			}
			else
			{
				throw new System.InvalidOperationException("The number of experiments for the targets and the inputs must be the same");
			}
		}

		/// <summary>
		/// Appends the −1 row only when addBias2 is set. The forward passes call it on the
		/// hidden-layer outputs so that weights2's bias column lines up with that row.
		/// </summary>
		public Matrix Augment_input(Matrix linputs)
		{
			return Augment_input(linputs, m_addBias2);
		}

		/// <summary>
		/// Appends the row of −1 when addRow is set; trainHL sets it for the input bias.
		/// </summary>
		private Matrix Augment_input(Matrix linputs, bool addRow)
		{
			// Without the flag, the same matrix object is returned, not a copy.
			if (addRow)
			{
				Matrix mat1 = new Matrix(linputs.Nrows + 1, linputs.Ncols);
				mat1.SetSubMatrix(0, linputs.Nrows - 1, 0, linputs.Ncols - 1, linputs);
				for (int i = 0; i < linputs.Ncols; i++)
				{
					mat1[linputs.Nrows, i] = -1.0;
				}
				return mat1;
			}
			return linputs;
		}

		// This is a reduces data set training
		private void train_reduced()
		{
			// Single-layer softmax training on a random sample of columns. n is min(100, 0.1 ·
			// column count) rounded by Convert.ToInt32, with halves going to even, and the loop
			// runs at most n passes. Examples: 250 samples give 25 columns, 2000 give 100, and 4
			// give 0.
			Calculate_normalisation_coefficients(inputs);
			Perform_normalisation(inputs);
			int n = System.Math.Min(100, System.Convert.ToInt32(0.1 * (double)inputs.Ncols));
			Matrix temp1 = new Matrix(inputs.Nrows, n);
			Matrix temp2 = new Matrix(targets.Nrows, n);
			System.Random r1 = new Random();
			for (int i = 0; i < temp1.Ncols; i++)
			{
				// Columns are drawn with replacement. Rounding Ncols · r can reach Ncols, so the
				// index is clamped to the last column.
				int j = System.Math.Min(inputs.Ncols - 1, System.Convert.ToInt32(inputs.Ncols * r1.NextDouble()));
				temp1.SetColumnVector(i, inputs.GetColumnVector(j));
				temp2.SetColumnVector(i, targets.GetColumnVector(j));
			}
			// No bias row is added in this variant.
			weights = new Matrix(temp2.Nrows, temp1.Nrows);
			if (temp1.Ncols == temp2.Ncols)
			{
				Video video = null;
				int j = temp2.Ncols;
				if (m_showGraphic)
				{
					video = new Video();
				}
				r1 = new Random();
				for (int i = 0; i < weights.Nrows; i++)
				{
					for (int j1 = 0; j1 < weights.Ncols; j1++)
					{
						weights[i, j1] = r1.NextDouble();
					}
				}
				m_gradF = Calculate_softmax_gradient_function(weights, temp1, temp2);
				Vector TempVec = new Vector(weights.Nrows);
				Vector TempVec1 = new Vector(TempVec.Dim);
				if (m_showGraphic)
				{
					video.AddTitle("Convergence of the Gradient");
					video.AddYLabel("Row modulos value");
					video.AddXLabel("Row index");
					for (int i1 = 0; i1 < weights.Nrows; i1++)
					{
						TempVec[i1] = i1;
						TempVec1[i1] = gradF.GetRowVector(i1).Modulus;
					}
					video.AddRealTimeSeries(0, TempVec, TempVec1);
				}
				// The baseline and every later comparison use the sampled columns only.
				performance = Calculate_performance(temp2, Softmax_transfer_function(weights * temp1));
				numberOfExperiments = 0;
				// The pass limit is the sample size n, not maxNumberOfExperiments.
				while (numberOfExperiments < n)
				{
					Matrix temp = new Matrix(weights.Nrows, weights.Ncols);
					m_gradF = Calculate_softmax_gradient_function(weights, temp1, temp2);
					temp = weights - m_mu * m_gradF;
					double tempdbl = Calculate_performance(temp2, Softmax_transfer_function(temp * temp1));
					if (tempdbl < performance)
					{
						double TempMuMagnitude = Math.Abs(m_mu);
						double DummyMu = this.m_mu;
						int k = 1;
						int iter1 = 0;
						int iter2 = 0;
						double mu1 = 0.0;
						double mu2 = 0.0;
						Matrix temp3 = new Matrix(weights.Nrows, weights.Ncols);
						double Tperf = tempdbl;
						double Tperf1 = 0.0;
						while (true)
						{
							DummyMu = Math.Pow(2.0, k) * TempMuMagnitude;
							temp3 = weights - DummyMu * m_gradF;
							Tperf1 = Calculate_performance(temp2, Softmax_transfer_function(temp3 * temp1));
							if (!(Tperf1 < Tperf))
							{
								break;
							}
							Tperf = Tperf1;
							k++;
						}
						if (k > 1)
						{
							iter2 = k;
							mu2 = Math.Pow(2.0, iter2) * TempMuMagnitude;
							iter1 = k - 1;
							mu1 = Math.Pow(2.0, iter1) * TempMuMagnitude;
							// The bisection receives the sampled columns, and m_gradF was computed
							// on them, so the search stays on the sample.
							m_mu = Calculate_step_within_an_interval(mu1, mu2, temp1, temp2);
							performance = Tperf;
							weights = weights - m_mu * m_gradF;
						}
						if (k == 1)
						{
							k = 0;
							while (true)
							{
								DummyMu = -1.0 * Math.Pow(2.0, Math.Abs(k)) * TempMuMagnitude;
								temp3 = weights - DummyMu * m_gradF;
								Tperf1 = Calculate_performance(temp2, Softmax_transfer_function(temp3 * temp1));
								if (!(Tperf1 < Tperf))
								{
									break;
								}
								Tperf = Tperf1;
								k--;
							}
							if (k == 0)
							{
								iter2 = 1;
								mu2 = TempMuMagnitude * Math.Pow(2.0, iter2);
								iter1 = 0;
								mu1 = -1.0 * TempMuMagnitude * Math.Pow(2.0, iter1);
								performance = tempdbl;
								weights = temp;
							}
							else
							{
								iter2 = k + 1;
								mu2 = -1.0 * TempMuMagnitude * Math.Pow(2.0, -1.0 * iter2);
								iter1 = k;
								mu1 = -1.0 * TempMuMagnitude * Math.Pow(2.0, -1.0 * iter1);
								m_mu = Calculate_step_within_an_interval(mu1, mu2, temp1, temp2);
								performance = Tperf;
								weights = weights - m_mu * m_gradF;
							}
						}
					}
					else
					{
						m_mu /= 2.0;
					}
					if ((Math.Abs(m_mu) < m_minmu) || (Math.Abs(m_mu) > m_maxmu))
					{
						break;
					}
					if (numberOfExperiments == 10 * (numberOfExperiments / 10))
					{
						double MaxGrad = 0.0;
						double ModgRad = 0.0;
						for (int i = 0; i < weights.Nrows; ++i)
						{
							ModgRad = gradF.GetRowVector(i).Modulus;
							MaxGrad = MaxGrad + ModgRad * ModgRad;
						}
						MaxGrad = Math.Sqrt(MaxGrad);
						if (MaxGrad < m_gradientTolerance)
						{
							break;
						}
					}
					numberOfExperiments = numberOfExperiments + 1;
					if (m_showGraphic)
					{
						for (int i = 0; i < weights.Nrows; ++i)
						{
							TempVec1[i] = gradF.GetRowVector(i).Modulus;
						}
						video.AddLegend("Row modulos");
						video.AddRealTimeSeries(0, TempVec, TempVec1);
					}
				}
				return;
			}
			else
			{
				throw new System.InvalidOperationException("The number of experiments for the targets and the inputs must be the same");
			}
		}

		// reduced for Hidden Layer
		private void trainHL_reduced()
		{
			// Draws the same kind of sample as train_reduced from the current inputs without
			// normalising them itself, which is why trainHL_final normalises first. It then runs
			// up to n conjugate-gradient passes from random weights in [0, 1) and leaves the
			// fitted weights1 and weights2 in place.
			int n = System.Math.Min(100, System.Convert.ToInt32(0.1 * (double)inputs.Ncols));
			Matrix temp1 = new Matrix(inputs.Nrows, n);
			Matrix temp2 = new Matrix(targets.Nrows, n);
			System.Random r1 = new Random();
			for (int i = 0; i < temp1.Ncols; i++)
			{
				int j = System.Math.Min(inputs.Ncols - 1, System.Convert.ToInt32(inputs.Ncols * r1.NextDouble()));
				temp1.SetColumnVector(i, inputs.GetColumnVector(j));
				temp2.SetColumnVector(i, targets.GetColumnVector(j));
			}

			if (temp1.Ncols == temp2.Ncols)
			{
				int j = temp1.Ncols;
				weights2 = new Matrix(temp2.Nrows, m_sizeOfHiddenLayer);
				weights1 = new Matrix(m_sizeOfHiddenLayer, temp1.Nrows);
				m_grad1F = new Matrix(m_sizeOfHiddenLayer, temp1.Nrows);
				m_grad2F = new Matrix(temp2.Nrows, m_sizeOfHiddenLayer);
				r1 = new Random();
				for (int i = 0; i < weights1.Nrows; i++)
				{
					for (int j1 = 0; j1 < weights1.Ncols; ++j1)
					{
						weights1[i, j1] = r1.NextDouble();
					}
				}
				Random r2 = new Random();
				for (int i = 0; i < weights2.Nrows; i++)
				{
					for (int j1 = 0; j1 < weights2.Ncols; ++j1)
					{
						weights2[i, j1] = r2.NextDouble();
					}
				}
				// Gradients on the sample, shaped like the bias-free weights allocated just above.
				Calculate_softmax_gradients_function(weights1, weights2, temp1, temp2);
				numberOfExperiments = 0;
				while (numberOfExperiments < n)
				{
					Matrix temp3 = new Matrix(weights1.Nrows, weights1.Ncols);
					Matrix temp4 = new Matrix(weights2.Nrows, weights2.Ncols);
					if (m_numberOfExperiments == 0)
					{
						m_lastRestart = m_numberOfExperiments;
						Calculate_softmax_gradients_function(weights1, weights2, temp1, temp2);
						m_p1 = -1.0 * m_grad1F;
						m_p2 = -1.0 * m_grad2F;
						m_grad1Restart = m_grad1F;
						m_grad2Restart = m_grad2F;
						m_p1Restart = m_p1;
						m_p2Restart = m_p2;
					}
					else
					{
						m_grad1OldF = m_grad1F;
						m_oldp1 = m_p1;
						m_grad2OldF = m_grad2F;
						m_oldp2 = m_p2;
						Calculate_softmax_gradients_function(weights1, weights2, temp1, temp2);
						// Restarts whenever the combined squared gradient has not shrunk since the
						// last pass.
						if (m_grad1F.Dot(m_grad1F) + m_grad2F.Dot(m_grad2F) >= m_grad1OldF.Dot(m_grad1OldF) + m_grad2OldF.Dot(m_grad2OldF))
						{
							m_p1 = -1.0 * m_grad1F;
							m_p1Restart = m_p1;
							m_grad1Restart = m_grad1F;
							m_p2 = -1.0 * m_grad2F;
							m_p2Restart = m_p2;
							m_grad2Restart = m_grad2F;
							m_lastRestart = m_numberOfExperiments;
						}
						else
						{
							double beta = 0.0;
							double gamma = 0.0;
							double TempDouble2 = 0.0;
							double TempDouble3 = 0.0;
							if (m_numberOfExperiments == m_lastRestart + 1)
							{
								m_grad1RestartNext = m_grad1F;
								m_grad2RestartNext = m_grad2F;
								gamma = 0.0;
								TempDouble3 = m_oldp1.Dot(m_grad1F - m_grad1OldF) + m_oldp2.Dot(m_grad2F - m_grad2OldF);
								if (TempDouble3 < Matrix.ZeroTolerance)
								{
									beta = 0.0;
								}
								else
								{
									beta = (m_grad1F.Dot(m_grad1F - m_grad1OldF) + m_grad2F.Dot(m_grad2F - m_grad2OldF)) / TempDouble3;
								}
								m_p1 = -1.0 * m_grad1F + beta * m_oldp1;
								m_p2 = -1.0 * m_grad2F + beta * m_oldp2;
							}
							else
							{
								TempDouble3 = m_oldp1.Dot(m_grad1F - m_grad1OldF) + m_oldp2.Dot(m_grad2F - m_grad2OldF);
								if (TempDouble3 < Matrix.ZeroTolerance)
								{
									beta = 0.0;
								}
								else
								{
									beta = (m_grad1F.Dot(m_grad1F - m_grad1OldF) + m_grad2F.Dot(m_grad2F - m_grad2OldF)) / TempDouble3;
								}
								TempDouble2 = m_p1Restart.Dot(m_grad1RestartNext - m_grad1Restart) + m_p2Restart.Dot(m_grad2RestartNext - m_grad2Restart);
								if (TempDouble2 < Matrix.ZeroTolerance)
								{
									gamma = 0.0;
								}
								else
								{
									gamma = (m_grad1F.Dot(m_grad1RestartNext - m_grad1Restart) + m_grad2F.Dot(m_grad2RestartNext - m_grad2Restart)) / TempDouble2;
								}
								m_p1 = -1.0 * m_grad1F + beta * m_oldp1 + gamma * m_p1Restart;
								m_p2 = -1.0 * m_grad2F + beta * m_oldp2 + gamma * m_p2Restart;
								double TempDouble = m_p1.Dot(m_grad1F) + m_p2.Dot(m_grad2F);
								if (TempDouble > -0.8 * (m_grad1F.Dot(m_grad1F) + m_grad2F.Dot(m_grad2F)) || TempDouble < -1.2 * (m_grad1F.Dot(m_grad1F) + m_grad2F.Dot(m_grad2F)))
								{
									m_p1 = -1.0 * m_grad1F + beta * m_oldp1;
									m_p2 = -1.0 * m_grad2F + beta * m_oldp2;
									m_p1Restart = m_p1;
									m_grad1Restart = m_grad1F;
									m_p2Restart = m_p2;
									m_grad2Restart = m_grad2F;
									m_lastRestart = m_numberOfExperiments;
								}
							}
						}
					}
					temp3 = this.weights1 - ((this.m_mu) * (-1.0 * m_p1));
					temp4 = this.weights2 - ((this.m_mu) * (-1.0 * m_p2));
					double tempdbl = Calculate_performance(temp2, Softmax_transfer_function(temp4 * Tansig_transfer_function(temp3 * temp1)));
					if (tempdbl < performance)
					{
						double dummy = Math.Abs(this.m_mu);
						double dummy2 = this.m_mu;
						int k = 1;
						int iter1 = 0;
						int iter2 = 0;
						double mu1 = 0.0;
						double mu2 = 0.0;
						Matrix temp5 = new Matrix(weights1.Nrows, weights1.Ncols);
						Matrix temp6 = new Matrix(weights2.Nrows, weights2.Ncols);
						double Tperf = tempdbl;
						double Tperf1 = 0.0;
						while (true)
						{
							dummy2 = Math.Pow(2.0, k) * dummy;
							temp5 = this.weights1 - dummy2 * (-1.0 * this.m_p1);
							temp6 = this.weights2 - dummy2 * (-1.0 * this.m_p2);
							Tperf1 = Calculate_performance(temp2, Softmax_transfer_function(temp6 * Tansig_transfer_function(temp5 * temp1)));
							if (!(Tperf1 < Tperf))
							{
								break;
							}
							Tperf = Tperf1;
							k++;
						}
						if (k > 1)
						{
							iter2 = k;
							mu2 = Math.Pow(2.0, iter2) * dummy;
							iter1 = k - 1;
							mu1 = Math.Pow(2.0, iter1) * dummy;
							m_mu = Calculate_step_within_an_interval_hlcg(mu1, mu2, temp1, temp2);
							performance = Tperf;
							weights1 = weights1 - m_mu * (-1.0 * m_p1);
							weights2 = weights2 - m_mu * (-1.0 * m_p2);
						}
						if (k == 1)
						{
							k = 0;
							while (true)
							{
								dummy2 = -1.0 * Math.Pow(2.0, Math.Abs(k)) * dummy;
								temp5 = this.weights1 + dummy2 * this.m_p1;
								temp6 = this.weights2 + dummy2 * this.m_p2;
								Tperf1 = Calculate_performance(temp2, Softmax_transfer_function(temp6 * Tansig_transfer_function(temp5 * temp1)));
								if (!(Tperf1 < Tperf))
								{
									break;
								}
								Tperf = Tperf1;
								k--;
							}
							if (k == 0)
							{
								iter2 = 1;
								mu2 = dummy * Math.Pow(2.0, iter2);
								iter1 = 0;
								mu1 = -1.0 * dummy * Math.Pow(2.0, iter1);
								performance = tempdbl;
								weights1 = temp3;
								weights2 = temp4;
							}
							else
							{
								iter2 = k + 1;
								mu2 = -1.0 * dummy * Math.Pow(2.0, -1.0 * iter2);
								iter1 = k;
								mu1 = -1.0 * dummy * Math.Pow(2.0, -1.0 * iter1);
								m_mu = Calculate_step_within_an_interval_hlcg(mu1, mu2, temp1, temp2);
								performance = Tperf;
								weights1 = weights1 - m_mu * (-1.0 * m_p1);
								weights2 = weights2 - m_mu * (-1.0 * m_p2);
							}
						}
					}
					else
					{
						m_mu /= 2.5;
					}
					// && binds tighter than ||, so the gradient test applies only on passes that
					// are multiples of ten, and there either layer's gradient Modulos below the
					// tolerance ends the loop; the |mu| bounds apply on every pass.
					if ((Math.Abs(m_mu) < m_minmu) || (Math.Abs(m_mu) > m_maxmu) || (numberOfExperiments == 10 * (numberOfExperiments / 10)) && ((m_grad1F.Modulos < m_gradientTolerance) || (m_grad2F.Modulos < m_gradientTolerance)))
					{
						break;
					}
					numberOfExperiments = numberOfExperiments + 1;
				}
				return;
			}
			else
			{
				throw new System.InvalidOperationException("The number of experiments for the targets and the inputs must be the same");
			}
		}

		/// <summary>
		/// Builds a matrix shaped like mat from the values of mat.UnitMatrix(), reordered by a
		/// sort.
		/// </summary>
		private Matrix Calculate_gradient_scaling_matrix(Matrix mat)
		{
			Matrix matrix = new Matrix(mat.Nrows, mat.Ncols);
			// Flattens the UnitMatrix row by row, so entry (i, j) goes to index i · Ncols + j.
			Matrix unitMatrix = mat.UnitMatrix();
			Vector vector = new Vector(mat.Nrows * mat.Ncols);
			for (int i = 0; i < mat.Nrows; i++)
			{
				for (int j = 0; j < mat.Ncols; j++)
				{
					vector[i * mat.Ncols + j] = unitMatrix[i, j];
				}
			}
			int[] array = new int[vector.Dim];
			Vector v = new Vector(vector.Dim);
			// Sort returns the sorted vector and fills array with indices. The loops below read
			// the sorted values through those indices taken in reverse order.
			v = vector.Sort(array);
			int[] array2 = new int[vector.Dim];
			for (int k = 0; k < vector.Dim; k++)
			{
				array2[k] = array[vector.Dim - 1 - k];
			}
			for (int i = 0; i < mat.Nrows; i++)
			{
				for (int j = 0; j < mat.Ncols; j++)
				{
					matrix[i, j] = v[array2[i * mat.Ncols + j]];
				}
			}
			return matrix;
		}

		/// <summary>
		/// Tries seven directions in the plane of the two layer gradients, at 0°, 15°, …, 90°.
		/// Rotating the unit vector (1, 0) by each angle gives the factors for grad1F and grad2F;
		/// 30°, for example, gives (0.866, 0.5). The error of each trial step of length mu is
		/// stored, the index MaxL reports is turned back into an angle, and that rotated unit
		/// vector is returned.
		/// </summary>
		private Vector Calculate_direction_to_optimise_performance()
		{
			Vector temp1 = new Vector(2);
			Vector tempvec = new Vector(2);
			Vector tempvec1 = new Vector(2);
			tempvec1[0] = 1.0;
			int NoOfAngleFractions = 6;
			double FromAngleDegrees = 90.0;
			Matrix RotMatrix = new Matrix(2, 2);
			Vector TempPerf = new Vector(NoOfAngleFractions + 1);
			Matrix temp2 = new Matrix(weights1.Nrows, weights1.Ncols);
			Matrix temp3 = new Matrix(weights2.Nrows, weights2.Ncols);
			for (int i = 0; i <= NoOfAngleFractions; i++)
			{
				// The angle in radians is 90° · i / 6, so i = 6 gives π / 2.
				double Angle = FromAngleDegrees * 3.141592653589793 * i / 180.0 / NoOfAngleFractions;
				RotMatrix[0, 0] = Math.Cos(Angle);
				RotMatrix[0, 1] = -1.0 * Math.Sin(Angle);
				RotMatrix[1, 0] = Math.Sin(Angle);
				RotMatrix[1, 1] = Math.Cos(Angle);
				tempvec = RotMatrix * tempvec1;
				temp2 = weights1 - m_mu * tempvec[0] * this.m_grad1F;
				temp3 = weights2 - m_mu * tempvec[1] * this.m_grad2F;
				TempPerf[i] = Calculate_performance(targets, Softmax_transfer_function(temp3 * Tansig_transfer_function(temp2 * inputs)));
			}
			int iter = 0;
			TempPerf.MaxL(ref iter);
			double Angle1 = FromAngleDegrees * 3.141592653589793 * iter / 180.0 / NoOfAngleFractions;
			RotMatrix[0, 0] = Math.Cos(Angle1);
			RotMatrix[0, 1] = -1.0 * Math.Sin(Angle1);
			RotMatrix[1, 0] = Math.Sin(Angle1);
			RotMatrix[1, 1] = Math.Cos(Angle1);
			return RotMatrix * tempvec1;
		}

		/// <summary>
		/// Puts the gradients of the hidden-layer network in new matrices m_grad1F and m_grad2F,
		/// shaped as weights1 and weights2, instead of returning them, and leaves the augmented
		/// hidden output in W1Ptansig. Being new, they leave alone the earlier gradients that
		/// trainHL keeps for its conjugate directions.
		/// </summary>
		public void Calculate_softmax_gradients_function(Matrix weights1, Matrix weights2, Matrix inputs, Matrix targets)
		{
			// Fresh gradient matrices are allocated on every call, so references saved by a
			// training loop before the call keep their old contents.
			m_grad1F = new Matrix(weights1.Nrows, weights1.Ncols);
			m_grad2F = new Matrix(weights2.Nrows, weights2.Ncols);
			Matrix mat = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat1 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat2 = new Matrix(targets.Nrows, targets.Ncols);
			Vector v1 = new Vector(targets.Ncols);
			Vector v2 = new Vector(targets.Ncols);
			new Vector(targets.Ncols);
			Matrix mat3 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat4 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat5 = new Matrix(targets.Nrows, targets.Ncols);
			// The tanh outputs and their derivatives both come from the hidden pre-activations
			// weights1 · inputs.
			Matrix mat52 = new Matrix(Tansig_transfer_function(weights1 * inputs));
			Matrix derivativeTansig = new Matrix(Dtansig(weights1 * inputs));
			// W1Ptansig carries the −1 row when addBias2 is set, matching the column count of
			// weights2.
			W1Ptansig = Augment_input(mat52);
			for (int i1 = 0; i1 < targets.Ncols; i1++)
			{
				for (int j = 0; j < targets.Nrows; j++)
				{
					mat[j, i1] = weights2.GetRowVector(j).Dot(W1Ptansig.GetColumnVector(i1));
				}
			}
			for (int i1 = 0; i1 < targets.Ncols; i1++)
			{
				for (int j = 0; j < targets.Nrows; j++)
				{
					// v1 holds each sample's softmax denominator S, the sum of exp over the output
					// rows.
					v1[i1] = v1[i1] + Math.Exp(mat[j, i1]);
				}
			}
			mat3 = Softmax_transfer_function(weights2 * W1Ptansig) - targets;
			// Chain rule for weights1 entry (j, i): each output pre-activation z[l] depends on it
			// through weights2[l, j] · tanh′(a[j]) · x[i]. v2 is the resulting derivative of S and
			// mat5 the quotient-rule derivative of each output, and each term adds 2 · error ·
			// derivative. Only the first sizeOfHiddenLayer columns of weights2 enter here, never a
			// bias column.
			for (int j = 0; j < weights1.Nrows; j++)
			{
				for (int i = 0; i < weights1.Ncols; i++)
				{
					m_grad1F[j, i] = 0.0;
					for (int i1 = 0; i1 < targets.Ncols; i1++)
					{
						v2[i1] = 0.0;
						for (int j2 = 0; j2 < targets.Nrows; j2++)
						{
							v2[i1] += Math.Exp(mat[j2, i1]) * weights2[j2, j] * derivativeTansig[j, i1] * inputs[i, i1];
						}
						for (int j2 = 0; j2 < targets.Nrows; j2++)
						{
							mat1[j2, i1] = Math.Exp(mat[j2, i1]) * weights2[j2, j] * derivativeTansig[j, i1] * inputs[i, i1];
							mat5[j2, i1] = (mat1[j2, i1] * v1[i1] - v2[i1] * Math.Exp(mat[j2, i1])) / (v1[i1] * v1[i1]);
							m_grad1F[j, i] = m_grad1F[j, i] + 2.0 * mat3[j2, i1] * mat5[j2, i1];
						}
					}
				}
			}
			// For weights2, the augmented hidden outputs play the role of inputs, as in
			// Calculate_softmax_gradient_function.
			for (int j = 0; j < weights2.Nrows; j++)
			{
				for (int i = 0; i < weights2.Ncols; i++)
				{
					m_grad2F[j, i] = 0.0;
					for (int i1 = 0; i1 < targets.Ncols; i1++)
					{
						for (int j2 = 0; j2 < targets.Nrows; j2++)
						{
							if (j2 == j)
							{
								mat2[j2, i1] = Math.Exp(mat[j2, i1]) * W1Ptansig[i, i1];
							}
							else
							{
								mat2[j2, i1] = 0.0;
							}
							mat4[j2, i1] = (mat2[j2, i1] * v1[i1] - Math.Exp(mat[j, i1]) * W1Ptansig[i, i1] * Math.Exp(mat[j2, i1])) / (v1[i1] * v1[i1]);
							m_grad2F[j, i] = m_grad2F[j, i] + 2.0 * mat3[j2, i1] * mat4[j2, i1];
						}
					}
				}
			}
		}

		/// <summary>
		/// The same computation as Calculate_softmax_gradients_function, written into grad1 and
		/// grad2 supplied by the caller, which must be shaped like weights1 and weights2; W1Ptansig
		/// is also overwritten.
		/// </summary>
		private void Calculate_gradients(Matrix weights1, Matrix weights2, Matrix inputs, Matrix targets, Matrix grad1, Matrix grad2)
		{
			Matrix mat = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat1 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat2 = new Matrix(targets.Nrows, targets.Ncols);
			Vector v1 = new Vector(targets.Ncols);
			Vector v2 = new Vector(targets.Ncols);
			new Vector(targets.Ncols);
			Matrix mat3 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat4 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat5 = new Matrix(targets.Nrows, targets.Ncols);
			Matrix mat51 = new Matrix(Tansig_transfer_function(weights1 * inputs));
			Matrix derivativeTansig = new Matrix(Dtansig(weights1 * inputs));
			W1Ptansig = Augment_input(mat51);
			for (int i = 0; i < targets.Ncols; i++)
			{
				for (int j = 0; j < targets.Nrows; j++)
				{
					mat[j, i] = weights2.GetRowVector(j).Dot(W1Ptansig.GetColumnVector(i));
				}
			}
			for (int i = 0; i < targets.Ncols; i++)
			{
				for (int j = 0; j < targets.Nrows; j++)
				{
					v1[i] = v1[i] + Math.Exp(mat[j, i]);
				}
			}
			mat3 = Softmax_transfer_function(weights2 * W1Ptansig) - targets;
			for (int j = 0; j < weights1.Nrows; j++)
			{
				for (int k = 0; k < weights1.Ncols; k++)
				{
					grad1[j, k] = 0.0;
					for (int i = 0; i < targets.Ncols; i++)
					{
						v2[i] = 0.0;
						for (int l = 0; l < targets.Nrows; l++)
						{
							v2[i] += Math.Exp(mat[l, i]) * weights2[l, j] * derivativeTansig[j, i] * inputs[k, i];
						}
						for (int l = 0; l < targets.Nrows; l++)
						{
							mat1[l, i] = Math.Exp(mat[l, i]) * weights2[l, j] * derivativeTansig[j, i] * inputs[k, i];
							mat5[l, i] = (mat1[l, i] * v1[i] - v2[i] * Math.Exp(mat[l, i])) / (v1[i] * v1[i]);
							grad1[j, k] = grad1[j, k] + 2.0 * mat3[l, i] * mat5[l, i];
						}
					}
				}
			}
			for (int j = 0; j < weights2.Nrows; j++)
			{
				for (int k = 0; k < weights2.Ncols; k++)
				{
					grad2[j, k] = 0.0;
					for (int i = 0; i < targets.Ncols; i++)
					{
						for (int l = 0; l < targets.Nrows; l++)
						{
							if (l == j)
							{
								mat2[l, i] = Math.Exp(mat[l, i]) * W1Ptansig[k, i];
							}
							else
							{
								mat2[l, i] = 0.0;
							}
							mat4[l, i] = (mat2[l, i] * v1[i] - Math.Exp(mat[j, i]) * W1Ptansig[k, i] * Math.Exp(mat[l, i])) / (v1[i] * v1[i]);
							grad2[j, k] = grad2[j, k] + 2.0 * mat3[l, i] * mat4[l, i];
						}
					}
				}
			}
		}


		/// <summary>
		/// Column-wise softmax: each entry's exp divided by the sum of exps in its column, so every
		/// column sums to one. Example: a column (0, ln 3) gives exps 1 and 3, hence 0.25 and 0.75.
		/// Entries above about 709 make Math.Exp infinite and the column NaN, since no maximum is
		/// subtracted first.
		/// </summary>
		public Matrix Softmax_transfer_function(Matrix mat)
		{
			Matrix matrix = new Matrix(mat.Nrows, mat.Ncols);
			for (int j = 0; j < mat.Ncols; j++)
			{
				double num = 0.0;
				for (int i = 0; i < mat.Nrows; i++)
				{
					num += Math.Exp(mat[i, j]);
				}
				for (int i = 0; i < mat.Nrows; i++)
				{
					matrix[i, j] = Math.Exp(mat[i, j]) / num;
				}
			}
			return matrix;
		}
		/// <summary>
		/// Applies tansig to each entry, keeping the shape.
		/// </summary>
		public Matrix Tansig_transfer_function(Matrix mat)
		{
			Matrix matrix = new Matrix(mat.Nrows, mat.Ncols);
			for (int i = 0; i < mat.Nrows; i++)
			{
				for (int j = 0; j < mat.Ncols; j++)
				{
					matrix[i, j] = tansig(mat[i, j]);
				}
			}
			return matrix;
		}
		/// <summary>
		/// Applies derivative_tansig to each entry; the gradient methods pass it the same
		/// pre-activations that feed Tansig_transfer_function.
		/// </summary>
		public Matrix Dtansig(Matrix mat)
		{
			Matrix matrix = new Matrix(mat.Nrows, mat.Ncols);
			for (int i = 0; i < mat.Nrows; i++)
			{
				for (int j = 0; j < mat.Ncols; j++)
				{
					matrix[i, j] = derivative_tansig(mat[i, j]);
				}
			}
			return matrix;
		}
		/// <summary>
		/// Computes 2 / (1 + e^(−2z)) − 1, which equals tanh(z) and lies in (−1, 1); z = 0 gives 0.
		/// For z below about −355, e^(−2z) is infinite and the result is exactly −1.
		/// </summary>
		public double tansig(double z)
		{
			return 2.0 / (1.0 + Math.Exp(-2.0 * z)) - 1.0;
		}
		/// <summary>
		/// Derivative of tansig, 4e^(−2z) / (1 + e^(−2z))², which equals 1 − tanh²(z); z = 0 gives
		/// 4 / 4 = 1. For z below about −355, both parts are infinite and the result is NaN.
		/// </summary>
		public double derivative_tansig(double z)
		{
			return 4.0 * Math.Exp(-2.0 * z) / Math.Pow(1.0 + Math.Exp(-2.0 * z), 2.0);
		}
		/// <summary>
		/// Output map for train and its bisection: softmax when activationFunction is 1, otherwise
		/// the pre-activations themselves, returned as the same matrix object.
		/// </summary>
		private Matrix Transfer_function(Matrix mat)
		{
			if (m_activationFunction == 1)
			{
				return Softmax_transfer_function(mat);
			}
			return mat;
		}
		/// <summary>
		/// Gradient that matches Transfer_function's choice, so direction and error stay
		/// consistent.
		/// </summary>
		private Matrix Gradient_function(Matrix weights, Matrix inputs, Matrix targets)
		{
			if (m_activationFunction == 1)
			{
				return Calculate_softmax_gradient_function(weights, inputs, targets);
			}
			return Calculate_linear_gradient_function(weights,inputs,targets);
		}
		/// <summary>
		/// Divides each column by its Euclidean norm; an all-zero column gives 0 / 0, so its
		/// entries are NaN.
		/// </summary>
		private Matrix Softnorm_transfer_function(Matrix mat)
		{
			Matrix matrix = new Matrix(mat.Nrows, mat.Ncols);
			for (int i = 0; i < mat.Ncols; i++)
			{
				double temp1 = 0.0;
				for (int j = 0; j < mat.Nrows; j++)
				{
					temp1 += mat[j, i] * mat[j, i];
				}
				for (int j = 0; j < mat.Nrows; j++)
				{
					matrix[j, i] = mat[j, i] / Math.Sqrt(temp1);
				}
			}
			return matrix;
		}
		/// <summary>
		/// Flattens targets minus outputs column by column: entry (j, i) goes to index i · Nrows +
		/// j, so with 2 rows, column 1, row 0 lands at index 2.
		/// </summary>
		private Vector Calculate_error_vector(Matrix targets, Matrix calculatedTargets)
		{
			Vector vector = new Vector(targets.Ncols * targets.Nrows);
			for (int i = 0; i < targets.Ncols; i++)
			{
				for (int j = 0; j < targets.Nrows; j++)
				{
					vector[i * targets.Nrows + j] = targets[j, i] - calculatedTargets[j, i];
				}
			}
			return vector;
		}
		/// <summary>
		/// Single-layer softmax training from a least-squares start. It uses either a fixed step or
		/// grows the step in whole multiples of mu while the error keeps improving.
		/// </summary>
		private void train_original()
		{
			Calculate_normalisation_coefficients(inputs);
			Perform_normalisation(inputs);
			Matrix mat1 = new Matrix(inputs);
			if (m_addBias)
			{
				inputs = new Matrix(mat1.Nrows + 1, mat1.Ncols);
				inputs.SetSubMatrix(0, mat1.Nrows - 1, 0, mat1.Ncols - 1, mat1);
				for (int j = 0; j < mat1.Ncols; j++)
				{
					inputs[mat1.Nrows, j] = -1.0;
				}
				weights = new Matrix(targets.Nrows, inputs.Nrows);
				m_bias = new Vector(targets.Nrows);
			}
			else
			{
				weights = new Matrix(targets.Nrows, inputs.Nrows);
			}
			if (inputs.Ncols == targets.Ncols)
			{
				Video video = null;
				int j = targets.Ncols;
				if (m_showGraphic)
				{
					video = new Video();
				}
				int iter = 0;
				for (int i = 0; i < weights.Nrows; i++)
				{
					// Each weight row is the least-squares fit of a target row against the
					// normalised inputs directly, not through softmax.
					Vector v1 = inputs.Transpose().SVDSolve(targets.GetRowVector(i), ref iter);
					weights.SetRowVector(i, v1);
				}
				gradF = Calculate_softmax_gradient_function(weights, inputs, targets);
				Vector TempVec = new Vector(weights.Nrows);
				Vector TempVec1 = new Vector(TempVec.Dim);
				if (m_showGraphic)
				{
					video.AddTitle("Convergence of the Gradient");
					video.AddYLabel("Row modulos value");
					video.AddXLabel("Row index");
					for (int i = 0; i < weights.Nrows; i++)
					{
						TempVec[i] = i;
					}
					video.AddRealTimeSeries(0, TempVec, TempVec1);
				}
				int i2 = weights.Nrows;
				int j2 = weights.Ncols;
				numberOfExperiments = 0;
				performance = Calculate_performance(targets, Softmax_transfer_function(weights* inputs));
				while (this.numberOfExperiments < this.maxNumberOfExperiments)
				{
					Matrix mat2 = new Matrix(weights.Nrows, weights.Ncols);
					gradF = Calculate_softmax_gradient_function(weights, inputs, targets);
					mat2 = weights - this.m_mu * gradF;
					double tempdbl = Calculate_performance(targets, Softmax_transfer_function(mat2* inputs));
					if (tempdbl < performance)
					{
						if (!m_fixedStepsize)
						{
							double dummy = this.m_mu;
							int k1 = 2;
							Matrix tempMat = new Matrix(weights.Nrows, weights.Ncols);
							double tempperfdbl = tempdbl;
							double tempperfdbl1 = 0.0;
							while (true)
							{
								// Tries 2mu, 3mu, … until a multiple fails, so dummy holds the
								// failing multiple k1 · mu.
								dummy = k1 * this.m_mu;
								tempMat = weights - dummy * gradF;
								tempperfdbl1 = Calculate_performance(targets, Softmax_transfer_function(tempMat * inputs));
								if (!(tempperfdbl1 < tempperfdbl))
								{
									break;
								}
								k1++;
								tempperfdbl = tempperfdbl1;
							}
							// dummy − mu is the last improving multiple, and tempperfdbl already
							// holds its error. Example with mu = 0.01: 0.02 improves and 0.03 does
							// not, so mu becomes 0.02.
							this.m_mu = dummy - this.m_mu;
							this.performance = tempperfdbl;
							weights = weights - this.m_mu * gradF;
						}
						else
						{
							performance = tempdbl;
							weights = mat2;
						}
					}
					else if (!m_fixedStepsize)
					{
						// Only a variable step is halved after a failed trial; a fixed step
						// repeats the same trial on the next pass.
						m_mu *= 0.5;
					}
					if ((!m_fixedStepsize) && ((m_mu < m_minmu) || (m_mu > m_maxmu)))
					{
						break;
					}
					if (numberOfExperiments == 10 * (numberOfExperiments / 10))
					{
						double MaxGrad = 0.0;
						double ModgRad = 0.0;
						for (int i = 0; i < weights.Nrows; ++i)
						{
							ModgRad = gradF.GetRowVector(i).Modulus;
							MaxGrad = MaxGrad + ModgRad * ModgRad;
						}
						MaxGrad = Math.Sqrt(MaxGrad);
						if (MaxGrad < m_gradientTolerance)
						{
							break;
						}
					}
					j = this.numberOfExperiments;
					this.numberOfExperiments = j + 1;
					if (m_showGraphic)
					{
						for (int i = 0; i < weights.Nrows; ++i)
						{
							TempVec1[i] = gradF.GetRowVector(i).Modulus;
						}
						video.AddLegend("Row modulos");
						video.AddRealTimeSeries(0, TempVec, TempVec1);
					}
				}
				if (m_addBias)
				{
					// The bias is the last weight column, the one that multiplies the −1 row.
					m_bias = weights.GetColumnVector(weights.Ncols - 1);
					return;
				}
			}
			else
			{
				throw new System.InvalidOperationException("The number of experiments for the targets and the inputs must be the same");
			}
		}
	}
}

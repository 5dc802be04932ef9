/*
 * Trains the library's NeuralNetwork on the four columns of a two-input truth table and checks the
 * class it predicts for each. Targets are one-hot columns in two rows, so the second row is the
 * probability of a 1. train fits one weight matrix, enough for AND, while trainHL puts a hidden
 * layer of tansig units in front, as XOR needs. Each test sets options as public fields, then
 * inputs and targets, before calling a trainer, and rebuilds the forward pass from the learnt
 * weights to read the result.
 */
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DrabeNo;
using Xunit;

namespace DrabeNo.Tests
{
    /// <summary>
    /// NeuralNetwork's two trainers on the logic tables.
    /// </summary>
    public class NeuralNetworkTests
    {
        /// <summary>
        /// The input columns (0,0), (0,1), (1,0) and (1,1).
        /// </summary>
        private static readonly string Inputs = "[0 0 1 1;0 1 0 1]";

        /// <summary>
        /// Thresholds the second output row of each column at 0.5 and compares the bit with the
        /// expected one.
        /// </summary>
        private static void AssertLearns(Matrix outputs, params int[] expected)
        {
            // The second output row is the probability of a 1.
            for (int j = 0; j < expected.Length; j++)
                Assert.Equal(expected[j], outputs[1, j] > 0.5 ? 1 : 0);
        }

        /// <summary>
        /// AND targets: only the last column, (1,1), puts its 1 in the second row.
        /// </summary>
        private static NeuralNetwork TrainAnd(bool showGraphic)
        {
            NeuralNetwork network = new NeuralNetwork { showGraphic = showGraphic, addBias = true };
            network.inputs = new Matrix(Inputs);
            network.targets = new Matrix("[1 1 1 0;0 0 0 1]");
            network.train();
            return network;
        }

        [Fact]
        public void TrainLearnsAnd()
        {
            NeuralNetwork network = TrainAnd(false);
            // The forward pass without a hidden layer: softmax of the weights times the inputs.
            AssertLearns(network.Softmax_transfer_function(network.weights * network.inputs), 0, 0, 0, 1);

            // A single step, whose length is found between two doublings, reports the error of
            // the weights it takes.
            NeuralNetwork step = new NeuralNetwork { showGraphic = false, addBias = true, maxNumberOfExperiments = 1 };
            step.inputs = new Matrix(Inputs);
            step.targets = new Matrix("[1 1 1 0;0 0 0 1]");
            step.train();
            // The performance train reports must equal the error recomputed from its final
            // weights, to 12 places.
            Assert.Equal(step.Calculate_performance(step.targets, step.Softmax_transfer_function(step.weights * step.inputs)), step.performance, 12);
        }

        [Fact]
        public void TrainShowsItsProgressVideoWithTheLegend()
        {
            NeuralNetwork network = TrainAnd(true);
            // The newest VideoForm is taken as the one that train opened.
            VideoForm form = Application.OpenForms.OfType<VideoForm>().Last();
            try
            {
                Assert.Equal("Row modulos", Ui.Find<Chart>(form, "videoChart").Series.Single().LegendText);
                AssertLearns(network.Softmax_transfer_function(network.weights * network.inputs), 0, 0, 0, 1);
            }
            finally
            {
                // Closed in finally, so a failed assertion does not leave the form open for later
                // tests.
                form.Close();
            }
        }

        private static NeuralNetwork TrainXor(bool steepestDescentOnly)
        {
            NeuralNetwork network = new NeuralNetwork
            {
                showGraphic = false,
                sizeOfHiddenLayer = 4,
                addBias1 = true,
                addBias2 = true,
                steepestDescentOnly = steepestDescentOnly
            };
            network.inputs = new Matrix(Inputs);
            // XOR targets: a 1 only for (0,1) and (1,0).
            network.targets = new Matrix("[1 0 0 1;0 1 1 0]");
            network.trainHL();
            return network;
        }

        [Fact]
        public void TrainHLConjugateGradientLearnsXorByItsOwnPath()
        {
            NeuralNetwork steepest = TrainXor(true);
            NeuralNetwork conjugate = TrainXor(false);
            // The two settings of steepestDescentOnly must end at different weights.
            Assert.NotEqual(steepest.weights1[0, 0], conjugate.weights1[0, 0]);
            // With addBias2 set, the hidden outputs are augmented before the second weight layer,
            // and the forward pass here does the same.
            Matrix hidden = conjugate.Augment_input(conjugate.Tansig_transfer_function(conjugate.weights1 * conjugate.inputs));
            AssertLearns(conjugate.Softmax_transfer_function(conjugate.weights2 * hidden), 0, 1, 1, 0);
        }

        [Fact]
        public void TrainHLWithAnInputBiasOnlyLearnsASplitAwayFromTheMiddle()
        {
            // Without a bias each hidden unit is odd about the middle of the normalised inputs,
            // so a split between 5 and 6 of 0 to 7 cannot be learnt.
            NeuralNetwork network = new NeuralNetwork { showGraphic = false, sizeOfHiddenLayer = 3, addBias1 = true };
            network.inputs = new Matrix("[0 1 2 3 4 5 6 7]");
            network.targets = new Matrix("[1 1 1 1 1 1 0 0;0 0 0 0 0 0 1 1]");
            network.trainHL();
            // Two columns: the single input row plus the bias that addBias1 adds.
            Assert.Equal(2, network.weights1.Ncols);
            // No Augment_input on the hidden outputs here, since addBias2 is left off.
            AssertLearns(network.Softmax_transfer_function(network.weights2 * network.Tansig_transfer_function(network.weights1 * network.inputs)), 0, 0, 0, 0, 0, 0, 1, 1);
        }
    }
}

/*
 * Checks the DrabeNo linear algebra and numerics against results small enough to work by hand:
 * products and solves of small matrices, decompositions that must multiply back to their input,
 * eigenvalues, matrix text and CSV input, curve fitting, complex arithmetic with the FFT, and some
 * vector utilities. Many library methods fill outputs the caller allocates instead of returning
 * them, and report success through an int result or a ref converged argument. The tests therefore
 * allocate each output at its full size first and expect a flag of 1. V, imported statically from
 * Ui, builds the vectors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrabeNo;
using Xunit;
using static DrabeNo.Tests.Ui;

namespace DrabeNo.Tests
{
    /// <summary>
    /// The numerical jobs of the DrabeNo library, through its own classes.
    /// </summary>
    public class NumericsTests
    {
        [Fact]
        public void MatrixAndVectorArithmetic()
        {
            Matrix a = new Matrix("[1 2;3 4]");
            Matrix b = new Matrix("[0 1;1 0]");
            // b swaps a's columns, giving [2 1;4 3].
            Matrix product = a * b;
            Assert.Equal(2.0, product[0, 0]);
            Assert.Equal(3.0, product[1, 1]);
            // 3 + 1 in the lower-left entry of the sum.
            Assert.Equal(4.0, (a + b)[1, 0]);
            // Multiplying by (1, 1) gives the row sums 1+2 and 3+4.
            Vector av = a * V(1, 1);
            Assert.Equal(3.0, av[0]);
            Assert.Equal(7.0, av[1]);
            // 1·3 + 2·4.
            Assert.Equal(11.0, V(1, 2).Dot(V(3, 4)));
            // The Euclidean length of (3, 4).
            Assert.Equal(5.0, V(3, 4).Modulus, 12);
        }

        [Fact]
        public void SolveInverseDeterminantAndRank()
        {
            Matrix a = new Matrix("[4 1;2 3]");
            int converged = 0;
            Vector x = a.SVDSolve(V(1, 2), ref converged);
            // 4x + y = 1, 2x + 3y = 2 gives x = 0.1, y = 0.6.
            Assert.Equal(0.1, x[0], 9);
            Assert.Equal(0.6, x[1], 9);

            Matrix inverse = new Matrix(2, 2);
            // Inverse writes into the matrix passed in rather than returning one.
            a.Inverse(inverse);
            Matrix identity = a * inverse;
            Assert.Equal(1.0, identity[0, 0], 9);
            Assert.Equal(0.0, identity[0, 1], 9);

            // The determinant is 4·3 − 1·2 = 10; Abs keeps the sign out of the check.
            Assert.Equal(10.0, Math.Abs(a.Determinant(ref converged)), 9);
            Assert.Equal(1, converged);
            // The second row is twice the first, so the rank is 1.
            Assert.Equal(1, new Matrix("[1 2;2 4]").Rank());

            // An output that already holds values, here an identity, is overwritten.
            Matrix reused = Matrix.Identity(2);
            new Matrix("[2 0;0 4]").Inverse(reused);
            Assert.Equal(0.5, reused[0, 0], 12);
            Assert.Equal(0.25, reused[1, 1], 12);
            ComplexMatrix complexReused = ComplexMatrix.Identity(2);
            // The same check through the complex inverse, with an identity already in the output.
            new Matrix("[2 0;0 4]").ViewAsComplex.Inverse(complexReused);
            Assert.Equal(0.5, complexReused[0, 0].Real, 12);
        }

        [Fact]
        public void SvdReassemblesTheMatrix()
        {
            Matrix a = new Matrix("[3 1;1 3;0 2]");
            // Full SVD shapes: u is 3 by 3, s is 3 by 2 like a, v is 2 by 2, and a = u s vᵀ.
            Matrix u = new Matrix(3, 3), s = new Matrix(3, 2), v = new Matrix(2, 2);
            Assert.Equal(1, a.SVD(u, s, v));
            // The singular values come in decreasing order.
            Assert.True(s[0, 0] >= s[1, 1]);
            Matrix back = u * s * v.Transpose();
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 2; j++)
                    Assert.Equal(a[i, j], back[i, j], 9);

            // diag(1, 2i) has the singular values 2 and 1: the imaginary entry is made real.
            ComplexMatrix c = new Matrix("[1 0;0 0]").ViewAsComplex;
            c[1, 1] = new Complex(0, 2);
            ComplexMatrix cu = new ComplexMatrix(2, 2), cs = new ComplexMatrix(2, 2), cv = new ComplexMatrix(2, 2);
            c.SVD(cu, cs, cv);
            Assert.Equal(2.0, cs[0, 0].Real, 9);
            Assert.Equal(1.0, cs[1, 1].Real, 9);

            // A wide complex matrix is reduced to upper bidiagonal form, its last row included.
            ComplexMatrix wide = new Matrix("[1 2 3 4 5;6 7 8 9 1]").ViewAsComplex;
            // Gives the second row imaginary parts −2 to 2, so the matrix is complex in earnest.
            for (int j = 0; j < 5; j++) wide[1, j] = new Complex(wide[1, j].Real, j - 2);
            // b is a copy, so wide keeps the original; bu and bv start as identities and gather
            // the left and right transforms.
            ComplexMatrix b = new ComplexMatrix(wide), bu = ComplexMatrix.Identity(2), bv = ComplexMatrix.Identity(5);
            b.HouseholderBidiagonalization(bu, bv);
            // Beyond the superdiagonal, columns 3 and 4 of the last row must be zero.
            for (int j = 3; j < 5; j++)
                Assert.Equal(0.0, b[1, j].Magnitude, 9);
            // Applying the gathered transforms to the original must give b again; one entry is
            // compared.
            ComplexMatrix reassembled = bu.ConjugateTranspose() * wide * bv;
            Assert.Equal(b[1, 2].Real, reassembled[1, 2].Real, 9);
        }

        [Fact]
        public void EigenvaluesOfASymmetricMatrix()
        {
            // The block [3 4;4 9] has trace 12 and determinant 11, hence eigenvalues 11 and 1; the
            // uncoupled first row adds 2.
            Matrix a = new Matrix("[2 0 0;0 3 4;0 4 9]");
            ComplexVector eval = new ComplexVector(3);
            Assert.Equal(1, a.Eigenvalues(eval));
            // Ordered by decreasing modulus: 11, 2, 1.
            Assert.Equal(11.0, eval[0].Real, 9);
            Assert.Equal(2.0, eval[1].Real, 9);
            Assert.Equal(1.0, eval[2].Real, 9);

            // EigenvectorsNew shows each reduced matrix in the editor, and then gives the shared
            // tolerance back as it found it.
            double tolerance = Matrix.ZeroTolerance;
            // Modal's timer closes each editor window as it opens, so the call can finish without
            // a user.
            Ui.Modal(() => a.EigenvectorsNew(new ComplexVector(3), new ComplexMatrix(3, 3)), editor => editor.Close());
            Assert.Equal(tolerance, Matrix.ZeroTolerance);
        }

        [Fact]
        public void OrthogonalEigenvectorsOfATriangularTwoByTwoPairEachValueWithItsVector()
        {
            // A diagonal matrix with a negative eigenvalue, and an upper triangular one with
            // eigenvalues 1 and 3.
            foreach (string text in new[] { "[-1 0;0 1]", "[1 2;0 3]" })
            {
                Matrix a = new Matrix(text);
                ComplexVector eval = new ComplexVector(2);
                ComplexMatrix evec = new ComplexMatrix(2, 2);
                // Only real parts are compared below, which is enough because both matrices have
                // real eigenvalues.
                Assert.Equal(1, a.OrthogonalEigenvectors(eval, evec));
                // A v = lambda v for each column v and its value.
                for (int k = 0; k < 2; k++)
                    for (int i = 0; i < 2; i++)
                        Assert.Equal(eval[k].Real * evec[i, k].Real, a[i, 0] * evec[0, k].Real + a[i, 1] * evec[1, k].Real, 9);
            }
        }

        [Fact]
        public void EigenvaluesOfACyclicPermutationReturnTheFlag()
        {
            // The iteration does not converge on a permutation; the result is the flag, not an
            // overrun of the eigenvalue vector.
            Matrix p = new Matrix("[0 1 0;0 0 1;1 0 0]");
            ComplexVector eval = new ComplexVector(3);
            int flag = p.Eigenvalues(eval);
            // Either flag value passes; the test needs only that Eigenvalues returns a flag.
            Assert.InRange(flag, 0, 1);
            Matrix p4 = new Matrix("[0 1 0 0;0 0 1 0;0 0 0 1;1 0 0 0]");
            // The four-cycle permutation must return a flag as well.
            Assert.InRange(p4.Eigenvalues(new ComplexVector(4)), 0, 1);
        }

        [Fact]
        public void MatrixFromItsDocumentedText()
        {
            // Entries are separated by runs of spaces and rows by a semicolon followed by a space.
            Matrix m = new Matrix("[1  2  3; 4  5  6; 7  8  9]");
            Assert.Equal(3, m.Nrows);
            Assert.Equal(3, m.Ncols);
            // Row-major numbering: entry (i, j) holds 3i + j + 1.
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    Assert.Equal(3 * i + j + 1, m[i, j]);
            Assert.Equal(4.0, new Matrix("[1 2; 3 4]")[1, 1]);
        }

        [Fact]
        public void StoreThenCsvReadGivesTheMatrixBack()
        {
            string file = Path.GetTempFileName();
            try
            {
                Matrix m = new Matrix("[1.5 -2;3 4.25]");
                // Store writes the matrix to the file, and CsvRead reads it back with 0 as its
                // second argument.
                m.Store(file);
                Matrix back = Matrix.CsvRead(file, 0);
                Assert.Equal(2, back.Nrows);
                Assert.Equal(-2.0, back[0, 1]);
                Assert.Equal(4.25, back[1, 1]);

                File.WriteAllText(file, "a,b\n1,x\n,3\n");
                // The strict reader throws on the x and on the empty field.
                Assert.Throws<InvalidOperationException>(() => Matrix.CsvRead(file, 1));
                // Bits 1 and 2 turn empty and non-numeric fields into zeros.
                Matrix lenient = Matrix.CsvRead2(file, 1, (char)3);
                Assert.Equal(1.0, lenient[0, 0]);
                Assert.Equal(0.0, lenient[0, 1]);
                Assert.Equal(3.0, lenient[1, 1]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // The line y = 1 + 2x, the model fitted below.
        private static readonly Vector LineX = V(0, 1, 2, 3, 4);
        private static readonly Vector LineY = V(1, 3, 5, 7, 9);

        /// <summary>
        /// The model function: p[0] + p[1]·x for each x.
        /// </summary>
        private static Vector Line(Vector x, Vector p)
        {
            Vector y = new Vector(x.Dim);
            for (int i = 0; i < x.Dim; i++) y[i] = p[0] + p[1] * x[i];
            return y;
        }

        [Fact]
        public void NonlinearFitsOfALine()
        {
            int converged = 0;
            // Starts from zero parameters and must report convergence.
            Vector gauss = V(0, 0).NonlinearSolve(new NonlinearFit(Line), LineX, LineY, ref converged);
            Assert.Equal(1, converged);
            Assert.Equal(1.0, gauss[0], 6);
            Assert.Equal(2.0, gauss[1], 6);

            // NonlinearSolve2 takes each sample as a vector of inputs, so each x is wrapped in a
            // one-element vector.
            Vector[] points = new Vector[LineX.Dim];
            for (int i = 0; i < points.Length; i++) points[i] = V(LineX[i]);
            Vector gauss2 = V(0, 0).NonlinearSolve2(new NonlinearFit2((x, p) => p[0] + p[1] * x[0]), points, LineY, ref converged);
            Assert.Equal(2.0, gauss2[1], 6);

            // The simplex starts at (0.5, 1.5) and is checked only to two places, looser than the
            // other fits.
            Vector simplex = V(0.5, 1.5).NelderMeadSolve(new NelderMeadFit(Line), V(0.1, 0.1), LineX, LineY, ref converged);
            Assert.Equal(1.0, simplex[0], 2);
            Assert.Equal(2.0, simplex[1], 2);

            Matrix limits = new Matrix("[0 2;1 3]");
            // The two rows of limits bracket the intercept 1 and the slope 2; with 20000 random
            // draws, precision 0 asks only that each result rounds to the right whole number.
            Vector random = Vector.MonteCarloSolve(new MonteCarloFit(Line), limits, LineX, LineY, 20000);
            Assert.Equal(1.0, random[0], 0);
            Assert.Equal(2.0, random[1], 0);
        }

        [Fact]
        public void ComplexArithmeticAndFft()
        {
            Complex a = new Complex(1, 2), b = new Complex(3, -1);
            // (1+2i)(3−i) = 3 − i + 6i − 2i² = 5 + 5i.
            Complex product = a * b;
            Assert.Equal(5.0, product.Real, 12);
            Assert.Equal(5.0, product.Imaginary, 12);
            // Dividing by b must give a back.
            Complex quotient = product / b;
            Assert.Equal(1.0, quotient.Real, 12);
            Assert.Equal(2.0, quotient.Imaginary, 12);

            ComplexVector v = new ComplexVector(4);
            for (int i = 0; i < 4; i++) v[i] = new Complex(i + 1, 0);
            ComplexVector f = v.Fft();
            // The transform of 1, 2, 3, 4: 10, -2+2i, -2, -2-2i.
            Assert.Equal(10.0, f[0].Real, 9);
            Assert.Equal(-2.0, f[1].Real, 9);
            Assert.Equal(2.0, f[1].Imaginary, 9);
            // Ifft undoes the transform, giving back 3 at index 2 with no imaginary part.
            ComplexVector back = f.Ifft();
            Assert.Equal(3.0, back[2].Real, 9);
            Assert.Equal(0.0, back[2].Imaginary, 9);

            // Values equal within the tolerance hash alike, and any value can be hashed.
            HashSet<Complex> set = new HashSet<Complex> { new Complex(0.5, 0), new Complex(3e10, double.NaN) };
            // 1e-15 away from 0.5, yet still hashed and compared as equal.
            Assert.Contains(new Complex(0.5 + 1e-15, 0), set);
        }

        private static void AssertSame(Matrix expected, Matrix actual)
        {
            for (int i = 0; i < expected.Nrows; i++)
                for (int j = 0; j < expected.Ncols; j++)
                    Assert.Equal(expected[i, j], actual[i, j], 9);
        }

        [Fact]
        public void QrLuHessenbergAndSchurReassembleTheMatrix()
        {
            Matrix a = new Matrix("[4 3 2;2 1 3;3 2 1]");
            Matrix q = new Matrix(3, 3), r = new Matrix(3, 3);
            a.QRDecomposition(q, r);
            AssertSame(a, q * r);
            // r is upper triangular.
            Assert.Equal(0.0, r[2, 0], 9);

            Matrix l = new Matrix(3, 3), u = new Matrix(3, 3), p = new Matrix(3, 3);
            a.LUDecomposition(l, u, p);
            // p a = l u, with p the row permutation.
            AssertSame(p * a, l * u);
            // u is upper triangular.
            Assert.Equal(0.0, u[1, 0], 9);

            // h is a copy reduced in place, and hq starts as the identity.
            Matrix h = new Matrix(a);
            Matrix hq = Matrix.Identity(3);
            h.HessenbergReduction(hq);
            Assert.True(h.IsHessenberg());

            Matrix s = new Matrix("[2 1 0;1 3 1;0 1 4]");
            Matrix sq = Matrix.Identity(3), t = new Matrix(3, 3);
            // s is symmetric, so its real Schur form t is diagonal and s = q t qᵀ.
            Assert.Equal(1, s.RealSchurDecomposition(sq, t));
            AssertSame(s, sq * t * sq.Transpose());
        }

        [Fact]
        public void StatisticsConvolutionPolynomialAndBezier()
        {
            // The eight values sum to 40.
            Vector v = V(2, 4, 4, 4, 5, 5, 7, 9);
            Assert.Equal(5.0, v.Mean, 12);
            // Full convolution has 3 + 3 − 1 = 5 terms: 0, 1, 0.5 + 2, 1 + 3 and 1.5.
            Vector convolution = V(1, 2, 3).Convolution(V(0, 1, 0.5));
            Assert.Equal(new[] { 0.0, 1, 2.5, 4, 1.5 }, Enumerable.Range(0, 5).Select(i => convolution[i]));
            // 1 + 2x + 3x^2 at 2.
            Assert.Equal(17.0, V(1, 2, 3).Polynomial(2.0), 12);
            // A quadratic Bezier curve from (0,0,0) through (1,2,0) to (2,0,0) is at (1,1,0) halfway.
            Vector mid = new Matrix("[0 0 0;1 2 0;2 0 0]").BezierCurve(0.5);
            // At t = 0.5 the Bernstein weights are 1/4, 1/2, 1/4, so x = 0.5 + 0.5 = 1 and y =
            // 2·0.5 = 1.
            Assert.Equal(1.0, mid[0], 12);
            Assert.Equal(1.0, mid[1], 12);
        }

        [Fact]
        public void ComplexLevenbergMarquardtFitsALine()
        {
            // y = a + b x with complex a = 1 + i and b = 2 - i.
            ComplexVector x = new ComplexVector(4), y = new ComplexVector(4);
            for (int i = 0; i < 4; i++)
            {
                x[i] = new Complex(i, 0);
                // (1 + i) + (2 − i)·i gives real part 1 + 2i and imaginary part 1 − i.
                y[i] = new Complex(1 + 2 * i, 1 - i);
            }
            // The model evaluates p0 + p1·x for each sample.
            ComplexNonlinearFit line = (xs, p) =>
            {
                ComplexVector f = new ComplexVector(xs.Dim);
                for (int i = 0; i < xs.Dim; i++) f[i] = p[0] + p[1] * xs[i];
                return f;
            };
            int converged = 0;
            // The vector the method is called on is the starting guess for the two parameters.
            ComplexVector fit = new ComplexVector(2).NonlinearSolve(line, x, y, ref converged);
            Assert.Equal(1.0, fit[0].Real, 6);
            Assert.Equal(1.0, fit[0].Imaginary, 6);
            Assert.Equal(2.0, fit[1].Real, 6);
            Assert.Equal(-1.0, fit[1].Imaginary, 6);
        }
    }
}

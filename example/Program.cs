using System;
using DrabeNo;

namespace DrabeNoExample
{
    /// <summary>
    /// A short tour of the DrabeNo library: a linear system solved, and a straight line fitted to
    /// a few measured points.
    /// </summary>
    static class Program
    {
        // The model fitted below: y = intercept + slope * x, with parameters [intercept; slope].
        static Vector Line(Vector x, Vector parameters)
        {
            Vector y = new Vector(x.Dim);
            for (int i = 0; i < x.Dim; i++)
                y[i] = parameters[0] + parameters[1] * x[i];
            return y;
        }

        static void Main()
        {
            // 4x + y = 1 and 2x + 3y = 2.
            Matrix a = new Matrix("[4 1;2 3]");
            Vector b = new Vector("[1;2]");
            int converged = 0;
            Vector x = a.SVDSolve(b, ref converged);
            Console.WriteLine("Solution of A x = b: x = {0:F4}, y = {1:F4}", x[0], x[1]);
            Console.WriteLine("Determinant of A: {0:F4}", a.Determinant(ref converged));

            // Points that lie near the line y = 1 + 2x.
            Vector xs = new Vector("[0;1;2;3;4]");
            Vector ys = new Vector("[1.1;2.9;5.2;6.9;9.1]");
            Vector fit = new Vector("[0;0]").NonlinearSolve(Line, xs, ys, ref converged);
            Console.WriteLine("Fitted line: y = {0:F4} + {1:F4} x", fit[0], fit[1]);
        }
    }
}

/*
 * Graph wraps a GraphForm window that is created and shown as soon as a Graph is constructed, and
 * it forwards plotting, labelling, axis and sizing calls to that window. Three flags record which
 * kind of content has been added: line series, contours or histograms. Each Plot and Histogram
 * overload first rejects the call if a conflicting flag is already set, then sets its own flag and
 * forwards to the form. No method resets the flags, Cls included, so a Graph stays bound to the
 * first kind it plotted. Dispose closes the window.
 */
using System;
using System.Windows.Forms;

namespace DrabeNo
{
    public class Graph : IDisposable
    {
        /// <summary>
        /// Owned window. It is created in the constructor and closed only by Dispose(true).
        /// </summary>
        private GraphForm m_graph;
        /// <summary>
        /// These three flags are never cleared. Once one is set, overloads of the other two kinds
        /// throw for the life of this Graph; further calls of the same kind are still allowed.
        /// </summary>
        private bool m_vectorPlot;
        private bool m_matrixPlot;
        private bool m_histogramPlot;
      
        /// <summary>
        /// The window is shown immediately, before any data is added, so it appears empty until the
        /// first Plot, Histogram or Video call.
        /// </summary>
        public Graph()
        {
            m_matrixPlot = false;
            m_vectorPlot = false;
            m_histogramPlot = false;
            m_graph = new GraphForm();
            m_graph.Show();
        }
        /// <summary>
        /// Only the disposing path closes the form. With false nothing happens, so the window is
        /// not touched from a finalizer path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_graph.Close();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Video neither checks nor sets the flags, so it can be combined with any plot kind.
        /// </summary>
        public void Video(Vector v, Vector t)
        {
            m_graph.AddVideoSeries(v, t);
        }
        public void Plot(Vector v)
        {
            // The kind check comes before the flag is set, so a rejected call leaves this Graph's
            // state unchanged.
            if (m_matrixPlot || m_histogramPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix or histogram and a vector together");
            else
            {
                m_vectorPlot = true;
                m_graph.AddSeries(v);
            }
        }
        public void Plot(Vector v, string colour, string style, int weight)
        {
            if (m_matrixPlot || m_histogramPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix or histogram and a vector together");
            else
            {
                m_vectorPlot = true;
                // Weight is clamped into 1..10 before forwarding. For example 0 becomes 1, 15
                // becomes 10, and 4 passes through unchanged.
                if (weight <= 1) weight = 1;
                if (weight >= 10) weight = 10;
                m_graph.AddSeries(v,colour,style,weight);
            }
        }
        /// <summary>
        /// The Matrix overloads add contours and are the ones that set m_matrixPlot. A later
        /// AddLegend call is refused once this flag is set.
        /// </summary>
        public void Plot(Matrix m)
        {
            if (m_vectorPlot || m_histogramPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            else
            {
                m_matrixPlot = true;
                m_graph.AddContours(m);
            }
        }
        public void Plot(Matrix m, Vector v)
        {
            if (m_vectorPlot || m_histogramPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            else
            {
                // Validation runs before m_matrixPlot is set. A non-monotonic levels vector
                // therefore throws without committing this Graph to contour plots.
                if (!v.IsMonotonic()) throw new InvalidOperationException("The contour levels vector must be monotonic increasing");
                m_matrixPlot = true;
                m_graph.AddContours(m, v);
            }
        }
        public void Plot(Matrix m, Vector x, Vector y)
        {
            if (m_vectorPlot || m_histogramPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            else
            {
                // Both axis vectors must pass IsMonotonic. If either fails, the call throws before
                // the flag is set.
                if ((!x.IsMonotonic()) || (!y.IsMonotonic()))
                    throw new InvalidOperationException("X and Y vectors must be monotonic increasing");
                m_matrixPlot = true;
                m_graph.AddContours(m, x, y);
            }
        }
        public void Plot(Matrix m, Vector x, Vector y, Vector v)
        {
            if (m_vectorPlot || m_histogramPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            else
            {
                if ((!x.IsMonotonic()) || (!y.IsMonotonic()))
                    throw new InvalidOperationException("X and Y vectors must be monotonic increasing");
                // The levels are checked only after both axes pass, so an invalid axis is reported
                // first when both are wrong.
                if (!v.IsMonotonic())
                    throw new InvalidOperationException("The contour levels vector must be monotonic increasing");
                m_matrixPlot = true;
                m_graph.AddContours(m, x, y, v);
            }
        }
        /// <summary>
        /// Same as Plot(m, "Line", nc): the contour style defaults to "Line" with nc contours.
        /// </summary>
        public void Plot(Matrix m, int nc)
        {
            if (m_vectorPlot || m_histogramPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            else
            {
                m_matrixPlot = true;
                m_graph.AddContours(m, "Line", nc);
            }
        }
        public void Plot(Matrix m, string style, int nc)
        {
            if (m_vectorPlot || m_histogramPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            else
            {
                m_matrixPlot = true;
                m_graph.AddContours(m, style, nc);
            }
        }
        public void Plot(Matrix m, Vector x, Vector y, int nc)
        {
            // The block after the throw runs only when neither conflicting flag is set, matching
            // the else branches of the other overloads.
            if (m_vectorPlot || m_histogramPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            {
                if ((!x.IsMonotonic()) || (!y.IsMonotonic()))
                    throw new InvalidOperationException("X and Y vectors must be monotonic increasing");
                m_matrixPlot = true;
                m_graph.AddContours(m, x, y, nc);
            }
        }
        public void Plot(Vector x, Vector y)
        {
            if (m_matrixPlot || m_histogramPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix or histogram and a vector together");
            else
            {
                // Unequal lengths are rejected, so every x has a matching y, before the window
                // is kept for vector plots.
                if (x.Dim != y.Dim)
                    throw new InvalidOperationException("Vectors to plot must be of the same length");
                m_vectorPlot = true;
                m_graph.AddSeries(x, y);
            }
        }
        public void Plot(Vector x, Vector y, string colour, string style, int weight)
        {
            if (m_matrixPlot || m_histogramPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix or histogram and a vector together");
            else
            {
                if (x.Dim != y.Dim)
                    throw new InvalidOperationException("Vectors to plot must be of the same length");
                m_vectorPlot = true;
                // Same 1..10 clamp as the single-vector overload: 12 becomes 10, and -3 becomes 1.
                if (weight <= 1) weight = 1;
                if (weight >= 10) weight = 10;
                m_graph.AddSeries(x, y, colour, style, weight);
            }
        }
        /// <summary>
        /// The histogram overloads differ only in how bins are given (default, a count N, or a bins
        /// vector). All of them share the same exclusion with vectors and matrices.
        /// </summary>
        public void Histogram(Vector hist)
        {
            if (m_matrixPlot || m_vectorPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix or vector and a histogram together");
            else
            {
                m_histogramPlot = true;
                m_graph.AddHistogram(hist);
            }
        }
        public void Histogram(Vector hist, int N)
        {
            if (m_matrixPlot || m_vectorPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix or vector and a histogram together");
            else
            {
                m_histogramPlot = true;
                m_graph.AddHistogram(hist, N);
            }
        }
        public void Histogram(Vector hist, Vector bins)
        {
            if (m_matrixPlot || m_vectorPlot)
                throw new InvalidOperationException("It is not possible to graph a matrix or vector and a histogram together");
            else
            {
                m_histogramPlot = true;
                m_graph.AddHistogram(hist, bins);
            }
        }
        public void AddTitle(string title)
        {
            m_graph.AddTitle(title);
        }
        public void AddXLabel(string xLabel)
        {
            m_graph.AddXLabel(xLabel);
        }
        public void AddYLabel(string yLabel)
        {
            m_graph.AddYLabel(yLabel);
        }
        /// <summary>
        /// A legend is refused only for contour plots. It is accepted before anything is plotted
        /// and with vector series or histograms.
        /// </summary>
        public void AddLegend(string legend)
        {
            if (m_matrixPlot)
                throw new InvalidOperationException("It is not possible to add a legend to a contour plot");
            else
                m_graph.AddLegend(legend);
        }
        public void AddXLimits(double left, double right)
        {
            m_graph.AddXLimits(left, right);
        }
        public void AddYLimits(double bottom, double top)
        {
            m_graph.AddYLimits(bottom, top);
        }
        public void AddXInterval(double interval)
        {
            m_graph.AddXInterval(interval);
        }
        public void AddYInterval(double interval)
        {
            m_graph.AddYInterval(interval);
        }
        public void AddAnnotation(double x, double y, string annotation)
        {
            m_graph.AddAnnotation(x, y, annotation);
        }
        /// <summary>
        /// Only the window's content is cleared. The kind flags remain, so after Cls this Graph
        /// still accepts only the kind it plotted before.
        /// </summary>
        public void Cls()
        {
            m_graph.Clear();
        }
        public void Fill(bool fill)
        {
            m_graph.Fill(fill);
        }
        /// <summary>
        /// Sets the outer size of the window, height first and then width.
        /// </summary>
        public void Size(int width, int height)
        {
            m_graph.Height = height;
            m_graph.Width = width;
        }
    }
}

/*
 * Graph3D opens a Graph3DForm when constructed and passes every call straight to it, holding no
 * state of its own. Its properties read and write the form's values, and Dispose(true) closes the
 * form. Unlike Graph, it does no checking: vectors, limits and colours go to the form unvalidated.
 */
using System;
using System.Windows.Forms;

namespace DrabeNo
{
    public class Graph3D : IDisposable
    {
        /// <summary>
        /// Owned 3-D window. It is shown in the constructor and closed by Dispose(true).
        /// </summary>
        private Graph3DForm m_graph;
        public Graph3D()
        {
            m_graph = new Graph3DForm();
            m_graph.Show();
        }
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

        public void Cls()
        {
            m_graph.Clear();
        }
        public void AddXAxisLimits(double XMin, double XMax)
        {
            m_graph.AddXAxisLimits(XMin, XMax);
        }
        public void AddYAxisLimits(double YMin, double YMax)
        {
            m_graph.AddYAxisLimits(YMin, YMax);
        }
        public void AddZAxisLimits(double ZMin, double ZMax)
        {
            m_graph.AddZAxisLimits(ZMin, ZMax);
        }
        /// <summary>
        /// This overload forwards a fourth vector s and plots with per-point strength; the overload
        /// below takes one colour for every point.
        /// </summary>
        public void Plot(Vector x, Vector y, Vector z, Vector s)
        {
            m_graph.Plot(x, y, z, s);
        }
        public void Plot(Vector x, Vector y, Vector z, System.Drawing.Color col)
        {
            m_graph.Plot(x, y, z, col);
        }
        public void BackgroundColour(System.Drawing.Color backgroundColour)
        {
            m_graph.SetBackgroundColour(backgroundColour);
        }
        /// <summary>
        /// This property and the two below read back the form's own stored copy, not the chart's.
        /// </summary>
        public bool drawGrid
        {
            set { m_graph.drawGrid = value; }
            get { return m_graph.drawGrid; }
        }
        public bool drawAxes
        {
            set { m_graph.drawAxes = value; }
            get { return m_graph.drawAxes; }
        }
        public int numberOfTicks
        {
            set { m_graph.numberOfTicks = value; }
            get{return m_graph.numberOfTicks;}
        }

    }
}

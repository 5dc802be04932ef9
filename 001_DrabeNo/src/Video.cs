using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DrabeNo
{
    /// <summary>
    /// Drives a VideoForm in one of two modes for its whole life: replay of recorded series or
    /// matrices, or real-time plotting. The first call that picks a mode sets flags that are never
    /// cleared, so later calls for the other mode throw InvalidOperationException.
    /// </summary>
    public class Video : IDisposable
    {
        private VideoForm m_video;
        private bool m_realtimePlot, m_realtimePoint, m_realtimeSeries;
        /// <summary>
        /// Within replay, series playback and matrix playback exclude each other. Within real time,
        /// point plotting excludes series and matrix plotting.
        /// </summary>
        private bool m_replayPlot, m_replaySeries,m_replayMatrix;
        /// <summary>
        /// Filled by AddSeries and AddMatrix and read only when a replay starts.
        /// </summary>
        private List<Vector> m_SeriesToPlay;
        private List<Matrix> m_MatrixToPlay;

        public Video ()
        {
            m_SeriesToPlay = new List<Vector>();
            m_MatrixToPlay = new List<Matrix>();
            m_realtimePlot = false;
            m_replayPlot = false;
            m_replaySeries = false;
            m_replayMatrix = false;
            m_realtimePoint = false;
            m_realtimeSeries = false;

            // The form is shown as soon as the wrapper is built, before any data is added.
            m_video = new VideoForm();
            m_video.Show();
        }

        // Dispose of the video form and resources
        protected virtual void Dispose(bool disposing)
        {
            // Closing the shown form releases it. There is no finalizer, so only the disposing
            // path does any work.
            if (disposing)
            {
                //Dispose of video form
                m_video.Close();
            }
        }
        
        //*************************************************************************
        // Functions to implement the IDispose interface
        //*************************************************************************
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        //*************************************************************************
        // Functions to add parameters to the plot
        //*************************************************************************
        public void AddTitle (string title)
        {
            m_video.AddTitle(title);
        }
        public void AddXLabel (string xLabel)
        {
            m_video.AddXLabel(xLabel);
        }
        public void AddYLabel (string yLabel)
        {
            m_video.AddYLabel(yLabel);
        }
        public void AddSeries (Vector v)
        {
            m_SeriesToPlay.Add(v);
        }

        public void AddMatrix(Matrix m)
        {
            m_MatrixToPlay.Add(m);
        }
        public void AddXLimits (double left, double right)
        {
            m_video.AddXLimits (left, right);
        }
        public void AddYLimits (double bottom, double top)
        {
            m_video.AddYLimits (bottom, top);
        }
        public void AddXInterval (double interval)
        {
            m_video.AddXInterval (interval);
        }
        public void AddYInterval (double interval)
        {
            m_video.AddYInterval (interval);
        }
        // Set the contrast for kernel values that are RGB
        public void SetContrast (byte contrast)
        {
            if (contrast < 0)
                throw new InvalidOperationException("Negative contrast values are not permitted");

            m_video.SetContrast (contrast);
        }
        // Set the background colour
        public void SetBackgroundColour(string colour)
        {
            m_video.SetBackgroundColour(colour);
        }
        // Add series legend
        public void AddLegend(string legend)
        {
            m_video.AddLegend(legend);
        }

        // Add a text string annotation at a specified (x, y) coordinate
        public void AddAnnotation(double x, double y, string annotation)
        {
            m_video.AddAnnotation(x, y, annotation);
        }

        // Add a text string annotation at a specified (x, y) coordinate in a specified colour
        public void AddAnnotation(double x, double y, string annotation, string colour)
        {
            m_video.AddAnnotation(x, y, annotation, colour);
        }

        // Clear video plot
        public void Cls()
        {
            m_video.Clear();
        }

        /// <summary>
        /// Toggle the video legend display on and off
        /// </summary>
        /// <param name="display">boolean to switch the legends on and off</param>
        public void DisplayLegends(bool display)
        {
            if (display)
                m_video.DisplayLegends(true);
            else
                m_video.DisplayLegends(false);
        }

        //*************************************************************************
        // Function to replay a segment of video
        //*************************************************************************
        public void PlayVideo(Vector t)
        {
            // Every queued series needs one value per time sample, so with t of dimension 100 each
            // series must have dimension 100. With no series queued the check passes.
            bool success = true;

            for (int i = 0; i < m_SeriesToPlay.Count; i++)
            {
                if(t.Dim != m_SeriesToPlay[i].Dim)
                {
                    success = false;
                    break;
                }
            }

            if (success)
            {
                // Real time is checked first and m_replayPlot is then latched, which keeps replay
                // and real time exclusive for the life of this object.
                if (m_realtimePlot == false)
                {
                    m_replayPlot = true;
                    if (m_replayMatrix == false)
                    {
                        m_replaySeries = true;
                        Realtime_form_configure(false);
                        m_video.AddVideoSeries(m_SeriesToPlay, t);
                    }
                    else
                    {
                        // Have attempted to incorrectly combine a series plot with a matrix plot
                        throw new InvalidOperationException("It is not possible to combine a series replay with a matrix replay");
                    }
                }
                else
                {
                    // Have attempted to incorrectly combine a static plot with a real time plot
                    throw new InvalidOperationException("It is not possible to combine a real time plot with a static replay");
                }
            }
            else
            {
                //Not all vectors that were requested were of equal dimension
                throw new InvalidOperationException("All vectors to play must have the same dimension as the time vector");
            }
        }

        //*************************************************************************
        // Function to replay a matrix video
        //*************************************************************************
        public void PlayMatrixVideo(Vector t)
        {
            bool success = true;

            // One matrix per time sample: a t of dimension 50 needs exactly 50 matrices queued
            // with AddMatrix.
            if (t.Dim != m_MatrixToPlay.Count)
            {
                success = false;
            }

            if (success)
            {
                if (m_realtimePlot == false)
                {
                    m_replayPlot = true;
                    if (m_replaySeries == false)
                    {
                        m_replayMatrix = true;
                        Realtime_form_configure(false);
                        m_video.AddMatrixToPlay(m_MatrixToPlay, t);
                    }
                    else
                    {
                        // Have attempted to incorrectly combine a series plot with a matrix plot
                        throw new InvalidOperationException("It is not possible to combine a series replay with a matrix replay");
                    }
                }
                else
                {
                    // Have attempted to incorrectly combine a static plot with a real time plot
                    throw new InvalidOperationException("It is not possible to combine a real time plot with a static replay");
                }
            }
            else
            {
                // The number of matrices differs from the dimension of the time vector
                throw new InvalidOperationException("The numbr of matrices must be the same as the dimension as the time vector");
            }
        }

        //*************************************************************************
        // Functions to play in real time.
        //*************************************************************************
        public void AddRealTimePoint(int index, double pt, double t)
        {
            // The first real-time call latches real-time mode. The playback controls are hidden
            // again on every call.
            if (m_replayPlot == false)
            {
                m_realtimePlot = true;
                if (m_realtimeSeries == false)
                {
                    m_realtimePoint = true;
                    Realtime_form_configure(true);
                    m_video.AddRealTimePoint(index, pt, t);
                }
                else
                {
                    throw new InvalidOperationException("It is not possible to combine a real time point plot with a real time series plot");
                }
            }
            else
            {
                // Have attempted to incorrectly combine a static plot with a real time plot
                throw new InvalidOperationException("It is not possible to combine a real time plot with a static replay");
            }
        }

        public void AddRealTimeSeries(int index, Vector x, Vector y)
        {
            if (m_replayPlot == false)
            {
                m_realtimePlot = true;
                if (m_realtimePoint == false)
                {
                    m_realtimeSeries = true;
                    Realtime_form_configure(true);
                    // A null x or y is skipped without error, but the mode flags above are still
                    // set.
                    if (m_video != null && x != null && y != null)
                        m_video.AddRealTimeSeries(index, x, y);
                }
                else
                {
                    throw new InvalidOperationException("It is not possible to combine a real time point plot with a real time series plot");
                }
            }
            else
            {
                // Have attempted to incorrectly combine a static plot with a real time plot
                throw new InvalidOperationException("It is not possible to combine a real time plot with a static replay");
            }
        }

        /// <summary>
        /// Follows the same mode rules as the shorter overload; colour, style and weight are passed
        /// through unchecked.
        /// </summary>
        public void AddRealTimeSeries(int index, Vector x, Vector y, string color, string style, int weight)
        {
            if (m_replayPlot == false)
            {
                m_realtimePlot = true;
                if (m_realtimePoint == false)
                {
                    m_realtimeSeries = true;
                    Realtime_form_configure(true);
                    if (m_video != null && x != null && y != null)
                        m_video.AddRealTimeSeries(index,x,y,color,style,weight);
                }
                else
                {
                    throw new InvalidOperationException("It is not possible to combine a real time point plot with a real time series plot");
                }
            }
            else
            {
                // Have attempted to incorrectly combine a static plot with a real time plot
                throw new InvalidOperationException("It is not possible to combine a real time plot with a static replay");
            }
        }

        /// <summary>
        /// A real-time matrix sets the series flag, so it can be mixed with AddRealTimeSeries but
        /// not with AddRealTimePoint.
        /// </summary>
        public void AddRealTimeMatrix(Matrix m)
        {
            if (m_replayPlot == false)
            {
                m_realtimePlot = true;
                if (m_realtimePoint == false)
                {
                    m_realtimeSeries = true;
                    Realtime_form_configure(true);
                    m_video.AddRealTimeMatrix(m);
                }
                else
                {
                    throw new InvalidOperationException("It is not possible to combine a real time point plot with a real time series plot");
                }
            }
            else
            {
                // Have attempted to incorrectly combine a static plot with a real time plot
                throw new InvalidOperationException("It is not possible to combine a real time plot with a static replay");
            }
        }

        /// <summary>
        /// Passes straight to the form with no mode checks, no flags set and no change to the
        /// controls.
        /// </summary>
        public void AddRealTimeSeries2(int index, Vector x, Vector y)
        {
            m_video.AddRealTimeSeries2(index, x, y);
        }

        //*************************************************************************
        // Function to configure the form for realtime or video replay.
        // When true, system is configured for realltime and plot controls are
        // switched off.
        //*************************************************************************
        private void Realtime_form_configure(bool realTime)
        {
            // Real time hides the progress bar and the transport buttons; replay shows them.
            if (realTime)
            {
                m_video.barProgress.Visible = false;
                m_video.btnFastForward.Visible = false;
                m_video.btnFastReverse.Visible = false;
                m_video.btnPause.Visible = false;
                m_video.btnPlay.Visible = false;
                m_video.btnStop.Visible = false;
                m_video.btnToEnd.Visible = false;
                m_video.btnToStart.Visible = false;
            }
            else
            {
                m_video.barProgress.Visible = true;
                m_video.btnFastForward.Visible = true;
                m_video.btnFastReverse.Visible = true;
                m_video.btnPause.Visible = true;
                m_video.btnPlay.Visible = true;
                m_video.btnStop.Visible = true;
                m_video.btnToEnd.Visible = true;
                m_video.btnToStart.Visible = true;
            }
        }

    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DrabeNo.Tests
{
    /// <summary>
    /// Drives the real forms under Xvfb: lets them process their messages, finds their controls
    /// and answers the modal boxes they open from a timer.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// A vector of the given values.
        /// </summary>
        public static Vector V(params double[] values)
        {
            Vector v = new Vector(values.Length);
            for (int i = 0; i < values.Length; i++) v[i] = values[i];
            return v;
        }

        /// <summary>
        /// Runs action with the current culture set to German, whose decimal separator is a comma.
        /// </summary>
        public static void InGerman(Action action)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                action();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        public static void Pump(int milliseconds = 100)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (DateTime.Now < end);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static T OpenForm<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Runs action while a timer hands every modal form it opens to onModal; a message box is
        /// closed and its text kept. Returns the texts of the message boxes, in order.
        /// </summary>
        public static List<string> Modal(Action action, Action<Form> onModal = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!form.Visible || !seen.Add(form))
                        continue;
                    if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                    {
                        texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.Close();
                    }
                    else if (form.Modal && onModal != null)
                    {
                        onModal(form);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>
        /// Answers Mono's open or save file dialog with the given path.
        /// </summary>
        public static void ChooseFile(Form dialog, string path)
        {
            List<Control> controls = new List<Control>();
            Stack<Control> open = new Stack<Control>(new[] { (Control)dialog });
            while (open.Count > 0)
            {
                Control c = open.Pop();
                controls.Add(c);
                foreach (Control child in c.Controls) open.Push(child);
            }
            controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        }

        /// <summary>
        /// The text of the one message box that action shows.
        /// </summary>
        public static string Message(Action action)
        {
            return Modal(action).Single();
        }
    }
}

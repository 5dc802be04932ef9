/*
 * Holds a piece of text together with the x and y position it belongs at; the constructor sets all
 * three and each property reads or replaces one without checks.
 */
namespace DrabeNo
{
    public class Annotation
    {
        double m_Xcoord;
        double m_Ycoord;
        string m_Text;

        /// <summary>
        /// Stores the arguments as given, with no range or null checks, so a null text is kept.
        /// </summary>
        public Annotation(double x, double y, string inputString)
        {
            m_Xcoord = x;
            m_Ycoord = y;
            m_Text = inputString;
        }

        public double XCoordinate 
        {
            get { return m_Xcoord; }
            set { m_Xcoord = value; }
        }

        public double YCoordinate 
        {
            get { return m_Ycoord; }
            set { m_Ycoord = value; }
        }

        public string Text 
        {
            get { return m_Text; }
            set { m_Text = value; }
        }



    }
}

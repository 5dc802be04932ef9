/*
 * Pairs a text label with a colour, each read and replaced through a property.
 */
namespace DrabeNo
{
    public class Legend
    {
        string m_Text;
        /// <summary>
        /// Stays the default Color value until Colour is set, because the constructor assigns only
        /// the text.
        /// </summary>
        System.Drawing.Color m_color;
        public Legend(string str)
        {
            m_Text = str;
        }
        public string Text 
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
        public System.Drawing.Color Colour
        {
            get { return m_color;}
            set { m_color = value; }
        }
    }

}

using Matrix;
using System.Windows.Forms;
using System.Xml.Serialization;
using Label = AccountancySoftware.Labels;
using Strings = AccountancySoftware.Strings;

namespace AccountancySoftware
{
    public partial class FrontPage : Form
    {
        /// <summary>
        /// One language entry; the .NET culture code and the Google code are stored separately
        /// because the two can differ.
        /// </summary>
        private class cultureNames
        {
            public string Name { get; set; }
            public string Country { get; set; }
            public string MSCultureCode { get; set; }
            public string GoogleCultureCode { get; set; }
        }
    }
}

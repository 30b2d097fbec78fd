/*
 * Holds one pair of name and value strings, exposed to COM through its interface; Invoice collects
 * these as its EFT bank entries.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace AccountingReportingLib.Kernal.DataLayer
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("EAC02366-1F76-4EAE-9F2A-A200A4807E9F")]
    public class NameValue : INameValue
    {
        private string _name;
        private string _value;
        /// <summary>
        /// COM activation needs a public parameterless constructor; Name and Value stay null until
        /// set.
        /// </summary>
        public NameValue()
        {

        }

        public NameValue(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
    }
}

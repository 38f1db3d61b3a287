/*
 * Holds a postal address as four strings, built from separate parts or parsed from one
 * comma-separated string, and formats them back into one line.
 */
using System;


namespace Zaltenor.MV.Ribbon
{
    public class Address
    {
        private string address;
        private string state = string.Empty;
        private string city = string.Empty;
        private string zip;

        public Address() : this(string.Empty)
        {
        }

        public Address(string address, string city, string state, string zip)
        {
            this.address = address;
            this.city = city;
            this.state = state;
            this.zip = zip;
        }

        /// <summary>
        /// Parsing expects "street, city, state zip": the first two characters of the third part
        /// become the state and everything from index 3 the zip, so "A, B, CD 999" yields "A", "B",
        /// "CD" and "999". Fewer than three parts, or a third part that is too short, throws inside
        /// the try; the exception is swallowed and the fields set before the failure are kept. A
        /// null or empty string leaves address and zip null, and state and city empty.
        /// </summary>
        internal Address(string addressString)
        {
            // 123 ABC Street, somewhere, FL 12345
            if (string.IsNullOrEmpty(addressString))
                return;

            try
            {
                string[] strs = addressString.Split(',');

                this.address = strs[0].Trim();
                this.city = strs[1].Trim();

                this.state = strs[2].Trim().Substring(0, 2);
                string stateZip = strs[2].Trim();
                this.zip = stateZip.Substring(3, stateZip.Length - 3);
            }
            catch
            {
            }
        }

        #region public properties

        public string AddressLine
        {
            get { return this.address; }
            set { this.address = value; }
        }

        public string State
        {
            get { return this.state; }
            set { this.state = value; }
        }

        public string City
        {
            get { return this.city; }
            set { this.city = value; }
        }

        public string Zip
        {
            get { return this.zip; }
            set { this.zip = value; }
        }

        #endregion

        public override string ToString()
        {
            return string.Format("{0}{1}{2} {3}", GetFormatString(this.AddressLine)
                , GetFormatString(this.City), GetFormatString(this.State), this.Zip);
        }

        /// <summary>
        /// Empty parts are left out; each non-empty part is followed by a comma and a space.
        /// </summary>
        private string GetFormatString(string name)
        {
            if (string.IsNullOrEmpty(name))
                return string.Empty;

            return string.Format("{0}, ", name);
        }

        public void Assign(Address address)
        {
            this.address = address.AddressLine;
            this.state = address.State;
            this.city = address.City;
            this.zip = address.Zip;
        }
    }
}

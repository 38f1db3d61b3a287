/*
 * Holds one mail address as a display name, an address string and an address type. It offers a
 * display form for the UI and a comma-separated packed form. PackToString and UnpackFromString
 * mirror each other, and MailAddresses builds its list packing on them.
 */
using System;

namespace Zaltenor.Mail
{
    public class MailAddress
    {
        private string _name;
        private string _address;
        private MailAddressType _type;

        public MailAddress()
        {
            _name = null;
            _address = null;
            _type = MailAddressType.SMTP;
        }

        public MailAddress(string name, string address, MailAddressType type)
        {
            _name = name;
            _address = address;
            _type = type;
        }

        #region Properties

        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }

        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }

        public MailAddressType Type
        {
            set { _type = value; }
            get { return _type; }
        }

        #endregion

        public override string ToString()
        {
            string result;
            // Falls back to the bare address when the name is null, empty or compares equal to the
            // address, so the same text is not shown twice. If both are null the result is null.
            if ((String.IsNullOrEmpty(_name) || (_name.CompareTo(_address) == 0)))
                result = _address;
            else
            {
                result = _name;

                // Only SMTP addresses get the angle-bracket suffix. Name N with address A gives "N
                // <A>", while any other type shows just N.
                if (this.Type == MailAddressType.SMTP)
                {
                    if (!String.IsNullOrEmpty(_address))
                        result += " <" + _address + ">";
                }
            }
            return result;
        }

        public static string PackToString(string name, string address, MailAddressType type)
        {
            // Always three fields, "name,address,type", as UnpackFromString reads them. A comma
            // inside name or address adds fields.
            return name + "," + address + "," + type.ToString();
        }
        public string PackToString()
        {
            return PackToString(this.Name, this.Address, this.Type);
        }

        public static MailAddress UnpackFromString(string address)
        {
            MailAddress result;

            string[] tokens = address.Split(',');
            // Any field count other than three gives null, which MailAddresses.UnpackFromString
            // skips. An empty input splits into one token and also ends here.
            if (tokens.Length != 3)
                result = null;
            else
            {
                MailAddressType type = MailAddressType.SMTP;

                try
                {
                    // A type token that does not parse leaves the SMTP default instead of failing
                    // the whole entry.
                    type = (MailAddressType)Enum.Parse(typeof(MailAddressType), tokens[2]);
                }
                catch
                {
                }
                result = new MailAddress(tokens[0], tokens[1], type);
            }
            return result;
        }
    }
}

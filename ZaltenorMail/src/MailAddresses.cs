/*
 * Keeps an ordered list of mail addresses and turns it into text in three ways: a "; "-joined
 * display string, delimiter-joined names or SMTP addresses, and a "|"-joined packed form.
 * UnpackFromString reads the packed form back by splitting on "|" and unpacking each piece with
 * MailAddress.UnpackFromString.
 */
using System;
using System.Collections.Generic;

namespace Zaltenor.Mail
{
    public class MailAddresses : List<MailAddress>
    {
        public override string ToString()
        {
            string result = "";
            foreach (MailAddress address in this)
            {
                // The separator is added only once result holds text, so the string never starts
                // with a separator.
                if (!string.IsNullOrEmpty(result))
                    result += "; ";

                result += address.ToString();
            }
            return result;
        }

        public string PackNamesToString(string delimiter = "+")
        {
            string result = "";
            foreach (MailAddress address in this)
            {
                if (!string.IsNullOrEmpty(result))
                    result += delimiter;

                result += address.Name.ToString();
            }
            return result;
        }

        public string PackAddressesToString(string delimiter = "+")
        {
            string result = "";
            foreach (MailAddress address in this)
            {
                if (!string.IsNullOrEmpty(result))
                    result += delimiter;

                // Only SMTP entries with a non-empty address contribute text; other entries add
                // nothing of their own.
                if ((address.Type == MailAddressType.SMTP) && (!string.IsNullOrEmpty(address.Address)))
                    result += address.Address.ToString();
            }
            return result;
        }

        public string PackToString()
        {
            string result = "";
            foreach (MailAddress address in this)
            {
                if (!string.IsNullOrEmpty(result))
                    result += "|";

                result += address.PackToString();
            }
            return result;
        }
        public static MailAddresses UnpackFromString(string addresses)
        {
            MailAddresses result = new MailAddresses();

            MailAddress address;
            // Input must not be null. Pieces that do not unpack are dropped, so an empty string
            // yields an empty list rather than an error.
            string[] tokens = addresses.Split('|');
            foreach (string token in tokens)
            {
                address = MailAddress.UnpackFromString(token);
                if (address != null)
                    result.Add(address);
            }

            return result;
        }
    }
}

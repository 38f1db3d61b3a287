/*
 * Holds a serial key and a bound-info string and turns them into text in two formats. One is a
 * space-joined form for display; the other is a pipe-separated form that UnpackFromString
 * reverses. Both fields are null unless a constructor or caller sets them.
 */
#region

using System;

#endregion

namespace Zaltenor.LP
{
    /// <summary>
    /// 
    /// </summary>
    public class LicenseCredentials
    {
        /// <summary>
        /// 
        /// </summary>
        public static readonly LicenseCredentials Empty = new LicenseCredentials();
        /// <summary>
        /// 
        /// </summary>
        public string SerialKey;

        /// <summary>
        /// 
        /// </summary>
        public string BoundInfo;

        /// <summary>
        /// 
        /// </summary>
        public LicenseCredentials()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="key"></param>
        public LicenseCredentials(string key)
        {
            SerialKey = key;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="boundInfo"></param>
        public LicenseCredentials(string key, string boundInfo)
        {
            SerialKey = key;
            BoundInfo = boundInfo;            
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Empty parts are skipped: BoundInfo "B" with SerialKey "K" gives "B K", and a key
            // alone gives "K".
            string str = "";
            if (!string.IsNullOrEmpty(BoundInfo)) str += BoundInfo + " ";
            if (!string.IsNullOrEmpty(SerialKey)) str += SerialKey;
            return str;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public string PackToString()
        {
            string str = "";
            if (!string.IsNullOrEmpty(BoundInfo)) str += BoundInfo;
            // The separator is always written, even when both parts are empty, so the output
            // splits into two parts: "B" and "K" give "B|K", and empty credentials give "|".
            str += "|";
            if (!string.IsNullOrEmpty(SerialKey)) str += SerialKey;
            return str;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static LicenseCredentials UnpackFromString(string str)
        {
            LicenseCredentials res = new LicenseCredentials();
            // A null argument throws here. A part that itself contains '|' produces more than two
            // pieces, and such input is dropped below.
            string[] strList = str.Split('|');
            // Any other piece count leaves both fields null, giving empty credentials instead of
            // an error. Unpacking "|" yields two empty strings, not nulls.
            if (2 == strList.Length)
            {
                res.BoundInfo = strList[0];
                res.SerialKey = strList[1];
            }
            return res;
        }
    }
}

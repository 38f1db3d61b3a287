/*
 * Reports whether a mail's plain-text body, once CR, LF and spaces are trimmed from both ends,
 * begins with CUI or CONTROLLED. Only the first line is tested, so an empty body returns false.
 */
using System;

using System.IO;
using Zaltenor.Mail;
using System.Text.RegularExpressions;

namespace Zaltenor.Export {
    public class CUIFilter {

        public static bool ContainsCUI(MailItem mail) {
            Regex firstLineCuiRegex = new Regex(@"^(CUI|CONTROLLED)(//[^\r\n]*)?(//[^\r\n]*)?");

            // Get rid of leading/trailing whitespace in body
            string body = mail.BodyAsPlainText.Trim(new char[] { '\r', '\n', ' ' });

            StringReader bodyReader = new StringReader(body);
            String firstLine = bodyReader.ReadLine();

            if (firstLine != null) {
                Match firstLineMatch = firstLineCuiRegex.Match(firstLine);
                return firstLineMatch.Success;
            }

            return false;
        }

    }
}

/*
 * Helpers for import data: decoding base64 to a UTF-8 string, and splitting a phone string into a
 * two-digit prefix (GetDDD) and the rest of the number (GetPhone). Both phone methods use the same
 * length rules, so passing one number to each gives matching parts.
 */
using System;

namespace QUADARIO.Payroll.eSocial.Import.Util
{
    internal static class Utils
    {
        internal static string Base64Decode(string base64EncodedData)
        {
            try
            {
                var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);

                // GetString keeps a UTF-8 byte order mark as a character, and LoadXml rejects it.
                return System.Text.Encoding.UTF8.GetString(base64EncodedBytes).TrimStart('\uFEFF');
            }
            catch (Exception ex)
            {
                // A decoding failure is logged as an Alert and returns an empty string instead of
                // throwing.
                LogService.SetLineLog(ex, LogType.Alert, "Erro decoder base64");
                return string.Empty;
            }

        }

        /// <summary>
        /// A leading 0 counts as an extra prefix digit. "011987654321" (12 chars) drops three
        /// characters to give "987654321", while "1187654321" drops two to give "87654321". Inputs
        /// under 10 characters come back unchanged.
        /// </summary>
        internal static string GetPhone(string phone)
        {

            if (string.IsNullOrEmpty(phone.Trim()))
                return string.Empty;
            else if (!phone.StartsWith("0"))
            {
                if (phone.Length >= 10)
                {
                    return phone.Substring(2);
                }
                else
                {
                    return phone;
                }
            }
            else
            {
                if (phone.Length >= 11)
                {
                    return phone.Substring(3);
                }
                else
                {
                    if (phone.Length == 10)
                    {
                        return phone.Substring(2);
                    }
                    else
                    {
                        return phone;
                    }
                }
            }

        }

        /// <summary>
        /// For those same inputs this returns "11". When the length rules find no prefix, it
        /// returns an empty string.
        /// </summary>
        internal static string GetDDD(string phone)
        {
            if (!phone.StartsWith("0"))
            {
                if (phone.Length >= 10)
                {
                    return phone.Substring(0, 2);
                }

            }
            else
            {
                if (phone.Length >= 11)
                {
                    return phone.Substring(1, 2);
                }
                else if (phone.Length == 10)
                {
                    return phone.Substring(0, 2);
                }

            }

            return string.Empty;
        }
    }
}

/*
 * Helpers for an Excel add-in: a number test that ignores the current culture, lookups of
 * worksheets by name, a count of rows on the linking sheet, and a pair that turns database
 * passwords into Base64 text and back using Windows data protection. Text made by protectPassword
 * comes back through unprotectPassword only for the same Windows user.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Security.Cryptography;
using System.Text;
using Workbook = Microsoft.Office.Interop.Excel.Workbook;
using System.Windows.Forms;

namespace Excel2AccessAddIn.Utils
{
    class GeneralUtil
    {

        public static bool IsNumeric(dynamic expression)
        {
            if (expression == null)
                return false;

            double result;
            // The value is first written as invariant-culture text, so 1.5 becomes "1.5" on any
            // machine; NumberStyles.Any then also accepts signs, thousands separators and
            // exponents.
            return Double.TryParse(Convert.ToString(expression, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out result);
        }

        public static Worksheet getLinkingSheet(Workbook workbook)
        {

            Worksheet sheet = null;
            if (workbook != null)
            {
                foreach (Worksheet item in workbook.Worksheets)
                {
                    // The match is exact and case-sensitive, and the first match wins; the result
                    // is null when the workbook is null or no sheet matches.
                    if (item.Name.Equals(MasterForm.LINKING_SHEET_NAME))
                    {
                        sheet = item;
                        break;
                    }
                }
            }
            return sheet;
        }

        internal static Worksheet getWorksheetByName(Workbook workbook, string sheetName)
        {
            Worksheet sheet = null;
            foreach (Worksheet item in workbook.Worksheets)
            {
                // Both names are lower-cased, so "Data" matches "DATA"; the result is null when
                // nothing matches.
                if (item.Name.ToLower().Equals(sheetName.ToLower()))
                {
                    sheet = item;
                    break;
                }
            }
            return sheet;
        }

        internal static int getLinkingCount(Workbook wb)
        {
            int count = 0;
            try
            {
                Worksheet sheet = getLinkingSheet(wb);
                if (sheet != null)
                {
                    // One less than the used range's rows, so a used range of 4 rows gives 3.
                    count = sheet.UsedRange.Rows.Count - 1;
                }
            }
            catch { }
            return count;
        }

        /// <summary>
        /// The database password as the linking sheet keeps it: encrypted for the current Windows
        /// user, or empty where the database has none.
        /// </summary>
        internal static string protectPassword(string password)
        {
            if (string.IsNullOrEmpty(password))
                return "";
            // Only the same Windows user can unprotect the result.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// The password that protectPassword kept. An entry that is not one, such as the plain
        /// password of a sheet written before, is read as it stands.
        /// </summary>
        internal static string unprotectPassword(string stored)
        {
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            }
            catch (FormatException) { return stored; }
            catch (CryptographicException) { return stored; }
        }

    }
}

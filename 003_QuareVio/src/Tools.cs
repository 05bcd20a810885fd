using System.Globalization;
using System.Text;

namespace Global
{
    public static class Tools
    {
        /// <summary>
        /// Turns text as typed into plain ASCII: accents are dropped from their letters, and any
        /// other character outside ASCII is left out.
        /// </summary>
        public static string ConvertToAscii(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text.Normalize(NormalizationForm.FormD))
            {
                if (c < 128 && CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}

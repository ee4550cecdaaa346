using System.Globalization;
using System.Text;

namespace ud_Utilities
{
    /// <summary>
    /// Text helpers for search and tags on Vietnamese content.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Removes Vietnamese accents and keeps case: "Đường phố Hà Nội" gives "Duong pho Ha Noi".
        /// </summary>
        public static string ConvertToUnsign(string text)
        {
            StringBuilder result = new StringBuilder(text.Length);
            foreach (char c in text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    result.Append(c);
            }
            return result.Replace('đ', 'd').Replace('Đ', 'D').ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// The text as it stands in a tag link, each space a '-': "bong da, the thao" gives
        /// "bong-da,-the-thao".
        /// </summary>
        public static string ConvertToScope(string text)
        {
            return text.Replace(' ', '-');
        }
    }
}

// Stand-in for PrestaSharp's Functions class (the package is not served here): only the one
// method this library calls, written from its caller (Product.GetRewritelink).
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Bukimedia.PrestaSharp.Lib
{
    public static class Functions
    {
        /// <summary>
        /// A product name as a URL slug: lower case, æ spelt "ae" and ø "o", accents dropped,
        /// every other run of characters one '-'; "Blå Kop 2" gives "bla-kop-2".
        /// </summary>
        public static string GetLinkRewrite(string name)
        {
            var plain = new string(name.ToLowerInvariant().Replace("æ", "ae").Replace("ø", "o").Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray());
            return Regex.Replace(plain, "[^a-z0-9]+", "-").Trim('-');
        }
    }
}

namespace Extrator.Classes
{
    public class ClsTools
    {
        public static bool IsNullOrEmptyText(string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// Makes a value safe as one CSV field: wrapped in quotes, inner quotes doubled, when it
        /// holds a comma, a quote or a line break.
        /// </summary>
        public static string CsvQuote(string text)
        {
            if (text == null)
                return "";
            if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }
}

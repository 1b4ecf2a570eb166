/*
 * Splits a line into a text part and a numeric part that starts at the first digit, turning ';'
 * and '}' into spaces. Example: "  Version 12;" gives TextString "Version" and an untrimmed
 * NumericString of "12 ". A line without digits gets only a space-trimmed TextString.
 */
namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    public class StringNumeric
    {
        public string TextString { get; set; }
        public string NumericString { get; set; }

        public static StringNumeric GetStringNumeric(string line)
        {
            var toReturn = new StringNumeric {TextString = line.TrimStart(' ').TrimEnd(' ')};
            int indexOfNumber = line.IndexOfAny("0123456789".ToCharArray());
            if (indexOfNumber == -1) return toReturn;

            toReturn.TextString = line.Substring(0, indexOfNumber).Replace(';', ' ').Replace('}', ' ').TrimStart(' ').TrimEnd(' ');
            // Replace keeps the length, so indexOfNumber still points at the same digit.
            toReturn.NumericString = line.Replace(';',' ').Replace('}',' ').Substring(indexOfNumber, line.Length - indexOfNumber);

            return toReturn;
        }
    }
}

using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;

namespace zentatro
{
    /// <summary>
    /// Input masks: 9 stands for a digit, other characters are written as they are; "@!" is upper case;
    /// a mask of date letters (dd/MM/yyyy HH:mm:ss) is a date format.
    /// </summary>
    public static class Mask
    {
        /// <summary>Gives a control its mask; the page's ApplyMasks and the site script (OnMaskBlur) apply it.</summary>
        public static void SetMask(WebControl Control, string MaskText, int MaxLength, bool Numeric)
        {
            Control.Attributes["Mask"] = MaskText;
            Control.Attributes["MaskType"] = Numeric ? "NUMBER" : "TEXT";
            Control.Attributes["maxlength"] = MaxLength.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Writes Text with the mask: a NUMBER fills the mask from the right, a TEXT from the left.</summary>
        public static string ApplyMask(string Text, string MaskText, string Kind)
        {
            if (string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(MaskText)) return Text;
            if (MaskText == "@!") return Text.ToUpper(CultureInfo.CurrentCulture);
            if (MaskText.IndexOf('9') < 0)
            {
                DateTime date;
                return DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? date.ToString(MaskText, CultureInfo.CurrentCulture) : Text;
            }
            string digits = new string(Text.Where(char.IsDigit).ToArray());
            bool number = Kind == "NUMBER";
            if (number)
            {
                digits = new string(digits.Reverse().ToArray());
                MaskText = new string(MaskText.Reverse().ToArray());
            }
            StringBuilder result = new StringBuilder();
            int next = 0;
            foreach (char c in MaskText)
            {
                if (next == digits.Length) break;
                result.Append(c == '9' ? digits[next++] : c);
            }
            return number ? new string(result.ToString().Reverse().ToArray()) : result.ToString();
        }
    }
}

/*
 * Checks the VV group, which accepts "-", "/", a two-digit code from 0 to 50 or 56 to 99, or a
 * two-digit code followed by Ю.
 */
namespace PerfoDataModel.Values
{
    public class Value_01_VV : GroupValue
    {
        public override bool IsValid(out string errorMessage)
        {
            if (!base.IsValid(out errorMessage))
                return false;
            if (Value == "-" || Value == "/")
                return true;
            int i;
            if (Value.Length == 2)
            {
                if (int.TryParse(Value.Substring(0, 2), out i))
                {
                    // Among two-digit codes, only 51 to 55 are rejected.
                    if ((i >= 0 && i <= 50) || (i >= 56 && i < 99))
                        return true;
                    if (i == 99 && Value.Length == 2)
                        return true;
                }
            }
            // With Ю the allowed codes narrow to 10–50, 56–89 and 94–99, so "30Ю" passes while
            // "92Ю" gets the Ю-specific message.
            if (Value.Length == 3 && Value.Substring(2, 1) == "Ю")
            {
                if (int.TryParse(Value.Substring(0, 2), out i))
                {
                    if (!(i < 10 || i > 50) || !(i < 56 || i > 89) || !(i < 94 || i > 99))
                        return true;
                }
                errorMessage = "Признак Ю може бути тільки біля шифрів 10-50, 56-89,  94-99!";
                return false;
            }
            else
                errorMessage = "Неправильная группа VV.";
            // This is reached for any other length, or for a rejected two-digit code, with the
            // general VV message set.
            return false;
        }
    }
}

namespace PerfoDataModel.Values
{
    /// <summary>
    /// Begin time of a phenomenon, checked like Value_03_TeTeTeTe: "hhmm" or "hhmmЮ", hours 0 to
    /// 24 and minutes 0 to 60.
    /// </summary>
    internal sealed class Value_03_TbTbTbTb : GroupValue
    {
        public override bool IsValid(out string errorMessage)
        {
            if (!base.IsValid(out errorMessage))
                return false;

            if (Value.Length == 4 || (Value.Length == 5 && Value.Substring(4, 1) == "Ю"))
            {
                int intHour, intMinutes;
                if (int.TryParse(Value.Substring(0, 2), out intHour) && int.TryParse(Value.Substring(2, 2), out intMinutes))
                {
                    if (intHour >= 0 && intHour <= 24 && intMinutes >= 0 && intMinutes <= 60)
                        return true;
                }
            }

            errorMessage = "Неправильная группа tttt.";
            return false;
        }
    }
}

namespace PerfoDataModel.Values
{
    /// <summary>
    /// Dew point. Range -500 to 1100; like the other values of block =06, a lone '-' or '/' is
    /// refused.
    /// </summary>
    internal sealed class Value_06_Td : ValueNumeric
    {
        public Value_06_Td()
        {
            ErrorMessage = "Неправильная группа Td.";
            MinValue = -500;
            MaxValue = 1100;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}

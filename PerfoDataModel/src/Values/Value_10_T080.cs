namespace PerfoDataModel.Values
{
    /// <summary>
    /// Range -500 to 1100, like T120. The sign and slash settings are the ValueNumeric defaults.
    /// </summary>
    internal sealed class Value_10_T080 : ValueNumeric
    {
        public Value_10_T080()
        {
            ErrorMessage = "Неправильная группа T080.";
            MinValue = -500;
            MaxValue = 1100;
        }
    }
}

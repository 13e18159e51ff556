namespace PerfoDataModel.Values
{
    /// <summary>
    /// Range -500 to 1100, like T002 and T010. The sign and slash settings are the ValueNumeric
    /// defaults.
    /// </summary>
    internal sealed class Value_09_T005 : ValueNumeric
    {
        public Value_09_T005()
        {
            ErrorMessage = "Неправильная группа T005.";
            MinValue = -500;
            MaxValue = 1100;
        }
    }
}

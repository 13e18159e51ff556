namespace PerfoDataModel.Values
{
    /// <summary>
    /// Тмс, the third value of block =05. Range -500 to 1100; sign and slash flags keep the base
    /// defaults.
    /// </summary>
    internal sealed class Value_05_Tms : ValueNumeric
    {
        public Value_05_Tms()
        {
            ErrorMessage = "Неправильная группа Tмс.";
            MinValue = -500;
            MaxValue = 1100;
        }
    }
}

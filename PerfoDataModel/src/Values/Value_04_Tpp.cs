namespace PerfoDataModel.Values
{
    /// <summary>
    /// Range -500 to 1100, like Tпм and Tпх. The sign and slash settings are the ValueNumeric
    /// defaults.
    /// </summary>
    internal sealed class Value_04_Tpp : ValueNumeric
    {
        public Value_04_Tpp()
        {
            ErrorMessage = "Неправильная группа Tпп.";
            MinValue = -500;
            MaxValue = 1100;
        }
    }
}

/*
 * Configures ValueNumeric with range 0 to 12, slash disallowed and its own error message;
 * AllowsMinusSign keeps its default.
 */
namespace PerfoDataModel.Values
{
    /// <summary>
    /// Пояснение: a
    /// </summary>
    class Value_07_a : ValueNumeric
    {
        public Value_07_a()
            : base()
        {
            ErrorMessage = "Неправильная группа a.";
            MinValue = 0;
            MaxValue = 12;
            AllowsSlashSign = false;
        }
    }
}

/*
 * Configures ValueNumeric with range 0 to 9, minus and slash disallowed, and sets Name rather than
 * an error message.
 */
namespace PerfoDataModel.Values
{
    /// <summary>
    /// Пояснение: Хп
    /// </summary>
    class Value_13_Xp : ValueNumeric
    {
        public Value_13_Xp()
            : base()
        {
            Name = "Хп";
            MinValue = 0;
            MaxValue = 9;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}

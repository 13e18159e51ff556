/*
 * Configures ValueNumeric for Group06's third data group: range -500 to 1100, minus and slash both
 * disallowed, and its own error message.
 */
namespace PerfoDataModel.Values
{
    /// <summary>
    /// Пояснение: б
    /// </summary>
    class Value_06_b : ValueNumeric
    {
        public Value_06_b()
            : base()
        {
                ErrorMessage = "Неправильная группа б.";
                MinValue = -500;
                MaxValue = 1100;
                AllowsMinusSign = false;
                AllowsSlashSign = false;
        }
    }
}

/*
 * Configures ValueNumeric for -500 to 1100 with no slash; AllowsMinusSign keeps the ValueNumeric
 * default.
 */
namespace PerfoDataModel.Values
{
    /// <summary>
    /// Пояснение: T
    /// </summary>
    class Value_05_T : ValueNumeric
    {
        public Value_05_T()
            :base()
        {
            ErrorMessage = "Неправильная группа T.";
            MinValue = -500;
            MaxValue = 1100;
            AllowsSlashSign = false;
        }
    }
}

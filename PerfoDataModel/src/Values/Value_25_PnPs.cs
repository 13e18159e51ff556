/*
 * Configures ValueNumeric with the single Name "П" and range 0 to 10000, with slash and minus both
 * disallowed.
 */
namespace PerfoDataModel.Values
{
    /// <summary>
    /// Пояснение: Пн, Пс
    /// </summary>
    class Value_25_PnPs : ValueNumeric
    {
        public Value_25_PnPs()
            : base()
        {
            Name = "П";
            MinValue = 0;
            MaxValue = 10000;
            AllowsSlashSign = false;
            AllowsMinusSign = false;
        }
    }
}

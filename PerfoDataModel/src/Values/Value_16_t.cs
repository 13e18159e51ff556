/*
 * Configures ValueNumeric with Name "t" and range 0 to 23, with minus and slash both disallowed.
 */
namespace PerfoDataModel.Values
{
    /// <summary>
    /// Пояснение: t
    /// </summary>
    class Value_16_t : ValueNumeric
    {
        public Value_16_t()
            : base()
        {
                Name = "t";
                MinValue = 0;
                MaxValue = 23;
                AllowsMinusSign = false;
                AllowsSlashSign = false;
        }
    }
}

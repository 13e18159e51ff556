/*
 * The range is 5000 to 15000; the slash is turned off, but the minus sign is not changed.
 */
namespace PerfoDataModel.Values
{
    class Value_07_P : ValueNumeric
    {
        public Value_07_P()
        {
            ErrorMessage = "Неправильная группа P.";
            MinValue = 5000;
            MaxValue = 15000;
            AllowsSlashSign = false;
        }

    }
}

/*
 * The range is 0 to 1000 with the slash turned off, and the message reports group p.
 */
namespace PerfoDataModel.Values
{
    class Value_07_p1 : ValueNumeric
    {
        public Value_07_p1()
        {
            ErrorMessage = "Неправильная группа p.";
            MinValue = 0;
            MaxValue = 1000;
            AllowsSlashSign = false;
        }
    }
}

/*
 * Accepts an integer from 0 to 360 or exactly 999. On failure it sets no message beyond what the
 * base check left.
 */
namespace PerfoDataModel.Values
{
    public class Value_02_d : GroupValue
    {
        public Value_02_d()
        {
            Name = "d";
        }

        public override bool IsValid(out string errorMessage)
        {
            if (!base.IsValid(out errorMessage))
                return false;

            int i;
            if (int.TryParse(Value, out i))
            {
                if ((i >= 0 && i <= 360) || i == 999)
                    return true;
            }
            return false;
        }
    }
}

namespace PerfoDataModel.Values
{
    /// <summary>
    /// X1 and X2 of blocks 60 to 68, named by the group. A code from 0 to 9 like the other X
    /// values, with no minus sign.
    /// </summary>
    internal sealed class Value_60_X : ValueNumeric
    {
        public Value_60_X()
        {
            Name = "X";
            MinValue = 0;
            MaxValue = 9;
            AllowsMinusSign = false;
        }
    }
}

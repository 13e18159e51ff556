namespace PerfoDataModel.Values
{
    /// <summary>
    /// First value of block =16. It may stand alone without t/r pairs, so 0 is allowed; the top is
    /// 99 as in Value_25_N. No minus sign or slash.
    /// </summary>
    internal sealed class Value_16_N : ValueNumeric
    {
        public Value_16_N()
        {
            Name = "N";
            MinValue = 0;
            MaxValue = 99;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}

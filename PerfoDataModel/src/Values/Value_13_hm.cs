namespace PerfoDataModel.Values
{
    /// <summary>
    /// Range 0 to 200, like hx, with neither a minus sign nor a slash allowed.
    /// </summary>
    internal sealed class Value_13_hm : ValueNumeric
    {
        public Value_13_hm()
        {
            Name = "hm";
            MinValue = 0;
            MaxValue = 200;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}

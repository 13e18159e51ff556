namespace PerfoDataModel.Values
{
    /// <summary>
    /// Sits between Zk and Zв and takes Zk's range, 0 to 50, with no minus sign.
    /// </summary>
    internal sealed class Value_13_Zsv : ValueNumeric
    {
        public Value_13_Zsv()
        {
            Name = "Zсв";
            MinValue = 0;
            MaxValue = 50;
            AllowsMinusSign = false;
        }
    }
}

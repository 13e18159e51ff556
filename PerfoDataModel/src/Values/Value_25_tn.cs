namespace PerfoDataModel.Values
{
    /// <summary>
    /// Start time tн, a time value like "tнtнtнtн" of block =60; neither placeholder is accepted.
    /// </summary>
    internal sealed class Value_25_tn : ValueHourMinutes
    {
        public Value_25_tn()
        {
            Name = "tн";
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}

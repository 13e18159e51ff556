namespace PerfoDataModel.Rules
{
    /// <summary>
    /// Явление из блока =03 и его положение относительно срока. Two are equal when their Code is.
    /// </summary>
    internal class PhenomenonInfo
    {
        public int Code { get; set; }
        public bool IsTerm { get; set; }
        public bool IsLastHour { get; set; }
        public bool IsFirstTwoHours { get; set; }
        public bool IsContinuedNextTerm { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as PhenomenonInfo;
            return other != null && other.Code == Code;
        }

        public override int GetHashCode()
        {
            return Code;
        }
    }
}

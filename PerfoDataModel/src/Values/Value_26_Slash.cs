namespace PerfoDataModel.Values
{
    /// <summary>
    /// Stands in the G place of the final triple of blocks 26, 28 and 30. Only "/" passes.
    /// </summary>
    internal sealed class Value_26_Slash : GroupValue
    {
        public Value_26_Slash()
        {
            Name = "Gn";
        }

        public override bool IsValid(out string errorMessage)
        {
            if (!base.IsValid(out errorMessage))
                return false;

            if (Value == "/")
                return true;

            errorMessage = "Неправильная группа Gn. Ожидается \"/\".";
            return false;
        }
    }
}

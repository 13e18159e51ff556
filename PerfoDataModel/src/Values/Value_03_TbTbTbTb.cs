namespace PerfoDataModel.Values
{
    /// <summary>
    /// Begin time of a phenomenon, checked as Value_03_TeTeTeTe checks the end time.
    /// </summary>
    internal sealed class Value_03_TbTbTbTb : Value_03_TeTeTeTe
    {
        public override bool IsValid(out string errorMessage)
        {
            if (base.IsValid(out errorMessage))
                return true;
            // Only the name in the message differs from the end time's.
            errorMessage = errorMessage.Replace("t't't't'", "tttt");
            return false;
        }
    }
}

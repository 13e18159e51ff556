namespace PerfoDataModel.Groups
{
    /// <summary>
    /// The closing group "=99,ЭЭЭ". Validate drops its last item (ЭЭЭ) and the header, so nothing
    /// may remain; there are no values to parse.
    /// </summary>
    internal sealed class Group99 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count != 0)
                return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =99. (=0)", LineId) };
            return null;
        }
    }
}

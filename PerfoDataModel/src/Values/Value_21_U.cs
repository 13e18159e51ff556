namespace PerfoDataModel.Values
{
    /// <summary>
    /// Hygrograph humidity, 4 to 105 like Ux and Um. A lone '-' passes (Block24Rules warns about
    /// it and skips it); '/' is refused, since Block24Rules parses every other humidity.
    /// </summary>
    internal sealed class Value_21_U : ValueNumeric
    {
        public Value_21_U()
        {
            Name = "U";
            MinValue = 4;
            MaxValue = 105;
            AllowsSlashSign = false;
        }
    }
}

namespace PerfoDataModel.Values
{

	/// <summary>
	/// Температура воздуха по сухому термометру. Группа 1Txп
	/// </summary>
	internal class Value_05_Txp : ValueNumeric
	{
		public Value_05_Txp()
		{
			ErrorMessage = "Неправильная группа Txп.";

			// The range -500 to 1100 is checked on the raw number as written in the group.
			MinValue = -500;
			MaxValue = 1100;
		}
	}


	/// <summary>
	/// Температура воздуха по сухому термометру. Группа 1Tпс
	/// </summary>
	internal class Value_04_Tps : ValueNumeric
	{
		public Value_04_Tps()
		{
			ErrorMessage = "Неправильная группа Tпс.";

			MinValue = -500;
			MaxValue = 1100;
		}
	}

    public class Value_04_R : ValueNumeric
    {
        public Value_04_R()
        {
            ErrorMessage = "Неправильная группа R.";

            MinValue = 0;
            MaxValue = 1000;
        }
    }

	/// <summary>
	/// Температура в психрометре гигрометра. Группа 9Tгм
	/// </summary>
	internal class Value_20_Tgm : ValueNumeric
	{
		public Value_20_Tgm()
		{
			Name = "Tгм";

			MinValue = -500;
			MaxValue = 1000;

			// Unlike the other temperatures, a slash in Tгм fails the check.
			AllowsSlashSign = false;
		}
	}
}

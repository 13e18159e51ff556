/*
 * A numeric value bounded from -500 to 1100 that rejects the slash sign and has its own error
 * message.
 */
namespace PerfoDataModel.Values {
	internal class Value_05_Tm : ValueNumeric {
		public Value_05_Tm() {
			this.ErrorMessage = "Неправильная группа Tм.";
			this.MinValue = -500;
			this.MaxValue = 1100;

			this.AllowsSlashSign = false;
		}
	}
}

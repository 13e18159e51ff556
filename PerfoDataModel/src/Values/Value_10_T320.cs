/*
 * A numeric value limited to -500 to 1100, with a fixed error message.
 */
namespace PerfoDataModel.Values {
	internal class Value_10_T320 : ValueNumeric {
		public Value_10_T320() {
			this.ErrorMessage = "Неправильная группа T320.";
			this.MinValue = -500;
			this.MaxValue = 1100;
		}
	}
}

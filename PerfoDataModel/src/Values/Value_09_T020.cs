/*
 * A numeric value limited to -500 to 1100, with a fixed error message.
 */
namespace PerfoDataModel.Values {
	internal class Value_09_T020 : ValueNumeric {
		public Value_09_T020() {
			this.ErrorMessage = "Неправильная группа T020.";
			this.MinValue = -500;
			this.MaxValue = 1100;
		}
	}
}

/*
 * A numeric value limited to -500 to 1100, with a fixed error message.
 */
namespace PerfoDataModel.Values {
	internal class Value_09_T010 : ValueNumeric {
		public Value_09_T010() {
			this.ErrorMessage = "Неправильная группа T010.";
			this.MinValue = -500;
			this.MaxValue = 1100;
		}
	}
}

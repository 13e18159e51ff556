/*
 * A numeric value named G that allows 1 to 1000 and rejects a minus sign.
 */
namespace PerfoDataModel.Values {
	internal class Value_26_G : ValueNumeric {
		public Value_26_G() {
			this.Name = "G";
			this.MinValue = 1;
			this.MaxValue = 1000;
			this.AllowsMinusSign = false;
		}
	}
}

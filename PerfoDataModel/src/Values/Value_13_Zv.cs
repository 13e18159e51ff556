/*
 * A numeric value named Zв that allows 0 to 20 and rejects a minus sign.
 */
namespace PerfoDataModel.Values {
	internal class Value_13_Zv : ValueNumeric {
		public Value_13_Zv() {
			this.Name = "Zв";
			this.MinValue = 0;
			this.MaxValue = 20;
			this.AllowsMinusSign = false;
		}
	}
}

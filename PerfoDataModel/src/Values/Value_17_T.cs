/*
 * A numeric value named T that allows -500 to 1000 and rejects the slash sign.
 */
namespace PerfoDataModel.Values {
	internal class Value_17_T: ValueNumeric {
		public Value_17_T() {
			this.Name = "T";
			this.MinValue = -500;
			this.MaxValue = 1000;
			

			this.AllowsSlashSign = false;
		}
	}
}

/*
 * A numeric value named Ux that allows 4 to 105 and rejects the slash sign.
 */
namespace PerfoDataModel.Values {
	internal class Value_24_Ux : ValueNumeric {
		public Value_24_Ux() {
			this.Name = "Ux";
			this.MinValue = 4;
			this.MaxValue = 105;
			this.AllowsSlashSign = false;
		}
	}
}

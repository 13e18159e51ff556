/*
 * A numeric value named Z that allows 0 to 1000 and accepts neither a slash nor a minus sign.
 */
namespace PerfoDataModel.Values {
	internal class Value_26_Z : ValueNumeric {
		public Value_26_Z()
		{
			this.Name = "Z";
			this.MinValue = 0;
			this.MaxValue = 1000;
			this.AllowsSlashSign = false;
			this.AllowsMinusSign = false;
		}
	}
}

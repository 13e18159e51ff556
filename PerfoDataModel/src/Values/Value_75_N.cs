/*
 * After the base checks, accepts a one- or two-digit integer in the range 1–12, 16–24 or 31–59.
 * Values in the gaps, such as 13 or 30, fail with the N message.
 */
namespace PerfoDataModel.Values {
	public class Value_75_N : GroupValue {
		public override bool IsValid(out string errorMessage) {
			if (!base.IsValid(out errorMessage))
				return false;

			if (Value.Length == 1 || Value.Length == 2) {
				int circ;
				if (int.TryParse(Value, out circ)) {
					if (circ >= 1 && circ <= 12)
						return true;
					if (circ >= 16 && circ <= 24)
						return true;
					if (circ >= 31 && circ <= 59)
						return true;
				}
			}

			errorMessage = "Неправильная группа N.";
			return false;
		}
	}
}

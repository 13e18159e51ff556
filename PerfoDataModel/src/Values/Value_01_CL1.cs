/*
 * Accepts the value only when the base checks pass and it is a single digit from 0 to 9. Otherwise
 * it sets the СL1 message.
 */
namespace PerfoDataModel.Values {
	public class Value_01_CL1 : GroupValue {
		public override bool IsValid(out string errorMessage) {
			if (!base.IsValid(out errorMessage))
				return false;

			if (Value.Length == 1) {
				int circ;
				if (int.TryParse(Value, out circ)) {
					if (circ >= 0 && circ <= 9)
						return true;
				}
			}

			errorMessage = "Неправильная группа СL1.";
			return false;
		}
	}
}

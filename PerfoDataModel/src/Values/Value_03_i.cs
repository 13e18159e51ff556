/*
 * After the base checks, any text that parses to an integer from 0 to 2 passes, whatever its
 * length. Other text fails with the i message.
 */
namespace PerfoDataModel.Values {
	public class Value_03_i : GroupValue {
		public override bool IsValid(out string errorMessage) {
			if (!base.IsValid(out errorMessage))
				return false;

			int i;
			if (int.TryParse(Value, out i)) {
				if (i >= 0 && i <= 2)
					return true;
			}

			errorMessage = "Неправильная группа i.";
			return false;
		}
	}
}

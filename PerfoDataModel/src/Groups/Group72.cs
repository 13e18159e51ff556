/*
 * Checks that an =72 block holds exactly three values and maps them by position to Кп, Кл and Кб.
 * Each is a numeric value from 0 to 100, has one or two symbols and takes no minus sign.
 */
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups {
	internal sealed class Group72 : Group {
		protected override PerfoError CheckSyntax() {
			if (_values.Count != 3)
				return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =72. (=3)", LineId) };
			return null;
		}

		protected override void ParseValues() {
			var valuesClear = TrimValues();

			_groupValues.Clear();

			// The switch fixes each name by index, so the order of the values decides which name
			// each one gets.
			for (int i = 0; i < valuesClear.Count; i++) {
				switch (i) {
					case 0:
						_groupValues.Add(new ValueNumeric { Name = "Кп", Value = valuesClear[i], MinValue = 0, MaxValue = 100, MinSymbols = 1, MaxSymbols = 2, AllowsMinusSign = false });
						break;
					case 1:
						_groupValues.Add(new ValueNumeric { Name = "Кл", Value = valuesClear[i], MinValue = 0, MaxValue = 100, MinSymbols = 1, MaxSymbols = 2, AllowsMinusSign = false });
						break;
					case 2:
						_groupValues.Add(new ValueNumeric { Name = "Кб", Value = valuesClear[i], MinValue = 0, MaxValue = 100, MinSymbols = 1, MaxSymbols = 2, AllowsMinusSign = false } );
						break;
				}
			}
		}
	}
}

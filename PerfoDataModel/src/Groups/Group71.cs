/*
 * Checks that an =71 block holds exactly three values and turns them into numeric values named
 * (delta)1 to (delta)3.
 */
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups {
	internal sealed class Group71 : Group {
		protected override PerfoError CheckSyntax() {
			if (_values.Count != 3)
				return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =71. (=3)", LineId) };
			return null;
		}

		protected override void ParseValues() {
			var valuesClear = TrimValues();

			_groupValues.Clear();

			for (int i = 0; i < valuesClear.Count; i++) {
				switch (i) {
					case 0:
					case 1:
					case 2:
						// Each value allows 0 to 1000, must have one or two symbols and takes no
						// minus sign. An index past 2 adds nothing.
						_groupValues.Add(new ValueNumeric {
							Name = string.Format("(delta){0}", i + 1),
							Value = valuesClear[i], MinValue = 0, MaxValue = 1000,
							MinSymbols = 1, MaxSymbols = 2, AllowsMinusSign = false
						});
						break;
				}
			}
		}
	}
}

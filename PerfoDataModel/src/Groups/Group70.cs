/*
 * Builds the values of an =70 block as day/term pairs: an even index gives a two-digit day from 01
 * to 31, and the next index gives a two-digit term from the set 0, 3, … 21. CheckSyntax accepts a
 * single value, or an even count of up to eight values. ParseValues replaces the whole value list
 * on every call.
 */
using System;
using System.Collections.Generic;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups {
	internal sealed class Group70 : Group {
		protected override PerfoError CheckSyntax() {
			if ((_values.Count != 1 && _values.Count % 2 != 0) || _values.Count > 8)
				return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =70. (=1 или кратно 2, макс=8)", LineId) };
			return null;
		}

		protected override void ParseValues() {
			var valuesClear = TrimValues();

			_groupValues.Clear();

			int pairColumn = 0;

			for (int i = 0; i < valuesClear.Count; i++) {
				// pairColumn is reset on each even index, so case 0 always gets the day and case 1
				// the term. Pair numbers come from i / 2 + 1, so i = 3 is named t2t2.
				if (i % 2 == 0)
					pairColumn = 0;
				switch (pairColumn) {
					case 0:
						_groupValues.Add(new ValueNumeric {
							Name = string.Format("Д{0}Д{0}", Math.Floor((double)i / 2) + 1),
							Value = valuesClear[i], MinValue = 1, MaxValue = 31, MinSymbols = 2, MaxSymbols = 2, AllowsMinusSign = false
						});
						break;
					case 1:
						_groupValues.Add(new ValueNumericSet(new List<int> { 0, 3, 6, 9, 12, 15, 18, 21 }) {
							Name = string.Format("t{0}t{0}", Math.Floor((double)i / 2) + 1),
							Value = valuesClear[i], MinSymbols = 2, MaxSymbols = 2, AllowsMinusSign = false, AllowsSlashSign = false
						});
						break;
				}
				pairColumn++;
			}
		}
	}
}

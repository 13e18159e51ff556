/*
 * Cross-checks pressure data in term blocks that carry groups 5, 6 and 7. It compares station
 * pressure P with sea-level pressure Po according to the barometer height. It compares Po with a
 * value recomputed from temperature, humidity and latitude. It checks the reported tendency
 * against the change from the previous selected block. Errors are gathered through AddError into
 * the inherited errors list, which Validate returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PerfoDataModel.Rules {
	internal class Block07Rules : PerforationRule {
		/// <summary>
		/// The sign of the height picks which relation between P and Po is required. It also feeds
		/// GetPo and the "/" rule.
		/// </summary>
		private int barHeight;
		private double? latitude;

		public Block07Rules(Perforation perforation, int barHeight, double? latitude) : base(perforation) {
			this.barHeight = barHeight;
			this.latitude = latitude;
		}

		/// <summary>
		/// Blocks are taken in the order of perforation.Blocks. A block is only taken when it has
		/// at least seven groups and positions 4 to 6 hold group numbers 5, 6 and 7.
		/// </summary>
		public override List<PerfoError> Validate() {
			var block07List = perforation.Blocks.Where(x => x.Type == BlockType.Term &&
					x.Groups.Count > 6 && x.Groups[4].Number == 5 &&
					x.Groups[5].Number == 6 && x.Groups[6].Number == 7).ToList();
			// Holds P from the previous selected block. It is overwritten after every block, even
			// with null, and a null value skips the tendency checks for the next block.
			double? lastP0 = null;

			foreach (var block07 in block07List) {
				var group5 = block07.Groups[4];
				var group6 = block07.Groups[5];
				var group7 = block07.Groups[6];

				double? T = null;
				int? Ux = null;
				double? P = null;
				double? Po = null;
				int? a = null;
				double? delta = null;

				#region parse values

				int iTemp;
				// T, P, Po and delta are coded in tenths, so "125" gives 12.5. A value that fails
				// to parse stays null and turns off the checks that need it.
				if (int.TryParse(group5.Values[0], out iTemp))
					T = iTemp / 10d;
				if (int.TryParse(group6.Values[1], out iTemp))
					Ux = iTemp;
				if (int.TryParse(group7.Values[0], out iTemp))
					P = iTemp / 10d;
				if (int.TryParse(group7.Values[1], out iTemp))
					Po = iTemp / 10d;
				if (int.TryParse(group7.Values[2], out iTemp))
					a = iTemp;
				if (int.TryParse(group7.Values[3], out iTemp))
					delta = iTemp / 10d;

				#endregion

				if (T != null && Ux != null && P != null) {
					// Without a latitude Po cannot be calculated, and its check is skipped.
					double? calculatedPo = latitude != null ? GetPo(T.Value, Ux.Value, P.Value) : (double?)null;
					if (Po != null && barHeight > 0 && P.Value >= Po.Value)
						AddError(group7.LineId, block07.Header.ToOriginalString(),
							"Помилка! Не виконується умова : Тиск  на рівні станції (Р), розташованої вище рівня моря, повинен бути нижчий за тиск на рівні моря (Рo); Нб>0.0 м --> Р<Ро");

					if (Po != null && barHeight == 0 && P.Value != Po.Value)
						AddError(group7.LineId, block07.Header.ToOriginalString(),
							"Помилка! Не виконується умова : Тиск  на рівні станції (Р), що розташована на рівні моря,повинен дорівнювати тиску на рівні моря (Рo); Нб=0.0 м --> Р=Ро");
					if (Po != null && barHeight < 0 && P.Value <= Po.Value)
						AddError(group7.LineId, block07.Header.ToOriginalString(),
							"Помилка! Не виконується умова : Тиск  на рівні станції (Р), що розташована нижче рівня моря, повинен бути  вищим за тиск на рівні моря (Рo); Нб<0.0 м --> Р>Ро");
					// The recomputed Po may differ from the coded Po by less than 0.3. This check
					// is skipped when there is no latitude.
					if (Po != null && calculatedPo != null && Math.Abs(Po.Value - calculatedPo.Value) >= 0.3)
						AddError(group7.LineId, block07.Header.ToOriginalString(),
							string.Format(
								"Помилка! Не виконується умова : Pозраховане значення тиску на рівні моря може відрізнятися від поданого в кодуванні не більше ніж на 0,3  мб , Po(розраховане)={0}",
								calculatedPo));
					if (lastP0 != null) {
						// The coded delta must equal |P − lastP0| rounded to 0.1. Delta is then
						// replaced by the signed difference, and that value drives the checks on
						// a. For example, P = 1012.4 and last = 1010.1 give 2.3, so a must be 0 to
						// 3.
						if (delta != null && Math.Round(Math.Abs(P.Value - lastP0.Value), 1) != delta.Value)
							AddError(group7.LineId, block07.Header.ToOriginalString(), "Помилка!Невірна величина Барометричної тенденції");
						delta = Math.Round(P.Value - lastP0.Value, 1);
						if (Math.Abs(delta.Value) > 10)
							AddError(group7.LineId, block07.Header.ToOriginalString(),
								"Помилка! Барометрична тенденція–різниця тиску на рівні станції даного строку і попереднього ρ = Р(і)-Р(і-1). Величина барометричної тенденції за 3 год. не повинна перевищувати 10 гПа ");
						// When a is null, the lifted comparisons are false, so no error is raised
						// for it.
						if (delta > 0 && (a < 0 || a > 3))
							AddError(group7.LineId, block07.Header.ToOriginalString(),
								"Помилка! якщо  ρ > 0, тоді  a  повинно бути  0 або 1 або 2 або 3");
						if (delta == 0 && a != null && (a != 0 && a != 4 && a != 5))
							AddError(group7.LineId, block07.Header.ToOriginalString(),
								"Помилка! якщо ρ = 0, тоді  a  повинно бути  4 або 5 або 0");
						if (delta < 0 && (a < 5 || a > 8))
							AddError(group7.LineId, block07.Header.ToOriginalString(),
								"Помилка! якщо  ρ ‹ 0,  тоді  a  повинно бути  5 або  6 або 7 або 8");
					}
					if (group7.Values[1] == "/" && barHeight <= 1000)
						AddError(group7.LineId, block07.Header.ToOriginalString(),
							"Помилка! Тиск на рівні моря Ро може бути закодовано знаком « / » тільки на високогірних станціях (висота барометра більше 1000м).");
				}
				lastP0 = P;
			}
			return errors;
		}

		/// <summary>
		/// Computes es from t and the humidity Uf, then a correction dEo from es, t and p. Gravity
		/// depends on the latitude and is reduced by the barometer height. The result is p raised
		/// by a height factor to the power g / (287.05 × 6.5e-3). latitude must be non-null.
		/// </summary>
		private double GetPo(double t, int Uf, double p) {
			double es = (Uf * 6.1121 * Math.Exp(17.5043 * t / (241.2 + t))) / 100;

			double dEo = (0.378 * es * (t + 273.16)) / p;

			// Gravity is corrected for the latitude; Validate calls this only with a latitude.
			var g = (9.80616 * (1 - 0.0026373 * Math.Cos(0.0349065850398866 * latitude.Value) + (0.0000059 * Math.Pow(Math.Cos(0.0349065850398866 * latitude.Value), 2))));
			g -= 0.000003086 * barHeight;
			var powIndex = g / (287.05 * 6.5e-3);

			return p * Math.Pow(1 + ((0.0065 * barHeight) / (t + 273.16 + dEo)), powIndex);
		}
		

	}
}

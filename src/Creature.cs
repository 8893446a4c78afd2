/*
 * Holds one creature row from the game data and turns it into guard troop sizes. The constructor
 * parses the numeric columns, resolves the creature's town by ID and collects one name per
 * language. GetWeekCount grows a count week by week in sixteenths of a creature. ToString reads
 * the selected guard strength, object value, week and language from the form's shared state, and
 * builds a padded count or range column followed by the creature name.
 */
using System;
using System.Collections.Generic;

namespace H3CalcGuards
{
	/// <summary>
	/// Сказочное существо
	/// </summary>
	public class Creature : GameDataItem
	{
		int id;
		int ai_value;
		int level;
		int growth;
		int adv_low;
		int adv_high;
		List<string> name;
		Town town;

		/// <summary>
		/// Вычисление численности на заданной неделе по базовой численности
		/// </summary>
		/// <param name="count">Количество</param>
		/// <param name="week">Номер недели</param>
		/// <returns></returns>
		public static int GetWeekCount(int count, int week)
		{
			// Works in sixteenths, so the 10% growth keeps fractions. For count 10 and week 3, 160
			// becomes 176 and then 193, and 193/16 gives 12. Week 1 or lower skips the loop and
			// returns count. The cap of 64000 limits the result to 4000.
			int week_count = count * 16;
			for (int i = 1; i < week; i++)
			{
				week_count = ((week_count / 10) + week_count);
				if (week_count >= 64000)
				{
					week_count = 64000;
					break;
				}
			}
			return week_count / 16;
		}

		public int Id
		{
			get { return this.id; }
		}
		public int AI_Value
		{
			get { return this.ai_value; }
		}
		public int Growth
		{
			get { return this.growth; }
		}
		public List<string> Name
		{
			get { return name; }
		}
		public Town Town
		{
			get { return this.town; }
		}
		public int Level
		{
			get { return this.level; }
		}
		public override string ToString()
		{ int i;
			string res = "";
			int sum = H3CalcGuardsForm.state.gd.GuardsStrengths[H3CalcGuardsForm.state.curr_guard_strength_ix].
				GetGuardValue(H3CalcGuardsForm.state.ObjGroupSummValue);

			// Rounds sum/AI_Value to the nearest whole number. For example, sum 5000 and AI_Value
			// 1000 give (5000+500)/1000 = 5.
			int base_count = (sum + AI_Value / 2) / AI_Value;
			if (base_count == 0)
			{
				res += H3CalcGuardsForm.names[10][H3CalcGuardsForm.state.selected_language_ix];
			}
			else
			{
				// The spread is a quarter of the base count. Below 4 it is 0 and only a single
				// number is shown. Base 8 gives a range from week counts of 6 to 10, followed by
				// the week count of 8 in parentheses.
				int dif = base_count / 4;
				if (dif == 0)
				{
					int len = res.Length;
					// res is still empty here, so this adds 11 spaces before the number.
					for (int j = 0; j < 11 - len; j++)
					{
						res += " ";
					}
					res += GetWeekCount(base_count, H3CalcGuardsForm.state.current_week);
				}
				else
				{
					res += GetWeekCount(base_count - dif, H3CalcGuardsForm.state.current_week) +
						"-" + GetWeekCount(base_count + dif, H3CalcGuardsForm.state.current_week);
					int len = res.Length;
					// Pads a range shorter than 9 characters with a space and then dashes up to
					// width 9. "6-10" gets one space and four dashes.
					if (len < 9)
						res += " ";
					for (int j = 1; j < 9 - len; j++)
					{
						res += "-";
					}
					res += " (" + GetWeekCount(base_count, H3CalcGuardsForm.state.current_week) + ")";
				}

			}
			int len2 = res.Length;
			// Pads the column to 16 characters so that the " : " separators line up across
			// creatures.
			for (i = 0; i < 16 - len2; i++)
			{
				res += " ";
			}
				
			return res + " : " + Name[H3CalcGuardsForm.state.selected_language_ix];
		}
		public bool CanBeGuard(int value)
		{
			// The average of adv_low and adv_high is halved in integers before it is multiplied.
			// With 1 and 4 the bound is 2*AI_Value, so the value must lie between 2*AI_Value and
			// 100*AI_Value inclusive.
			return  (adv_low + adv_high) / 2 * AI_Value <= value && 
				!(value > 100 * AI_Value);
		}
		 
		public Creature(GameData gd, List<string> val, int ix, int lang_count)
		{
			this.item_id = ix;
			// Columns 0-5 are numbers, and a column that fails to parse stays 0. Column 6 is the
			// town ID, and names start at column 7.
			Int32.TryParse(val[0], out this.id);
			Int32.TryParse(val[1], out this.ai_value);
			Int32.TryParse(val[2], out this.level);
			Int32.TryParse(val[3], out this.growth);
			Int32.TryParse(val[4], out this.adv_low);
			Int32.TryParse(val[5], out this.adv_high);
			// Stays null when no town in gd.Towns has the parsed ID.
			this.town = null;
			int cr_town_id;
			Int32.TryParse(val[6],out cr_town_id);
			foreach (Town cr_town in gd.Towns)
			{
				if (cr_town_id == cr_town.ID)
				{
					this.town = cr_town;
					break;
				}
			}
			name = new List<string>();
			for (int i = 0; i < lang_count; i++)
			{
				name.Add(val[7 + i]);
			}
		}
	}
}

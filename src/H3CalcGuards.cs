/*
 * Turns a guard value into creature counts for display. VarCreature rounds the value into a base
 * creature count and spreads it into a weighted range of counts. Result reads the current
 * selections from a State and produces text in one of two modes: a table of percentage chances, or
 * a short min-max range with the average count. GameData fills its lists of towns, prize values,
 * creatures, objects and guard strengths from the sections of a parsed Txt.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace H3CalcGuards
{
/////////
// various classes
	
	// Variation for creatures
	public class VarCreature : H3Var
	{
		public List<H3Value> Values => vals;

		public VarCreature(Creature creature, int value, int week)
		{
			// Rounds to the nearest whole count, with halves rounding up: a value of 1050 with
			// AI_Value 100 gives (1050 + 50) / 100 = 11.
			int base_count = (value + creature.AI_Value / 2) / creature.AI_Value;
			int spread = base_count / 4;
			// Each count in the range gets weight spread - |i| + 1, so the middle count weighs
			// most. A base of 10 has spread 2, giving counts 8..12 with weights 1, 2, 3, 2, 1;
			// counts at or below zero are dropped.
			for (int i = -spread; i <= spread; i++)
				if (base_count + i > 0)
					vals.Add(new ValCreature(creature, Creature.GetWeekCount(base_count + i, week), spread - Math.Abs(i) + 1));
		}
	}
	
	// Game data
	public class GameData
	{
		public List<Town>		Towns	= new List<Town>();
		public List<Creature>		Creatures = new List<Creature>();
		public List<Object>		Objects = new List<Object>();
		public List<GuardsStrength>	GuardsStrengths = new List<GuardsStrength>();
		public List<int>		MonsterPrizeValues = new List<int>();

		const string SEC_TOWNS	= "Town",
			     SEC_CREATURES = "Creature",
			     SEC_OBJECTS = "Object",
			     SEC_GUARDS_STRENGTH = "GuardsStrength",
			     SEC_MONPRIZES_VALUE = "MonsterPrizeValue";

		/// <summary>
		/// Each list is cleared first, so calling this again replaces the data rather than
		/// appending to it. Every item constructor receives this GameData, so lists filled earlier
		/// in the sequence already hold their data when later items are built.
		/// </summary>
		void SetGameData(Txt txt, int lang_count)
		{
			Towns.Clear();
			for (int i = 0; i < txt[SEC_TOWNS].Data.Count; i++)
				Towns.Add(new Town(this, txt[SEC_TOWNS].Data[i], i, lang_count));

			MonsterPrizeValues.Clear();
			int j;
			foreach (List<string> l in txt[SEC_MONPRIZES_VALUE].Data)
			{
				// A row whose first field fails to parse still adds an entry, with value 0, so
				// list positions stay aligned with the section rows.
				int.TryParse(l[0], out j);
				MonsterPrizeValues.Add(j);
			}

			Creatures.Clear();
			for (int i = 0; i < txt[SEC_CREATURES].Data.Count; i++)
				Creatures.Add(new Creature(this, txt[SEC_CREATURES].Data[i], i, lang_count));

			Objects.Clear();
			for (int i = 0; i < txt[SEC_OBJECTS].Data.Count; i++)
				Objects.Add(new Object(this, txt[SEC_OBJECTS].Data[i], i, txt, lang_count));
			
			GuardsStrengths.Clear();
			foreach (List<string> l in txt[SEC_GUARDS_STRENGTH].Data)
				GuardsStrengths.Add(new GuardsStrength(this, l, lang_count));
		}


		public GameData(Txt txt, int lang_count)
		{
			SetGameData(txt, lang_count);
		}
	}

	// Result for showing
	public class Result
	{
		List<H3Var>			vars;
		VarCreature			cr_var;
		List<List<H3Value>>	vals;
		List<decimal>		chances;
		bool				full;
		string				light_text;

		public String Text
		{
			get
			{
				// Light text is built entirely in the constructor; the full table is formatted
				// again on each read.
				if (!full)
					return light_text;

				string t = "";
				if (vals.Count > 0)
				{
					for (int i = 0; i < vals.Count; i++)
					{
						// Chances below 0.01% would print as 0.00% in p2 format, so they are shown
						// as <0.01% instead.
						if (chances[i] >= 0.0001m)
							t += chances[i].ToString("p2") + ":\t";
						else
							t += "<0.01%:\t";
						foreach (H3Value val in vals[i])
							t += val.ToString() + "; ";
						// Cuts the trailing "; " of the row and adds a line break between rows
						// only, not after the last one.
						t = t.Substring(0, t.Length - 2) + ((i < vals.Count - 1) ? Environment.NewLine : "");
					}
				}
				else
					t = H3CalcGuardsForm.names[10][H3CalcGuardsForm.state.selected_language_ix];
				return t;
			}
		}

		public Result(State st)
		{
			full = st.full_result;
			if (full)
			{
				vars = new List<H3Var>();
				vars.Clear();
				vals = new List<List<H3Value>>();
				vals.Clear();
				chances = new List<decimal>();
				chances.Clear();
				if (st.curr_list_cr >= 0)
				{
					// Each weighted count becomes its own row, and its chance is its weight
					// divided by the total weight. Weights 1, 2, 3, 2, 1 give the middle count
					// 3/9, shown as 33.33%.
					cr_var = new VarCreature(st.curr_creature, st.gd.GuardsStrengths[st.curr_guard_strength_ix].GetGuardValue(st.ObjGroupSummValue), st.current_week);
					int density_sum = 0;
					foreach(H3Value val in cr_var.Values)
					{
						vals.Add(new List<H3Value> { val });
						density_sum += val.Density;
					}

					foreach (List<H3Value> lh in vals)
						chances.Add((decimal)lh[0].Density / density_sum);
				}
			}
			else
			{
				int value = 0;
				if (st.curr_list_cr >= 0)
					value = (st.gd.GuardsStrengths[st.curr_guard_strength_ix].GetGuardValue(st.ObjGroupSummValue) +
								st.curr_creature.AI_Value / 2) / st.curr_creature.AI_Value;

				if (value == 0)
				{
					light_text = H3CalcGuardsForm.names[10][H3CalcGuardsForm.state.selected_language_ix];
					return;
				}

				// A quarter of the base count sets the range: a base of 10 shows counts for 8-12,
				// then the base itself on a second line. Bases 1 to 3 have delta 0 and show a
				// single count.
				int delta = value / 4;
				if (delta == 0)
				{
					light_text = st.curr_creature.Name[H3CalcGuardsForm.state.selected_language_ix] + ": " + Creature.GetWeekCount(value, st.current_week);
					return;
				}

				light_text = st.curr_creature.Name[H3CalcGuardsForm.state.selected_language_ix] + ": " +
						Creature.GetWeekCount(value - delta, st.current_week) + "-" +
						Creature.GetWeekCount(value + delta, st.current_week) + Environment.NewLine +
						H3CalcGuardsForm.names[11][H3CalcGuardsForm.state.selected_language_ix] + ": " +
						Creature.GetWeekCount(value, st.current_week);
			}
		}
	}
}

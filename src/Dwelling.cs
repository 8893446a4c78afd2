/*
 * A dwelling subobject can reference up to four creatures. Its value adds each creature's weekly
 * growth worth, raises it by the share of the creature's towns the player owns, damps it by the
 * square root of the creature count and scales it by a coefficient from the data row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace H3CalcGuards
{
	public class Dwelling : Subobject
	{
		Creature[] creatures;
		double coeff;

		/// <summary>
		/// The town-share step multiplies the running total, including earlier creatures. One
		/// creature with AI 100 and growth 10 gives 1000. With 1 of 2 main towns owned this becomes
		/// +500 to 1500, then +50 to 1550, and coeff 1.5 gives 2325.
		/// </summary>
		public override int Value(GameData gd, int main_towns_count, Dictionary<Town, int> own_towns_count)
		{
			int res = 0;
			int towns_count = 0;
			foreach (Creature cr in creatures)
			{
				if (cr != null)
				{
					towns_count++;
					res += cr.AI_Value * cr.Growth;
					int town_count = 0;
					if (own_towns_count != null)
					{
						if (own_towns_count.ContainsKey(cr.Town))
						{
							// A town with ID -1 never adds an ownership bonus.
							town_count = (cr.Town.ID == -1? 0 : own_towns_count[cr.Town]);
						}
					}

					if (main_towns_count > 0)
					{
						res += res * town_count / main_towns_count;
					}
					res += town_count * cr.AI_Value / 2;
				} 
			}
			if (towns_count > 1)
			{
				// Two creatures divide the total by about 1.414, three by about 1.732.
				res = (int)(res / Math.Sqrt(towns_count));
			}
			return (int)(coeff * res);
		}
		
		public Dwelling(GameData gd, List<string> val, Subobject owner, int ix, int lang_count)
			: base(gd, val, owner, ix, lang_count, 9)
		{
			// Columns 4-7 hold creature IDs, and a negative ID leaves that slot null. Column 8 is
			// the coefficient, and names start at column 9.
			creatures = new Creature[4];
			int cr_id;
			towns = new List<Town>();
			towns.Clear();

			for (int i = 0; i < 4; i++)
			{
				Int32.TryParse(val[4 + i], out cr_id);
				if (cr_id >= 0)
				{
					foreach (Creature crt in gd.Creatures)
					{
						if (crt.Id == cr_id)
						{
							creatures[i] = crt;
							towns.Add(crt.Town);
							break;
						}
					}
				}
			}

			// en-US parsing expects a dot as the decimal separator whatever the system culture is.
			Double.TryParse(val[8], NumberStyles.Float, new CultureInfo("en-US"), out coeff);

			for (int i = 0; i < lang_count; i++)
			{
				// Only when the first slot alone is filled does the display name get the
				// creature's name appended.
				if (creatures[0] != null && creatures[1] == null && creatures[2] == null && creatures[3] == null)
				{
					full_name[i] = Name[i] + " (" + creatures[0].Name[i] + ")";
				}
				else
				{
					full_name[i] = Name[i];
				}
			}
		}
	}
}

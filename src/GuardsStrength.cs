/*
 * One guard-strength setting that converts an object's value into a guard value, using two
 * thresholds with a factor each. The constructor reads the id, both thresholds and both factors,
 * with factors in en-US number format, then one name per language from column 5.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace H3CalcGuards
{
	public class GuardsStrength
	{
		int id;
		int min_val1, min_val2;
		double factor1, factor2;
		List<string> name;
		public List<string> Name
		{
			get { return this.name; }
		}
		public int GetGuardValue(int start_value)
		{
			// Each threshold adds factor*(start_value - min) only when start_value exceeds it. For
			// example, min1 2500 with factor 0.5 and min2 7500 with factor 1.0 give 3750 + 2500 =
			// 6250 for start_value 10000.
			int value = (start_value > this.min_val1 ? (int)(this.factor1 * ((double)start_value - this.min_val1)) : 0)
                      + (start_value > this.min_val2 ? (int)(this.factor2 * ((double)start_value - this.min_val2)) : 0);
			// Totals below 2000 count as no guard at all.
			if (value < 2000)
			{
				return 0;
			}
			return value;
		}
		public GuardsStrength(GameData gd, List<string> val, int lang_count)
		{
			Int32.TryParse(val[0], out this.id);

            Int32.TryParse(val[1], out min_val1);
            double.TryParse(val[2], NumberStyles.Float, new CultureInfo("en-US"), out factor1);

            Int32.TryParse(val[3], out min_val2);
            double.TryParse(val[4], NumberStyles.Float, new CultureInfo("en-US"), out factor2);

			this.name = new List<string>();
			for (int i = 0; i < lang_count; i++)
			{
				name.Add(val[5 + i]);
			}
		}
	}
}

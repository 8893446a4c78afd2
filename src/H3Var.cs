/*
 * Abstract holder of H3Value entries. The list starts empty for subclasses to fill.
 */
using System.Collections.Generic;

namespace H3CalcGuards
{
	public abstract class H3Var
	{
		protected List<H3Value> vals;

		public H3Var()
		{
			this.vals = new List<H3Value>();
			this.vals.Clear();
		}
	}
}

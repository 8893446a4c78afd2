/*
 * Base for every game data row. It keeps the row's index in its list as item_id.
 */
namespace H3CalcGuards
{
	public abstract class GameDataItem
	{
		public int item_id;

		protected GameDataItem()
		{
		}
	}
}

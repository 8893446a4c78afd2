/*
 * Value entry holding a creature, a count and a density. It is shown as the creature's name in the
 * selected language followed by ": " and the count.
 */
namespace H3CalcGuards
{
    public class ValCreature : H3Value
    {
        private int density;
        private Creature creature;
        private int count;

        public override int Density
        {
            get { return this.density; }
        }
        public override string ToString()
        {
            return creature.Name[H3CalcGuardsForm.state.selected_language_ix] + ": " + count.ToString();
        }

        public ValCreature(Creature creature, int count, int density)
        {
            this.creature = creature;
            this.count    = count;
            this.density  = density;
        }
    }
}

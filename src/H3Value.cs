/*
 * Abstract value entry that exposes a density and makes each subclass supply its own display text.
 */
namespace H3CalcGuards
{
    public abstract class H3Value
    {
        public abstract int Density { get; }
        public abstract override string ToString();

        public H3Value()
        {
        }
    }
}

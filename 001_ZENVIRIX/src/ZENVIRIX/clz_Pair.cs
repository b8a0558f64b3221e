namespace ZENVIRIX
{
    /// <summary>
    /// A mutable pair. It is a class, so an element taken from a list can be changed in place.
    /// </summary>
    public class clz_Pair<T1, T2>
    {
        public T1 Item1;
        public T2 Item2;

        public clz_Pair(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }
    }
}

namespace ZENVIRIX
{
    /// <summary>
    /// Holds one value by reference, so a struct can be shared or left null until it is set.
    /// </summary>
    public class clz_Wrapper<T>
    {
        public T item;

        public clz_Wrapper(T item)
        {
            this.item = item;
        }
    }
}

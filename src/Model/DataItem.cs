/*
 * Holds a title that is fixed at construction and only this class can change.
 */
namespace Freza.Model
{
    public class DataItem
    {
        public DataItem(string title)
        {
            Title = title;
        }

        public string Title { get; private set; }
    }
}

namespace client
{
    /// <summary>
    /// The hero picked an item up into a slot: the slot and the item id.
    /// </summary>
    public class ItemPick
    {
        public int pos;
        public int id;

        public ItemPick(int pos, int id)
        {
            this.pos = pos;
            this.id = id;
        }
    }
}

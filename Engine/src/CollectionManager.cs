using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input.Touch;

namespace Engine
{
    /// <summary>
    /// Generic Manager for any type of object retrieval.
    /// </summary>
    public abstract class CollectionManager<T>
    {
        public List<T> itemList = new List<T>();
        protected Game game;

        public CollectionManager(Game game)
        {
            this.game = game;
        }

        /// <summary>
        /// Returns an item from the Collection.
        /// </summary>
        public T GetUsableItem()
        {
            // Returns the first usable item in list order, so earlier items are reused before
            // later ones.
            foreach (T item in itemList)
            {
                if (Usable(item))
                {
                    return item;
                }
            }

            //if nothing is found add a new Item
            T newItem = NewItem();
            // The pool grows by one only when no existing item is usable, and never shrinks here.
            itemList.Add(newItem);
            return newItem;
        }

        protected abstract T NewItem();

        protected abstract bool Usable(T item);

        /// <summary>
        /// Subclasses decide what inactive means; it should make Usable return true so
        /// GetUsableItem can reuse the item.
        /// </summary>
        public abstract void SetInactive(T item);

        public abstract void Update(GameTime gameTime);

        public abstract void Draw(SpriteBatch sb, GameTime gameTime);
    }
}

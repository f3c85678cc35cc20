/*
 * Keyed collection of category icons looked up by each item's Guid; the base class rejects
 * duplicate Guids.
 */
using System;

namespace Renvizo.Project
{
    public class CategoryIconCollection : System.Collections.ObjectModel.KeyedCollection<Guid, CategoryIcon>
    {
        protected override Guid GetKeyForItem( CategoryIcon item )
        {
            return item.Guid;
        }
    }
}

/*
 * Keyed collection of products looked up by Guid; duplicates are rejected.
 */
using System;

namespace Renvizo.Project
{
    public class ProductCollection : System.Collections.ObjectModel.KeyedCollection<Guid, Product>
    {
        protected override Guid GetKeyForItem( Product item )
        {
            return item.Guid;
        }
    }
}

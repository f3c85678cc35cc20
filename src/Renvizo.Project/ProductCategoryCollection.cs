/*
 * Keyed collection of product categories looked up by Guid; duplicates are rejected.
 */
using System;

namespace Renvizo.Project
{
    public class ProductCategoryCollection : System.Collections.ObjectModel.KeyedCollection<Guid, ProductCategory>
    {
        protected override Guid GetKeyForItem( ProductCategory item )
        {
            return item.Guid;
        }
    }
}

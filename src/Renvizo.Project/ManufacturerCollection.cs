/*
 * Keyed collection of manufacturers looked up by Guid; the base class rejects duplicate Guids.
 */
using System;

namespace Renvizo.Project
{
    public class ManufacturerCollection : System.Collections.ObjectModel.KeyedCollection<Guid, Manufacturer>
    {
        protected override Guid GetKeyForItem( Manufacturer item )
        {
            return item.Guid;
        }
    }
}

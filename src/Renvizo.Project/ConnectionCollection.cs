/*
 * Keyed collection of connections looked up by Guid; the base class rejects a duplicate Guid.
 */
using System;

namespace Renvizo.Project
{
    public class ConnectionCollection : System.Collections.ObjectModel.KeyedCollection<Guid, Connection>
    {
        protected override Guid GetKeyForItem( Connection item )
        {
            return item.Guid;
        }
    }
}

/*
 * Keyed collection of port instances looked up by Guid; the base class rejects duplicate Guids.
 */
using System;

namespace Renvizo.Project
{
    public class PortInstanceCollection : System.Collections.ObjectModel.KeyedCollection<Guid, PortInstance>
    {
        protected override Guid GetKeyForItem( PortInstance item )
        {
            return item.Guid;
        }
    }
}

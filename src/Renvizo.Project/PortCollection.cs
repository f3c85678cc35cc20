/*
 * Keyed collection of ports looked up by Guid; duplicates are rejected by the base.
 */
using System;

namespace Renvizo.Project
{
    public class PortCollection : System.Collections.ObjectModel.KeyedCollection<Guid, Port>
    {
        protected override Guid GetKeyForItem( Port item )
        {
            return item.Guid;
        }
    }
}

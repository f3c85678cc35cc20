/*
 * Keyed collection of port types looked up by Guid; duplicates are rejected.
 */
using System;


namespace Renvizo.Project
{
    public class PortTypeCollection : System.Collections.ObjectModel.KeyedCollection<System.Guid, PortType>
    {
        protected override System.Guid GetKeyForItem( PortType item )
        {
            return item.Guid;
        }
    }
}

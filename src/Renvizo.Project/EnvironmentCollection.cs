/*
 * Keys environments by Name, so two environments sharing a name cannot both be stored.
 */
using System;


namespace Renvizo.Project
{
    public class EnvironmentCollection : System.Collections.ObjectModel.KeyedCollection<string, Environment>
    {
        protected override string GetKeyForItem( Environment item )
        {
            return item.Name;
        }
    }
}

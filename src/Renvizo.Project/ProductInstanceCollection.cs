/*
 * Keyed list of product instances by Guid that raises events around inserts and removals and
 * offers lookups by name and by dotted path. Add, Insert and AddNew all pass through InsertItem,
 * which skips Guids already present and raises Adding before and Added after the base insert;
 * removal follows the same pattern. The separate Added and Removed events fire only when FireAdded
 * or FireRemoved is called.
 */
using System;
using System.ComponentModel;

namespace Renvizo.Project
{
    [TypeConverter( typeof( ProductInstancesConverter ) )]
    public class ProductInstanceCollection : System.Collections.ObjectModel.KeyedCollection<Guid, ProductInstance>
    {
        protected override Guid GetKeyForItem( ProductInstance item )
        {
            return item.Guid;
        }

        /// <summary>
        /// Creates the instance with a fresh Guid, so it is never rejected as a duplicate, and
        /// returns it after both insert events have fired.
        /// </summary>
        public ProductInstance AddNew( Product product, string name )
        {
            ProductInstance pi = new ProductInstance( product, name );
            this.Add( pi );
            return pi;
        }

		public event EventHandler<ProductInstancesEventArgs> ProductInstanceAdded;

		public event EventHandler<ProductInstancesEventArgs> ProductInstanceAdding;

		public event EventHandler<ProductInstancesEventArgs> ProductInstanceRemoved;

		public event EventHandler<ProductInstancesEventArgs> ProductInstanceRemoving;

		public event EventHandler<ProductInstancesEventArgs> Added;

		public event EventHandler<ProductInstancesEventArgs> Removed;

		/// <summary>
		/// Raised only on explicit calls, not by InsertItem or RemoveItem.
		/// </summary>
		public void FireAdded( ProductInstance pi )
		{
			if( Added != null )
			{
				Added( this, new ProductInstancesEventArgs( pi ) );
			}
		}

		public void FireRemoved( ProductInstance pi )
		{
			if( Removed != null )
			{
				Removed( this, new ProductInstancesEventArgs( pi ) );
			}
		}

		/// <summary>
		/// A duplicate Guid returns silently, with no events and no exception, instead of the base
		/// class's duplicate-key error.
		/// </summary>
		protected override void InsertItem( int index, ProductInstance item )
		{
			if( Contains( item.Guid ) )
			{
				return;
			}

			// Fire adding event
			if( ProductInstanceAdding != null )
			{
				ProductInstanceAdding( this, new ProductInstancesEventArgs( item ) );
			}

			// call base to put the item in list
			base.InsertItem( index, item );

			// Fire Added event
			if( ProductInstanceAdded != null )
			{
				ProductInstanceAdded( this, new ProductInstancesEventArgs( item ) );
			}
		}

		/// <summary>
		/// The item is read before removal so that both events can report it. Clear goes through
		/// ClearItems, which is not overridden here, so clearing raises no removal events.
		/// </summary>
		protected override void RemoveItem( int index )
		{
			// fire removing event
			ProductInstance item = this[index];
			if( ProductInstanceRemoving != null )
			{
				ProductInstanceRemoving( this, new ProductInstancesEventArgs( item ) );
			}

			// Do the base remove.  This is required.
			base.RemoveItem( index );

			// fire removed event
			if( ProductInstanceRemoved != null )
			{
				ProductInstanceRemoved( this, new ProductInstancesEventArgs( item ) );
			}
		}

		/// <summary>
		/// Linear, case-sensitive ordinal match that returns the first instance with that name, or
		/// null; names are not unique, so later instances with the same name are unreachable here.
		/// </summary>
		public ProductInstance FindProductInstance( string name )
		{
			foreach( ProductInstance pi in this )
			{
				if( string.Equals( pi.Name, name ) )
				{
					return pi;
				}
			}
			return null;
		}

		/// <summary>
		/// Linear scan by Guid; it gives the same item as the keyed indexer but returns null
		/// instead of throwing when the Guid is missing.
		/// </summary>
		public ProductInstance FindProductInstance( Guid guid )
		{
			foreach( ProductInstance pi in this )
			{
				if( pi.Guid == guid )
				{
					return pi;
				}
			}
			return null;
		}

        /// <summary>
        /// Expects "Product.Port", so "Amp (2).Out1" splits into "Amp (2)" and "Out1". A name with
        /// no dot or more than one dot, an unknown product or an unknown port gives null, and a
        /// null name throws NullReferenceException.
        /// </summary>
        public PortInstance FindPortInstance( string name )
        {
            if( name.IndexOf( '.' ) != -1 )
            {
                string[] strings = name.Split( new char[] { '.' } );
                if( strings.Length == 2 )
                {
                    ProductInstance pi = FindProductInstance( strings[0] );
                    if( pi != null )
                    {
                        foreach( PortInstance portInstance in pi.PortInstances )
                        {
                            if( string.Equals( portInstance.Name, strings[1] ) )
                            {
                                return portInstance;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Throws for null and otherwise returns the port instance's name unchanged.
        /// </summary>
        public static string GetName( PortInstance portInstance )
        {
            if( portInstance == null )
            {
                throw new ArgumentNullException( "portInstance" );
            }

            return portInstance.Name;
        }
    }
}

/*
 * Represents one placed use of a product, with its own Guid, name, port instances, connections and
 * accessories, and shapes what property grids and designers see of it. Through
 * ICustomTypeDescriptor, GetProperties starts from the class's reflected properties and then runs
 * a private preprocess delegate, subscribed in both constructors. That delegate adds promoted
 * descriptors, taken both from the table filled by PromoteProperty and from
 * PromotePropertyAttribute found on port instances. Promoted descriptors forward to the port
 * instances, so a grid over this object can show and edit port settings directly.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Renvizo.Project
{
    [DataContract]
    public class ProductInstance : ICustomTypeDescriptor
    {
        /// <summary>
        /// Backing field for Product; the setter raises ProductChanged on every assignment, even
        /// when the same product is assigned again.
        /// </summary>
        Product product;
        /// <summary>
        /// Connections and accessories are created lazily on first access, so these fields stay
        /// null until then; port instances exist from construction.
        /// </summary>
        ConnectionCollection connections;
        ProductInstanceCollection accessories;
        PortInstanceCollection portInstances = new PortInstanceCollection();

        /// <summary>
        /// Maps each promoted name to the descriptor made by PromoteProperty; the first
        /// registration of a name wins, and later ones with that name are ignored.
        /// </summary>
        Hashtable promotedProperties = new Hashtable();

        /// <summary>
        /// A private delegate rather than a public event, so only this class adds handlers;
        /// GetProperties invokes it with a writable property collection.
        /// </summary>
        EventHandler<ProcessPropertiesEventArgs> OnPreprocessProperties;

        /// <summary>
        /// Carries the writable collection that preprocess handlers append to; GetProperties
        /// returns that same collection object afterwards.
        /// </summary>
        class ProcessPropertiesEventArgs : EventArgs
        {
            PropertyDescriptorCollection properties;

            public PropertyDescriptorCollection Properties
            {
                get
                {
                    return properties;
                }
            }

            public ProcessPropertiesEventArgs( PropertyDescriptorCollection properties )
            {
                this.properties = properties;
            }
        }

        /// <summary>
        /// Assigns a fresh Guid, which Set may later overwrite. The promotion handler must be
        /// subscribed here, or GetProperties would return only reflected properties.
        /// </summary>
        public ProductInstance()
        {
            this.Guid = System.Guid.NewGuid();
            OnPreprocessProperties += new EventHandler<ProcessPropertiesEventArgs>( ProductInstance_PreprocessProperties );
        }

        /// <summary>
        /// Sets Product through the property, so ProductChanged is raised, but no outside handler
        /// can be attached yet at that point.
        /// </summary>
        public ProductInstance( Product product, string name )
        {
            this.Guid = System.Guid.NewGuid();
            this.Name = name;
            this.Product = product;

            OnPreprocessProperties += new EventHandler<ProcessPropertiesEventArgs>( ProductInstance_PreprocessProperties );
        }

        /// <summary>
        /// Hidden from the property grid; ports reach the grid only through promoted descriptors.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [Description( "Ports" )]
        [TypeConverter( typeof( ExpandableObjectConverter ) )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public PortInstanceCollection PortInstances
        {
            get
            {
                return portInstances;
            }
        }

        [DataMember]
        public Guid Guid
        {
            get;
            set;
        }

        [DataMember]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a detached port instance with a new Guid and the port's Name, leaving
        /// ProductInstance and Port null. A null port throws NullReferenceException. Derived
        /// classes can override it to return a derived PortInstance type.
        /// </summary>
        protected virtual PortInstance CreatePortInstance( Port port )
        {
            return new PortInstance()
            {
                Guid = System.Guid.NewGuid(), Name = port.Name
            };
        }

        /// <summary>
        /// Not marked DataMember, unlike Guid and Name. The setter stores the value first and then
        /// raises ProductChanged, so handlers already see the new product, including null.
        /// </summary>
        [Browsable( false )]
        [TypeConverter( typeof( ExpandableObjectConverter ) )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Product Product
        {
            get
            {
                return product;
            }
            set
            {
                product = value;
                if( ProductChanged != null )
                {
                    ProductChanged( this, EventArgs.Empty );
                }
            }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public ConnectionCollection Connections
        {
            get
            {
                if( connections == null )
                {
                    connections = new ConnectionCollection();
                }
                return connections;
            }
        }

        [Browsable( false )]
        public ProductInstanceCollection Accessories
        {
            get
            {
                if( accessories == null )
                {
                    accessories = new ProductInstanceCollection();
                }
                return accessories;
            }
        }

        /// <summary>
        /// Copies name, product and Guid only; port instances, connections, accessories and
        /// promoted properties stay as they were. Because ProductInstanceCollection keys on Guid,
        /// an instance already stored there keeps its old lookup key after this call.
        /// </summary>
        public virtual void Set( ProductInstance other )
        {
            if( other == null )
            {
                throw new ArgumentNullException( "other" );
            }
            this.Name = other.Name;
            this.Product = other.Product;
            this.Guid = other.Guid;
        }

        public event EventHandler ProductChanged;

        /// <summary>
        /// Minimal service lookup: returns itself for the ProductInstance type and null for any
        /// other type.
        /// </summary>
        public object GetService( Type serviceType )
        {
            if( serviceType == typeof( ProductInstance ) )
            {
                return this;
            }
            return null;
        }

        #region ICustomTypeDescriptor Members

        /// <summary>
        /// Goes through TypeDescriptor without skipping this class's own descriptor, so promoted
        /// properties are included; it keeps those whose attributes contain
        /// SavePropertyAttribute.Yes.
        /// </summary>
        private PropertyDescriptor[] GetSerializableProperties()
        {
            List<PropertyDescriptor> props = new List<PropertyDescriptor>();
            foreach( PropertyDescriptor pd in TypeDescriptor.GetProperties( this ) )
            {
                if( pd.Attributes.Contains( SavePropertyAttribute.Yes ) )
                {
                    props.Add( pd );
                }
            }
            return props.ToArray();
        }

        /// <summary>
        /// Calls in this region pass true so that TypeDescriptor reads the class's reflected
        /// metadata; without it TypeDescriptor would call back into these same methods and recurse.
        /// </summary>
        public System.ComponentModel.AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes( this, true );
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName( this, true );
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName( this, true );
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter( this, true );
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent( this, true );
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty( this, true );
        }

        public object GetEditor( Type editorBaseType )
        {
            return TypeDescriptor.GetEditor( this, editorBaseType, true );
        }

        public EventDescriptorCollection GetEvents( Attribute[] attributes )
        {
            return TypeDescriptor.GetEvents( this, attributes, true );
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents( this, true );
        }

        /// <summary>
        /// The attributes filter is ignored, so every reflected property and every promoted one is
        /// returned whatever the caller asks for.
        /// </summary>
        public PropertyDescriptorCollection GetProperties( Attribute[] attributes )
        {
            PropertyDescriptorCollection properties =
                TypeDescriptor.GetProperties( this, true );

            // The collection TypeDescriptor returns is read-only, so it is copied into a new
            // collection that the preprocess handler can add to.
            PropertyDescriptor[] propertiesCopy = new PropertyDescriptor[properties.Count];
            properties.CopyTo( propertiesCopy, 0 );
            PropertyDescriptorCollection newProperties =
                new PropertyDescriptorCollection( propertiesCopy );


            // fire the PreprocessProperties event, to allow listeners to update
            // the collection of properties
            ProcessPropertiesEventArgs handlerArgs =
                new ProcessPropertiesEventArgs( newProperties );
            if( OnPreprocessProperties != null )
            {
                OnPreprocessProperties( this, handlerArgs );
            }

            return newProperties;
        }

        /// <summary>
        /// Parameterless overload used by property grids and TypeDescriptor; it forwards with no
        /// filter.
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties( null );
        }

        /// <summary>
        /// Every descriptor, including the promoted ones, reports this instance as owner; promoted
        /// descriptors then ignore that component and act on the target they were built for.
        /// </summary>
        public object GetPropertyOwner( PropertyDescriptor pd )
        {
            return this;
        }

        #endregion

        /// <summary>
        /// Only the explicitly promoted table; descriptors found through attributes are not
        /// included, and Hashtable gives no defined order.
        /// </summary>
        [Browsable( false )]
        public System.Collections.ICollection PromotedProperties
        {
            get
            {
                return promotedProperties.Values;
            }
        }

        public void PromoteProperty( object portInstance, string propertyName )
        {
            PromoteProperty( portInstance, propertyName, null );
        }

        /// <summary>
        /// Registers a descriptor that shows propertyName of portInstance under promotedName. For
        /// example, PromoteProperty(port, "Gain", "Input Gain") adds "Input Gain" to GetProperties
        /// and forwards reads and writes to port's Gain. The descriptor is built once here and
        /// reused on each later GetProperties call.
        /// </summary>
        public void PromoteProperty( object portInstance, string propertyName, string promotedName )
        {
            // Promote with the same name if not specified
            string nameToUse = promotedName;
            if( nameToUse == null )
            {
                nameToUse = propertyName;
            }

            // Does nothing if both names are null or the name is already taken, so the first
            // registration stays.
            if( ( nameToUse != null ) && !promotedProperties.Contains( nameToUse ) )
            {
                promotedProperties.Add( nameToUse,
                    new PromotedPropertyDescriptor( portInstance,
                                TypeDescriptor.GetProperties( portInstance )[propertyName],
                                nameToUse ) );
            }
        }

        /// <summary>
        /// Looks the name up case-insensitively over the full property set, promoted entries
        /// included, so a port setting can be written by its promoted name; an unknown name changes
        /// nothing.
        /// </summary>
        public void SetPortInstanceProperty( string propertyName, object value )
        {
            PropertyDescriptor p = TypeDescriptor.GetProperties( this ).Find( propertyName, true );
            if( p != null )
            {
                p.SetValue( this, value );
            }
        }

        /// <summary>
        /// Runs on every GetProperties call. It first appends each explicitly promoted descriptor,
        /// then scans the port instances: a class-level PromotePropertyAttribute promotes the whole
        /// port instance as one entry, and otherwise individually marked properties are promoted
        /// one by one.
        /// </summary>
        void ProductInstance_PreprocessProperties( object sender, ProcessPropertiesEventArgs e )
        {
            // Add in promoted props
            foreach( DictionaryEntry de in promotedProperties )
            {
                e.Properties.Add( de.Value as PropertyDescriptor );
            }

            // Check the attributes of the port instances to see 
            // if they should be promoted.
            foreach( PortInstance pi in this.PortInstances )
            {
                // Reads the attribute from the port instance's class, including inherited ones;
                // because the attribute does not allow multiple uses, the count is zero or one.
                object[] attributes = pi.GetType().GetCustomAttributes( typeof( PromotePropertyAttribute ), true );
                if( attributes.Length == 1 )
                {
                    bool found = false;
                    foreach( PropertyDescriptor pd in TypeDescriptor.GetProperties( pi ) )
                    {
                        if( pd.Attributes.Contains( PromotePropertyAttribute.Yes ) )
                        {
                            found = true;
                            break;
                        }
                    }

                    // The whole port is promoted only if at least one of its properties is also
                    // marked Yes; the class attribute alone is not enough.
                    if( found )
                    {
                        PromotePropertyAttribute promotePropertyAttribute = attributes[0] as PromotePropertyAttribute;
                        if( promotePropertyAttribute != null && promotePropertyAttribute.Promote )
                        {
                            // Uses the class attribute's PromotedName if set, otherwise the port
                            // instance name, so a port named "Out1" appears as "Out1".
                            string nameToUse = promotePropertyAttribute.PromotedName;
                            if( nameToUse == null )
                            {
                                nameToUse = pi.Name;
                            }
                            // A property with the same name, whether reflected or added earlier,
                            // takes precedence, and this entry is dropped.
                            if( e.Properties[nameToUse] == null )
                            {
                                e.Properties.Add(
                                    new PromotedPortPropertyDescriptor( pi, nameToUse ) );
                            }
                        }
                    }
                }
                else
                {
                    // check for any promoted properties
                    foreach( PropertyDescriptor pd in TypeDescriptor.GetProperties( pi ) )
                    {
                        // An unmarked property gives either null or a non-promoting default here,
                        // and the Promote test below skips both.
                        PromotePropertyAttribute promotePropertyAttribute =
                            pd.Attributes[typeof( PromotePropertyAttribute )] as PromotePropertyAttribute;
                        if( promotePropertyAttribute != null && promotePropertyAttribute.Promote )
                        {
                            string nameToUse = promotePropertyAttribute.PromotedName;
                            if( nameToUse == null )
                            {
                                nameToUse = pd.Name;
                            }
                            // PrependPortName defaults to true, so property "Volume" on port
                            // "Out1" becomes "Out1 Volume"; the invariant culture gives the same
                            // name in every locale.
                            if( promotePropertyAttribute.PrependPortName )
                            {
                                nameToUse = String.Format(
                                    CultureInfo.InvariantCulture,
                                    "{0} {1}",
                                    pi.Name,
                                    nameToUse );
                            }
                            // The first name wins here too, so two ports with the same name and
                            // the same property produce a single promoted entry.
                            if( e.Properties[nameToUse] == null )
                            {
                                e.Properties.Add(
                                    new PromotedPropertyDescriptor( pi, pd, nameToUse ) );
                            }
                        }
                    }
                }
            }
        }

    }
}

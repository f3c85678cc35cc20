/*
 * Shows a whole port instance as one read-only property of a product instance, under a chosen name
 * in the Ports category. Reading returns the port instance itself whatever component is passed,
 * while writes, resets and change subscriptions do nothing. ShouldSerializeValue is false, so
 * designers do not persist the entry. The converter and editor come from the port instance, so a
 * grid can expand it and edit its own properties.
 */
using System;
using System.ComponentModel;

namespace Renvizo.Project
{
    public class PromotedPortPropertyDescriptor : PropertyDescriptor
    {
        PortInstance portInstance;

        /// <summary>
        /// Passes null attributes to the base; the Attributes override supplies them from the port
        /// instance's class instead.
        /// </summary>
        internal PromotedPortPropertyDescriptor( PortInstance portInstance, string newName )
            : base( newName, null )
        {
            this.portInstance = portInstance;
        }

        public override void AddValueChanged( object component, EventHandler handler )
        {
        }
     
        /// <summary>
        /// Built anew on every read from the port instance's class attributes, inherited ones
        /// included.
        /// </summary>
        public override System.ComponentModel.AttributeCollection Attributes
        {
            get
            {
                return new System.ComponentModel.AttributeCollection(
                    portInstance.GetType().GetCustomAttributes( true ) as Attribute[] );
            }
        }

        public override TypeConverter Converter
        {
            get
            {
                return TypeDescriptor.GetConverter( portInstance );
            }
        }

        public override string Category
        {
            get
            {
                return "Ports";
            }
        }

        /// <summary>
        /// For an entry named "Out1" this reads "Port Out1".
        /// </summary>
        public override string Description
        {
            get
            {
                return "Port " + Name;
            }
        }

        public override bool DesignTimeOnly
        {
            get
            {
                return false;
            }
        }

        public override object GetEditor( Type editorBaseType )
        {
            return TypeDescriptor.GetEditor( portInstance, editorBaseType );
        }

        public override bool IsBrowsable
        {
            get
            {
                return true;
            }
        }

        public override bool IsLocalizable
        {
            get
            {
                return false;
            }
        }

        public override bool CanResetValue( object component )
        {
            return false;
        }

        public override Type ComponentType
        {
            get
            {
                return typeof( ProductInstance );
            }
        }

        public override string DisplayName
        {
            get
            {
                return base.DisplayName;
            }
        }

        /// <summary>
        /// Two descriptors are equal when they wrap equal port instances, whatever their names, and
        /// GetHashCode follows the same rule.
        /// </summary>
        public override bool Equals( object obj )
        {
            PromotedPortPropertyDescriptor other = obj as PromotedPortPropertyDescriptor;
            return other != null && this.portInstance.Equals( other.portInstance );
        }

        public override int GetHashCode()
        {
            return this.portInstance.GetHashCode();
        }

        /// <summary>
        /// The component is ignored, because the descriptor is bound to one port instance when it
        /// is created.
        /// </summary>
        public override object GetValue( object component )
        {
            return this.portInstance;
        }

        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public override string Name
        {
            get
            {
                return base.Name;
            }
        }

        /// <summary>
        /// Reports the runtime type of the port instance, so a derived port instance type is shown
        /// as itself.
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                return portInstance.GetType();
            }
        }

        public override void RemoveValueChanged( object component, EventHandler handler )
        {
        }

        public override void ResetValue( object component )
        {
        }

        /// <summary>
        /// Read-only: assignments are discarded without error.
        /// </summary>
        public override void SetValue( object component, object value )
        {
        }

        public override bool ShouldSerializeValue( object component )
        {
            return false;
        }

        public override string ToString()
        {
            return portInstance.ToString();
        }
    }
}

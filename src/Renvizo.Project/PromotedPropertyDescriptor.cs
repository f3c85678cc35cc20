/*
 * Re-exposes a property of another object under a new name, so it appears as a property of the
 * product instance. Metadata such as category, description, converter, editor and read-only state
 * comes from the wrapped descriptor. Get, set, reset and ShouldSerialize act on the stored target
 * object and ignore the component the caller passes, so each descriptor is bound to one target.
 */
using System;
using System.ComponentModel;

namespace Renvizo.Project
{
    public class PromotedPropertyDescriptor : PropertyDescriptor
    {
        PropertyDescriptor realProperty;
        object realObject;

        /// <summary>
        /// Only the new name goes to the base; realObject is the instance whose value is read and
        /// written, and realProperty describes the property on it.
        /// </summary>
        internal PromotedPropertyDescriptor( object realObject, PropertyDescriptor realProperty, string newName )
            : base( newName, null )
        {
            this.realObject = realObject;
            this.realProperty = realProperty;
        }

        /// <summary>
        /// Change subscriptions pass the caller's component through, while the value operations
        /// below use realObject.
        /// </summary>
        public override void AddValueChanged( object component, EventHandler handler )
        {
            realProperty.AddValueChanged( component, handler );
        }

        public override System.ComponentModel.AttributeCollection Attributes
        {
            get
            {
                return realProperty.Attributes;
            }
        }

        public override TypeConverter Converter
        {
            get
            {
                return realProperty.Converter;
            }
        }

        public override string Category
        {
            get
            {
                return realProperty.Category;
            }
        }

        public override string Description
        {
            get
            {
                return realProperty.Description;
            }
        }

        public override bool DesignTimeOnly
        {
            get
            {
                return realProperty.DesignTimeOnly;
            }
        }

        public override PropertyDescriptorCollection GetChildProperties( object instance, Attribute[] filter )
        {
            return realProperty.GetChildProperties( instance, filter );
        }

        public override object GetEditor( Type editorBaseType )
        {
            return realProperty.GetEditor( editorBaseType );
        }

        public override bool IsBrowsable
        {
            get
            {
                return realProperty.IsBrowsable;
            }
        }

        public override bool IsLocalizable
        {
            get
            {
                return realProperty.IsLocalizable;
            }
        }

        public override bool CanResetValue( object component )
        {
            return realProperty.CanResetValue( component );
        }

        public override Type ComponentType
        {
            get
            {
                return realProperty.ComponentType;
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
        /// Equality and hashing defer to the wrapped descriptor, so the promoted name plays no part
        /// in the hash code.
        /// </summary>
        public override bool Equals( object obj )
        {
            return realProperty.Equals( obj );
        }

        public override int GetHashCode()
        {
            return realProperty.GetHashCode();
        }

        /// <summary>
        /// The component is ignored: a grid showing the product instance gets the wrapped
        /// property's value read from realObject.
        /// </summary>
        public override object GetValue( object component )
        {
            return realProperty.GetValue( realObject );
        }

        public override bool IsReadOnly
        {
            get
            {
                return realProperty.IsReadOnly;
            }
        }

        public override string Name
        {
            get
            {
                return base.Name;
            }
        }

        public override Type PropertyType
        {
            get
            {
                return realProperty.PropertyType;
            }
        }

        public override void RemoveValueChanged( object component, EventHandler handler )
        {
            realProperty.RemoveValueChanged( component, handler );
        }

        public override void ResetValue( object component )
        {
            realProperty.ResetValue( realObject );
        }

        /// <summary>
        /// Writes to realObject, so editing the promoted entry changes the port instance itself.
        /// </summary>
        public override void SetValue( object component, object value )
        {
            realProperty.SetValue( realObject, value );
        }

        /// <summary>
        /// Decided by the target's value, not by the product instance passed in.
        /// </summary>
        public override bool ShouldSerializeValue( object component )
        {
            return realProperty.ShouldSerializeValue( realObject );
        }

        public override string ToString()
        {
            return realProperty.ToString();
        }
    }
}

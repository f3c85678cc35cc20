/*
 * Type converter for ProductInstanceCollection that lets design-time code serializers recreate the
 * collection through its parameterless constructor. Every other conversion, including expansion in
 * a property grid, is handled by ExpandableObjectConverter.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace Renvizo.Project
{
    public class ProductInstancesConverter : ExpandableObjectConverter
    {
        public ProductInstancesConverter()
        {
        }

        public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
        {
            // Advertising InstanceDescriptor is what makes code serializers ask ConvertTo for a
            // constructor call.
            if( destinationType == typeof( InstanceDescriptor ) )
            {
                return true;
            }
            return base.CanConvertTo( context, destinationType );
        }

        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
        {
            if( destinationType == null )
            {
                throw new ArgumentNullException( "destinationType" );
            }
            if( value == null )
            {
                throw new ArgumentNullException( "value" );
            }
            // Uses value.GetType(), so a derived collection is recreated as its own type; if that
            // type has no public parameterless constructor, the base converter handles the
            // request.
            if( destinationType == typeof( InstanceDescriptor ) && value is ProductInstanceCollection )
            {
                ConstructorInfo member = value.GetType().GetConstructor( new Type[] { } );
                if( member != null )
                {
                    // isComplete is false, telling the serializer that the constructor call alone
                    // does not rebuild the object, so the items must be serialized separately.
                    return new InstanceDescriptor( member, new object[] { }, false );
                }
            }
            return base.ConvertTo( context, culture, value, destinationType );
        }
    }
}

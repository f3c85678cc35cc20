/*
 * Checks two things about the catalog types. A PortDataTypeAttribute built from a type name must
 * resolve to the same Type as one built from the Type itself, and must then compare equal with the
 * same hash code. Each keyed collection must also return an added item through its indexer, by
 * name or by Guid.
 */
using System;
using Renvizo.Project;
using Xunit;

public class CatalogTests
{
    [Fact]
    public void PortDataTypeAttribute_ComparesByResolvedType()
    {
        PortDataTypeAttribute fromType = new PortDataTypeAttribute( typeof( int ) );
        // Equality is expected to follow only the resolved type, so the second argument does not
        // stop the two attributes from matching.
        PortDataTypeAttribute fromName = new PortDataTypeAttribute( "System.Int32", "Integer" );

        Assert.Equal( typeof( int ), fromName.DataType );
        Assert.True( fromType.Equals( fromName ) );
        Assert.Equal( fromType.GetHashCode(), fromName.GetHashCode() );
        Assert.False( fromType.Equals( new PortDataTypeAttribute( typeof( string ) ) ) );
        // An unknown type name is expected to leave DataType null rather than throw.
        Assert.Null( new PortDataTypeAttribute( "No.Such.Type" ).DataType );
    }

    [Fact]
    public void CatalogCollections_FindItemsByKey()
    {
        Guid guid = Guid.NewGuid();

        // Environment is qualified with the namespace because System.Environment is also in scope
        // through using System.
        Assert.Equal( "Studio", new EnvironmentCollection() { new Renvizo.Project.Environment() { Name = "Studio" } }["Studio"].Name );
        Assert.Equal( guid, new ManufacturerCollection() { new Manufacturer() { Guid = guid } }[guid].Guid );
        Assert.Equal( guid, new ProductCollection() { new Product() { Guid = guid } }[guid].Guid );
        Assert.Equal( guid, new PortCollection() { new Port() { Guid = guid } }[guid].Guid );
        Assert.Equal( guid, new PortTypeCollection() { new PortType() { Guid = guid } }[guid].Guid );
        Assert.Equal( guid, new PortInstanceCollection() { new PortInstance() { Guid = guid } }[guid].Guid );
        Assert.Equal( guid, new ConnectionCollection() { new Connection() { Guid = guid } }[guid].Guid );
        Assert.Equal( guid, new ProductCategoryCollection() { new ProductCategory() { Guid = guid } }[guid].Guid );
        Assert.Equal( guid, new CategoryIconCollection() { new CategoryIcon() { Guid = guid } }[guid].Guid );
    }
}

/*
 * Tests the events and lookups of ProductInstanceCollection. The first test records each event
 * together with the collection count at the moment it fires. This shows that Adding and Removing
 * run before the count changes and Added and Removed run after it. It also shows that a second
 * instance with the same Guid is neither added nor announced, and that FireAdded and FireRemoved
 * raise only Added and Removed. The second test finds instances by name and by Guid, and finds
 * port instances by an "instance.port" path.
 */
using System;
using System.Collections.Generic;
using Renvizo.Project;
using Xunit;

public class ProductInstanceCollectionTests
{
    [Fact]
    public void AddAndRemove_RaiseEventsInOrder_AndIgnoreDuplicateGuid()
    {
        ProductInstanceCollection collection = new ProductInstanceCollection();
        ProductInstance instance = new ProductInstance( null, "A" );
        List<string> events = new List<string>();
        collection.ProductInstanceAdding += ( s, e ) => events.Add( "Adding " + e.ProductInstance.Name + " " + collection.Count );
        collection.ProductInstanceAdded += ( s, e ) => events.Add( "Added " + e.ProductInstance.Name + " " + collection.Count );
        collection.ProductInstanceRemoving += ( s, e ) => events.Add( "Removing " + e.ProductInstance.Name + " " + collection.Count );
        collection.ProductInstanceRemoved += ( s, e ) => events.Add( "Removed " + e.ProductInstance.Name + " " + collection.Count );
        collection.Added += ( s, e ) => events.Add( "FiredAdded " + e.ProductInstance.Name );
        collection.Removed += ( s, e ) => events.Add( "FiredRemoved " + e.ProductInstance.Name );

        collection.Add( instance );
        // This instance has a different name but the first one's Guid; the expected list holds no
        // B entries, so it is dropped without raising any event.
        collection.Add( new ProductInstance( null, "B" ) { Guid = instance.Guid } );
        Assert.Single( collection );
        collection.Remove( instance );
        collection.FireAdded( instance );
        collection.FireRemoved( instance );

        // For example, "Adding A 0" then "Added A 1" shows the count is 0 before the insert and 1
        // after it.
        Assert.Equal( new[] { "Adding A 0", "Added A 1", "Removing A 1", "Removed A 0", "FiredAdded A", "FiredRemoved A" }, events );
    }

    [Fact]
    public void Find_ByNameGuidAndPortPath()
    {
        ProductInstanceCollection collection = new ProductInstanceCollection();
        ProductInstance amplifier = collection.AddNew( null, "Amp" );
        PortInstance output = new PortInstance() { Guid = Guid.NewGuid(), Name = "Out" };
        amplifier.PortInstances.Add( output );

        Assert.Same( amplifier, collection.FindProductInstance( "Amp" ) );
        Assert.Same( amplifier, collection.FindProductInstance( amplifier.Guid ) );
        Assert.Null( collection.FindProductInstance( "Other" ) );
        Assert.Null( collection.FindProductInstance( Guid.NewGuid() ) );
        Assert.Same( output, collection.FindPortInstance( "Amp.Out" ) );
        // A path with no dot, one with two dots, or one naming an unknown instance or port gives
        // null rather than an exception.
        Assert.Null( collection.FindPortInstance( "AmpOut" ) );
        Assert.Null( collection.FindPortInstance( "Amp.Out.X" ) );
        Assert.Null( collection.FindPortInstance( "Other.Out" ) );
        Assert.Null( collection.FindPortInstance( "Amp.In" ) );
        // GetName is expected to reject a null argument.
        Assert.Throws<ArgumentNullException>( () => ProductInstanceCollection.GetName( null ) );
    }
}

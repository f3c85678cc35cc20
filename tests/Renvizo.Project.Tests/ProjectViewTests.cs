/*
 * Tests three parts of ProjectView: how new product instances are named and recorded, the type
 * converter on its ProductInstances collection, and service lookup with disposal. The naming test
 * reads the starting counter from the first generated name instead of assuming a value. It then
 * expects the later instances to continue that count across different products.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Renvizo.Project;
using Xunit;

public class ProjectViewTests
{
    class DisposableService : IDisposable
    {
        public bool Disposed;

        public void Dispose()
        {
            this.Disposed = true;
        }
    }

    [Fact]
    public void AddNewProductInstance_NamesInstancesAndRecordsProducts()
    {
        ProjectView view = new ProjectView();
        Product p = new Product() { Guid = Guid.NewGuid(), ModelNumber = "AMP-100" };
        Product q = new Product() { Guid = Guid.NewGuid() };

        ProductInstance first = view.AddNewProductInstance( p );
        ProductInstance second = view.AddNewProductInstance( p );
        ProductInstance third = view.AddNewProductInstance( q );

        // If the first name is "AMP-100 (4)", n is 4, so the later names must be "AMP-100 (5)" and
        // "Item (6)": one counter is shared, and a product without a model number is named Item.
        int n = int.Parse( first.Name.Substring( "AMP-100 (".Length ).TrimEnd( ')' ) );
        Assert.Equal( "AMP-100 (" + n + ")", first.Name );
        Assert.Equal( "AMP-100 (" + ( n + 1 ) + ")", second.Name );
        Assert.Equal( "Item (" + ( n + 2 ) + ")", third.Name );
        Assert.Equal( new[] { first, second, third }, view.ProductInstances );
        // Products holds p only once even though two instances use it, and keeps products in the
        // order they were first used.
        Assert.Equal( new[] { p, q }, view.Products );
        Assert.Throws<ArgumentNullException>( () => view.AddNewProductInstance( null ) );
    }

    [Fact]
    public void ProductInstances_ConvertToInstanceDescriptor()
    {
        ProjectView view = new ProjectView();

        TypeConverter converter = TypeDescriptor.GetConverter( view.ProductInstances );

        Assert.IsType<ProductInstancesConverter>( converter );
        Assert.True( converter.CanConvertTo( typeof( InstanceDescriptor ) ) );
        InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo( view.ProductInstances, typeof( InstanceDescriptor ) );
        // The descriptor must name the parameterless constructor of ProductInstanceCollection.
        Assert.Equal( typeof( ProductInstanceCollection ).GetConstructor( Type.EmptyTypes ), descriptor.MemberInfo );
    }

    [Fact]
    public void GetService_FindsViewAndContainedServicesAndDisposesThem()
    {
        ProjectView view = new ProjectView();
        DisposableService service = new DisposableService();

        Assert.Same( view, view.GetService( typeof( ProjectView ) ) );
        // Asking for IServiceProvider returns an object the test casts to IServiceContainer, and
        // services added to it must then be found through the view.
        IServiceContainer container = (IServiceContainer)view.GetService( typeof( IServiceProvider ) );
        container.AddService( typeof( DisposableService ), service );
        Assert.Same( service, view.GetService( typeof( DisposableService ) ) );

        // Disposing the view is expected to dispose the added service as well.
        view.Dispose();
        Assert.True( service.Disposed );
    }
}

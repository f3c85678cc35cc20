/*
 * Tests how ProductInstance exposes its port instances' properties through TypeDescriptor. The
 * nested port classes use PromoteProperty in several forms, and the tests check the descriptor
 * names that result. The plain form gives the port name plus the property name. PrependPortName
 * false gives the bare name, and PromotedName replaces the property name. The attribute given
 * false hides the property, and marking the class gives one descriptor for the whole port. Further
 * tests cover explicit aliases, case-insensitive writes, copying with Set, and GetService.
 */
using System;
using System.ComponentModel;
using Renvizo.Project;
using Xunit;

public class ProductInstanceTests
{
    class MixerPortInstance : PortInstance
    {
        [PromoteProperty]
        public int Gain
        {
            get;
            set;
        }

        [PromoteProperty( PrependPortName = false )]
        public string Label
        {
            get;
            set;
        }

        [PromoteProperty( PromotedName = "Level" )]
        public int Volume
        {
            get;
            set;
        }

        [PromoteProperty( false )]
        public bool Muted
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Because the class is marked, the test expects one descriptor for the whole port, in the
    /// Ports category, whose value is the port itself, and no entry for Impedance.
    /// </summary>
    [PromoteProperty]
    class SpeakerPortInstance : PortInstance
    {
        [PromoteProperty]
        public int Impedance
        {
            get;
            set;
        }
    }

    /// <summary>
    /// With PromotedName set on the class, the port's descriptor is expected under Main, not under
    /// its port name Right.
    /// </summary>
    [PromoteProperty( PromotedName = "Main" )]
    class MainPortInstance : PortInstance
    {
        [PromoteProperty]
        public int Impedance
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Gives each port a fresh Guid and the given name before adding it, because promoted
    /// descriptor names are built from the port name.
    /// </summary>
    static T AddPort<T>( ProductInstance instance, string name ) where T : PortInstance, new()
    {
        T port = new T() { Guid = Guid.NewGuid(), Name = name };
        instance.PortInstances.Add( port );
        return port;
    }

    [Fact]
    public void GetProperties_ListsPromotedPortInstanceProperties()
    {
        ProductInstance instance = new ProductInstance( null, "Desk" );
        MixerPortInstance mixer = AddPort<MixerPortInstance>( instance, "In" );
        mixer.Gain = 4;
        mixer.Label = "Vocals";
        mixer.Volume = 9;

        PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( instance );

        Assert.Equal( 4, properties["In Gain"].GetValue( instance ) );
        Assert.Equal( "Vocals", properties["Label"].GetValue( instance ) );
        Assert.Equal( 9, properties["In Level"].GetValue( instance ) );
        // Muted is marked with false, so neither the prefixed name nor the bare name may appear.
        Assert.Null( properties["In Muted"] );
        Assert.Null( properties["Muted"] );

        // Filtering by a default PromotePropertyAttribute keeps Gain and drops Muted, so the
        // attribute given false must not match the default one.
        PropertyDescriptorCollection marked =
            TypeDescriptor.GetProperties( mixer, new Attribute[] { new PromotePropertyAttribute() } );
        Assert.NotNull( marked["Gain"] );
        Assert.Null( marked["Muted"] );
    }

    [Fact]
    public void GetProperties_ListsPromotedPortClassOnce()
    {
        ProductInstance instance = new ProductInstance( null, "Rack" );
        SpeakerPortInstance speaker = AddPort<SpeakerPortInstance>( instance, "Left" );
        MainPortInstance main = AddPort<MainPortInstance>( instance, "Right" );

        PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( instance );

        Assert.Equal( "Ports", properties["Left"].Category );
        Assert.Same( speaker, properties["Left"].GetValue( instance ) );
        Assert.Same( main, properties["Main"].GetValue( instance ) );
        Assert.Null( properties["Right"] );
        Assert.Null( properties["Left Impedance"] );
    }

    [Fact]
    public void PromoteProperty_ListsAliasThatReadsAndWritesPort()
    {
        ProductInstance instance = new ProductInstance( null, "Desk" );
        // The mixer is never added to PortInstances, yet the alias is expected to read and write
        // this exact object.
        MixerPortInstance mixer = new MixerPortInstance() { Gain = 2 };

        instance.PromoteProperty( mixer, "Gain", "Alias" );
        PropertyDescriptor alias = TypeDescriptor.GetProperties( instance )["Alias"];
        Assert.Equal( 2, alias.GetValue( instance ) );
        alias.SetValue( instance, 5 );

        Assert.Equal( 5, mixer.Gain );
    }

    [Fact]
    public void SetPortInstanceProperty_WritesPromotedPropertyIgnoringCase()
    {
        ProductInstance instance = new ProductInstance( null, "Desk" );
        MixerPortInstance mixer = AddPort<MixerPortInstance>( instance, "In" );

        // The lower-case "in gain" must still reach In Gain. "In Treble" names no property and is
        // expected to change nothing without throwing, so Volume stays at its default of 0.
        instance.SetPortInstanceProperty( "in gain", 6 );
        instance.SetPortInstanceProperty( "In Treble", 8 );

        Assert.Equal( 6, mixer.Gain );
        Assert.Equal( 0, mixer.Volume );
    }

    [Fact]
    public void Set_CopiesOtherAndRaisesProductChanged()
    {
        ProductInstance instance = new ProductInstance();
        ProductInstance other = new ProductInstance( new Product(), "Other" );
        bool changed = false;
        instance.ProductChanged += ( s, e ) => changed = true;

        instance.Set( other );

        Assert.Equal( other.Name, instance.Name );
        Assert.Same( other.Product, instance.Product );
        Assert.Equal( other.Guid, instance.Guid );
        Assert.True( changed );
        // Set must reject null with ArgumentNullException.
        Assert.Throws<ArgumentNullException>( () => instance.Set( null ) );
    }

    [Fact]
    public void GetService_GivesInstanceOnlyForItsOwnType()
    {
        ProductInstance instance = new ProductInstance();

        // The instance is returned only when its own type is asked for; any other type gives null.
        Assert.Same( instance, instance.GetService( typeof( ProductInstance ) ) );
        Assert.Null( instance.GetService( typeof( ProjectView ) ) );
    }
}

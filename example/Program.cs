/*
 * Builds a project view with two product instances, gives the amplifier a port instance whose Gain
 * is marked for promotion, and then lists the amplifier's properties through TypeDescriptor. It
 * reads the promoted property, writes it by name through SetPortInstanceProperty and reads it
 * again through the same descriptor. Last, it finds the port again by a path made of the instance
 * name and the port name, and the using block disposes the view.
 */
using System;
using System.ComponentModel;
using Renvizo.Project;

class AudioPortInstance : PortInstance
{
    [PromoteProperty]
    public int Gain
    {
        get;
        set;
    }
}

static class Program
{
    static void Main()
    {
        using( ProjectView view = new ProjectView() )
        {
            ProductInstance amplifier = view.AddNewProductInstance(
                new Product() { Guid = Guid.NewGuid(), ModelNumber = "AMP-100" } );
            // This product has no model number, and the tests expect such instances to be named
            // "Item (n)".
            ProductInstance item = view.AddNewProductInstance( new Product() { Guid = Guid.NewGuid() } );
            Console.WriteLine( "Instances: " + amplifier.Name + ", " + item.Name );

            amplifier.PortInstances.Add( new AudioPortInstance() { Guid = Guid.NewGuid(), Name = "Out", Gain = 3 } );
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( amplifier );
            foreach( PropertyDescriptor property in properties )
            {
                Console.WriteLine( "Property: " + property.Name );
            }
            // The promoted name is the port name, a space and the property name, so Out and Gain
            // give "Out Gain".
            PropertyDescriptor gain = properties["Out Gain"];
            Console.WriteLine( gain.Name + " = " + gain.GetValue( amplifier ) );
            amplifier.SetPortInstanceProperty( "Out Gain", 7 );
            Console.WriteLine( gain.Name + " = " + gain.GetValue( amplifier ) );

            // The path joins the instance name and the port name with a single dot, as in
            // "Amp.Out".
            string portName = amplifier.Name + ".Out";
            PortInstance port = view.ProductInstances.FindPortInstance( portName );
            Console.WriteLine( "Found " + portName + ": " + port.Name + ", Gain = " + ( (AudioPortInstance)port ).Gain );
        }
    }
}

/*
 * Holds a project's data: manufacturers, products, product instances, environments and an
 * attribute collection, each created on first access, plus a service container.
 * AddNewProductInstance places a product: it registers the product in Products if it is absent and
 * adds a new instance with a generated name. GetService answers for the view itself and for
 * IServiceProvider, and passes other types to the container, which Dispose releases.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Renvizo.Project
{
    public class ProjectView : IDisposable
    {
        Guid guid;
        ManufacturerCollection manufacturers;
        ProductCollection products;
        ProductInstanceCollection productInstances;
        EnvironmentCollection environments;
        /// <summary>
        /// This is System.ComponentModel.AttributeCollection, created by the Attributes getter with
        /// no attributes.
        /// </summary>
        AttributeCollection attributes;

        public Guid Guid
        {
            get
            {
                return guid;
            }
            set
            {
                guid = value;
            }
        }

        public AttributeCollection Attributes
        {
            get
            {
                if( attributes == null )
                {
                    attributes = new AttributeCollection();
                }
                return attributes;
            }
        }

        public ManufacturerCollection Manufacturers
        {
            get
            {
                if( manufacturers == null )
                {
                    manufacturers = new ManufacturerCollection();
                }
                return manufacturers;
            }
        }

        public ProductCollection Products
        {
            get
            {
                if( products == null )
                {
                    products = new ProductCollection();
                }
                return products;
            }
        }

        public ProductInstanceCollection ProductInstances
        {
            get
            {
                if( productInstances == null )
                {
                    productInstances = new ProductInstanceCollection();
                }
                return productInstances;
            }
        }

        public EnvironmentCollection Environments
        {
            get
            {
                if( environments == null )
                {
                    environments = new EnvironmentCollection();
                }
                return environments;
            }
        }

        /// <summary>
        /// Owned by the view and disposed with it; GetService returns it for IServiceProvider
        /// requests.
        /// </summary>
        ServiceContainer serviceContainer = new ServiceContainer();

        public ProjectView()
        {
            this.guid = Guid.NewGuid();
        }

        /// <summary>
        /// Static, so every ProjectView in the process shares one counter, and numbering keeps
        /// rising across projects; only AddNewProductInstance changes it.
        /// </summary>
        static int itemCounter = 0;
       
        /// <summary>
        /// Naming example: the first call in the process with ModelNumber "X200" gives "X200 (1)",
        /// and a later call with an empty model number gives "Item (2)". A null product throws
        /// before the counter changes.
        /// </summary>
        public ProductInstance AddNewProductInstance(Product product)
        {
            if( product == null )
            {
                throw new ArgumentNullException( "product" );
            }
            itemCounter++;

            // If a product with the same Guid is already present, that stored product is kept, but
            // the new instance still refers to the object passed in.
            if( !Products.Contains( product.Guid ) )
            {
                Products.Add( product );
            }

            StringBuilder instanceNameBuilder = new StringBuilder();
            if( string.IsNullOrEmpty( product.ModelNumber ) )
            {
                instanceNameBuilder.Append( "Item" );
            }
            else
            {
                instanceNameBuilder.Append( product.ModelNumber );
            }
            instanceNameBuilder.Append( " (" );
            instanceNameBuilder.Append(
                itemCounter.ToString( System.Globalization.CultureInfo.CurrentUICulture ) );
            instanceNameBuilder.Append( ")" );
            string instanceName = instanceNameBuilder.ToString();

            return ProductInstances.AddNew( product, instanceName ); 
        }

        /// <summary>
        /// Order matters: ProjectView and IServiceProvider are answered before the container is
        /// asked, so entries registered in the container under those two types are never returned.
        /// </summary>
        public object GetService( Type serviceType )
        {
            object service = null;

            if( serviceType == typeof( ProjectView ) )
            {
                service = this;
            }
            else if( serviceType == typeof( IServiceProvider ) )
            {
                service = serviceContainer;
            }
            else if( serviceContainer != null )
            {
                service = serviceContainer.GetService( serviceType );
            }
            return service;
        }

        /// <summary>
        /// Releases the service container when called with true; with false it does nothing.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
            if( disposing )
            {
                serviceContainer.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( true );
        }
    }
}

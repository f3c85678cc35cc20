/*
 * Defines the WCF contract through which clients look up environments, manufacturers, products and
 * their ports, attributes, categories and accessories, and add new ones to a target identified by
 * a Guid. Members marked OperationContract form the remote surface, while the three members
 * without it are not exposed by the service.
 */
using System;
using System.ServiceModel;

namespace Renvizo.Project
{
	[ServiceContract]
	public interface IProjectService
	{

		/// <summary>
		/// Environment resolves to the Renvizo.Project type rather than System.Environment, because
		/// names in the enclosing namespace take precedence over those brought in by using
		/// directives.
		/// </summary>
		[OperationContract]
		Environment GetEnvironment(string environment);

		[OperationContract]
		Environment[] GetEnvironments();

		[OperationContract] 	
		Manufacturer[] GetManufacturers();

		[OperationContract] 
		Manufacturer GetManufacturer(Guid manufacturerGUID);

		[OperationContract]
		Product[] GetManufacturerProducts(Guid manufacturerGUID);

		[OperationContract()]
		Product[] GetProductAccessories(Guid productGUID);

		[OperationContract]
		Port[] GetProductPorts(Guid productGUID);

		[OperationContract]
		void AddProductPort(Guid productGUID, Port port);

		[OperationContract]
		bool RemoveProductPort(Guid productGUID, Guid portGUID);

		[OperationContract]
		AttributeCollection GetAttributes(Guid targetGUID);

        /// <summary>
        /// Without OperationContract, WCF does not offer this member to remote clients.
        /// </summary>
        AttributeCollection GetInstanceAttributes(Guid targetGUID);

		[OperationContract]
		ProductCategoryCollection GetProductCategories(Guid productGUID);

		/// <summary>
		/// Add a new port or a collection of ports to the specified target object.
		/// </summary>
		/// <param name="guid">The unique identifier for the target object.</param>
		/// <param name="ports">Port object or collection of ports to add.</param>
		[OperationContract]
		void AddPorts(System.Guid guid, PortCollection ports);

		[OperationContract]
		void AddProductCategories(Guid guid, ProductCategoryCollection categories);

		[OperationContract]
		PortType[] GetPortConnectableTypes(Guid guid);

		[OperationContract]
		void AddAttributes(Guid guid, AttributeCollection attributes);

        void AddInstanceAttributes(Guid guid, AttributeCollection attributes);

        [OperationContract]
		void AddProductAccessories(Guid guid, ProductAccessory[] accessories);

		[OperationContract]
		void AddPortConnectableTypes(PortTypeCollection connectableTypes);

        PortType GetPortType(Guid guid);
    }
}

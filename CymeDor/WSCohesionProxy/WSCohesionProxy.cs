/*
 * Calls the three SAML operations of the Cohesion proxy over SOAP 1.1. Each method packs its
 * arguments into an object array, and SoapHttpClientProtocol.Invoke serializes them as a wrapped
 * request element in Ns. Invoke then deserializes the response element into the class of the
 * method's return type. Every call carries the service credentials userService, passwordService
 * and checkService next to the user's data.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace CymeDor.WSCohesionProxy
{
    /// <summary>
    /// SOAP 1.1 client of the Cohesion proxy service (document/literal). The address is set through
    /// Url by the caller.
    /// </summary>
    [WebServiceBinding(Name = "WSCohesionProxySoap", Namespace = WSCohesionProxy.Ns)]
    [DesignerCategory("code")]
    public class WSCohesionProxy : SoapHttpClientProtocol
    {
        /// <summary>
        /// Serves as the SOAPAction prefix, the request and response namespace, and the XmlType
        /// namespace of both answer classes, so changing it affects all three operations at once.
        /// </summary>
        internal const string Ns = "http://tempuri.org/";

        [SoapDocumentMethod(Ns + "GetSAMLAssertion", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public WSResponseSAMLAssertion GetSAMLAssertion(string userName, string password, string pinCode, string userService, string passwordService, string checkService)
        {
            // Invoke matches the array to the method's parameters by position, so the order must
            // follow the signature; element 0 of the result is the return value.
            return (WSResponseSAMLAssertion)Invoke("GetSAMLAssertion", new object[] { userName, password, pinCode, userService, passwordService, checkService })[0];
        }

        [SoapDocumentMethod(Ns + "RenewSAMLAssertion", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public WSResponseSAMLAssertion RenewSAMLAssertion(string samlAssertionBase64, string userService, string passwordService, string checkService)
        {
            return (WSResponseSAMLAssertion)Invoke("RenewSAMLAssertion", new object[] { samlAssertionBase64, userService, passwordService, checkService })[0];
        }

        [SoapDocumentMethod(Ns + "ValidateSAMLAssertion", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public WSResponseSAMLValidate ValidateSAMLAssertion(string samlAssertionBase64, string userService, string passwordService, string checkService)
        {
            return (WSResponseSAMLValidate)Invoke("ValidateSAMLAssertion", new object[] { samlAssertionBase64, userService, passwordService, checkService })[0];
        }
    }

    /// <summary>Answer of GetSAMLAssertion and RenewSAMLAssertion: the assertion as Base64 text when Esito is true.</summary>
    [XmlType(Namespace = WSCohesionProxy.Ns)]
    public class WSResponseSAMLAssertion
    {
        public bool Esito { get; set; }
        /// <summary>
        /// XmlSerializer maps each property to the response child element of the same name, so a
        /// renamed property stays empty.
        /// </summary>
        public string SAMLAssertion { get; set; }
        public string CodErr { get; set; }
        public string Error { get; set; }
    }

    /// <summary>Answer of ValidateSAMLAssertion.</summary>
    [XmlType(Namespace = WSCohesionProxy.Ns)]
    public class WSResponseSAMLValidate
    {
        public bool Esito { get; set; }
        public string CodErr { get; set; }
        public string Error { get; set; }
    }
}

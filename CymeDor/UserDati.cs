using System;
using System.Text;
using System.Xml;

namespace CymeDor
{
    /// <summary>
    /// The signed-in user's single sign-on data: the credentials (kept to get a new assertion when
    /// the old one cannot be renewed), the SAML assertion as Base64 text and the login id.
    /// </summary>
    public class UserDati
    {
        public UserDati(string pinCode, string password, string userName, string samlAssertionBase64, int idLogin)
        {
            PinCode = pinCode;
            Password = password;
            UserName = userName;
            SAMLAssertionBase64 = samlAssertionBase64;
            IdLogin = idLogin;
        }

        public string PinCode { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
        public string SAMLAssertionBase64 { get; set; }
        public int IdLogin { get; set; }

        /// <summary>
        /// Reads the assertion: Base64 of the SAML XML. Throws when it is missing or no such text.
        /// </summary>
        public void InitAssertionData()
        {
            if (LDAPHelper.IsNullOrWhiteSpace(SAMLAssertionBase64))
            {
                throw new InvalidOperationException("L'assertion SAML non è presente");
            }
            new XmlDocument().LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(SAMLAssertionBase64)));
        }
    }
}

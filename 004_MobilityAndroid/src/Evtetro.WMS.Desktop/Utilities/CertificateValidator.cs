using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Evtetro.WMS.Desktop.Utilities
{
    public class CertificateValidator
    {
        public void AddSslException()
        {
            ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
        }

        /// <summary>
        /// This accepts a certificate only when there are no errors, or when the sole error is a
        /// name mismatch. Any other error, or a mismatch combined with chain errors, returns false.
        /// </summary>
        protected virtual bool ValidateServerCertificate(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            // When we are trusting the cert and reaching this place of the code is because the certificate name doesn't match
            // so we will just lett it proceed
            if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateNameMismatch)
            {
                try
                {
                    return true;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error trapped {0}", ex.Message);
                }
            }

            return false;
        }
    }
}

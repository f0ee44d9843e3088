/*
 * Two certificate checks, one for the ICertificatePolicy hook and one shaped as a
 * RemoteCertificateValidationCallback, each accepting a server certificate only when the framework
 * reported no problem with it.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;


namespace IXVIVEX.Common.Net
{
	public class TrustedCertificatePolicy : System.Net.ICertificatePolicy
	{
        public TrustedCertificatePolicy()
        {
        }

        /// <summary>
        /// problem is the framework's error code for the certificate, and 0 means no problem was
        /// found.
        /// </summary>
        public bool CheckValidationResult(ServicePoint sp,
           X509Certificate certificate, WebRequest request, int problem)
        {
            return problem == 0;
        }

        public static bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            return error == System.Net.Security.SslPolicyErrors.None;
        }
    }
}

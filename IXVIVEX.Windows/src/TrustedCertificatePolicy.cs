/*
 * Provides two certificate checks: an ICertificatePolicy whose CheckValidationResult accepts a
 * server certificate only when the reported problem code is zero, and a static callback that hands
 * the decision to Common.Net.TrustedCertificatePolicy.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace IXVIVEX.Windows
{
    public class TrustedCertificatePolicy : System.Net.ICertificatePolicy
    {
        public TrustedCertificatePolicy()
        {
        }


        public bool CheckValidationResult(ServicePoint sp, X509Certificate certificate, WebRequest request, int problem)
        {
            return problem == 0;
        }

        public static bool RemoteCertificateValidate(
object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return Common.Net.TrustedCertificatePolicy.RemoteCertificateValidate(sender, cert, chain, error);
        }
    }
}

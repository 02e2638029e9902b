// Stand-in for the public certificate chain of the maker's hosts: a CA made at the first start
// (generated/ca.pem, the file to add to the bundle SSL_CERT_FILE names) signs one certificate per
// host that the program connects to through the proxy.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Backend;

internal sealed class Certificates
{
    private readonly X509Certificate2 _ca;
    private readonly ConcurrentDictionary<string, X509Certificate2> _hosts = new(StringComparer.OrdinalIgnoreCase);

    public Certificates(string folder)
    {
        Directory.CreateDirectory(folder);
        CaPath = Path.Combine(folder, "ca.pem");
        var keyPath = Path.Combine(folder, "ca-key.pem");
        if (!File.Exists(CaPath) || !File.Exists(keyPath))
        {
            using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            var request = new CertificateRequest("CN=Back-end stand-in CA", key, HashAlgorithmName.SHA256);
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
            request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
            using var ca = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5));
            File.WriteAllText(keyPath, key.ExportPkcs8PrivateKeyPem());
            File.WriteAllText(CaPath, ca.ExportCertificatePem());
            Log.Write($"Made a new CA: {CaPath}");
        }

        _ca = X509Certificate2.CreateFromPemFile(CaPath, keyPath);
    }

    public string CaPath { get; }

    public X509Certificate2 For(string host) => _hosts.GetOrAdd(host, Create);

    private X509Certificate2 Create(string host)
    {
        using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
        var request = new CertificateRequest($"CN={host}", key, HashAlgorithmName.SHA256);
        request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));
        request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature, true));
        request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension([new Oid("1.3.6.1.5.5.7.3.1")], false));
        request.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(_ca, true, false));
        var names = new SubjectAlternativeNameBuilder();
        names.AddDnsName(host);
        request.CertificateExtensions.Add(names.Build());

        var serial = RandomNumberGenerator.GetBytes(16);
        serial[0] &= 0x7f;
        var notAfter = DateTimeOffset.UtcNow.AddDays(365);
        var caNotAfter = new DateTimeOffset(_ca.NotAfter.ToUniversalTime());
        using var certificate = request.Create(_ca, DateTimeOffset.UtcNow.AddDays(-1), notAfter < caNotAfter ? notAfter : caNotAfter, serial);
        using var withKey = certificate.CopyWithPrivateKey(key);
        // Loaded again from PKCS#12 so that the key stays usable for the TLS handshake.
        return X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pkcs12), null);
    }
}

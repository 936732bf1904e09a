// Stand-in for the Autoupdater.NET.Official package, which the package registry here does not serve.
// LicenseService only names its namespace and calls nothing in it, so the namespace alone is declared.
namespace AutoUpdaterDotNET
{
}

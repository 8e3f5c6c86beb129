// Stand-in for the maker's licence web service (SOAP proxy MinetraLicenseService.Service).
// The real service cannot be had here; this stand-in always refuses, so every licence check
// that reaches it fails as it would with no licence.
using System;

namespace LORVAVEX.MINETRA.CoreFoundation.MinetraLicenseService
{
    public class AuthSoapHd
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>A project as the licence service describes it.</summary>
    public class ProjectDto
    {
        public int Id { get; set; }
        public string ConfigurationName { get; set; }
        public string EstuderDatabsase { get; set; }
        public string PasswordDatabase { get; set; }
        public string EbookDatabase { get; set; }
        public string PasswordPassword { get; set; }
        public string PasswordServer { get; set; }
        public string PasswordUser { get; set; }
        public string LicenseObjectId { get; set; }
        public string ProjectKey { get; set; }
    }

    /// <summary>A licence as the licence service describes it.</summary>
    public class LicenseDto
    {
        public string Serial { get; set; }
    }

    public class Service : IDisposable
    {
        public const string RefusedMessage = "El servicio de licencias rechazó la solicitud.";

        public AuthSoapHd AuthSoapHdValue { get; set; }

        public ProjectDto GetProject(int id)
        {
            throw new UnauthorizedAccessException(RefusedMessage);
        }

        /// <summary>The projects of a licence key.</summary>
        public ProjectDto[] GetProjects(string license)
        {
            throw new UnauthorizedAccessException(RefusedMessage);
        }

        /// <summary>The licence of a serial.</summary>
        public LicenseDto GetLicense(string serial)
        {
            throw new UnauthorizedAccessException(RefusedMessage);
        }

        public void Dispose()
        {
        }
    }
}

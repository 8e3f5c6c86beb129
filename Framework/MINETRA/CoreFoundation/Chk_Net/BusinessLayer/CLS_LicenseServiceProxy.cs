using System;
using System.Collections.Generic;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.MinetraLicenseService;
using LORVAVEX.PROCNASA.BusinessLayer;

namespace LORVAVEX.MINETRA.CoreFoundation.Chk_Net.BusinessLayer
{
    /// <summary>The client of the maker's licence service, which describes the licensed projects.</summary>
    public class CLS_LicenseServiceProxy
    {
        private Service service;

        public enum eActiveService { Real, Test }

        /// <summary>Which service the client talks to; only the real one exists.</summary>
        public eActiveService ActiveService { get; set; }

        /// <summary>Opens the client of the service.</summary>
        public void LicenseServiceActive()
        {
            service = new Service();
        }

        /// <summary>The project as the service describes it (its three databases share the service's server and login).</summary>
        public CLS_ProjectInfo GetProject(int id)
        {
            if (service == null)
                LicenseServiceActive();
            service.AuthSoapHdValue = new AuthSoapHd
            {
                UserName = CLS_Encryption.Encrypt(CLS_Encryption.AES256_Decrypt("ENCRYPTED_SERVICE_USERNAME")),
                Password = CLS_Encryption.Encrypt(CLS_Encryption.AES256_Decrypt("ENCRYPTED_SERVICE_PASSWORD"))
            };
            ProjectDto remote = service.GetProject(id);
            if (remote == null)
                return null;
            return new CLS_ProjectInfo
            {
                Id = remote.Id, ConfigurationName = remote.ConfigurationName, LicenseObjectId = remote.LicenseObjectId, LicenseSerial = string.Empty,
                EbookServer = remote.PasswordServer, EbookUser = remote.PasswordUser, EbookPassword = remote.PasswordPassword, EbookDatabase = remote.EbookDatabase,
                EstuderServer = remote.PasswordServer, EstuderUser = remote.PasswordUser, EstuderPassword = remote.PasswordPassword, EstuderDatabase = remote.EstuderDatabsase,
                PasswordServer = remote.PasswordServer, PasswordUser = remote.PasswordUser, PasswordPassword = remote.PasswordPassword, PasswordDatabase = remote.PasswordDatabase
            };
        }
    
        /// <summary>The licence of that serial as the service describes it, or null.</summary>
        public CLS_LicenseInfo GetLicense(string serial)
        {
            if (service == null)
                LicenseServiceActive();
            return service.GetLicense(serial) == null ? null : new CLS_LicenseInfo();
        }

        /// <summary>
        /// The projects of a licence key as the service lists them (each with its project key); null
        /// when the service refuses the key.
        /// </summary>
        public List<CLS_ProjectInfo> GetProjects(string license)
        {
            if (service == null)
                LicenseServiceActive();
            ProjectDto[] remote;
            try
            {
                remote = service.GetProjects(license);
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            return remote?.Select(p => new CLS_ProjectInfo
            {
                Id = p.Id, ConfigurationName = p.ConfigurationName, EbookDatabase = p.EbookDatabase, PasswordDatabase = p.PasswordDatabase,
                EstuderDatabase = p.EstuderDatabsase, ProjectKey = p.ProjectKey
            }).ToList();
        }
    }
}

using LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.MinetraLicenseService;
using LORVAVEX.PROCNASA.BusinessLayer;

namespace LORVAVEX.MINETRA.CoreFoundation.Chk_Net.BusinessLayer
{
    /// <summary>The client of the maker's licence service, which describes the licensed projects.</summary>
    public class CLS_LicenseServiceProxy
    {
        private Service service;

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
    }
}

using System;
using System.Data.SqlClient;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using Xunit;

namespace Tests.Framework
{
    public class SettingsAndEncryptionTests
    {
        [Fact]
        public void SettingsBuildTheThreeConnectionStrings()
        {
            using (var start = new StartFolder("localhost,1433"))
            {
                var config = new CLS_Config99("Lorvavex", start.Path);
                config.Read();

                var system = new SqlConnectionStringBuilder(config.SystemConnectionString);
                Assert.Equal("localhost,1433", system.DataSource);
                Assert.Equal("eBook", system.InitialCatalog);
                Assert.Equal("u", system.UserID);
                Assert.Equal("Estuder", new SqlConnectionStringBuilder(config.EstuderConnectionString).InitialCatalog);
                Assert.Equal("Pass", new SqlConnectionStringBuilder(config.PassConnectionString).InitialCatalog);
            }
        }

        [Fact]
        public void EncryptionRoundTripsOnlyWithItsOwnKey()
        {
            using (var start = new StartFolder("localhost", "llave-uno"))
            {
                GLOBAL.CONFIG = new CLS_Config99("Lorvavex", start.Path);
                GLOBAL.CONFIG.Read();
                string secret = CLS_Encryption.Encrypt("contraseña");
                Assert.Equal("contraseña", CLS_Encryption.AES256_Decrypt(secret));
                Assert.ThrowsAny<FormatException>(() => CLS_Encryption.AES256_Decrypt("ENCRYPTED_SERVICE_USERNAME"));

                GLOBAL.CONFIG.EncryptionKey = "llave-dos";
                string withOtherKey = null;
                try { withOtherKey = CLS_Encryption.AES256_Decrypt(secret); }
                catch (System.Security.Cryptography.CryptographicException) { }
                Assert.NotEqual("contraseña", withOtherKey);
            }
        }
    }
}

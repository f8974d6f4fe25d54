/*
 * Keeps the terminal's settings as string values under one HKLM registry key: device ID, server
 * URL, company name and terminal password. The server, company and password getters return an
 * empty string on any exception, while the setters and the device-ID getter pass exceptions on.
 * The password is stored encrypted with StringEncryption and can be read either as stored or
 * decrypted.
 */
using System;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace Popis_ValviVia
{
    public static class PopisRegistry
    {
        /// <summary>
        /// Full path in the form that Registry.GetValue and Registry.SetValue accept;
        /// DeleteRegistryKeys removes its parent subtree.
        /// </summary>
        private const string _key = @"HKEY_LOCAL_MACHINE\SOFTWARE\TalnoTor\Popis.ValviVia";

        public static string GetUredjajId()
        {
            try
            {
                var uid = GetRegistryKeyValue("UID");
                // Null (the key does not exist yet) and empty both lead to a new ID. It is made
                // from the GUID's 32 hex digits without hyphens, cut to the first 10 and
                // uppercased. The value is then read again, so the result is the one actually
                // stored.
                if (String.IsNullOrEmpty(uid))
                {
                    var guid = Guid.NewGuid().ToString("n").Substring(0, 10);
                    SetRegistryKeyValue("UID", guid.ToUpper());
                }
                return GetRegistryKeyValue("UID");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetServer()
        {
            try
            {
                return GetRegistryKeyValue("Server");
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        public static void SetServer(string server)
        {
            try
            {
                SetRegistryKeyValue("Server", server);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetFirma()
        {
            try
            {
                return GetRegistryKeyValue("Firma");
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        public static void SetFirma(string firma)
        {
            try
            {
                SetRegistryKeyValue("Firma", firma);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetTerminalLozinka()
        {
            try
            {
                // Returns the stored, still encrypted text; Web sends it in this form.
                return GetRegistryKeyValue("TerminalLozinka");
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }
        
        public static string GetTerminalLozinkaDecrypted()
        {
            try
            {
                StringEncryption strEncrypt = new StringEncryption();
                // Any exception while reading or decrypting yields an empty string instead.
                return strEncrypt.Decrypt(GetRegistryKeyValue("TerminalLozinka"));
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        public static void SetTerminalLozinka(string terminalLozinka)
        {
            try
            {
                var strEncrypt = new StringEncryption();
                var crypted = strEncrypt.Encrypt(terminalLozinka);
                SetRegistryKeyValue("TerminalLozinka", crypted);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static void SetRegistryKeyValue(string keyName, string keyValue)
        {
            // Registry.SetValue creates the key if it is missing and stores the value as a string.
            Registry.SetValue(_key, keyName, keyValue);
        }

        private static string GetRegistryKeyValue(string keyName)
        {
            // GetValue gives the empty-string default when the value is missing, but null when the
            // key itself is absent.
            return (string)Registry.GetValue(_key, keyName, String.Empty);    
        }

        public static void DeleteRegistryKeys()
        {
            try
            {
                // Removes the parent of _key with every value beneath it, so the next GetUredjajId
                // call creates a new device ID. A missing subtree throws, and the exception
                // propagates.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\TalnoTor");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void SnimiPodesavanja(string server, string port, string firma, string terminalLozinka)
        {
            try
            {
                PopisRegistry.SetServer("http://" + server + ":" + port + "/api");
                PopisRegistry.SetFirma(firma.ToUpper());
                PopisRegistry.SetTerminalLozinka(terminalLozinka);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

/*
 * Reads and writes string values in a "user" subkey at SOFTWARE\company\application, under the
 * current-user hive when the flag is true and the local-machine hive when false. Each method walks
 * that same chain: the probe and the setter create the company and application keys as they go,
 * while the reader only opens them. Nothing is cached between calls.
 */
using System;
using Microsoft.Win32;

namespace check_dupli
{
    public class RegistryAccess
    {
        private const string SOFTWARE_KEY = @"SOFTWARE";
        private const string COMPANY_NAME = "Dorvizo";
        private const string APPLICATION_NAME = "CD";

        /// <summary>
        /// Returns false only when a step throws, such as a missing SOFTWARE key or denied write
        /// access. If "user" is absent, nothing is written and the result is still true, though the
        /// company and application keys have been created by then.
        /// </summary>
        public static bool HasLocalRegAccessWrite(bool b_local)
        {
            RegistryKey keyRoot;
            if (b_local)
            {
                keyRoot = Registry.CurrentUser;
            }
            else
            {
                keyRoot = Registry.LocalMachine;
            }

            try
            {
                using (RegistryKey software_key = keyRoot.OpenSubKey(SOFTWARE_KEY, true))
                using (RegistryKey company_name = software_key.CreateSubKey(COMPANY_NAME))
                if (company_name != null)
                {
                    using (RegistryKey application_key = company_name.CreateSubKey(APPLICATION_NAME))
                    if (application_key != null)
                    {
                        using (RegistryKey user_key = application_key.OpenSubKey("user", true))
                        if (user_key != null)
                        {
                            // The value is set and then deleted with throwOnMissing true, so a
                            // failure at either step reaches the catch.
                            user_key.SetValue("test", "001");
                            user_key.DeleteValue("test", true);
                        }
                    }
                }

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Has no catch, so a missing SOFTWARE key or a denied open throws to the caller instead of
        /// yielding the default.
        /// </summary>
        public static string GetStringRegistryValue(string key, string defaultValue, bool b_local)
        {
            RegistryKey keyRoot;
            if (b_local)
            {
                keyRoot = Registry.CurrentUser;
            }
            else
            {
                keyRoot = Registry.LocalMachine;
            }

            // Each key is closed as its block ends, the value's return included.
            using (RegistryKey software_key = keyRoot.OpenSubKey(SOFTWARE_KEY, false))
            using (RegistryKey company_name = software_key.OpenSubKey(COMPANY_NAME, false))
            if (company_name != null)
            {
                // Read access is all a read asks for, so a user without write rights under the
                // machine root still gets the value.
                using (RegistryKey application_key = company_name.OpenSubKey(APPLICATION_NAME, false))
                if (application_key != null)
                {
                    using (RegistryKey user_key = application_key.OpenSubKey("user", false))
                    if (user_key != null)
                    {
                        // Names are compared with exact, case-sensitive equality, and the cast
                        // throws if the stored value is not a string.
                        foreach (string str_value in user_key.GetValueNames())
                        {
                            if (str_value == key)
                            {
                                return (string) user_key.GetValue(str_value);
                            }
                        }
                    }
                }
            }

            // Reached when any key in the chain or the named value is absent.
            return defaultValue;
        }

        public static void SetStringRegistryValue(string key, string stringValue, bool b_local)
        {
            RegistryKey keyRoot;
            if (b_local)
            {
                keyRoot = Registry.CurrentUser;
            }
            else
            {
                keyRoot = Registry.LocalMachine;
            }

            using (RegistryKey software_key = keyRoot.OpenSubKey(SOFTWARE_KEY, true))
            using (RegistryKey company_name = software_key.CreateSubKey(COMPANY_NAME))
            if (company_name != null)
            {
                using (RegistryKey application_key = company_name.CreateSubKey(APPLICATION_NAME))
                if (application_key != null)
                {
                    // Unlike the probe, this creates "user" when it is missing. It is closed by
                    // hand because it may come from either call.
                    RegistryKey user_key = application_key.OpenSubKey("user", true);
                    if (user_key == null)
                        user_key = application_key.CreateSubKey("user");
                    if (user_key != null)
                    {
                        // A string argument is stored as a string value, which is the type the
                        // reader's cast expects.
                        user_key.SetValue(key, stringValue);
                        user_key.Close();
                    }
                }
            }
        }
    }
}

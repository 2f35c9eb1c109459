using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Tests run one at a time, as the attribute above sets, because they share GlobalParam
    /// statics, the LocalMachine registry and the root store.
    /// </summary>
    static class TestUtil
    {
        public const string UninstallPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        public static T Field<T>(object obj, string name)
        {
            // Finds private or internal instance fields declared on the object's own type; a wrong
            // name throws NullReferenceException.
            return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            // Exceptions thrown by the method arrive wrapped in TargetInvocationException.
            return obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, args);
        }

        public static string NewTempPath()
        {
            // Only names the path; nothing is created.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        }
    }

    /// <summary>
    /// Removes LocalMachine keys for a test and puts back, on Dispose, what was there before: a
    /// key's values, or nothing from its highest missing ancestor down.
    /// </summary>
    sealed class RegistryBackup : IDisposable
    {
        /// <summary>
        /// A null value marks a key that didn't exist, which Dispose only deletes.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, object>> saved = new Dictionary<string, Dictionary<string, object>>();

        public RegistryBackup(params string[] paths)
        {
            foreach (var path in paths)
            {
                using (var rk = Registry.LocalMachine.OpenSubKey(path))
                {
                    if (rk != null)
                    {
                        this.saved[path] = rk.GetValueNames().ToDictionary(n => n, n => rk.GetValue(n));
                        Registry.LocalMachine.DeleteSubKeyTree(path);
                        continue;
                    }
                }

                string missing = path;
                // Walks up until an ancestor exists: for A\B\C with only A present, A\B is saved,
                // so Dispose removes everything the test made under it. A path without a backslash
                // stays itself.
                for (int i = path.LastIndexOf('\\'); i > 0; i = path.LastIndexOf('\\', i - 1))
                {
                    using (var parent = Registry.LocalMachine.OpenSubKey(path.Substring(0, i)))
                    {
                        if (parent != null)
                        {
                            break;
                        }
                    }
                    missing = path.Substring(0, i);
                }
                this.saved[missing] = null;
            }
        }

        public void Dispose()
        {
            foreach (var pair in this.saved)
            {
                // false keeps this from throwing when the test never created the key; a saved key
                // is then rebuilt with its values only.
                Registry.LocalMachine.DeleteSubKeyTree(pair.Key, false);
                if (pair.Value != null)
                {
                    using (var rk = Registry.LocalMachine.CreateSubKey(pair.Key))
                    {
                        foreach (var value in pair.Value)
                        {
                            rk.SetValue(value.Key, value.Value);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes the LocalMachine root certificates with a subject name for a test, and puts them
    /// back on Dispose in place of whatever the test added.
    /// </summary>
    sealed class CertBackup : IDisposable
    {
        private readonly string subject;
        private readonly X509Certificate2Collection saved;

        public CertBackup(string subject)
        {
            this.subject = subject;
            this.saved = this.RemoveAll();
        }

        private X509Certificate2Collection RemoveAll()
        {
            var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            var found = store.Certificates.Find(X509FindType.FindBySubjectName, this.subject, false);
            store.RemoveRange(found);
            store.Close();
            return found;
        }

        public void Dispose()
        {
            // Removes the copies the test added before putting back the saved ones, so none is
            // doubled.
            this.RemoveAll();
            var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            store.AddRange(this.saved);
            store.Close();
        }
    }
}

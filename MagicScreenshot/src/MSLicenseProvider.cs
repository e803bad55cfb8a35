/*
 * Validates license keys for a component type through the .NET licensing framework. At runtime it
 * first tries a key already saved in the license context, then reads the first line of
 * PelleTix.lic beside the assembly. IsKeyValid gates both paths, and GetKey turns an accepted file
 * line into the descriptive text that becomes the license key. GetLicense wraps that text in an
 * MSFileLicense and saves it back into the context, and a null context yields no license.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Globalization;

namespace Magic_Screenshot
{
    class MSLicenseProvider : LicFileLicenseProvider
    {
        /// <summary>
        /// Splits on '#' into at most three parts and returns descriptive text instead of the raw
        /// key. Any key containing "trial" anywhere, e.g. "x#trial#y", gives "&lt;type&gt; is a
        /// :trial: component trial". Otherwise the first part names the licensee, so "abc#1#z"
        /// gives "&lt;type&gt; is a component licensed to : abc".
        /// </summary>
        protected string GetKey(Type type, string key)
        {
            string[] keys = key.Split(new char[] { '#' }, 3);
            string cKey;
            if (key.Contains("trial"))
            {
                cKey = "trial";
                return type.FullName + " is a :trial: component " + cKey;
            }

            return String.Format(CultureInfo.InvariantCulture, "{0} is a component licensed to : {1}", type.FullName, keys[0]);
        }

        protected override bool IsKeyValid(string key, Type type)
        {
            // A key goes on to be checked only when keyAlgo.CountOfDV returns 2. Then
            // keyAlgo.CreateKey of the first '#'-separated part must equal the third part, so for
            // "a#b#c" CreateKey("a") must return "c"; the middle part is ignored.
            if (keyAlgo.CountOfDV(key) == 2)
            {
                string[] keys = key.Split(new char[] { '#' }, 3);
                string clientID = keys[0];
                string sKey = keys[2];
                if (keyAlgo.CreateKey(clientID) == sKey) return true;
                return false;
            }
            return false;
        }

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            MSFileLicense lic = null;
            if (context != null)
            {
                // Only in runtime mode is a previously saved key tried first; at design time the
                // lookup goes straight to the file.
                if (context.UsageMode == LicenseUsageMode.Runtime)
                {
                    string key = context.GetSavedLicenseKey(type, null);
                    if ((key != null) && this.IsKeyValid(key, type))
                    {
                        lic = new MSFileLicense(this, key);
                    }
                }
                if (lic != null)
                {
                    return lic;
                }
                string path = null;
                if (context != null)
                {
                    // When the context offers a type resolution service, it supplies the assembly
                    // path; otherwise the path of the module defining the type is used.
                    ITypeResolutionService srv = (ITypeResolutionService) context.GetService(typeof(ITypeResolutionService));
                    if (srv != null)
                    {
                        path = srv.GetPathOfAssembly(type.Assembly.GetName());
                    }
                }
                if (path == null)
                {
                    path = type.Module.FullyQualifiedName;
                }
                // Only the first line of PelleTix.lic beside the assembly is read; a
                // missing file yields null, while a present but invalid one throws.
                string licFile = System.IO.Path.GetDirectoryName(path) + @"\PelleTix.lic";
                if (System.IO.File.Exists(licFile))
                {
                    string content = string.Empty;
                    using (System.IO.FileStream reader = new System.IO.FileStream(licFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                    {
                        using (System.IO.StreamReader lreader = new System.IO.StreamReader(reader))
                        {
                            content = lreader.ReadLine();
                            lreader.Close();
                        }
                        reader.Close();
                    }
                    if (IsKeyValid(content, type))
                    {
                        lic = new MSFileLicense(this, GetKey(type, content));
                    }
                    else throw new Exception("License key is invalid");
                }
                if (lic != null)
                {
                    // The descriptive text, not the raw file line, is what gets saved for the
                    // type.
                    context.SetSavedLicenseKey(type, lic.LicenseKey);
                }
            }
            return lic;
        }

        /// <summary>
        /// Holds the key text handed over by the provider and has nothing to release.
        /// </summary>
        private class MSFileLicense : License
        {
            private string key;
            private MSLicenseProvider owner;

            public MSFileLicense(MSLicenseProvider owner, string key)
            {
                this.owner = owner;
                this.key = key;
            }

            public override void Dispose()
            {
            }

            public override string LicenseKey
            {
                get
                {
                    return this.key;
                }
            }
        }
    }
}

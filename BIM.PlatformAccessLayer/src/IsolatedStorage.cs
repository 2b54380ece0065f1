/*
 * Keeps a string-to-string dictionary in a single file in the user's isolated store for this
 * assembly, serialized with DataContractSerializer. The constructor creates an empty file if none
 * exists, or otherwise loads it, and falls back to an empty dictionary when loading fails. Token
 * reads and writes one entry keyed by the property's own name. Changes stay in memory until Save
 * rewrites the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace BIM.PlatformAccessLayer
{
    internal class IsolatedStorage
    {
        private IsolatedStorageFile _assemblyStore = IsolatedStorageFile.GetUserStoreForAssembly();
        private DataContractSerializer _formatter = new DataContractSerializer(typeof(Dictionary<string, string>));
        private const string CS_storageName = "data.cab";
        
        private Dictionary<string, string> items;

        internal IsolatedStorage()
        {
            if (!_assemblyStore.FileExists(CS_storageName))
            {
                // Disposing the returned stream at once closes the handle, so Load and Save can
                // open the file again later.
                _assemblyStore.CreateFile(CS_storageName).Dispose();
                items = new Dictionary<string, string>();
            }
            else
            {
                // A file that exists but cannot be read, such as the empty one created on an
                // earlier run, yields an empty dictionary here.
                if (!Load())
                {
                    items = new Dictionary<string, string>();
                }
            }

        }

        internal bool Load()
        {
            bool returnValue = true;
            try
            {
                using (IsolatedStorageFileStream workStream = _assemblyStore.OpenFile(CS_storageName, FileMode.Open))
                {
                    // If ReadObject throws, items keeps its previous contents and the method
                    // returns false.
                    items = (Dictionary<string, string>)_formatter.ReadObject(workStream);
                }
            }
            catch (Exception)
            {
                returnValue = false;
            }
            return returnValue;
        }

        internal bool Save()
        {
            bool returnValue = true;
            try
            {
                // FileMode.Create truncates the file, so each save replaces every stored entry
                // with the current dictionary.
                using (IsolatedStorageFileStream workStream = _assemblyStore.OpenFile(CS_storageName, FileMode.Create))
                {
                    _formatter.WriteObject(workStream, items);
                }
            }
            catch (Exception)
            {
                returnValue = false;
            }
            return returnValue;
        }

        internal string Token
        {
            get
            {
                // The key is "Token", taken from the lambda's member name, so renaming the
                // property also changes the key and earlier saved values are no longer found.
                string propertyName = GetMyName(() => Token);

                if (items.ContainsKey(propertyName))
                {
                    return items[propertyName];
                }
                else
                {
                    return null;
                }
            }
            set { 

                string propertyName = GetMyName(() => Token);

                if (items.ContainsKey(propertyName))
                {
                    items[propertyName] = value; 
                }
                else
                {
                    items.Add(propertyName, value); 
                }
           
            }
        }

        private string GetMyName<T>(Expression<Func<T>> propertyExpression)
        {
            // The lambda body must be a member access; for any other expression the as-cast yields
            // null and reading Member throws.
            return (propertyExpression.Body as MemberExpression).Member.Name;
        }
    }
}

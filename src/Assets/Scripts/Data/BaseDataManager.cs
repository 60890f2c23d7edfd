using Assets.Scripts.Utils;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using System.Linq;

namespace Assets.Scripts.Data
{
    /// <summary>
    /// Loads lists or single objects of T from JSON files, falling back to empty results when a
    /// file is absent.
    /// </summary>
    public class BaseDataManager<T> where T : new()
    {
        /// <summary>
        /// Data loaded from master file
        /// </summary>
        protected List<T> Data;

        /// <summary>
        /// Get master data for T class  in members
        /// </summary>
        public virtual List<T> GetData()
        {
            return Data;
        }

        /// <summary>
        /// Get master data for class name in members
        /// </summary>
        /// <param name="className"></param>
        /// <param name="basePath"></param>
        /// <returns></returns>
        protected List<T> GetDataBase(string className, string basePath = "")
        {
            if (basePath.Length == 0)
            {
                basePath = Application.dataPath;
            }
            string path = Path.Combine(Path.Combine(basePath, "Data"), $"{className}Data.json");
            if (File.Exists(path))
            {
                // A missing file gives an empty list.
                return JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(path));
            }
            else
            {
                return new List<T>();
            }
        }

        /// <summary>
        /// Get master data for class name in members for non arrays
        /// </summary>
        /// <param name="className"></param>
        /// <param name="basePath"></param>
        /// <returns></returns>
        protected T GetSingleObject(string className, string basePath = "", string encryptionKey = "")
        {
            if (basePath.Length == 0)
            {
                basePath = Application.dataPath;
            }
            string path = Path.Combine(basePath, $"{className}Data.json");
            if (File.Exists(path))
            {
                var encrytedJson = File.ReadAllText(path);
                // The file is decrypted with AES before parsing only when a key is given.
                if (encryptionKey.Length > 0)
                {
                    encrytedJson = Crypto.DecryptStringAES(encrytedJson, encryptionKey);
                }
                return JsonConvert.DeserializeObject<T>(encrytedJson);
            }
            else
            {
                // A missing file gives a new T with default values.
                return new T();
            }
        }


    }
}

/*
 * Reads and writes settings as XML with XmlSerializer and caches every loaded or saved object in a
 * process-wide singleton, keyed by the setting type's full name plus an optional ID. Each load or
 * save replaces the cached entry for that key, and getSetting reads only the entry under the
 * default ID, returning null before any load. The dictionary is locked for every access, while
 * file reads and writes run outside the lock. IManagedSetting and XMLFile are interfaces for
 * settings classes; SettingManager itself does not use them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// 設定オブジェクトの複製を作れるクラス
    /// </summary>
    public interface IManagedSetting
    {
        object copyObj();
    }

    /// <summary>
    /// XMLファイルに保存される設定を表すマーカー
    /// </summary>
    public interface XMLFile
    {
    }

    /// <summary>
    /// 設定ファイル(XML)を読み書きし、読み込んだ設定をIDごとに保持するクラス
    /// </summary>
    public class SettingManager
    {
        private static readonly string DEFAULT_ID = "";

        /// <summary>
        /// Created with the class and the constructor is private, so getInstance always returns
        /// this one object.
        /// </summary>
        private static readonly SettingManager instance = new SettingManager();

        private readonly Dictionary<string, object> settings = new Dictionary<string, object>();

        private SettingManager()
        {
        }

        public static SettingManager getInstance()
        {
            return instance;
        }

        public T loadSettingFile<T>(string path) where T : class
        {
            // A null ID maps to the default key, the same entry getSetting reads.
            return loadSettingFile<T>(null, path);
        }

        public T loadSettingFile<T>(string id, string path) where T : class
        {
            T setting;
            // FileMode.Open throws if the file is missing, and malformed XML makes Deserialize
            // throw; either way the cache keeps its previous entry.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                setting = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
            lock (settings)
            {
                // A later load of the same type and ID overwrites the earlier object.
                settings[Key<T>(id)] = setting;
            }
            return setting;
        }

        /// <summary>
        /// 既定のIDで保持している設定を返す(未読込の場合はnull)
        /// </summary>
        public T getSetting<T>() where T : class
        {
            object setting;
            lock (settings)
            {
                settings.TryGetValue(Key<T>(null), out setting);
            }
            // The as cast returns null both when nothing is cached and when the entry is of
            // another type.
            return setting as T;
        }

        public void saveSettingFile<T>(string id, string path, T obj) where T : class
        {
            string folder = Path.GetDirectoryName(path);
            // Creates missing parent folders; a bare file name has no folder part and is written
            // relative to the current directory.
            if (!String.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            // FileMode.Create replaces any existing contents; the cache is updated only after
            // Serialize returns.
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, obj);
            }
            lock (settings)
            {
                settings[Key<T>(id)] = obj;
            }
        }

        private static string Key<T>(string id)
        {
            // A null ID is replaced by DEFAULT_ID, so a null ID and DEFAULT_ID share one entry,
            // and the type name keeps settings of different types apart under the same ID.
            return typeof(T).FullName + "|" + (id ?? DEFAULT_ID);
        }
    }
}

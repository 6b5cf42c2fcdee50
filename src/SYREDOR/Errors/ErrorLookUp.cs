/*
 * Keeps a list of ErrorInfo records and stores it in a file with BinaryFormatter. Save writes the
 * whole object, list included, to a path. Open reads it back and passes each type named in the
 * stream through a nested binder that admits only the lookup's own types, exceptions and a few
 * core runtime helpers. Neither method throws on failure: Open returns null and Save returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace SYREDOR.Errors
{
    [Serializable]
    public class ErrorLookUp
    {
        #region [Private Fields]

        /// <summary>
        /// Starts as an empty list, so a new lookup can be filled or saved without a null check,
        /// though the Errors setter can still assign null.
        /// </summary>
        private List<ErrorInfo> _errors = new List<ErrorInfo>();

        #endregion

        #region [Properties]

        /// <summary>
        /// Ошибки
        /// </summary>
        public List<ErrorInfo> Errors
        {
            get => _errors;
            set => _errors = value;
        }
        #endregion

        #region [Functions]

        /// <summary>
        /// Загрузить из файла <paramref name="path"/>
        /// </summary>
        public static ErrorLookUp Open(string path)
        {
            Stream stream = null;
            try
            {
                // A missing file gives the same null result as a failed read.
                if (!File.Exists(path)) return null;

                stream = File.OpenRead(path);
                stream.Position = 0;
                BinaryFormatter deserializer = new BinaryFormatter { Binder = new ErrorTypesBinder() };

                return (ErrorLookUp)deserializer.Deserialize(stream);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Flush();
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Сохранить в файл <paramref name="path"/>
        /// </summary>
        public bool Save(string path)
        {
            Stream stream = null;
            try
            {
                BinaryFormatter serializer = new BinaryFormatter();
                // FileMode.Create overwrites any existing file, and FileShare.None blocks other
                // handles until finally closes the stream.
                stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
                serializer.Serialize(stream, this);

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }
        #endregion

        #region [Nested Types]

        /// <summary>
        /// Допускает при загрузке только типы, из которых состоит список ошибок
        /// </summary>
        private sealed class ErrorTypesBinder : SerializationBinder
        {
            private static readonly string[] _coreTypes =
            {
                "System.UnitySerializationHolder",
                "System.Collections.ListDictionaryInternal",
                "System.Collections.ListDictionaryInternal+DictionaryNode"
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing true makes an unresolvable name throw, and Open's catch turns that into
                // a null result.
                Type type = Type.GetType($"{typeName}, {assemblyName}", true);
                // Any Exception subclass is admitted because ExceptionInfo may hold a derived
                // type. The listed core names cover Exception.Data's dictionary and the holder
                // used for Assembly references, and they match only in the assembly that defines
                // object.
                if (type == typeof(ErrorLookUp) || type == typeof(ErrorInfo) || type == typeof(List<ErrorInfo>)
                    || typeof(Exception).IsAssignableFrom(type)
                    || (type.Assembly == typeof(object).Assembly && Array.IndexOf(_coreTypes, type.FullName) >= 0))
                {
                    return type;
                }
                throw new SerializationException($"Тип {type.FullName} не входит в список ошибок");
            }
        }
        #endregion
    }
}
